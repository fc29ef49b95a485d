// Stand-in for ESRI ArcObjects (ESRI.ArcGIS.Geodatabase): the workspace, tables, feature classes,
// feature datasets and relationship classes of a geodatabase kept in plain JSON (GeodatabaseJson.cs).
// Every schema change writes the JSON back at once.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using Newtonsoft.Json.Linq;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>
    /// An open geodatabase. In a remote (.sde) workspace names are stored qualified by their owner
    /// ("GIS.PARCELS"); a name given without an owner is qualified with the connection's USER.
    /// </summary>
    internal class GdbWorkspace : IWorkspace, IDataset, IFeatureWorkspace, IWorkspaceDomains2
    {
        readonly string _file;
        readonly string _progId;
        internal readonly GdbJson Json;

        internal GdbWorkspace(string path, string file, string progId, esriWorkspaceType type, GdbJson json)
        {
            PathName = path;
            _file = file;
            _progId = progId;
            Type = type;
            Json = json;
        }

        public string PathName { get; }
        public esriWorkspaceType Type { get; }

        public IPropertySet ConnectionProperties
        {
            get
            {
                var properties = new PropertySetClass();
                if (Type == esriWorkspaceType.esriRemoteDatabaseWorkspace)
                {
                    foreach (var pair in Json.ConnectionProperties ?? new Dictionary<string, string>())
                        properties.SetProperty(pair.Key, pair.Value);
                }
                else
                {
                    properties.SetProperty("DATABASE", PathName);
                }
                return properties;
            }
        }

        string IDataset.Name => Path.GetFileName(PathName.TrimEnd('\\', '/'));
        esriDatasetType IDataset.Type => esriDatasetType.esriDTAny;
        public IName FullName => new WorkspaceNameClass { PathName = PathName, WorkspaceFactoryProgID = _progId, ConnectionProperties = ConnectionProperties };
        public IEnumDataset Subsets => get_Datasets(esriDatasetType.esriDTAny);

        /// <summary>Writes the geodatabase back to its file.</summary>
        internal void Save()
        {
            GdbFiles.Save(_file, Json);
        }

        /// <summary>The name as this workspace stores it: qualified with USER in a remote one.</summary>
        internal string Qualify(string name)
        {
            object user = ConnectionProperties.GetProperty("USER");
            if (Type != esriWorkspaceType.esriRemoteDatabaseWorkspace || name.Contains(".") || user == null)
                return name;
            return user + "." + name;
        }

        /// <summary>True when a stored name is the name given, as given or qualified, ignoring case.</summary>
        internal bool Matches(string stored, string name)
        {
            return string.Equals(stored, name, StringComparison.OrdinalIgnoreCase)
                || string.Equals(stored, Qualify(name), StringComparison.OrdinalIgnoreCase);
        }

        void CheckNewName(string name)
        {
            // Every error in these classes is a COMException built from a message alone, so its
            // ErrorCode is E_FAIL. ArcObjects instead raises a distinct HRESULT for each failure,
            // so code that tests ErrorCode here cannot tell a name in use from a missing table.
            if (Json.Classes.Any(c => Matches(c.Name, name)) || Json.FeatureDatasets.Any(d => Matches(d.Name, name))
                || Json.RelationshipClasses.Any(r => Matches(r.Name, name)))
                throw new COMException(string.Format("The name '{0}' is already in use.", name));
        }

        internal GdbTable Wrap(ClassJson json)
        {
            return json.FeatureType == ClassKind.Table ? new GdbTable(this, json) : new GdbFeatureClass(this, json);
        }

        public IEnumDataset get_Datasets(esriDatasetType datasetType)
        {
            var list = new List<IDataset>();
            if (datasetType == esriDatasetType.esriDTAny || datasetType == esriDatasetType.esriDTFeatureDataset)
                list.AddRange(Json.FeatureDatasets.Select(d => new GdbFeatureDataset(this, d)));
            list.AddRange(Contents(null, datasetType));
            return new EnumDataset(list);
        }

        /// <summary>The classes and relationship classes in a feature dataset (null: at the root).</summary>
        internal IEnumerable<IDataset> Contents(string dataset, esriDatasetType datasetType)
        {
            var list = new List<IDataset>();
            list.AddRange(Json.Classes.Where(c => string.Equals(c.FeatureDataset, dataset, StringComparison.OrdinalIgnoreCase)).Select(Wrap));
            list.AddRange(Json.RelationshipClasses.Where(r => string.Equals(r.FeatureDataset, dataset, StringComparison.OrdinalIgnoreCase))
                .Select(r => new GdbRelationshipClass(this, r)));
            return list.Where(d => datasetType == esriDatasetType.esriDTAny || d.Type == datasetType);
        }

        public ITable OpenTable(string name)
        {
            ClassJson json = Json.Classes.FirstOrDefault(c => Matches(c.Name, name));
            if (json == null)
                throw new COMException(string.Format("Table or feature class '{0}' not found.", name));
            return Wrap(json);
        }

        public IFeatureDataset OpenFeatureDataset(string name)
        {
            FeatureDatasetJson json = Json.FeatureDatasets.FirstOrDefault(d => Matches(d.Name, name));
            if (json == null)
                throw new COMException(string.Format("Feature dataset '{0}' not found.", name));
            return new GdbFeatureDataset(this, json);
        }

        public IRelationshipClass CreateRelationshipClass(string relClassName, IObjectClass OriginClass, IObjectClass DestinationClass,
            string forwardLabel, string backwardLabel, esriRelCardinality Cardinality, esriRelNotification Notification,
            bool IsComposite, bool IsAttributed, IFields relAttrFields, string OriginPrimaryKey, string destPrimaryKey,
            string OriginForeignKey, string destForeignKey)
        {
            // IsAttributed, relAttrFields, destPrimaryKey and destForeignKey are ignored here,
            // unlike ArcObjects, which uses them for attributed relationship classes. Only the
            // origin keys are stored.
            return CreateRelationshipClass(null, relClassName, OriginClass, DestinationClass, forwardLabel, backwardLabel, Cardinality,
                Notification, IsComposite, OriginPrimaryKey, OriginForeignKey);
        }

        /// <summary>Creates a relationship class in a feature dataset (null: at the root).</summary>
        internal IRelationshipClass CreateRelationshipClass(string dataset, string name, IObjectClass origin, IObjectClass destination,
            string forwardLabel, string backwardLabel, esriRelCardinality cardinality, esriRelNotification notification,
            bool isComposite, string originPrimaryKey, string originForeignKey)
        {
            name = Qualify(name);
            CheckNewName(name);
            var json = new RelationshipClassJson
            {
                Name = name, FeatureDataset = dataset, OriginClass = ((IDataset)origin).Name, DestinationClass = ((IDataset)destination).Name,
                ForwardLabel = forwardLabel, BackwardLabel = backwardLabel, Cardinality = cardinality, Notification = notification,
                IsComposite = isComposite, OriginPrimaryKey = originPrimaryKey, OriginForeignKey = originForeignKey
            };
            Json.RelationshipClasses.Add(json);
            Save();
            return new GdbRelationshipClass(this, json);
        }

        /// <summary>
        /// Creates a feature class (simple or annotation) in a feature dataset (null: at the root) with
        /// the given fields; its shape type and spatial reference come from the geometry field.
        /// </summary>
        internal GdbFeatureClass CreateFeatureClass(string name, IFeatureDataset dataset, IFields fields, esriFeatureType featureType, JObject annotation)
        {
            name = Qualify(name);
            CheckNewName(name);
            var json = new ClassJson
            {
                Name = name, FeatureDataset = dataset?.Name, Annotation = annotation,
                FeatureType = featureType == esriFeatureType.esriFTAnnotation ? ClassKind.Annotation : ClassKind.Simple
            };
            for (int i = 0; i < fields.FieldCount; i++)
            {
                IField field = fields.get_Field(i);
                json.Fields.Add(GdbFiles.ToJson(field));
                if (field.Type == esriFieldType.esriFieldTypeGeometry && field.GeometryDef != null)
                {
                    json.ShapeType = field.GeometryDef.GeometryType;
                    if (dataset == null)
                        json.SpatialReference = field.GeometryDef.SpatialReference?.Name;
                }
            }
            Json.Classes.Add(json);
            Save();
            return new GdbFeatureClass(this, json);
        }

        public IEnumDomain Domains => new EnumDomain(Json.Domains.Select(GdbFiles.FromJson).ToList());

        public IReadOnlyDictionary<string, IDomain> DomainByName
        {
            get { return Json.Domains.ToDictionary(d => d.Name, GdbFiles.FromJson, StringComparer.OrdinalIgnoreCase); }
        }

        /// <summary>The domain of that name, ignoring case, or null.</summary>
        internal IDomain FindDomain(string name)
        {
            DomainJson json = Json.Domains.FirstOrDefault(d => string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase));
            return json == null ? null : GdbFiles.FromJson(json);
        }

        public int AddDomain(IDomain domain)
        {
            if (FindDomain(domain.Name) != null)
                throw new COMException(string.Format("Domain name '{0}' is already in use.", domain.Name));
            DomainJson json = GdbFiles.ToJson(domain);
            Json.Domains.Add(json);
            Save();
            return Json.Domains.Count;
        }

        public void AlterDomain(IDomain domain)
        {
            int index = Json.Domains.FindIndex(d => string.Equals(d.Name, domain.Name, StringComparison.OrdinalIgnoreCase));
            if (index < 0)
                throw new COMException(string.Format("Domain '{0}' not found.", domain.Name));
            Json.Domains[index] = GdbFiles.ToJson(domain);
            Save();
        }
    }

    /// <summary>A table; GdbFeatureClass adds what a feature class has.</summary>
    internal class GdbTable : ITable, IObjectClass, IDataset, IClassSchemaEdit3
    {
        protected readonly GdbWorkspace _workspace;
        internal readonly ClassJson Json;

        internal GdbTable(GdbWorkspace workspace, ClassJson json)
        {
            _workspace = workspace;
            Json = json;
        }

        public string Name => Json.Name;
        /// <summary>Without an alias, the name without its owner, as ArcObjects gives it.</summary>
        public string AliasName => Json.AliasName ?? Json.Name.Substring(Json.Name.LastIndexOf('.') + 1);
        public virtual esriDatasetType Type => esriDatasetType.esriDTTable;
        /// <summary>
        /// FullName is null here, unlike ArcObjects, which gives a name object that reopens the
        /// table. Only the workspace gives a WorkspaceNameClass.
        /// </summary>
        public IName FullName => null;
        public IEnumDataset Subsets => new EnumDataset(new List<IDataset>());

        public IFields Fields
        {
            get
            {
                var fields = new FieldsClass();
                foreach (FieldJson json in Json.Fields)
                {
                    var item = new FieldClass
                    {
                        Name_2 = json.Name, Type_2 = json.Type, Length_2 = json.Length, IsNullable_2 = json.IsNullable,
                        DefaultValue_2 = json.DefaultValue, Domain_2 = json.Domain == null ? null : _workspace.FindDomain(json.Domain)
                    };
                    if (json.AliasName != null)
                        item.AliasName_2 = json.AliasName;
                    if (json.Type == esriFieldType.esriFieldTypeGeometry)
                        item.GeometryDef_2 = new GeometryDefClass { GeometryType_2 = Json.ShapeType ?? esriGeometryType.esriGeometryNull, SpatialReference_2 = (this as IGeoDataset)?.SpatialReference };
                    fields.AddField(item);
                }
                return fields;
            }
        }

        public int FindField(string Name)
        {
            return Json.Fields.FindIndex(f => string.Equals(f.Name, Name, StringComparison.OrdinalIgnoreCase));
        }

        public void AddField(IField Field)
        {
            if (FindField(Field.Name) >= 0)
                throw new COMException(string.Format("Field '{0}' already exists in '{1}'.", Field.Name, Name));
            Json.Fields.Add(GdbFiles.ToJson(Field));
            _workspace.Save();
        }

        public void AlterAliasName(string Name)
        {
            Json.AliasName = Name;
            _workspace.Save();
        }

        public void AddGlobalID(string GlobalIDFieldName)
        {
            AddField(new FieldClass { Name_2 = GlobalIDFieldName, Type_2 = esriFieldType.esriFieldTypeGlobalID, Length_2 = 38, IsNullable_2 = false });
        }

        /// <summary>Writes the workspace back, e.g. after the Annotation object was changed in place.</summary>
        internal void Save()
        {
            _workspace.Save();
        }
    }

    internal class GdbFeatureClass : GdbTable, IFeatureClass, IGeoDataset
    {
        internal GdbFeatureClass(GdbWorkspace workspace, ClassJson json) : base(workspace, json)
        {
        }

        public override esriDatasetType Type => esriDatasetType.esriDTFeatureClass;
        public string ShapeFieldName => Json.Fields.FirstOrDefault(f => f.Type == esriFieldType.esriFieldTypeGeometry)?.Name;
        /// <summary>
        /// Extension is null here even for an annotation class, unlike ArcObjects, where an
        /// annotation feature class carries its annotation extension. This stub keeps that data in
        /// Annotation instead.
        /// </summary>
        public object Extension => null;

        public ISpatialReference SpatialReference
        {
            get
            {
                string name = Json.FeatureDataset == null ? Json.SpatialReference : ((IGeoDataset)_workspace.OpenFeatureDataset(Json.FeatureDataset)).SpatialReference?.Name;
                return name == null ? null : new SpatialReferenceClass(name);
            }
        }

        /// <summary>The annotation classes, scale and symbols; setting it writes the workspace back.</summary>
        internal JObject Annotation
        {
            get { return Json.Annotation; }
            set
            {
                Json.Annotation = value;
                _workspace.Save();
            }
        }
    }

    internal class GdbFeatureDataset : IFeatureDataset, IDataset, IGeoDataset, IRelationshipClassContainer
    {
        readonly GdbWorkspace _workspace;
        readonly FeatureDatasetJson _json;

        internal GdbFeatureDataset(GdbWorkspace workspace, FeatureDatasetJson json)
        {
            _workspace = workspace;
            _json = json;
        }

        public string Name => _json.Name;
        public esriDatasetType Type => esriDatasetType.esriDTFeatureDataset;
        /// <summary>
        /// As with tables, FullName is null here for feature datasets, and also for relationship
        /// classes, where ArcObjects gives a name object.
        /// </summary>
        public IName FullName => null;
        public IEnumDataset Subsets => new EnumDataset(_workspace.Contents(_json.Name, esriDatasetType.esriDTAny).ToList());
        public ISpatialReference SpatialReference => _json.SpatialReference == null ? null : new SpatialReferenceClass(_json.SpatialReference);

        public IRelationshipClass CreateRelationshipClass(string relClassName, IObjectClass OriginClass, IObjectClass DestinationClass,
            string forwardLabel, string backwardLabel, esriRelCardinality Cardinality, esriRelNotification Notification,
            bool IsComposite, bool IsAttributed, IFields relAttrFields, string OriginPrimaryKey, string destPrimaryKey,
            string OriginForeignKey, string destForeignKey)
        {
            return _workspace.CreateRelationshipClass(_json.Name, relClassName, OriginClass, DestinationClass, forwardLabel, backwardLabel,
                Cardinality, Notification, IsComposite, OriginPrimaryKey, OriginForeignKey);
        }
    }

    internal class GdbRelationshipClass : IRelationshipClass, IDataset
    {
        readonly GdbWorkspace _workspace;
        readonly RelationshipClassJson _json;

        internal GdbRelationshipClass(GdbWorkspace workspace, RelationshipClassJson json)
        {
            _workspace = workspace;
            _json = json;
        }

        public string Name => _json.Name;
        public esriDatasetType Type => esriDatasetType.esriDTRelationshipClass;
        public IName FullName => null;
        public IEnumDataset Subsets => new EnumDataset(new List<IDataset>());
    }

    /// <summary>Steps through a list; Next gives null after the last item.</summary>
    internal class EnumItems<T> where T : class
    {
        readonly IList<T> _items;
        int _next;

        internal EnumItems(IList<T> items)
        {
            _items = items;
        }

        public T Next() => _next < _items.Count ? _items[_next++] : null;
    }

    internal class EnumDataset : EnumItems<IDataset>, IEnumDataset
    {
        internal EnumDataset(IList<IDataset> items) : base(items)
        {
        }
    }

    internal class EnumDomain : EnumItems<IDomain>, IEnumDomain
    {
        internal EnumDomain(IList<IDomain> items) : base(items)
        {
        }
    }
}
