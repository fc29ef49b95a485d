namespace SelviTix.Modeler.Core.API
{
    /// <summary>
    /// What a run does: report the primary geodatabase, compare it with a workbook or a second
    /// geodatabase, or upgrade it from either.
    /// </summary>
    public enum ApplicationMode
    {
        Report,
        CompareSpreadsheet,
        CompareDatabase,
        UpdateGDBSpreadsheet,
        UpdateGDBDatabase
    }
}
