// Stand-in for Excel (a host program, reached through Microsoft.Office.Interop.Excel), which does
// not exist here. Only what the program's report export calls: a workbook with one sheet whose
// cells are set through ranges, and SaveCopyAs, which writes those cells to the named file as
// tab-separated text (one line per row).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlWBATemplate
    {
        xlWBATWorksheet
    }

    public interface Application
    {
        bool Visible { get; set; }
        Workbooks Workbooks { get; }
    }

    public class ApplicationClass : Application
    {
        private Workbooks workbooks = new Workbooks();

        public bool Visible { get; set; }

        public Workbooks Workbooks
        {
            get { return workbooks; }
        }
    }

    public class Workbooks
    {
        public _Workbook Add(XlWBATemplate template)
        {
            return new _Workbook();
        }
    }

    public class _Workbook
    {
        private Sheets worksheets = new Sheets();

        public Sheets Worksheets
        {
            get { return worksheets; }
        }

        public string Password { get; set; }

        public bool Saved { get; set; }

        public void SaveCopyAs(object filename)
        {
            StringBuilder text = new StringBuilder();
            foreach (_Worksheet sheet in worksheets.Items)
            {
                sheet.Write(text);
            }
            File.WriteAllText(filename.ToString(), text.ToString(), Encoding.UTF8);
        }
    }

    public class Sheets
    {
        internal List<_Worksheet> Items = new List<_Worksheet> { new _Worksheet() };

        // Sheets are counted from 1.
        public object get_Item(object index)
        {
            return Items[Convert.ToInt32(index) - 1];
        }
    }

    public class _Worksheet
    {
        internal Dictionary<long, object> Cells = new Dictionary<long, object>();
        internal int Rows;
        internal int Columns;

        // The rectangle between two corner cells such as "A1" and "E1", in either order.
        public Range get_Range(object cell1, object cell2)
        {
            int row1, column1, row2, column2;
            Parse(cell1.ToString(), out row1, out column1);
            Parse(cell2.ToString(), out row2, out column2);
            return new Range(this, Math.Min(row1, row2), Math.Min(column1, column2), Math.Max(row1, row2), Math.Max(column1, column2));
        }

        internal void Set(int row, int column, object value)
        {
            Cells[(long)row << 32 | (uint)column] = value;
            Rows = Math.Max(Rows, row);
            Columns = Math.Max(Columns, column);
        }

        internal void Write(StringBuilder text)
        {
            for (int r = 1; r <= Rows; r++)
            {
                for (int c = 1; c <= Columns; c++)
                {
                    object value;
                    if (c > 1)
                    {
                        text.Append('\t');
                    }
                    if (Cells.TryGetValue((long)r << 32 | (uint)c, out value) && value != null)
                    {
                        text.Append(value);
                    }
                }
                text.Append("\r\n");
            }
        }

        private static void Parse(string cell, out int row, out int column)
        {
            int i = 0;
            column = 0;
            while (i < cell.Length && Char.IsLetter(cell[i]))
            {
                column = column * 26 + (Char.ToUpperInvariant(cell[i]) - 'A' + 1);
                i++;
            }
            row = Convert.ToInt32(cell.Substring(i));
        }
    }

    public class Range
    {
        private _Worksheet sheet;
        private int top, left, bottom, right;

        internal Range(_Worksheet sheet, int top, int left, int bottom, int right)
        {
            this.sheet = sheet;
            this.top = top;
            this.left = left;
            this.bottom = bottom;
            this.right = right;
        }

        // An array fills each row of the range from its left cell; cells past its end stay empty.
        public object Value2
        {
            set
            {
                Array values = (Array)value;
                for (int r = top; r <= bottom; r++)
                {
                    for (int c = left; c <= right; c++)
                    {
                        sheet.Set(r, c, c - left < values.Length ? values.GetValue(c - left) : null);
                    }
                }
            }
        }
    }
}
