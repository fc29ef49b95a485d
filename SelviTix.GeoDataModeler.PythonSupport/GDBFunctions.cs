/*
 * Creates geodatabase schema objects, namely relationship classes and annotation feature classes,
 * in a workspace chosen beforehand by path. SetWorkspace only stores that path in a static field.
 * Each create call then reopens the workspace through GDBUtils.GetWorkspace, so SetWorkspace must
 * run first. Text arguments become ArcObjects values: names are mapped by switch, a projection
 * string becomes a spatial reference, and field and annotation-class lists arrive as JSON arrays
 * that are deserialized into the SimpleObjects types. Every exported method returns 1 on success,
 * or 0 after printing the exception to the console, so failures reach the caller as a return value
 * rather than as an exception.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using stdole;

using System.Web.Script.Serialization;


namespace SelviTix.GeoDataModeler.PythonSupport
{
    /// <summary>
    /// Exported entry points; the only state they share is the stored workspace path.
    /// </summary>
    public class GDBFunctions
    {
        /// <summary>
        /// The workspace path every create call opens. It is null until SetWorkspace runs; with
        /// null, GetWorkspace throws on path.ToLower() and the create call returns 0.
        /// </summary>
        static string _currentWorkspace;
        /// <summary>
        /// Connectivity check for the caller: prints the message and returns 1, or returns 0 if
        /// printing throws.
        /// </summary>
        [DllExport("TestFunction", CallingConvention = CallingConvention.Cdecl)]
        public static int TestFunction(String message)
        {
            try
            {
                Console.WriteLine(message);
                return 1;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return 0;
            }
        }

        /// <summary>
        /// Opens the stored workspace afresh on each call and passes the text arguments unchanged
        /// to GDBUtils, where they are parsed; an unknown cardinality or notification name throws
        /// there and yields 0.
        /// </summary>
        [DllExport("CreateRelationshipClass", CallingConvention = CallingConvention.Cdecl)]
        public static int CreateRelationshipClass(string relName, string originTable, string destTable, string cardinality, string notifType, string relationshipType, string featureDataset, string forwardPath, string backwardPath, string originPK, string originFK)
        {
            try
            {
                var workspace = GDBUtils.GetWorkspace(_currentWorkspace);
                GDBUtils.CreateRelationshipClass(workspace, relName, originTable, destTable, cardinality, notifType, relationshipType, featureDataset, forwardPath, backwardPath, originPK, originFK);
                return 1;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return 0;
            }
        }
        /// <summary>
        /// Builds the spatial reference and the field and annotation-class arrays from text, then
        /// creates the annotation class. fieldInfo and classInfo are JSON arrays whose keys match
        /// the SimpleFieldProps and SimpleAnnoClassProps property names.
        /// </summary>
        [DllExport("CreateAnnotationFeatureClass", CallingConvention = CallingConvention.Cdecl)]
        public static int CreateAnnotationFeatureClass(
            string featureDataset, 
            string name, 
            string alias, 
            string sr, 
            double referenceScale, 
            bool autoCreate, 
            bool updateOnShapeChange, 
            bool requireSymbolID,
            bool allowSymbolOverrides,
            string globalIDField,
            string fieldInfo, 
            string classInfo)
        {
            try
            {
                // A null sr is treated as empty, so no spatial reference is built here and the
                // class keeps the feature dataset's or the description's default.
                if (sr == null)
                {
                    sr = "";
                }
                // Single quotes become double quotes, so a string written as PROJCS['x',...]
                // reaches the factory as PROJCS["x",...].
                string projectionString = sr.Replace("'", "\"");
                ISpatialReference spatialReference = null;
                if (!string.IsNullOrEmpty(projectionString))
                {
                    // Needed only for the out parameter; its value is not used.
                    int bytesRead;
                    ((ISpatialReferenceFactory4)new SpatialReferenceEnvironmentClass()).CreateESRISpatialReference(projectionString, out spatialReference, out bytesRead);
                }
                IWorkspace workspace = GDBUtils.GetWorkspace(_currentWorkspace);
                // Empty by default, so a missing fieldInfo adds no fields instead of handing null
                // to UpdateFields.
                var fields = new SelviTix.GeoDataModeler.PythonSupport.SimpleObjects.SimpleFieldProps[0];

                if (!string.IsNullOrEmpty(fieldInfo))
                {
                    var serializer = new JavaScriptSerializer();
                    fields = serializer.Deserialize<SelviTix.GeoDataModeler.PythonSupport.SimpleObjects.SimpleFieldProps[]>(fieldInfo);
                }
                // Also empty by default; with no classes the annotation loop is skipped and the
                // layer gets empty property and symbol collections.
                var classes = new SelviTix.GeoDataModeler.PythonSupport.SimpleObjects.SimpleAnnoClassProps[0];
                if (!string.IsNullOrEmpty(classInfo))
                {
                    var serializer = new JavaScriptSerializer();
                    classes = serializer.Deserialize<SelviTix.GeoDataModeler.PythonSupport.SimpleObjects.SimpleAnnoClassProps[]>(classInfo);
                }
                GDBUtils.CreateAnnotationFC(workspace, featureDataset,
                        name, alias, spatialReference,
                        referenceScale, autoCreate, updateOnShapeChange, requireSymbolID, allowSymbolOverrides, globalIDField, fields, classes);
                return 1;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return 0;
            }
        }

        /// <summary>
        /// Only records the path; it is neither opened nor checked here, so a bad path shows up as
        /// 0 from the next create call.
        /// </summary>
        [DllExport("SetWorkspace", CallingConvention = CallingConvention.Cdecl)]
        public static int SetWorkspace(string workspace)
        {
            try
            {
                _currentWorkspace = workspace;
                return 1;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return 0;
            }
        }
    }
    /// <summary>
    /// Static helpers that turn text settings into ArcObjects values and build the schema objects;
    /// they throw on unknown input and leave it to the exported methods to report the failure.
    /// </summary>
    class GDBUtils
    {
        /// <summary>
        /// Accepts only the exact, case-sensitive names "Feet" and "Meters"; any other string
        /// throws.
        /// </summary>
        static ESRI.ArcGIS.esriSystem.esriUnits GetUnits(string units)
        {
            switch (units)
            {
                case "Feet":
                    return ESRI.ArcGIS.esriSystem.esriUnits.esriFeet;
                case "Meters":
                    return ESRI.ArcGIS.esriSystem.esriUnits.esriMeters;
                default:
                    throw new Exception("Unknown Unit type");
            }

        }
        /// <summary>
        /// A size of exactly 0 clears the mask and sets no mask style, so the text draws without a
        /// halo; any other size gives a solid halo of that size. The symbol must support IMask or
        /// the cast throws.
        /// </summary>
        static void SetHaloSize(ISymbol symbol, double size)
        {
            var mask = (IMask)symbol;
            if (size == 0)
            {
                mask.MaskSize = 0;
                mask.MaskStyle = esriMaskStyle.esriMSNone;
                return;
            }
            mask.MaskStyle = esriMaskStyle.esriMSSolid;
            mask.MaskSize = size;
        }

        /// <summary>
        /// An expression counts as simple unless, after trimming, it starts with a FindLabel
        /// definition in the "Function" or "def" form, matched case-insensitively. For example
        /// "[NAME]" is simple and "def FindLabel([NAME]):" is not. A null expression throws.
        /// </summary>
        static bool AnnoExpressionSimple(string expression)
        {
            if (expression.Trim().StartsWith("Function FindLabel", StringComparison.CurrentCultureIgnoreCase))
            { return false; }
            if (expression.Trim().StartsWith("def FindLabel", StringComparison.CurrentCultureIgnoreCase))
            { return false; }
            return true;
        }
        /// <summary>
        /// Adds a GlobalID field with the given name through the table's schema-edit interface.
        /// </summary>
        static void AddGlobalIDField(ITable table, string globalidFieldName)
        {
            IClassSchemaEdit3 schema = (IClassSchemaEdit3)table;
            schema.AddGlobalID(globalidFieldName);
        }
        /// <summary>
        /// Adds the fields one at a time in array order; if one fails, the fields added before it
        /// stay on the table.
        /// </summary>
        static void UpdateFields(IWorkspace workspace, ITable table, SelviTix.GeoDataModeler.PythonSupport.SimpleObjects.SimpleFieldProps[] fields)
        {
            foreach (var fieldProps in fields)
            {
                AddField(workspace, table, fieldProps);
            }
        }
        /// <summary>
        /// Builds a new field from the props and appends it to the table.
        /// </summary>
        static void AddField(IWorkspace workspace, ITable table, SelviTix.GeoDataModeler.PythonSupport.SimpleObjects.SimpleFieldProps props)
        {
            IField field = new FieldClass();
            IFieldEdit fieldEdit = (IFieldEdit)field;

            fieldEdit.Name_2 = props.Name;
            var fieldType = GetFieldType(props.Type);
            // Length is applied only to text fields; for every other type props.Length is ignored.
            if (fieldType == esriFieldType.esriFieldTypeString)
            {
                fieldEdit.Length_2 = props.Length;
            }
            fieldEdit.Type_2 = fieldType;
            fieldEdit.AliasName_2 = props.Alias;
            fieldEdit.IsNullable_2 = props.AllowNulls;
            // The domain is looked up by name among the workspace's domains, so it has to exist
            // there already.
            if (!string.IsNullOrEmpty(props.Domain))
            {
                IDomain domain = ((IWorkspaceDomains)workspace).DomainByName[props.Domain];
                fieldEdit.Domain_2 = domain;
            }
            // The default text is converted to the field's type by GetObject; for example "5" on a
            // LONG INTEGER field becomes Int32 5.
            if (!string.IsNullOrEmpty(props.DefaultValue))
            {
                var val = GetObject(fieldType, props.DefaultValue);
                fieldEdit.DefaultValue_2 = val;
            }
            table.AddField(field);
        }
        /// <summary>
        /// Performs the same conversion as GetObject, taking the type from an existing field.
        /// </summary>
        static object GetDefaultObject(IField field, string defaultValue)
        {
            return GetObject(field.Type, defaultValue);
        }
        /// <summary>
        /// Empty text gives DBNull for the numeric and date types, text fields get the string
        /// as-is, and every other type returns null. Numbers and dates are parsed with the current
        /// culture, and malformed text throws.
        /// </summary>
        static object GetObject(esriFieldType ft, string val)
        {
            switch (ft)
            {
                case esriFieldType.esriFieldTypeDouble:
                    return val == "" ? (object)DBNull.Value : Convert.ToDouble(val);
                case esriFieldType.esriFieldTypeSingle:
                    return val == "" ? (object)DBNull.Value : Convert.ToSingle(val);
                case esriFieldType.esriFieldTypeString:
                    return val;
                case esriFieldType.esriFieldTypeSmallInteger:
                    return val == "" ? (object)DBNull.Value : Convert.ToInt16(val);
                case esriFieldType.esriFieldTypeInteger:
                    return val == "" ? (object)DBNull.Value : Convert.ToInt32(val);
                case esriFieldType.esriFieldTypeDate:
                    // Only the date case also tests for null. In the numeric cases a null string
                    // reaches Convert, which returns 0.
                    return val == "" || val == null ? (object)DBNull.Value : Convert.ToDateTime(val);

            }
            return null;
        }
        /// <summary>
        /// Names are compared after upper-casing, so "Long Integer" and "LONG INTEGER" both map to
        /// esriFieldTypeInteger. Unknown names throw, and null throws on ToUpper.
        /// </summary>
        static esriFieldType GetFieldType(string fieldType)
        {
            switch (fieldType.ToUpper())
            {
                case "BLOB":
                    return esriFieldType.esriFieldTypeBlob;
                case "DATE":
                    return esriFieldType.esriFieldTypeDate;
                case "DOUBLE":
                    return esriFieldType.esriFieldTypeDouble;
                case "GEOMETRY":
                    return esriFieldType.esriFieldTypeGeometry;
                case "GLOBAL ID":
                    return esriFieldType.esriFieldTypeGlobalID;
                case "GUID":
                    return esriFieldType.esriFieldTypeGUID;
                case "LONG INTEGER":
                    return esriFieldType.esriFieldTypeInteger;
                case "OBJECT ID":
                    return esriFieldType.esriFieldTypeOID;
                case "RASTER":
                    return esriFieldType.esriFieldTypeRaster;
                case "FLOAT":
                    return esriFieldType.esriFieldTypeSingle;
                case "SHORT INTEGER":
                    return esriFieldType.esriFieldTypeSmallInteger;
                case "TEXT":
                    return esriFieldType.esriFieldTypeString;
                case "XML":
                    return esriFieldType.esriFieldTypeXML;
                default:
                    throw new Exception("Unknown Field Type");
            }


        }
        /// <summary>
        /// Opens a table or feature class by name; the workspace must support IFeatureWorkspace or
        /// the cast throws.
        /// </summary>
        static ITable GetTable(IWorkspace workspace, string name)
        {
            return ((IFeatureWorkspace)workspace).OpenTable(name);
        }
        /// <summary>
        /// Accepts only the exact codes "1-1", "1-M" and "M-M"; for example "1-m" throws.
        /// </summary>
        static esriRelCardinality GetCardinality(string card)
        {
            switch (card)
            {
                case "1-1":
                    return esriRelCardinality.esriRelCardinalityOneToOne;
                case "1-M":
                    return esriRelCardinality.esriRelCardinalityOneToMany;
                case "M-M":
                    return esriRelCardinality.esriRelCardinalityManyToMany;
                default:
                    throw new Exception("Unknown Cardinality");
            }
        }
        /// <summary>
        /// Accepts only the four exact, case-sensitive names; any other value throws.
        /// </summary>
        static esriRelNotification GetNotificationType(string relNotif)
        {
            switch (relNotif)
            {
                case "None":
                    return esriRelNotification.esriRelNotificationNone;
                case "Forward":
                    return esriRelNotification.esriRelNotificationForward;
                case "Both":
                    return esriRelNotification.esriRelNotificationBoth;
                case "Backward":
                    return esriRelNotification.esriRelNotificationBackward;
                default:
                    throw new Exception("Unknown notification type");

            }
        }
        static IFeatureDataset GetFeatureDataset(IWorkspace workspace, string name)
        {
            return ((IFeatureWorkspace)workspace).OpenFeatureDataset(name);
        }
        /// <summary>
        /// Opens both tables, parses the options, and then creates the relationship class either at
        /// workspace level or inside the named feature dataset. Both tables must exist. The call is
        /// not attributed, passes no attribute fields, and supplies the origin primary and foreign
        /// keys with empty destination keys.
        /// </summary>
        public static void CreateRelationshipClass(IWorkspace workspace, string relName, string originTable, string destTable, string cardinality, string notifType,
            string relationshipType, string featureDataset, string forwardPath, string backwardPath, string originPK, string originFK)
        {
            var tableOrg = GetTable(workspace, originTable);
            var tableDest = GetTable(workspace, destTable);
            var cardinalityType = GetCardinality(cardinality);
            var notificationType = GetNotificationType(notifType);
            // Only "composite", in any letter case, makes the class composite; any other text,
            // such as "Simple", gives a simple relationship.
            var isComposite = relationshipType.ToUpper() == "COMPOSITE";
            // With no dataset name, the class is created at the workspace root.
            if (string.IsNullOrEmpty(featureDataset))
            {
                ((IFeatureWorkspace)workspace).CreateRelationshipClass(relName, (IObjectClass)tableOrg, (IObjectClass)tableDest, forwardPath, backwardPath, cardinalityType, notificationType,
                    isComposite, false, null, originPK, "", originFK, "");
            }
            else
            {
                // The dataset must already exist; if opening it fails, the exception reaches the
                // exported method and it returns 0.
                var fds = GetFeatureDataset(workspace, featureDataset);
                ((IRelationshipClassContainer)fds).CreateRelationshipClass(relName, (IObjectClass)tableOrg, (IObjectClass)tableDest, forwardPath, backwardPath, cardinalityType, notificationType,
                    isComposite, false, null, originPK,"",originFK,"");

            }
        }

        /// <summary>
        /// Builds one label-engine properties entry and one text symbol for each annotation class,
        /// in Index order. It then creates the annotation layer through FDOGraphicsLayerFactory
        /// with these collections, the reference scale and a Maplex overposter. Once the new
        /// feature class exists, it sets the alias and adds the GlobalID field and the user fields.
        /// </summary>
        public static void CreateAnnotationFC(
            IWorkspace workspace,
            string featureDataset,
            string annoFCName,
            string aliasName,
            ISpatialReference sr,
            double referenceScale,
            bool autoCreate,
            bool updateOnShapeChange,
            bool requireSymbolID,
            bool allowSymbolOverrides,
            string globalIDField,
            SelviTix.GeoDataModeler.PythonSupport.SimpleObjects.SimpleFieldProps[] fieldProps,
            SelviTix.GeoDataModeler.PythonSupport.SimpleObjects.SimpleAnnoClassProps[] annoClassProps)
        {
            IFeatureWorkspace fw = (IFeatureWorkspace)workspace;
            IAnnotateLayerPropertiesCollection2 annotateLayerPropertiesCollection = new AnnotateLayerPropertiesCollectionClass();

            ISymbolCollection symbolCollection = new SymbolCollectionClass();
            IFeatureDataset inFds = null;
            // When a feature dataset is named, its spatial reference replaces sr, so the sr
            // argument only matters for classes outside a dataset.
            if (!string.IsNullOrEmpty(featureDataset))
            {
                try
                {
                    inFds = fw.OpenFeatureDataset(featureDataset);
                }
                catch (Exception)
                {
                    // The underlying error is replaced by this message naming the missing dataset.
                    throw new Exception(string.Format("Feature Dataset {0} does not exist. Cannot continue", featureDataset));
                }
                IGeoDataset inGds = (IGeoDataset)inFds;
                sr = inGds.SpatialReference;
            }
            // Classes are processed by ascending Index; a null array throws here.
            foreach (SelviTix.GeoDataModeler.PythonSupport.SimpleObjects.SimpleAnnoClassProps annoClassProp in annoClassProps.OrderBy(w => w.Index))
            {
                var className = annoClassProp.ClassName;
                var symbolId = annoClassProp.SymbolId;
                var whereClause = annoClassProp.WhereClause;
                var expression = annoClassProp.Expression;
                var overlappingLabels = annoClassProp.PlaceOverlappingLabels;
                var parser = annoClassProp.Parser;
                ILabelEngineLayerProperties2 labelEngineLayerProperties;
                // The Maplex choice also decides, further down, whether the overlap setting is
                // applied, because that step casts to the Maplex overposter interface.
                if (annoClassProp.Maplex)
                {
                    labelEngineLayerProperties = new MaplexLabelEngineLayerPropertiesClass();
                }
                else
                {
                    labelEngineLayerProperties = new LabelEngineLayerPropertiesClass();
                }
                IAnnotateLayerProperties annotateLayerProperties = (IAnnotateLayerProperties)labelEngineLayerProperties;

                annotateLayerProperties.Class = className;
                labelEngineLayerProperties.Expression = expression;
                // Expressions that define FindLabel are flagged as advanced; all others are
                // flagged as simple.
                labelEngineLayerProperties.IsExpressionSimple = AnnoExpressionSimple(expression);
                // Parser names must match exactly: "Python" and "JScript" select those engines,
                // and any other value, including null, falls back to VBScript.
                if (parser == "Python")
                {
                    labelEngineLayerProperties.ExpressionParser = new AnnotationPythonEngineClass();
                }
                else if (parser == "JScript")
                {
                    labelEngineLayerProperties.ExpressionParser = new AnnotationJScriptEngineClass(); ;
                }
                else
                {
                    labelEngineLayerProperties.ExpressionParser = new AnnotationVBScriptEngineClass();
                }
                // Only for Maplex: NeverRemoveLabel takes PlaceOverlappingLabels, so true keeps
                // labels even where they overlap.
                if (annoClassProp.Maplex)
                {
                    ((IMaplexOverposterLayerProperties)labelEngineLayerProperties.OverposterLayerProperties).NeverRemoveLabel = overlappingLabels;
                }
                // The class ID is set here and set again on the stored collection entry after Add.
                labelEngineLayerProperties.AnnotationClassID = annoClassProp.Index; 
                ITextSymbol symbol = labelEngineLayerProperties.Symbol;
                var fontName = annoClassProp.FontName;
                var fontSize = annoClassProp.FontSize;
                // FontColor is hex text with an optional "#"; for example "#FF8000" parses to
                // 0xFF8000. Null or non-hex text throws.
                int labelColor = int.Parse(annoClassProp.FontColor.Replace("#", ""), System.Globalization.NumberStyles.HexNumber);
                var haloSize = annoClassProp.HaloSize;
                // The font object is read, changed and assigned back so the symbol takes the new
                // name and size.
                stdole.IFontDisp font = symbol.Font;
                font.Name = fontName;
                font.Size = Convert.ToDecimal(fontSize);
                symbol.Font = font;
                IRgbColor rgbColor = new RgbColorClass();
                // The hex digits are red, green, blue; IRgbColor.RGB holds red in its lowest byte,
                // so the red and blue bytes are swapped.
                rgbColor.RGB = ((labelColor & 0xFF) << 16) | (labelColor & 0xFF00) | ((labelColor >> 16) & 0xFF);
                symbol.Color = rgbColor;
                // The symbol size is set to the same value as the font size.
                symbol.Size = fontSize;
                // A HaloSize of 0 removes the halo; any other value sets a solid halo of that
                // size.
                SetHaloSize((ISymbol)symbol, haloSize);
                ISymbolCollection2 symbolCollection2 = (ISymbolCollection2)symbolCollection;

                // The symbol is stored under symbolId and renamed after the class; the SymbolID
                // set on the properties below must be this same ID for the class to find its
                // symbol.
                symbolCollection2.set_Symbol(symbolId, (ISymbol)symbol);
                symbolCollection2.RenameSymbol(symbolId, className);
                labelEngineLayerProperties.SymbolID = symbolId;

                annotateLayerProperties.WhereClause = whereClause;
                // Add returns the entry's position, which is used on the next line to reach the
                // stored properties.
                var layerIndex = annotateLayerPropertiesCollection.Add(annotateLayerProperties); 
                // set the annotationclassid
                ((ILabelEngineLayerProperties2)annotateLayerPropertiesCollection.get_Properties(layerIndex)).AnnotationClassID = annoClassProp.Index;
            }

            // define the graphics scales
            IGraphicsLayerScale graphicsLayerScale = new GraphicsLayerScaleClass();
            // The reference scale is taken directly from the caller.
            graphicsLayerScale.ReferenceScale = referenceScale;

            // define the overposter
            IOverposterProperties overposterProperties = new MaplexOverposterPropertiesClass();

            // create a featuredescription
            AnnotationFeatureClassDescription featureClassDescription = new AnnotationFeatureClassDescriptionClass();

            IFeatureClassDescription objectClassDescription = (IFeatureClassDescription)featureClassDescription;

            //Need to create a new geometry def (geometry type, spatial ref) that the anno class will use.
            IFields requiredFields = ((IObjectClassDescription)featureClassDescription).RequiredFields;
            // Locates the Shape field among the description's required fields; its geometry
            // definition is edited in place and passed to the layer factory.
            int index = requiredFields.FindField(objectClassDescription.ShapeFieldName);
            IGeometryDef geomDef = requiredFields.get_Field(index).GeometryDef;
            IGeometryDefEdit geomDefEdit = (IGeometryDefEdit)geomDef;
            // With no spatial reference from either the argument or the dataset, the geometry
            // definition keeps the description's default.
            if(sr != null)
            {
                geomDefEdit.SpatialReference_2 = sr;
            }
            IAnnotationLayerFactory annoLayerFactory = new FDOGraphicsLayerFactoryClass();
            // inFds is null when no dataset was named, so the class is created at workspace level.
            // The four flags are passed through unchanged, and the configuration keyword is empty.
            var annoLayer = annoLayerFactory.CreateAnnotationLayer(fw, inFds, annoFCName, geomDef, null, annotateLayerPropertiesCollection, graphicsLayerScale, symbolCollection, autoCreate, updateOnShapeChange, requireSymbolID, allowSymbolOverrides, overposterProperties, "");
            // The new layer is used as a feature layer so its FeatureClass, the new annotation
            // class, can be altered.
            var annoFeatureLayer = annoLayer as IFeatureLayer;
            ((IClassSchemaEdit)annoFeatureLayer.FeatureClass).AlterAliasName(aliasName);

            var extension = annoFeatureLayer.FeatureClass.Extension;
            // The GlobalID field is added only when a name is given, and it is added before the
            // user fields.
            if (!string.IsNullOrEmpty(globalIDField))
            {
                AddGlobalIDField(annoFeatureLayer.FeatureClass as ITable, globalIDField);
            }
            // fieldProps must not be null; the exported caller passes an empty array when
            // fieldInfo is empty.
            UpdateFields(workspace, annoFeatureLayer.FeatureClass as ITable, fieldProps);

        }

        /// <summary>
        /// Picks the workspace factory from the path's extension, compared case-insensitively: .sde
        /// uses the SDE factory, .gdb the file geodatabase factory and .mdb the Access factory. Any
        /// other extension leaves the factory null, and the final call throws.
        /// </summary>
        public static IWorkspace GetWorkspace(string path)
        {
            IWorkspaceFactory wsFactory = null;
            if (path.ToLower().EndsWith(".sde"))
            {
                wsFactory = new SdeWorkspaceFactoryClass();
                // The prefix check is case-sensitive. A matching path is rewritten into the
                // ArcCatalog folder for the active runtime under the user's application data, so
                // "Database Connections\a.sde" becomes
                // AppData\ESRI\<product><version>\ArcCatalog\a.sde.
                if (path.StartsWith("Database Connections\\"))
                {
                    var folderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                    ESRI.ArcGIS.RuntimeInfo runtimeInfo = ESRI.ArcGIS.RuntimeManager.ActiveRuntime;
                    var connectPath = System.IO.Path.Combine(folderPath, "ESRI", runtimeInfo.Product.ToString() + runtimeInfo.Version, "ArcCatalog");
                    path = path.Replace("Database Connections", connectPath);
                }
            }
            else if (path.ToLower().EndsWith(".gdb") || path.ToLower().EndsWith(".mdb"))
            {
                if (path.ToLower().EndsWith(".gdb"))
                {
                    wsFactory = new FileGDBWorkspaceFactoryClass();
                }
                else if (path.ToLower().EndsWith(".mdb"))
                {
                    wsFactory = new AccessWorkspaceFactoryClass();
                }
            }
            // Opens the workspace with a window handle of 0.
            return wsFactory.OpenFromFile(path, 0);

        }
    }
}
