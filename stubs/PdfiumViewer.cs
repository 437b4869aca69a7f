// Stand-in for PdfiumViewer (a PDF renderer for Windows Forms): no rendering here. PdfViewer shows
// where the document is and how many pages it has; PdfDocument.Load reads the page count with PdfSharpCore.
using System;
using System.Windows.Forms;
using PdfSharpCore.Pdf.IO;

namespace PdfiumViewer
{
    public class PdfDocument : IDisposable
    {
        private PdfDocument(string pfad, int seiten) { Pfad = pfad; PageCount = seiten; }

        internal string Pfad { get; }
        public int PageCount { get; }

        public static PdfDocument Load(string path)
        {
            using (var pdf = PdfReader.Open(path, PdfDocumentOpenMode.InformationOnly))
                return new PdfDocument(path, pdf.PageCount);
        }

        public void Dispose() { }
    }

    public class PdfViewer : UserControl
    {
        private readonly Label hinweis = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
        private PdfDocument dokument;

        public PdfViewer() { Controls.Add(hinweis); }

        public bool ShowToolbar { get; set; }
        public bool ShowBookmarks { get; set; }

        public PdfDocument Document
        {
            get => dokument;
            set
            {
                dokument = value;
                hinweis.Text = value == null ? "" : $"PDF-Vorschau ist hier nicht verfügbar.\n{value.Pfad}\n{value.PageCount} Seite(n)";
            }
        }
    }
}
