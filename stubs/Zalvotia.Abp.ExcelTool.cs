// Stand-in for the maker's Excel export library, which no registry serves; built on NPOI.
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace Zalvotia.Abp.ExcelTool.Exports;

public class Column
{
    public string Title { get; set; }

    public int Width { get; set; }
}

public static class ExcelHelper
{
    /// <summary>Row 0: the title; row 1: the column titles; then getValue(row, column) per item.</summary>
    public static Task<byte[]> GetExportDataAsync(string title, List<Column> columns, int rowCount, Func<int, int, object> getValue)
    {
        using var workbook = new XSSFWorkbook();
        var sheet = workbook.CreateSheet(title);
        sheet.CreateRow(0).CreateCell(0).SetCellValue(title);
        sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, columns.Count - 1));
        var header = sheet.CreateRow(1);
        for (var col = 0; col < columns.Count; col++)
        {
            header.CreateCell(col).SetCellValue(columns[col].Title);
            sheet.SetColumnWidth(col, columns[col].Width * 256);
        }
        for (var row = 0; row < rowCount; row++)
        {
            var sheetRow = sheet.CreateRow(row + 2);
            for (var col = 0; col < columns.Count; col++)
            {
                var value = getValue(row, col);
                if (value is double or float or int or long or decimal)
                {
                    sheetRow.CreateCell(col).SetCellValue(Convert.ToDouble(value));
                }
                else if (value != null)
                {
                    sheetRow.CreateCell(col).SetCellValue(value.ToString());
                }
            }
        }
        using var stream = new MemoryStream();
        workbook.Write(stream);
        return Task.FromResult(stream.ToArray());
    }
}
