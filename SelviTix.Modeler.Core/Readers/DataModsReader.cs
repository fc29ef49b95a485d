/*
 * Fills the Target side of the model's classes and fields from the workbook's Fields sheet, one
 * field per row, and creates each class's Target on the first row that names the class. Every
 * class and field entry then takes the workbook path as its ChangeSource, and the class
 * differences are logged.
 */
using System.IO;
using OfficeOpenXml;
using SelviTix.Modeler.Core.Framework;
using SelviTix.Modeler.Core.Representations;
using SelviTix.Modeler.Core.Utilities;

namespace SelviTix.Modeler.Core.Readers
{
    /// <summary>
    /// Reads the workbook's classes and fields into the model's Target side and logs the differences
    /// with the primary geodatabase.
    /// </summary>
    public static class DataModsReader
    {
        /// <summary>
        /// Sheet Fields: Class, Class Alias, Field, Alias, Type, Length, Allow Nulls, Domain, Default
        /// Value. A row without a class or field name or with an unknown type is logged and skipped.
        /// </summary>
        public static void Process(ILogger logger, ref DBRep model, string spreadsheet, bool supportsArcFM)
        {
            const string sheetName = "Fields";
            using (ExcelPackage package = new ExcelPackage(new FileInfo(spreadsheet)))
            {
                ExcelWorksheet sheet = Workbook.GetSheet(package, sheetName, spreadsheet);
                for (int row = 2; !Workbook.IsEmptyRow(sheet, row, 9); row++)
                {
                    string className = Workbook.Cell(sheet, row, 1);
                    string fieldName = Workbook.Cell(sheet, row, 3);
                    string type = FieldTypeNames.Normalize(Workbook.Cell(sheet, row, 5));
                    if (string.IsNullOrWhiteSpace(className) || string.IsNullOrWhiteSpace(fieldName))
                    {
                        logger.AddError(string.Format("Row {0} of sheet {1} has no class or field name and is skipped", row, sheetName));
                        continue;
                    }
                    if (type == null)
                    {
                        logger.AddError(string.Format("Row {0} of sheet {1} has the unknown field type '{2}' and is skipped", row, sheetName, Workbook.Cell(sheet, row, 5)));
                        continue;
                    }
                    ObjectClassMetadataRep rep = model.GetObjectClass(className);
                    // Only the first row of a class sets its Target, so the class alias comes from
                    // that row and the Class Alias cells of later rows are ignored.
                    if (rep.Target == null)
                        rep.Target = new ObjectClassRep { Name = className, AliasName = Workbook.Cell(sheet, row, 2) };
                    // A Length that is empty or not a whole number leaves length at 0, because
                    // TryParse sets its out value to 0 on failure; "50" gives 50.
                    int length;
                    int.TryParse(Workbook.Cell(sheet, row, 6), out length);
                    // A later row for the same class and field replaces the earlier one. Allow
                    // Nulls is true only for Yes in any case, so No, Y or True all give false.
                    // Domain is kept as text and is not checked against the domains.
                    rep.GetField(fieldName).Target = new FieldRep
                    {
                        Name = fieldName,
                        AliasName = Workbook.Cell(sheet, row, 4),
                        Type = type,
                        Length = length,
                        AllowNulls = Workbook.Cell(sheet, row, 7).Equals("Yes", System.StringComparison.OrdinalIgnoreCase),
                        Domain = Workbook.Cell(sheet, row, 8),
                        DefaultValue = Workbook.Cell(sheet, row, 9)
                    };
                }
            }

            // Every entry gets the workbook as its ChangeSource before the differences are logged,
            // including entries that only the geodatabase has.
            foreach (ObjectClassMetadataRep rep in model.ObjectClasses.Values)
            {
                rep.ChangeSource = spreadsheet;
                foreach (MetadataRep<FieldRep> field in rep.Fields.Values)
                    field.ChangeSource = spreadsheet;
            }
            foreach (SchemaDifference difference in model.GetClassDifferences())
                difference.Log(logger);
        }
    }
}
