// Stand-in for Microsoft.Office.Interop.Excel (Excel automation): only what the callers use,
// handed on to ClosedXML so that the workbook is really written as an xlsx file.
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFileFormat { xlOpenXMLWorkbook = 51 }

    public class Application
    {
        public bool Visible { get; set; }
        public bool UserControl { get; set; }
        public Workbooks Workbooks { get; } = new Workbooks();
        public void Quit() { }
    }

    public class Workbooks
    {
        // Template is ignored: a new workbook with one empty sheet, as Excel makes it.
        public Workbook Add(object Template) => new Workbook();
    }

    public class Workbook
    {
        internal readonly XLWorkbook Mappe = new XLWorkbook();

        public Workbook() { Sheets = new Sheets(this); ActiveSheet = Sheets.Add(); }

        public object ActiveSheet { get; }
        public Sheets Sheets { get; }

        public void SaveAs(string Filename, XlFileFormat FileFormat, bool ReadOnlyRecommended, bool CreateBackup)
            => Mappe.SaveAs(Filename);

        public void Close() => Mappe.Dispose();
    }

    public class Sheets
    {
        private readonly Workbook mappe;
        internal Sheets(Workbook mappe) { this.mappe = mappe; }

        // After: a Worksheet of this workbook; without it the sheet goes first.
        public object Add(object After = null)
        {
            var blaetter = mappe.Mappe.Worksheets;
            int position = After is Worksheet a ? a.Blatt.Position + 1 : 1;
            return new Worksheet(blaetter.Add("Sheet" + (blaetter.Count + 1), position));
        }
    }

    public class Worksheet
    {
        internal readonly IXLWorksheet Blatt;
        internal Worksheet(IXLWorksheet blatt) { Blatt = blatt; }

        public string Name { get => Blatt.Name; set => Blatt.Name = value; }
        public Range Cells => new Range(Blatt);
        public Range Columns => new Range(Blatt);
    }

    /// <summary>Cells, one cell or one column of a sheet. A value is written as in Excel: Cells[row, col] = value.</summary>
    public class Range
    {
        private readonly IXLWorksheet blatt;
        private readonly IXLCell zelle;
        private readonly IXLColumn spalte;

        internal Range(IXLWorksheet blatt, IXLCell zelle = null, IXLColumn spalte = null)
        {
            this.blatt = blatt; this.zelle = zelle; this.spalte = spalte;
        }
        public dynamic this[int row, int column]
        {
            get => new Range(blatt, blatt.Cell(row, column));
            set => blatt.Cell(row, column).Value = XLCellValue.FromObject((object)value, null);
        }

        public Range this[int column] => new Range(blatt, spalte: blatt.Column(column));

        public double ColumnWidth { get => spalte.Width; set => spalte.Width = value; }
        public Font Font => new Font(zelle.Style.Font);
    }

    public class Font
    {
        private readonly IXLFont schrift;
        internal Font(IXLFont schrift) { this.schrift = schrift; }
        public bool Bold { get => schrift.Bold; set => schrift.Bold = value; }
    }
}
