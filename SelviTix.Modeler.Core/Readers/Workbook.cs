using System;
using System.Globalization;
using OfficeOpenXml;

namespace SelviTix.Modeler.Core.Readers
{
    /// <summary>
    /// Sheet access shared by the workbook readers: headers in row 1, data from row 2 to the first
    /// empty row.
    /// </summary>
    internal static class Workbook
    {
        /// <summary>
        /// The named sheet; a missing sheet is an LhException.
        /// </summary>
        internal static ExcelWorksheet GetSheet(ExcelPackage package, string sheet, string path)
        {
            ExcelWorksheet worksheet = package.Workbook.Worksheets[sheet];
            if (worksheet == null)
                throw LhException.CreateFormattedMessage("Sheet {0} not found in {1}", null, sheet, path);
            return worksheet;
        }

        /// <summary>
        /// The cell's value as text ("" when empty); numbers without culture, so 3.0 is "3".
        /// </summary>
        internal static string Cell(ExcelWorksheet sheet, int row, int column)
        {
            return Convert.ToString(sheet.Cells[row, column].Value, CultureInfo.InvariantCulture);
        }

        internal static bool IsEmptyRow(ExcelWorksheet sheet, int row, int columns)
        {
            for (int column = 1; column <= columns; column++)
            {
                if (!string.IsNullOrWhiteSpace(Cell(sheet, row, column)))
                    return false;
            }
            return true;
        }
    }
}
