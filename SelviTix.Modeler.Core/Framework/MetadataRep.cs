namespace SelviTix.Modeler.Core.Framework
{
    /// <summary>
    /// One schema item as the primary geodatabase has it (Current) and as the workbook or second
    /// geodatabase has it (Target). Either is null where that side lacks the item.
    /// </summary>
    public class MetadataRep<T>
    {
        public T Current { get; set; }
        public T Target { get; set; }

        /// <summary>
        /// The file or connection the Target came from.
        /// </summary>
        public string ChangeSource { get; set; }
    }
}
