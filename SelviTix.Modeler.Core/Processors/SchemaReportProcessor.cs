/*
 * Builds the schema report in memory as an EPPlus workbook from the model's Current side, one
 * sheet at a time: Domains, Domain Values and Fields, then Differences only in the two compare
 * modes. Each sheet starts with the bold header row from AddSheet, and WriteRow fills the data
 * rows from row 2. The finished package is saved once to the output folder, and its path is
 * returned as the single output file.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using OfficeOpenXml;
using SelviTix.Modeler.Core.API;
using SelviTix.Modeler.Core.Representations;

namespace SelviTix.Modeler.Core.Processors
{
    /// <summary>
    /// Writes "&lt;project&gt; Schema Report.xlsx" in the project's output folder: the primary
    /// geodatabase's domains, domain values and fields, in the sheets the readers read back, and in
    /// the compare modes a sheet of the differences with the model.
    /// </summary>
    public class SchemaReportProcessor : IDAOutputProcessor
    {
        public string Name { get { return "Schema Report"; } }
        public string Description { get { return "Excel workbook of the geodatabase's domains, domain values and fields, with the differences when comparing"; } }
        public int DisplayPriority { get { return 1; } }
        public bool UsesArcFM { get { return false; } }
        public bool RequiresArcFM { get { return false; } }
        public bool SupportsBaseline { get { return true; } }
        public bool SupportsDBCompare { get { return true; } }
        public bool SupportsSSCompare { get { return true; } }

        public OutputProcessorResult Process(DBRep model, GDMProject project, GDMEnvironment environment)
        {
            string path = Path.Combine(project.OutputFolder, project.Name + " Schema Report.xlsx");
            using (ExcelPackage package = new ExcelPackage())
            {
                // Only domains the geodatabase has are listed; those that only the model has are
                // left out of these sheets.
                List<DomainRep> domains = model.Domains.Values.Where(d => d.Current != null).Select(d => d.Current).ToList();

                // The column order of these three sheets is the order that DataDomainModsReader
                // and DataModsReader read, with Yes or No for Allow Nulls, so an edited copy of
                // this report can be read back as a workbook.
                ExcelWorksheet sheet = AddSheet(package, "Domains", "Name", "Description", "Field Type", "Domain Type", "Min", "Max");
                int row = 2;
                foreach (DomainRep d in domains)
                    WriteRow(sheet, row++, d.Name, d.Description, d.FieldType, d.DomainType, d.Min, d.Max);

                sheet = AddSheet(package, "Domain Values", "Domain", "Code", "Description");
                row = 2;
                // Range domains have no coded values and so add no rows here. The row number keeps
                // counting across domains, giving one row per code.
                foreach (DomainRep d in domains)
                {
                    foreach (CodedValueRep v in d.CodedValues)
                        WriteRow(sheet, row++, d.Name, v.Code, v.Description);
                }

                sheet = AddSheet(package, "Fields", "Class", "Class Alias", "Field", "Alias", "Type", "Length", "Allow Nulls", "Domain", "Default Value");
                row = 2;
                foreach (ObjectClassMetadataRep c in model.ObjectClasses.Values.Where(c => c.Current != null))
                {
                    // Fields that only the model has are skipped, as are classes that only the
                    // model has.
                    foreach (FieldRep f in c.Fields.Values.Where(f => f.Current != null).Select(f => f.Current))
                        WriteRow(sheet, row++, c.Current.Name, c.Current.AliasName, f.Name, f.AliasName, f.Type, f.Length, f.AllowNulls ? "Yes" : "No", f.Domain, f.DefaultValue);
                }

                if (environment.Mode == ApplicationMode.CompareSpreadsheet || environment.Mode == ApplicationMode.CompareDatabase)
                {
                    sheet = AddSheet(package, "Differences", "Item", "Name", "Change", "Geodatabase Value", "Model Value", "Source");
                    row = 2;
                    // A difference with a Property shows it after the name, so Name Poles with
                    // Property AliasName reads "Poles (AliasName)". Kind is written as its enum
                    // name.
                    foreach (SchemaDifference d in model.GetDifferences())
                        WriteRow(sheet, row++, d.Item, d.Property == null ? d.Name : d.Name + " (" + d.Property + ")", d.Kind.ToString(), d.GeodatabaseValue, d.ModelValue, d.Source);
                }

                package.SaveAs(new FileInfo(path));
            }

            return new OutputProcessorResult
            {
                Result = ProcessorResult.Success,
                OutputFiles = new List<OutputFile> { new OutputFile { Name = Name, Path = path } }
            };
        }

        /// <summary>
        /// A new sheet with the headers, in bold, in row 1.
        /// </summary>
        private static ExcelWorksheet AddSheet(ExcelPackage package, string name, params string[] headers)
        {
            ExcelWorksheet sheet = package.Workbook.Worksheets.Add(name);
            WriteRow(sheet, 1, headers);
            sheet.Row(1).Style.Font.Bold = true;
            return sheet;
        }

        /// <summary>
        /// Empty text leaves its cell empty.
        /// </summary>
        private static void WriteRow(ExcelWorksheet sheet, int row, params object[] values)
        {
            // Only the empty string is cleared. A null stays null, and a number such as a Length
            // of 0 is still written as 0. Columns start at 1, so values[0] lands in column A.
            for (int i = 0; i < values.Length; i++)
                sheet.Cells[row, i + 1].Value = "".Equals(values[i]) ? null : values[i];
        }
    }
}
