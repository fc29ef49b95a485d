// Stand-in for ESRI ArcObjects (ESRI.ArcGIS.Carto): label engine and annotate layer properties, and the
// annotation layer factory that creates an annotation feature class in the JSON geodatabase.
using System.Collections.Generic;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using Newtonsoft.Json.Linq;

namespace ESRI.ArcGIS.Carto
{
    public interface IAnnotateLayerProperties
    {
        string Class { get; set; }
        string WhereClause { get; set; }
    }

    public interface IAnnotateLayerPropertiesCollection { int Count { get; } }

    public interface IAnnotateLayerPropertiesCollection2 : IAnnotateLayerPropertiesCollection
    {
        /// <summary>Adds the properties and returns their index.</summary>
        int Add(IAnnotateLayerProperties Item);
        IAnnotateLayerProperties get_Properties(int Index);
    }

    public interface IAnnotationExpressionEngine { string Name { get; } }

    public interface IOverposterLayerProperties { }

    public interface IMaplexOverposterLayerProperties : IOverposterLayerProperties { bool NeverRemoveLabel { get; set; } }

    public interface ILabelEngineLayerProperties2
    {
        string Expression { get; set; }
        bool IsExpressionSimple { get; set; }
        IAnnotationExpressionEngine ExpressionParser { get; set; }
        IOverposterLayerProperties OverposterLayerProperties { get; set; }
        int AnnotationClassID { get; set; }
        ITextSymbol Symbol { get; set; }
        int SymbolID { get; set; }
    }

    public interface IGraphicsLayerScale { double ReferenceScale { get; set; } }

    public interface IOverposterProperties { }

    /// <summary>The coclass interface: both descriptions of an annotation feature class.</summary>
    public interface AnnotationFeatureClassDescription : IObjectClassDescription, IFeatureClassDescription { }

    public interface IFeatureLayer { IFeatureClass FeatureClass { get; } }

    public interface IAnnotationLayerFactory
    {
        IFeatureLayer CreateAnnotationLayer(IFeatureWorkspace workspace, IFeatureDataset featureDataset, string layerName,
            IGeometryDef geometryDef, object instanceCLSID, IAnnotateLayerPropertiesCollection annoProperties,
            IGraphicsLayerScale scale, ISymbolCollection symbolCollection, bool autoCreate, bool updateOnShapeChange,
            bool requireSymbolID, bool allowSymbolOverrides, IOverposterProperties overposterProperties, string configKeyword);
    }

    public class AnnotateLayerPropertiesCollectionClass : IAnnotateLayerPropertiesCollection2
    {
        readonly List<IAnnotateLayerProperties> _items = new List<IAnnotateLayerProperties>();

        public int Count => _items.Count;

        public int Add(IAnnotateLayerProperties Item)
        {
            _items.Add(Item);
            return _items.Count - 1;
        }

        public IAnnotateLayerProperties get_Properties(int Index) => _items[Index];
    }

    public class BasicOverposterLayerPropertiesClass : IOverposterLayerProperties { }

    public class MaplexOverposterLayerPropertiesClass : IMaplexOverposterLayerProperties
    {
        public bool NeverRemoveLabel { get; set; }
    }

    /// <summary>
    /// Standard label engine properties: a default text symbol, symbol ID 0, no where clause.
    /// </summary>
    public class LabelEngineLayerPropertiesClass : ILabelEngineLayerProperties2, IAnnotateLayerProperties
    {
        public string Class { get; set; } = "Default";
        public string WhereClause { get; set; } = "";
        public string Expression { get; set; } = "";
        public bool IsExpressionSimple { get; set; } = true;
        public IAnnotationExpressionEngine ExpressionParser { get; set; } = new AnnotationVBScriptEngineClass();
        public IOverposterLayerProperties OverposterLayerProperties { get; set; } = new BasicOverposterLayerPropertiesClass();
        public int AnnotationClassID { get; set; }
        public ITextSymbol Symbol { get; set; } = new TextSymbolClass();
        public int SymbolID { get; set; }
    }

    /// <summary>
    /// Maplex label engine properties: the overposter properties are Maplex ones.
    /// </summary>
    public class MaplexLabelEngineLayerPropertiesClass : LabelEngineLayerPropertiesClass
    {
        public MaplexLabelEngineLayerPropertiesClass()
        {
            OverposterLayerProperties = new MaplexOverposterLayerPropertiesClass();
        }
    }

    public class AnnotationPythonEngineClass : IAnnotationExpressionEngine { public string Name => "Python"; }

    public class AnnotationJScriptEngineClass : IAnnotationExpressionEngine { public string Name => "JScript"; }

    public class AnnotationVBScriptEngineClass : IAnnotationExpressionEngine { public string Name => "VBScript"; }

    public class GraphicsLayerScaleClass : IGraphicsLayerScale { public double ReferenceScale { get; set; } }

    public class MaplexOverposterPropertiesClass : IOverposterProperties { }

    /// <summary>
    /// Describes an annotation feature class: its required fields (polygon SHAPE with no spatial reference).
    /// </summary>
    public class AnnotationFeatureClassDescriptionClass : AnnotationFeatureClassDescription
    {
        public string ShapeFieldName => "SHAPE";

        /// <summary>A new set of the required annotation fields at each call.</summary>
        public IFields RequiredFields
        {
            get
            {
                var fields = new FieldsClass();
                fields.AddField(new FieldClass { Name_2 = "OBJECTID", Type_2 = esriFieldType.esriFieldTypeOID, Length_2 = 4, IsNullable_2 = false });
                fields.AddField(new FieldClass
                {
                    Name_2 = ShapeFieldName, Type_2 = esriFieldType.esriFieldTypeGeometry,
                    GeometryDef_2 = new GeometryDefClass { GeometryType_2 = esriGeometryType.esriGeometryPolygon }
                });
                foreach (string name in new[] { "FeatureID", "ZOrder", "AnnotationClassID", "SymbolID" })
                    fields.AddField(new FieldClass { Name_2 = name, Type_2 = esriFieldType.esriFieldTypeInteger, Length_2 = 4 });
                fields.AddField(new FieldClass { Name_2 = "Status", Type_2 = esriFieldType.esriFieldTypeSmallInteger, Length_2 = 2 });
                fields.AddField(new FieldClass { Name_2 = "TextString", Type_2 = esriFieldType.esriFieldTypeString, Length_2 = 255 });
                fields.AddField(new FieldClass { Name_2 = "FontName", Type_2 = esriFieldType.esriFieldTypeString, Length_2 = 255 });
                fields.AddField(new FieldClass { Name_2 = "FontSize", Type_2 = esriFieldType.esriFieldTypeDouble, Length_2 = 8 });
                fields.AddField(new FieldClass { Name_2 = "Angle", Type_2 = esriFieldType.esriFieldTypeDouble, Length_2 = 8 });
                fields.AddField(new FieldClass { Name_2 = "Element", Type_2 = esriFieldType.esriFieldTypeBlob });
                return fields;
            }
        }
    }

    /// <summary>An annotation layer on its feature class.</summary>
    public class FDOGraphicsLayerClass : IFeatureLayer
    {
        public IFeatureClass FeatureClass { get; internal set; }
    }

    /// <summary>
    /// Creates annotation feature classes: the required fields with the given geometry definition, and in
    /// the class's Annotation JSON the reference scale, flags, annotation classes and symbols.
    /// </summary>
    public class FDOGraphicsLayerFactoryClass : IAnnotationLayerFactory
    {
        /// <summary>
        /// Unlike ArcObjects, this stub ignores instanceCLSID, overposterProperties and
        /// configKeyword. The real factory uses these for the class extension, the Maplex placement
        /// properties and the storage keyword of the new annotation class. Only the fields, the
        /// geometry definition and the values put into the Annotation JSON reach the workspace.
        /// </summary>
        public IFeatureLayer CreateAnnotationLayer(IFeatureWorkspace workspace, IFeatureDataset featureDataset, string layerName,
            IGeometryDef geometryDef, object instanceCLSID, IAnnotateLayerPropertiesCollection annoProperties,
            IGraphicsLayerScale scale, ISymbolCollection symbolCollection, bool autoCreate, bool updateOnShapeChange,
            bool requireSymbolID, bool allowSymbolOverrides, IOverposterProperties overposterProperties, string configKeyword)
        {
            var description = new AnnotationFeatureClassDescriptionClass();
            IFields fields = description.RequiredFields;
            ((IFieldEdit)fields.get_Field(fields.FindField(description.ShapeFieldName))).GeometryDef_2 = geometryDef;
            var properties = (IAnnotateLayerPropertiesCollection2)annoProperties;
            var classes = new JArray();
            for (int i = 0; i < properties.Count; i++)
            {
                IAnnotateLayerProperties item = properties.get_Properties(i);
                var label = (ILabelEngineLayerProperties2)item;
                var maplex = label.OverposterLayerProperties as IMaplexOverposterLayerProperties;
                classes.Add(new JObject
                {
                    ["ID"] = label.AnnotationClassID, ["Name"] = item.Class, ["Expression"] = label.Expression,
                    ["IsExpressionSimple"] = label.IsExpressionSimple, ["Parser"] = label.ExpressionParser?.Name,
                    ["WhereClause"] = item.WhereClause, ["SymbolID"] = label.SymbolID, ["Maplex"] = maplex != null,
                    ["NeverRemoveLabel"] = maplex?.NeverRemoveLabel ?? false
                });
            }
            var symbols = new JArray();
            // Only the stub's own SymbolCollectionClass gets through this cast; any other
            // ISymbolCollection throws InvalidCastException. The real factory takes any symbol
            // collection.
            foreach (var pair in ((SymbolCollectionClass)symbolCollection).Symbols)
            {
                var text = (ITextSymbol)pair.Value.Value;
                var mask = (IMask)pair.Value.Value;
                int rgb = text.Color.RGB;
                symbols.Add(new JObject
                {
                    ["ID"] = pair.Key, ["Name"] = pair.Value.Key, ["FontName"] = text.Font.Name, ["FontSize"] = text.Size,
                    ["Color"] = new JObject { ["Red"] = rgb & 0xFF, ["Green"] = (rgb >> 8) & 0xFF, ["Blue"] = (rgb >> 16) & 0xFF },
                    ["HaloSize"] = mask.MaskSize, ["MaskStyle"] = mask.MaskStyle.ToString()
                });
            }
            var annotation = new JObject
            {
                ["ReferenceScale"] = scale.ReferenceScale, ["AutoCreate"] = autoCreate, ["UpdateOnShapeChange"] = updateOnShapeChange,
                ["RequireSymbolID"] = requireSymbolID, ["AllowSymbolOverrides"] = allowSymbolOverrides,
                ["Classes"] = classes, ["Symbols"] = symbols
            };
            // Only the stub's GdbWorkspace gets through this cast. The real factory creates the
            // annotation class in any feature workspace and returns an FDO graphics layer with its
            // own annotation properties. Here the result is a bare wrapper that holds only the
            // feature class.
            var featureClass = ((GdbWorkspace)workspace).CreateFeatureClass(layerName, featureDataset, fields, esriFeatureType.esriFTAnnotation, annotation);
            return new FDOGraphicsLayerClass { FeatureClass = featureClass };
        }
    }
}
