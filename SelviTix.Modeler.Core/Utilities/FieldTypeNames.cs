using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;

namespace SelviTix.Modeler.Core.Utilities
{
    /// <summary>
    /// The workbook's field type names (TEXT, LONG INTEGER, ...) for esriFieldType, and back.
    /// </summary>
    public static class FieldTypeNames
    {
        private static readonly Dictionary<string, esriFieldType> _types = new Dictionary<string, esriFieldType>(StringComparer.OrdinalIgnoreCase)
        {
            { "TEXT", esriFieldType.esriFieldTypeString },
            { "LONG INTEGER", esriFieldType.esriFieldTypeInteger },
            { "SHORT INTEGER", esriFieldType.esriFieldTypeSmallInteger },
            { "DOUBLE", esriFieldType.esriFieldTypeDouble },
            { "FLOAT", esriFieldType.esriFieldTypeSingle },
            { "DATE", esriFieldType.esriFieldTypeDate },
            { "GUID", esriFieldType.esriFieldTypeGUID },
            { "GLOBAL ID", esriFieldType.esriFieldTypeGlobalID },
            { "OBJECT ID", esriFieldType.esriFieldTypeOID },
            { "GEOMETRY", esriFieldType.esriFieldTypeGeometry },
            { "BLOB", esriFieldType.esriFieldTypeBlob },
            { "RASTER", esriFieldType.esriFieldTypeRaster },
            { "XML", esriFieldType.esriFieldTypeXML }
        };

        public static string GetName(esriFieldType type)
        {
            return _types.First(p => p.Value == type).Key;
        }

        /// <summary>
        /// The field type of a name, ignoring case; null for an unknown or empty name.
        /// </summary>
        public static esriFieldType? GetFieldType(string name)
        {
            esriFieldType type;
            if (name != null && _types.TryGetValue(name, out type))
                return type;
            return null;
        }

        /// <summary>
        /// The name as the workbook writes it, or null for an unknown name.
        /// </summary>
        public static string Normalize(string name)
        {
            esriFieldType? type = GetFieldType(name);
            return type == null ? null : GetName(type.Value);
        }
    }
}
