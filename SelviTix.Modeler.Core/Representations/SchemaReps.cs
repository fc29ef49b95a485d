using System.Collections.Generic;

namespace SelviTix.Modeler.Core.Representations
{
    /// <summary>
    /// A domain. FieldType uses the workbook's type names (TEXT, LONG INTEGER, ...); DomainType is
    /// "Coded Value" or "Range".
    /// </summary>
    public class DomainRep
    {
        public const string CodedValue = "Coded Value";
        public const string Range = "Range";

        public string Name { get; set; }
        public string Description { get; set; }
        public string FieldType { get; set; }
        public string DomainType { get; set; }
        public string Min { get; set; }
        public string Max { get; set; }
        public List<CodedValueRep> CodedValues { get; } = new List<CodedValueRep>();
    }

    public class CodedValueRep
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// A table or feature class; FeatureDataset is null at the root or where the source does not say.
    /// </summary>
    public class ObjectClassRep
    {
        public string Name { get; set; }
        public string AliasName { get; set; }
        public string FeatureDataset { get; set; }
        public bool IsFeatureClass { get; set; }
    }

    /// <summary>
    /// A field. Type uses the workbook's type names; Domain and DefaultValue are empty when unset.
    /// </summary>
    public class FieldRep
    {
        public string Name { get; set; }
        public string AliasName { get; set; }
        public string Type { get; set; }
        public int Length { get; set; }
        public bool AllowNulls { get; set; }
        public string Domain { get; set; }
        public string DefaultValue { get; set; }
    }
}
