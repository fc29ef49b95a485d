// Stand-in for ESRI ArcObjects (ESRI.ArcGIS.Geodatabase and ESRI.ArcGIS.esriSystem): fields, geometry
// definitions, domains, workspace names and property sets, as plain values.
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public class FieldClass : IField, IFieldEdit
    {
        string _alias;
        int? _length;

        public string Name { get; private set; }
        /// <summary>The name when no alias was set.</summary>
        public string AliasName => _alias ?? Name;
        public esriFieldType Type { get; private set; }
        /// <summary>The length set, or else the fixed length ArcGIS gives a field of its type.</summary>
        public int Length => _length ?? FixedLength(Type);
        public bool IsNullable { get; private set; } = true;
        public IDomain Domain { get; private set; }
        public object DefaultValue { get; private set; }
        public IGeometryDef GeometryDef { get; private set; }

        public string Name_2 { set { Name = value; } }
        public string AliasName_2 { set { _alias = value; } }
        public esriFieldType Type_2 { set { Type = value; } }
        public int Length_2 { set { _length = value; } }
        public bool IsNullable_2 { set { IsNullable = value; } }
        public IDomain Domain_2 { set { Domain = value; } }
        public object DefaultValue_2 { set { DefaultValue = value; } }
        public IGeometryDef GeometryDef_2 { set { GeometryDef = value; } }

        static int FixedLength(esriFieldType type)
        {
            switch (type)
            {
                case esriFieldType.esriFieldTypeSmallInteger: return 2;
                case esriFieldType.esriFieldTypeInteger:
                case esriFieldType.esriFieldTypeSingle: return 4;
                case esriFieldType.esriFieldTypeDouble:
                case esriFieldType.esriFieldTypeDate: return 8;
                default: return 0;
            }
        }
    }

    public class FieldsClass : IFields
    {
        readonly List<IField> _fields = new List<IField>();

        public int FieldCount => _fields.Count;
        public IField get_Field(int Index) => _fields[Index];

        /// <summary>The field's index, ignoring case, or -1.</summary>
        public int FindField(string Name)
        {
            return _fields.FindIndex(f => string.Equals(f.Name, Name, StringComparison.OrdinalIgnoreCase));
        }

        public void AddField(IField Field)
        {
            _fields.Add(Field);
        }
    }

    public class GeometryDefClass : IGeometryDef, IGeometryDefEdit
    {
        public esriGeometryType GeometryType { get; private set; }
        public ISpatialReference SpatialReference { get; private set; }
        /// <summary>
        /// GeometryType_2 exists only on this class and not on IGeometryDefEdit, as it does in
        /// ArcObjects.
        /// </summary>
        public esriGeometryType GeometryType_2 { set { GeometryType = value; } }
        public ISpatialReference SpatialReference_2 { set { SpatialReference = value; } }
    }

    /// <summary>A coded value domain; codes keep the type they were given (long, double, string, ...).</summary>
    public class CodedValueDomainClass : IDomain, ICodedValueDomain
    {
        readonly List<KeyValuePair<object, string>> _codes = new List<KeyValuePair<object, string>>();

        public string Name { get; set; }
        public string Description { get; set; }
        public esriFieldType FieldType { get; set; }
        public esriDomainType Type => esriDomainType.esriDTCodedValue;

        public int CodeCount => _codes.Count;
        public string get_Name(int index) => _codes[index].Value;
        public object get_Value(int index) => _codes[index].Key;

        public void AddCode(object Value, string Name)
        {
            _codes.Add(new KeyValuePair<object, string>(Value, Name));
        }
    }

    public class RangeDomainClass : IDomain, IRangeDomain
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public esriFieldType FieldType { get; set; }
        public esriDomainType Type => esriDomainType.esriDTRange;
        public object MinValue { get; set; }
        public object MaxValue { get; set; }
    }

    /// <summary>Names a workspace by path; Open reopens it with the factory of its ProgID or path ending.</summary>
    public class WorkspaceNameClass : IWorkspaceName, IName
    {
        public string PathName { get; set; }
        public string WorkspaceFactoryProgID { get; set; }
        public IPropertySet ConnectionProperties { get; set; }

        public esriWorkspaceType Type
        {
            get
            {
                bool remote = WorkspaceFactoryProgID != null
                    ? WorkspaceFactoryProgID.Contains("Sde")
                    : PathName != null && PathName.TrimEnd('\\', '/').EndsWith(".sde", StringComparison.OrdinalIgnoreCase);
                return remote ? esriWorkspaceType.esriRemoteDatabaseWorkspace : esriWorkspaceType.esriLocalDatabaseWorkspace;
            }
        }

        public object Open()
        {
            // ArcObjects creates the factory that the ProgID names. Here only the text Sde or
            // Access in the ProgID, or a .sde or .mdb path ending, is checked, and any other
            // ProgID, such as a shapefile factory's, opens as a file geodatabase.
            string kind = WorkspaceFactoryProgID ?? PathName.TrimEnd('\\', '/').ToLower();
            IWorkspaceFactory factory;
            if (Type == esriWorkspaceType.esriRemoteDatabaseWorkspace)
                factory = new SdeWorkspaceFactoryClass();
            else if (kind.Contains("Access") || kind.EndsWith(".mdb"))
                factory = new AccessWorkspaceFactoryClass();
            else
                factory = new FileGDBWorkspaceFactoryClass();
            return factory.OpenFromFile(PathName, 0);
        }
    }
}

namespace ESRI.ArcGIS.esriSystem
{
    /// <summary>Named values, names ignoring case; an unknown name gives null.</summary>
    public class PropertySetClass : IPropertySet
    {
        readonly Dictionary<string, object> _values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public object GetProperty(string Name)
        {
            return _values.TryGetValue(Name, out object value) ? value : null;
        }

        public void SetProperty(string Name, object Value)
        {
            _values[Name] = Value;
        }
    }
}
