/*
 * Fills the Target side of the model's domains from two sheets of a workbook: first the domain
 * rows, then the coded-value rows, which attach to domains read in the first pass. Afterwards
 * every domain entry is stamped with the workbook path as its ChangeSource, and the domain
 * differences are logged through SchemaDifference.Log.
 */
using System.IO;
using OfficeOpenXml;
using SelviTix.Modeler.Core.Framework;
using SelviTix.Modeler.Core.Representations;
using SelviTix.Modeler.Core.Utilities;

namespace SelviTix.Modeler.Core.Readers
{
    /// <summary>
    /// Reads the workbook's domains and coded values into the model's Target side and logs the
    /// differences with the primary geodatabase.
    /// </summary>
    public static class DataDomainModsReader
    {
        /// <summary>
        /// Sheet domainsSheet: Name, Description, Field Type, Domain Type, Min, Max; sheet valuesSheet:
        /// Domain, Code, Description. A row without a name or with an unknown type is logged and skipped.
        /// </summary>
        public static void Process(ILogger logger, ref DBRep model, string spreadsheet, string domainsSheet, string valuesSheet)
        {
            using (ExcelPackage package = new ExcelPackage(new FileInfo(spreadsheet)))
            {
                ExcelWorksheet domains = Workbook.GetSheet(package, domainsSheet, spreadsheet);
                ExcelWorksheet values = Workbook.GetSheet(package, valuesSheet, spreadsheet);

                // Rows are read from row 2, under the header, until Workbook.IsEmptyRow reports an
                // empty row, so a blank row inside the data ends the sheet there.
                for (int row = 2; !Workbook.IsEmptyRow(domains, row, 6); row++)
                {
                    string name = Workbook.Cell(domains, row, 1);
                    string fieldType = FieldTypeNames.Normalize(Workbook.Cell(domains, row, 3));
                    if (string.IsNullOrWhiteSpace(name))
                    {
                        logger.AddError(string.Format("Row {0} of sheet {1} has no domain name and is skipped", row, domainsSheet));
                        continue;
                    }
                    if (fieldType == null)
                    {
                        logger.AddError(string.Format("Row {0} of sheet {1} has the unknown field type '{2}' and is skipped", row, domainsSheet, Workbook.Cell(domains, row, 3)));
                        continue;
                    }
                    // Domain Type, Min and Max are kept as written, without checks. A later row
                    // with the same domain name replaces the earlier row's Target.
                    model.GetDomain(name).Target = new DomainRep
                    {
                        Name = name,
                        Description = Workbook.Cell(domains, row, 2),
                        FieldType = fieldType,
                        DomainType = Workbook.Cell(domains, row, 4),
                        Min = Workbook.Cell(domains, row, 5),
                        Max = Workbook.Cell(domains, row, 6)
                    };
                }

                // Values are read after all domains so that a code can name any domain row. A
                // domain that the geodatabase has but this sheet lacks has a null Target, so its
                // codes are rejected.
                for (int row = 2; !Workbook.IsEmptyRow(values, row, 3); row++)
                {
                    string domain = Workbook.Cell(values, row, 1);
                    string code = Workbook.Cell(values, row, 2);
                    MetadataRep<DomainRep> rep;
                    if (string.IsNullOrWhiteSpace(domain) || string.IsNullOrWhiteSpace(code))
                    {
                        logger.AddError(string.Format("Row {0} of sheet {1} has no domain or code and is skipped", row, valuesSheet));
                        continue;
                    }
                    if (!model.Domains.TryGetValue(domain, out rep) || rep.Target == null)
                    {
                        logger.AddError(string.Format("Row {0} of sheet {1} names the domain {2}, which sheet {3} lacks, and is skipped", row, valuesSheet, domain, domainsSheet));
                        continue;
                    }
                    // Codes are appended in row order without a duplicate check, so a code listed
                    // twice is added twice.
                    rep.Target.CodedValues.Add(new CodedValueRep { Code = code, Description = Workbook.Cell(values, row, 3) });
                }
            }

            // Every domain entry gets the workbook as its ChangeSource before the differences are
            // logged, including entries that only the geodatabase has.
            foreach (MetadataRep<DomainRep> rep in model.Domains.Values)
                rep.ChangeSource = spreadsheet;
            foreach (SchemaDifference difference in model.GetDomainDifferences())
                difference.Log(logger);
        }
    }
}
