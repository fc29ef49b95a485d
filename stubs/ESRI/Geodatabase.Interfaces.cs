// Stand-in for ESRI ArcObjects (ESRI.ArcGIS.Geodatabase): the interfaces and enumerations that the
// project calls. The classes that implement them keep a geodatabase in plain JSON (GeodatabaseJson.cs).
using System.Collections.Generic;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriFieldType
    {
        esriFieldTypeSmallInteger = 0, esriFieldTypeInteger = 1, esriFieldTypeSingle = 2, esriFieldTypeDouble = 3,
        esriFieldTypeString = 4, esriFieldTypeDate = 5, esriFieldTypeOID = 6, esriFieldTypeGeometry = 7,
        esriFieldTypeBlob = 8, esriFieldTypeRaster = 9, esriFieldTypeGUID = 10, esriFieldTypeGlobalID = 11,
        esriFieldTypeXML = 12
    }

    public enum esriDomainType { esriDTRange = 1, esriDTCodedValue = 2 }

    public enum esriDatasetType { esriDTAny = 1, esriDTFeatureDataset = 4, esriDTFeatureClass = 5, esriDTTable = 10, esriDTRelationshipClass = 14 }

    public enum esriWorkspaceType { esriFileSystemWorkspace = 0, esriLocalDatabaseWorkspace = 1, esriRemoteDatabaseWorkspace = 2 }

    public enum esriRelCardinality { esriRelCardinalityOneToOne = 1, esriRelCardinalityOneToMany = 2, esriRelCardinalityManyToMany = 3 }

    public enum esriRelNotification { esriRelNotificationNone = 1, esriRelNotificationForward = 2, esriRelNotificationBackward = 3, esriRelNotificationBoth = 4 }

    public enum esriFeatureType { esriFTSimple = 1, esriFTAnnotation = 11 }

    public interface IName { object Open(); }

    public interface IWorkspaceName
    {
        string PathName { get; set; }
        esriWorkspaceType Type { get; }
        IPropertySet ConnectionProperties { get; set; }
    }

    public interface IWorkspaceFactory
    {
        /// <summary>Opens the workspace; a path that names none throws, as ArcObjects does.</summary>
        IWorkspace OpenFromFile(string fileName, int hWnd);
        bool IsWorkspace(string fileName);
    }

    public interface IWorkspace
    {
        string PathName { get; }
        esriWorkspaceType Type { get; }
        IPropertySet ConnectionProperties { get; }
        IEnumDataset get_Datasets(esriDatasetType datasetType);
    }

    public interface IDataset
    {
        string Name { get; }
        esriDatasetType Type { get; }
        IName FullName { get; }
        IEnumDataset Subsets { get; }
    }

    public interface IEnumDataset { IDataset Next(); }

    public interface IFeatureWorkspace
    {
        ITable OpenTable(string name);
        IFeatureDataset OpenFeatureDataset(string name);
        IRelationshipClass CreateRelationshipClass(string relClassName, IObjectClass OriginClass, IObjectClass DestinationClass,
            string forwardLabel, string backwardLabel, esriRelCardinality Cardinality, esriRelNotification Notification,
            bool IsComposite, bool IsAttributed, IFields relAttrFields, string OriginPrimaryKey, string destPrimaryKey,
            string OriginForeignKey, string destForeignKey);
    }

    public interface IRelationshipClassContainer
    {
        IRelationshipClass CreateRelationshipClass(string relClassName, IObjectClass OriginClass, IObjectClass DestinationClass,
            string forwardLabel, string backwardLabel, esriRelCardinality Cardinality, esriRelNotification Notification,
            bool IsComposite, bool IsAttributed, IFields relAttrFields, string OriginPrimaryKey, string destPrimaryKey,
            string OriginForeignKey, string destForeignKey);
    }

    /// <summary>
    /// ArcObjects' IRelationshipClass exposes the origin and destination classes, keys and
    /// cardinality, but here it has no members, so a created relationship class can be read back
    /// only by name through IDataset.
    /// </summary>
    public interface IRelationshipClass { }

    public interface IWorkspaceDomains
    {
        IEnumDomain Domains { get; }
        /// <summary>Looked up ignoring case; an unknown name throws KeyNotFoundException.</summary>
        IReadOnlyDictionary<string, IDomain> DomainByName { get; }
        int AddDomain(IDomain domain);
    }

    public interface IWorkspaceDomains2 : IWorkspaceDomains { void AlterDomain(IDomain domain); }

    public interface IEnumDomain { IDomain Next(); }

    public interface IDomain
    {
        string Name { get; set; }
        string Description { get; set; }
        esriFieldType FieldType { get; set; }
        esriDomainType Type { get; }
    }

    public interface ICodedValueDomain
    {
        int CodeCount { get; }
        string get_Name(int index);
        object get_Value(int index);
        void AddCode(object Value, string Name);
    }

    public interface IRangeDomain
    {
        object MinValue { get; set; }
        object MaxValue { get; set; }
    }

    public interface IField
    {
        string Name { get; }
        string AliasName { get; }
        esriFieldType Type { get; }
        int Length { get; }
        bool IsNullable { get; }
        IDomain Domain { get; }
        object DefaultValue { get; }
        IGeometryDef GeometryDef { get; }
    }

    public interface IFieldEdit
    {
        string Name_2 { set; }
        string AliasName_2 { set; }
        esriFieldType Type_2 { set; }
        int Length_2 { set; }
        bool IsNullable_2 { set; }
        IDomain Domain_2 { set; }
        object DefaultValue_2 { set; }
        IGeometryDef GeometryDef_2 { set; }
    }

    public interface IFields
    {
        int FieldCount { get; }
        IField get_Field(int Index);
        int FindField(string Name);
    }

    /// <summary>
    /// Only four of the ArcObjects geometry types are listed here, with their ArcObjects values;
    /// multipoint (2) and the others are absent.
    /// </summary>
    public enum esriGeometryType { esriGeometryNull = 0, esriGeometryPoint = 1, esriGeometryPolyline = 3, esriGeometryPolygon = 4 }

    public interface IGeometryDef
    {
        esriGeometryType GeometryType { get; }
        ISpatialReference SpatialReference { get; }
    }

    /// <summary>
    /// ArcObjects' IGeometryDefEdit also sets GeometryType_2, HasZ_2 and more, but here only the
    /// spatial reference can be set through the interface, so the geometry type has to be set on
    /// GeometryDefClass itself.
    /// </summary>
    public interface IGeometryDefEdit { ISpatialReference SpatialReference_2 { set; } }

    public interface IClass
    {
        IFields Fields { get; }
        int FindField(string Name);
        /// <summary>Adds the field and writes the workspace back at once.</summary>
        void AddField(IField Field);
    }

    public interface ITable : IClass { }

    public interface IObjectClass : IClass { string AliasName { get; } }

    public interface IFeatureClass : IObjectClass
    {
        string ShapeFieldName { get; }
        object Extension { get; }
    }

    public interface IFeatureDataset
    {
        string Name { get; }
        IEnumDataset Subsets { get; }
    }

    public interface IGeoDataset { ISpatialReference SpatialReference { get; } }

    public interface IClassSchemaEdit { void AlterAliasName(string Name); }

    public interface IClassSchemaEdit3 : IClassSchemaEdit { void AddGlobalID(string GlobalIDFieldName); }

    public interface IObjectClassDescription { IFields RequiredFields { get; } }

    public interface IFeatureClassDescription { string ShapeFieldName { get; } }
}
