// Stand-in for ESRI ArcObjects (ESRI.ArcGIS.Geodatabase): the plain JSON that a stand-in geodatabase is
// kept in. A .gdb folder holds workspace.json; a .mdb or .sde file is the JSON itself. See
// example-workspace.json beside this file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>A domain's kind as the JSON names it.</summary>
    internal enum DomainKind { CodedValue, Range }

    /// <summary>A class's kind as the JSON names it.</summary>
    internal enum ClassKind { Table, Simple, Annotation }

    /// <summary>The whole geodatabase as one JSON document.</summary>
    internal class GdbJson
    {
        /// <summary>Only in .sde files: SERVER, INSTANCE, USER, VERSION, ...</summary>
        public Dictionary<string, string> ConnectionProperties { get; set; }
        public List<DomainJson> Domains { get; set; } = new List<DomainJson>();
        public List<FeatureDatasetJson> FeatureDatasets { get; set; } = new List<FeatureDatasetJson>();
        public List<ClassJson> Classes { get; set; } = new List<ClassJson>();
        public List<RelationshipClassJson> RelationshipClasses { get; set; } = new List<RelationshipClassJson>();
    }

    internal class DomainJson
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public esriFieldType FieldType { get; set; }
        public DomainKind Type { get; set; }
        public List<CodedValueJson> CodedValues { get; set; }
        public object MinValue { get; set; }
        public object MaxValue { get; set; }
    }

    internal class CodedValueJson
    {
        public object Code { get; set; }
        public string Name { get; set; }
    }

    internal class FeatureDatasetJson
    {
        public string Name { get; set; }
        /// <summary>The spatial reference's name, e.g. "NAD_1983_StatePlane_Texas_Central_FIPS_4203_Feet".</summary>
        public string SpatialReference { get; set; }
    }

    internal class ClassJson
    {
        public string Name { get; set; }
        public string AliasName { get; set; }
        public string FeatureDataset { get; set; }
        public ClassKind FeatureType { get; set; }
        public esriGeometryType? ShapeType { get; set; }
        /// <summary>A feature class outside a dataset keeps its own spatial reference name.</summary>
        public string SpatialReference { get; set; }
        public List<FieldJson> Fields { get; set; } = new List<FieldJson>();
        /// <summary>Annotation classes, reference scale and symbols, as the Carto stand-in writes them.</summary>
        public JObject Annotation { get; set; }
    }

    internal class FieldJson
    {
        public string Name { get; set; }
        public string AliasName { get; set; }
        public esriFieldType Type { get; set; }
        public int Length { get; set; }
        public bool IsNullable { get; set; } = true;
        public string Domain { get; set; }
        public object DefaultValue { get; set; }
    }

    internal class RelationshipClassJson
    {
        public string Name { get; set; }
        public string FeatureDataset { get; set; }
        public string OriginClass { get; set; }
        public string DestinationClass { get; set; }
        public string ForwardLabel { get; set; }
        public string BackwardLabel { get; set; }
        public esriRelCardinality Cardinality { get; set; }
        public esriRelNotification Notification { get; set; }
        public bool IsComposite { get; set; }
        public string OriginPrimaryKey { get; set; }
        public string OriginForeignKey { get; set; }
    }

    /// <summary>Finding, reading and writing the JSON of a workspace path, and converting domains.</summary>
    internal static class GdbFiles
    {
        static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore,
            Formatting = Formatting.Indented,
            Converters = { new StringEnumConverter() }
        };

        /// <summary>The JSON file of the path (workspace.json in a folder), or null when there is none.</summary>
        internal static string JsonFile(string path, bool folder)
        {
            if (string.IsNullOrEmpty(path))
                return null;
            string file = folder ? Path.Combine(path, "workspace.json") : path;
            return (!folder || Directory.Exists(path)) && File.Exists(file) ? file : null;
        }

        /// <summary>Opens the workspace of the path; a path that names none throws, as ArcObjects does.</summary>
        internal static GdbWorkspace Open(string path, bool folder, string progId, esriWorkspaceType type)
        {
            string file = JsonFile(path, folder);
            if (file == null)
                throw new COMException(string.Format("Failed to open workspace: '{0}' is not a geodatabase.", path), unchecked((int)0x80004005));
            GdbJson json;
            try
            {
                json = JsonConvert.DeserializeObject<GdbJson>(File.ReadAllText(file), Settings);
            }
            catch (JsonException ex)
            {
                throw new COMException(string.Format("Failed to open workspace '{0}': {1}", path, ex.Message), unchecked((int)0x80004005));
            }
            if (json == null)
                throw new COMException(string.Format("Failed to open workspace: '{0}' is empty.", path), unchecked((int)0x80004005));
            return new GdbWorkspace(path, file, progId, type, json);
        }

        internal static void Save(string file, GdbJson json)
        {
            File.WriteAllText(file, JsonConvert.SerializeObject(json, Settings));
        }

        internal static DomainJson ToJson(IDomain domain)
        {
            var json = new DomainJson { Name = domain.Name, Description = domain.Description, FieldType = domain.FieldType };
            if (domain is ICodedValueDomain coded)
            {
                json.Type = DomainKind.CodedValue;
                json.CodedValues = Enumerable.Range(0, coded.CodeCount)
                    .Select(i => new CodedValueJson { Code = coded.get_Value(i), Name = coded.get_Name(i) }).ToList();
            }
            else
            {
                var range = (IRangeDomain)domain;
                json.Type = DomainKind.Range;
                json.MinValue = range.MinValue;
                json.MaxValue = range.MaxValue;
            }
            return json;
        }

        internal static IDomain FromJson(DomainJson json)
        {
            IDomain domain;
            if (json.Type == DomainKind.CodedValue)
            {
                var coded = new CodedValueDomainClass();
                foreach (var code in json.CodedValues ?? new List<CodedValueJson>())
                    coded.AddCode(code.Code, code.Name);
                domain = coded;
            }
            else
            {
                domain = new RangeDomainClass { MinValue = json.MinValue, MaxValue = json.MaxValue };
            }
            domain.Name = json.Name;
            domain.Description = json.Description;
            domain.FieldType = json.FieldType;
            return domain;
        }

        internal static FieldJson ToJson(IField field)
        {
            return new FieldJson
            {
                Name = field.Name,
                AliasName = field.AliasName == field.Name ? null : field.AliasName,
                Type = field.Type,
                Length = field.Length,
                IsNullable = field.IsNullable,
                Domain = field.Domain?.Name,
                DefaultValue = field.DefaultValue is DBNull ? null : field.DefaultValue
            };
        }
    }
}
