/*
 * Opens a window that shows one PDF through a WinForms PdfiumViewer control placed inside pdfHost.
 * The constructor checks that the file exists, loads it, and attaches the viewer. If the file is
 * missing or fails to load, it shows a message and closes the window once it has loaded. Closing
 * the window runs Dispose, which releases the document and the viewer.
 */
using PdfiumViewer;
using System;
using System.IO;
using System.Windows;

namespace SharedLib.SharedViews
{
    public partial class CustomPdfViewer : Window, IDisposable
    {
        private PdfViewer pdfViewer;
        private PdfDocument _pdfDocument;
        private bool _disposed = false;

        public CustomPdfViewer(string pdfPath)
        {
            InitializeComponent();
            
            if (!File.Exists(pdfPath))
            {
                MessageBox.Show("PDF file not found.");
                // The close is put off until the Loaded event, so it happens after the caller
                // shows the window. Returning early leaves both fields null, which Dispose handles
                // with ?.
                this.Loaded += (s, e) => this.Close();
                return;
            }
           

            // Initialize the PdfViewer control
            pdfViewer = new PdfViewer
            {
                Dock = System.Windows.Forms.DockStyle.Fill,
                ShowToolbar = false,
                ShowBookmarks = false
            };

            try
            {
                // If Load throws, _pdfDocument stays null and the catch below shows the error and
                // schedules the close.
                _pdfDocument = PdfDocument.Load(pdfPath);
                pdfViewer.Document = _pdfDocument;

                // Add the viewer to the WinForms host
                pdfHost.Child = pdfViewer;
                
                Console.WriteLine($"PDF loaded successfully: {pdfViewer.Document.PageCount} pages.");
            }
            catch (Exception ex)
            {
                
                MessageBox.Show("Failed to load PDF: " + ex.Message);
                this.Loaded += (s, e) => this.Close();
            }
        }

        /// <summary>
        /// Closing always leads to Dispose, so the loaded document is released when the window goes
        /// away.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            Dispose();
            base.OnClosed(e);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes every later call do nothing.
            if (!_disposed)
            {
                if (disposing)
                {
                    _pdfDocument?.Dispose();
                    pdfViewer?.Dispose();
                    Close();
                }
                _disposed = true;
            }
        }

        /// <summary>
        /// The finalizer passes false, so it only sets the flag and never touches the document or
        /// viewer.
        /// </summary>
        ~CustomPdfViewer()
        {
            Dispose(false);
        }
    }
}
