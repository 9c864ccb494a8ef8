// Stand-in of Excel and its interop assembly (namespace Microsoft.Office.Interop.Excel): the cells are kept in memory.
// While the Application is visible, each value put into a cell is written to standard output as "Sheet1!B7 = 1";
// values put in before it became visible are written, in order, when it does.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        private bool visible;
        private readonly List<string> pending = new List<string>();
        private Workbook active;

        public Application() { Workbooks = new Workbooks(this); }

        public Workbooks Workbooks { get; }

        public Sheets Worksheets
        {
            get
            {
                if (active == null) throw new InvalidOperationException("No workbook is open.");
                return active.Sheets;
            }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (!visible) return;
                foreach (string line in pending) Console.WriteLine(line);
                pending.Clear();
            }
        }

        internal void Activate(Workbook workbook) { active = workbook; }

        internal void Written(Worksheet sheet, int row, int column, object value)
        {
            string line = sheet.Name + "!" + ColumnName(column) + row.ToString(CultureInfo.InvariantCulture)
                + " = " + Convert.ToString(value, CultureInfo.InvariantCulture);
            if (visible) Console.WriteLine(line);
            else pending.Add(line);
        }

        private static string ColumnName(int column)
        {
            string name = "";
            for (; column > 0; column = (column - 1) / 26)
                name = (char)('A' + (column - 1) % 26) + name;
            return name;
        }
    }

    public class Workbooks
    {
        private readonly Application application;
        private readonly List<Workbook> workbooks = new List<Workbook>();

        internal Workbooks(Application application) { this.application = application; }

        /// <summary>
        /// The template argument is ignored here, and every new workbook gets exactly one sheet
        /// named Sheet1. Excel's Workbooks.Add instead bases the new workbook on the given template
        /// file or sheet type.
        /// </summary>
        public Workbook Add(object template)
        {
            var workbook = new Workbook(application);
            workbooks.Add(workbook);
            application.Activate(workbook);
            return workbook;
        }
    }

    public class Workbook
    {
        internal Workbook(Application application)
        {
            Sheets = new Sheets();
            Sheets.Add(new Worksheet(application, "Sheet1"));
        }

        internal Sheets Sheets { get; }
    }

    public class Sheets
    {
        private readonly List<Worksheet> sheets = new List<Worksheet>();

        internal void Add(Worksheet sheet) { sheets.Add(sheet); }

        // By 1-based position or by name.
        public Worksheet this[object index]
        {
            get
            {
                if (index is string name)
                    return sheets.Find(s => s.Name == name) ?? throw new ArgumentException("No sheet named " + name);
                return sheets[Convert.ToInt32(index) - 1];
            }
        }
    }

    public class Worksheet
    {
        private readonly Application application;
        private readonly Dictionary<(int Row, int Column), object> cells = new Dictionary<(int, int), object>();

        internal Worksheet(Application application, string name)
        {
            this.application = application;
            Name = name;
            Cells = new Range(this, 1, 1, int.MaxValue, int.MaxValue);
            Range = new RangeOfCorners(this);
        }

        internal string Name { get; }

        public Range Cells { get; }

        // ws.Range[cell1, cell2]: the rectangle between two cells.
        public RangeOfCorners Range { get; }

        internal void Set(int row, int column, object value)
        {
            cells[(row, column)] = value;
            application.Written(this, row, column, value);
        }

        internal void Clear(int top, int left, int bottom, int right)
        {
            foreach (var key in new List<(int Row, int Column)>(cells.Keys))
                if (key.Row >= top && key.Row <= bottom && key.Column >= left && key.Column <= right)
                    cells.Remove(key);
        }
    }

    public class RangeOfCorners
    {
        private readonly Worksheet sheet;

        internal RangeOfCorners(Worksheet sheet) { this.sheet = sheet; }

        public Range this[object cell1, object cell2]
        {
            get
            {
                // Both corners must be Range objects here, so an address string such as "A1" fails
                // the cast. Excel's Range property also accepts address strings.
                var a = (Range)cell1;
                var b = (Range)cell2;
                return new Range(sheet, Math.Min(a.Top, b.Top), Math.Min(a.Left, b.Left),
                    Math.Max(a.Bottom, b.Bottom), Math.Max(a.Right, b.Right));
            }
        }
    }

    public class Range
    {
        private readonly Worksheet sheet;

        internal Range(Worksheet sheet, int top, int left, int bottom, int right)
        {
            this.sheet = sheet;
            Top = top; Left = left; Bottom = bottom; Right = right;
        }

        internal int Top { get; }
        internal int Left { get; }
        internal int Bottom { get; }
        internal int Right { get; }

        public Range Cells { get { return this; } }

        // The cell at (row, column) counted from the range's top-left cell; setting it puts the value in that cell.
        public object this[object row, object column]
        {
            get
            {
                int r = Top + Convert.ToInt32(row) - 1, c = Left + Convert.ToInt32(column) - 1;
                return new Range(sheet, r, c, r, c);
            }
            set { sheet.Set(Top + Convert.ToInt32(row) - 1, Left + Convert.ToInt32(column) - 1, value); }
        }

        public void ClearContents() { sheet.Clear(Top, Left, Bottom, Right); }
    }
}
