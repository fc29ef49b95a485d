/*
 * Data holders that JavaScriptSerializer fills from the JSON arrays passed to
 * CreateAnnotationFeatureClass, so their property names must match the JSON keys.
 */
namespace SelviTix.GeoDataModeler.PythonSupport.SimpleObjects
{
    /// <summary>
    /// Describes one annotation class: Index sets the processing order and becomes the class ID,
    /// and SymbolId keys the class's text symbol.
    /// </summary>
    public class SimpleAnnoClassProps
    {
        public string ClassName { get; set; }
        public int Index { get; set; }
        public bool CreateUnplacedElements { get; set; }
        public string WhereClause { get; set; }
        public int SymbolId { get; set; }
        public string Expression{ get; set; }

        public string Parser { get; set; }
        public string FontName { get; set; }
        public double FontSize { get; set; }
        public string FontColor { get; set; }
        public double HaloSize { get; set; }
        public bool Maplex { get; set; }
        public bool PlaceOverlappingLabels { get; set; }
    }

    /// <summary>
    /// Describes one added field: Type takes names such as "TEXT" or "LONG INTEGER", and Length is
    /// used only for TEXT.
    /// </summary>
    public class SimpleFieldProps
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public int Length { get; set; }
        public string Alias { get; set; }
        public bool AllowNulls { get; set; }
        public string Domain { get; set; }
        /// <summary>
        /// Text converted to the field's type; empty text gives DBNull for numeric and date fields.
        /// </summary>
        public string DefaultValue { get; set; }


    }
}
