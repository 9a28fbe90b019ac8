// Stand-in for Microsoft Excel's interop types. Excel is a host program that is not on this machine, so
// a workbook file is read with the ExcelDataReader package (.xlsx, .xls, .csv), and its cells are given in
// Excel's own shapes: Value2 of a multi-cell range is a 1-based object[,], numbers and dates come as
// double, text as string, empty cells as null. Only the members that this project calls are here.
using System;
using System.Collections.Generic;
using System.IO;
using ExcelDataReader;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();

        public void Quit() { }
    }

    public class Workbooks
    {
        public Workbook Open(string Filename)
        {
            return new Workbook(Filename);
        }
    }

    public class Workbook
    {
        private readonly List<Worksheet> sheets = new List<Worksheet>();

        internal Workbook(string filename)
        {
            using (FileStream stream = File.OpenRead(filename))
            using (IExcelDataReader reader = filename.EndsWith(".csv", StringComparison.OrdinalIgnoreCase)
                ? ExcelReaderFactory.CreateCsvReader(stream) : ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    List<object[]> rows = new List<object[]>();
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        for (int c = 0; c < row.Length; c++)
                            row[c] = CellValue(reader.GetValue(c));
                        rows.Add(row);
                    }
                    sheets.Add(new Worksheet(rows));
                } while (reader.NextResult());
            }
        }

        private static object CellValue(object value)
        {
            if (value is DateTime) return ((DateTime)value).ToOADate();
            if (value is TimeSpan) return ((TimeSpan)value).TotalDays;
            if (value is string) return ((string)value).Length == 0 ? null : value;
            if (value is bool || value == null) return value;
            return System.Convert.ToDouble(value);
        }

        /// <summary>Sheets by 1-based index, as object like Excel's own collection.</summary>
        public Sheets Worksheets { get { return new Sheets(sheets); } }

        public void Close(object SaveChanges = null) { }
    }

    public class Sheets
    {
        private readonly List<Worksheet> sheets;

        internal Sheets(List<Worksheet> list) { sheets = list; }

        public object this[object Index] { get { return sheets[System.Convert.ToInt32(Index) - 1]; } }
    }

    public class Worksheet
    {
        private readonly List<object[]> rows;

        internal Worksheet(List<object[]> cells) { rows = cells; }

        internal object Cell(int row, int column)
        {
            return row <= rows.Count && column <= rows[row - 1].Length ? rows[row - 1][column - 1] : null;
        }

        /// <summary>From A1 to the last row and column that hold a value.</summary>
        public Range UsedRange
        {
            get
            {
                int last_row = 0, last_column = 0;
                for (int r = 0; r < rows.Count; r++)
                    for (int c = 0; c < rows[r].Length; c++)
                        if (rows[r][c] != null)
                        {
                            last_row = r + 1;
                            last_column = Math.Max(last_column, c + 1);
                        }
                return new Range(this, 1, 1, Math.Max(last_row, 1), Math.Max(last_column, 1), false);
            }
        }
    }

    public class Range
    {
        private readonly Worksheet sheet;
        private readonly int row, column, rows, columns;
        private readonly bool column_list;

        internal Range(Worksheet ws, int r, int c, int nrows, int ncolumns, bool columns_of)
        {
            sheet = ws; row = r; column = c; rows = nrows; columns = ncolumns; column_list = columns_of;
        }

        public Range Rows { get { return new Range(sheet, row, column, rows, columns, false); } }

        /// <summary>The range seen as its columns: Count counts them and [i] gives the i-th.</summary>
        public Range Columns { get { return new Range(sheet, row, column, rows, columns, true); } }

        public int Count { get { return column_list ? columns : rows; } }

        public object this[object Index] { get { return new Range(sheet, row, column + System.Convert.ToInt32(Index) - 1, rows, 1, false); } }

        public object Value2
        {
            get
            {
                if (rows == 1 && columns == 1) return sheet.Cell(row, column);
                Array values = Array.CreateInstance(typeof(object), new[] { rows, columns }, new[] { 1, 1 });
                for (int r = 1; r <= rows; r++)
                    for (int c = 1; c <= columns; c++)
                        values.SetValue(sheet.Cell(row + r - 1, column + c - 1), r, c);
                return values;
            }
        }
    }
}
