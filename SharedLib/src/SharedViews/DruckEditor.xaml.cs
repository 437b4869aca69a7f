/*
 * Builds the printable calculation report as a MigraDoc document, renders it to PDF with
 * PdfSharpCore and then either saves and opens the file or shows it in a viewer and deletes it.
 * The window's constructor reads the shared main view model to size the dialog, load the print
 * string resources and set which load-case and report-length choices are visible. DoPrint calls
 * CreateDocument, which sets up styles, picks the load cases to print and calls the print sections
 * for each one in a fixed order. State passes between these steps through static fields:
 * CreateDocument sets somethingToPrint and maxLF, and DoPrint reads somethingToPrint afterwards,
 * so the two calls must run in that order.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using PdfSharpCore.Pdf;
using PdfSharpCore.Drawing;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using SharedLib.Backend;
using SharedLib.ViewModels;
using System.Windows.Controls;
using System.Windows.Media;
using System.Diagnostics;
using SharedLib.Statics;
using System.Security.Cryptography;
using System.Management;
using MigraDocCore.DocumentObjectModel.IO;
using System.Windows.Threading;
using SharedLib.Utils;
using SharedLib.SharedViews.CustomMessageBox;
using SharedLib.SharedViews;
using Microsoft.Win32;
using PdfSharpCore;
using SharedLib.Actions;
using System.Diagnostics.Eventing.Reader;
using PdfiumViewer;
using Style = MigraDocCore.DocumentObjectModel.Style;
using Colors = MigraDocCore.DocumentObjectModel.Colors;

namespace SharedLib.SharedViews {
    /// <summary>
    /// Interaktionslogik für DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window {
        /// <summary>
        /// Static, so every DruckEditor shares it. The constructor sets it together with
        /// PrintLanguage, and OnClosed clears it.
        /// </summary>
        public static ResourceDictionary PrintLanguageFirma;

        /// <summary>
        /// Set only by CreateDocument and read by DoPrint right after, so it holds the result of
        /// the latest document build.
        /// </summary>
        public static bool somethingToPrint;
        /// <summary>
        /// Index into ivm.EinwirkungenListe of the load case picked by CreateDocument's comparison,
        /// or -1 when the load cases are not flagged as error-free.
        /// </summary>
        private static int maxLF;

        /// <summary>
        /// Static coerce callback for ScaleValueDruck. It sends the call to the instance override
        /// only when the object is a DruckEditor; for any other object the value comes back
        /// unchanged.
        /// </summary>
        private static object OnCoerceScaleValue(DependencyObject o, object value) {
            var druckEditor = o as DruckEditor;
            if (druckEditor != null)
                return druckEditor.OnCoerceScaleValue((double)value);
            else
                return value;
        }

        /// <summary>
        /// Static change callback that sends old and new values to the virtual instance hook.
        /// </summary>
        private static void OnScaleValueChanged(DependencyObject o, DependencyPropertyChangedEventArgs e) {
            var druckEditor = o as DruckEditor;
            if (druckEditor != null)
                druckEditor.OnScaleValueChanged((double)e.OldValue, (double)e.NewValue);
        }

        /// <summary>
        /// NaN becomes 1.0 and any value below 0.1 is raised to 0.1. For example, 0.05 gives 0.1
        /// and 1.2 stays 1.2.
        /// </summary>
        protected virtual double OnCoerceScaleValue(double value) {
            if (double.IsNaN(value))
                return 1.0f;

            value = Math.Max(0.1, value);
            return value;
        }

        /// <summary>
        /// Empty hook for derived windows. Nothing in this class reacts to a scale change.
        /// </summary>
        protected virtual void OnScaleValueChanged(double oldValue, double newValue) {
        }

        /// <summary>
        /// CLR wrapper over the ScaleValueDruckProperty dependency property, so bindings and the
        /// coerce callback both see each value that is set.
        /// </summary>
        public double ScaleValueDruck {
            get { return (double)GetValue(ScaleValueDruckProperty); }
            set { SetValue(ScaleValueDruckProperty, value); }
        }

        public DruckEditor() {
            // Resources are loaded only the first time, while PrintLanguage is still null, and
            // only when a print language is selected. Otherwise the dictionaries already loaded
            // are kept.
            if (PrintLanguage == null &&
                sharedMainWindow.mainViewModel.SelectedSpracheAusdruck != null) {
                try {
                    // Pack URI built from the language code of the selected print language. The
                    // assignment happens before the company file is loaded, so if that second load
                    // throws, PrintLanguage is set while PrintLanguageFirma stays null.
                    PrintLanguage = new ResourceDictionary() { Source = new Uri("pack://application:,,,/SharedLib;component/Resources/StringResource." + sharedMainWindow.mainViewModel.SelectedSpracheAusdruck.SprachenKuerzel + ".xaml", UriKind.Absolute) };
                    // Same language code, but under a folder named by AppStatics.firmaTxt. Any
                    // exception from either load is swallowed and the window opens anyway.
                    ResourceDictionary Firm = new ResourceDictionary { Source = new Uri("pack://application:,,,/SharedLib;component/Resources/Firmendaten/" + AppStatics.firmaTxt + "/StringResource." + sharedMainWindow.mainViewModel.SelectedSpracheAusdruck.SprachenKuerzel + ".xaml", UriKind.Absolute) };
                    PrintLanguageFirma = Firm;
                } catch (Exception) {
                    /* Nix passiert */
                }
            }
            // Set before InitializeComponent so the XAML bindings resolve against the main view
            // model as soon as they are created.
            DataContext = sharedMainWindow.mainViewModel;

            InitializeComponent();
            // Base size of 850 x 650 scaled by the percentage in Skalierung. With Skalierung 120
            // the window is 1020 high and 780 wide.
            Height = 850 * sharedMainWindow.mainViewModel.Skalierung / 100.0;
            Width = 650 * sharedMainWindow.mainViewModel.Skalierung / 100.0;
            // Skalierung is a percentage, so 120 becomes 1.2 before it goes through the static
            // coerce callback.
            ScaleValueDruck = (double)OnCoerceScaleValue(druckWindow, sharedMainWindow.mainViewModel.Skalierung / 100.0);

            /* Visibility für Auswahl Faltung der Ausgabe*/
            if (ivm.EinwirkungenListe.Count() > 1) {
                sharedMainWindow.mainViewModel.Pn_LFsichtbar = Visibility.Visible;
            } else {
                sharedMainWindow.mainViewModel.Pn_LFsichtbar = Visibility.Collapsed;
                // With at most one load case the choice panel is hidden and the mode is forced to
                // 1, which CreateDocument uses to print a single load case.
                sharedMainWindow.mainViewModel.AuswahlDruckLastfaelle = 1;
            }

            // AppStatics.intern decides which of the two report-length selectors is visible.
            // DoPrint uses the same flag to pick which selection it reads.
            if (AppStatics.intern) {
                sharedMainWindow.mainViewModel.AusdruckIntern = Visibility.Visible;
                sharedMainWindow.mainViewModel.StandardAusdruck = Visibility.Collapsed;
            } else {
                sharedMainWindow.mainViewModel.AusdruckIntern = Visibility.Collapsed;
                sharedMainWindow.mainViewModel.StandardAusdruck = Visibility.Visible;
            }
            // Gives printingEinwirkung a starting value before any print run assigns a real load
            // case.
            printingEinwirkung = new Einwirkungen("loads");
        }

        /// <summary>
        /// Clears the static print resources and the data context, so a later DruckEditor reloads
        /// its language dictionaries in the constructor.
        /// </summary>
        protected override void OnClosed(EventArgs e) {
            base.OnClosed(e);

            this.DataContext = null;
            PrintLanguage = null;
            PrintLanguageFirma = null;
            printingEinwirkung = null;

            // Runs MemoryOptimizer.OptimizeMemory before the forced collections.
            MemoryOptimizer.OptimizeMemory();

            // The first collection queues finalizers and WaitForPendingFinalizers runs them. The
            // second collection then reclaims objects that became unreachable only after
            // finalization.
            GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
            GC.WaitForPendingFinalizers();
            GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
        }

        /// <summary>
        /// Starts the picker in the current DateiPfad and writes back only when the dialog returns
        /// true, so cancelling keeps the old folder.
        /// </summary>
        void getDateipfad(object sender, RoutedEventArgs e0) {
            FolderPicker folderBrowser = new FolderPicker() { InputPath = sharedMainWindow.mainViewModel.DateiPfad };
            if (folderBrowser.ShowDialog(null, false) == true) {
                sharedMainWindow.mainViewModel.DateiPfad = folderBrowser.ResultPath;
            }
        }

        /// <summary>
        /// Closes the window and then flips NeuZeichnen. Flipping changes the value on every call,
        /// whatever it was before.
        /// </summary>
        void btnClick_Cancel(object sender, RoutedEventArgs e) {
            this.Close();
            sharedMainWindow.mainViewModel.NeuZeichnen = !sharedMainWindow.mainViewModel.NeuZeichnen;
        }

        void Printing_Click(object sender, RoutedEventArgs e) {
            DoPrint();
        }

        /// <summary>
        /// Static entry point that builds, renders and outputs the report. It can run without an
        /// open DruckEditor because all its state comes from the main view model and static fields.
        /// </summary>
        public static void DoPrint() {
            // Wait cursor for the whole run. It is reset only at the end of this method.
            Mouse.OverrideCursor = Cursors.Wait;
            sharedMainWindow.mainViewModel.SelectedLaengeAusdruck = new Aufzaehlung();
            if (AppStatics.intern) {
                // The report length used by CreateDocument comes from the intern or the standard
                // selection, matching the selector the constructor made visible.
                sharedMainWindow.mainViewModel.SelectedLaengeAusdruck = sharedMainWindow.mainViewModel.SelectedLaengeAusdruckIntern;
            } else {
                sharedMainWindow.mainViewModel.SelectedLaengeAusdruck = sharedMainWindow.mainViewModel.SelectedLaengeAusdruckStandard;
            }

            Document report = new Document();
            // CreateDocument also sets somethingToPrint, which is read just below, so the document
            // has to be built before the checks that follow.
            report = CreateDocument();
            try {
                // Writes the document as MigraDoc DDL into the temp folder. A failed write is
                // ignored and printing goes on.
                DdlWriter.WriteToFile(report, Path.Combine(Path.GetTempPath(), "MigraDoc.mdddl"));
            } catch (Exception) {
                /* Nix passiert */
            }
            // Renderer created with Unicode enabled. The document is rendered only when there is
            // something to print.
            PdfDocumentRenderer pdfRenderer = new PdfDocumentRenderer(true) { Document = report };

            // saveFile starts as somethingToPrint and is cleared later if the user refuses to
            // overwrite or the save fails.
            bool saveFile = somethingToPrint;
            // Default target: TempDateiPfad plus company text, "-Report" and CounterFile. With
            // CounterFile 3 the name ends in "-Report3.pdf".
            string dateiPath = sharedMainWindow.mainViewModel.TempDateiPfad + "\\" + AppStatics.firmaTxt + "-Report" + sharedMainWindow.mainViewModel.CounterFile + ".pdf";
            if (somethingToPrint) {
                try {
                    // A rendering exception is shown to the user, but the method still goes on to
                    // the save step.
                    pdfRenderer.RenderDocument();
                } catch (Exception ex) {
                    string ErrorMessage = Application.Current.FindResource("Fehler").ToString();
                    CustomMessageBox.CustomMessageBox.Show(ex.Message, ErrorMessage);
                }

                // A user-chosen folder and file name are used only when saving is checked and
                // AppStatics.allow_UpdatePrint is true. Every other case writes to the temp path.
                if (sharedMainWindow.mainViewModel.SavePrintFileChecked && AppStatics.allow_UpdatePrint) {
                    dateiPath = sharedMainWindow.mainViewModel.DateiPfad + "\\" + sharedMainWindow.mainViewModel.DateiName + ".pdf";
                    // An existing file is overwritten only when the user confirms. Cancel clears
                    // saveFile, so nothing is saved or opened.
                    if (File.Exists(dateiPath)) {
                        String Question = Application.Current.FindResource("Es_existiert_bereits_eine_Datei_mit_dem_Namen.").ToString() + " " + Application.Current.FindResource("Soll_die_Datei_ueberschrieben_werden?").ToString();
                        String QuestionEnd = Application.Current.FindResource("Achtung!").ToString();
                        if (CustomMessageBox.CustomMessageBox.Show(Question, QuestionEnd, MessageBoxButton.OKCancel, MessageBoxImage.Exclamation) == MessageBoxResult.Cancel) {
                            saveFile = false;
                        }
                    }
                } else {
                    // Raises CounterFile until the name is free. If "-Report3.pdf" and
                    // "-Report4.pdf" both exist, the loop stops at 5 and the counter stays at 5
                    // for the next run.
                    while (System.IO.File.Exists(dateiPath)) {
                        sharedMainWindow.mainViewModel.CounterFile++;
                        dateiPath = sharedMainWindow.mainViewModel.TempDateiPfad + "\\" + AppStatics.firmaTxt + "-Report" + sharedMainWindow.mainViewModel.CounterFile + ".pdf";
                    }
                }
            } else {
                // Reached when CreateDocument found no selected load case. saveFile is already
                // false, so only this message is shown.
                String QuestionPr = Application.Current.FindResource("Es_wurden_keine_Lastfaelle_ausgewaehlt!").ToString();
                String QuestionEndPr = Application.Current.FindResource("Achtung!").ToString();
                CustomMessageBox.CustomMessageBox.Show(QuestionPr, QuestionEndPr, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            if (saveFile == true) {
                try {
                    // A failed save is reported and skips the open/show step below.
                    pdfRenderer.PdfDocument.Save(dateiPath);
                } catch (Exception ex) {
                    string ErrorMessage = Application.Current.FindResource("Fehler").ToString();
                    CustomMessageBox.CustomMessageBox.Show(ex.Message, ErrorMessage);
                    saveFile = false;
                }
                // With allow_UpdatePrint the saved file is passed to Process.Start and stays on
                // disk.
                if (saveFile && AppStatics.allow_UpdatePrint) {
                    System.Diagnostics.Process.Start(dateiPath);
                } else if (saveFile) {
                    // Otherwise the file is shown in the modal viewer and deleted once the viewer
                    // closes. A failed delete is only written to the console.
                    ShowPdf(dateiPath);
                    try {
                        File.Delete(dateiPath);
                        Console.Write("data cleaned up\n" + dateiPath);
                    } catch {
                        Console.Write("data couldnot be cleaned");
                    }
                }
            }

            // Runs VerankerungstiefeAction after every print attempt, including runs where nothing
            // was rendered or saved.
            new VerankerungstiefeAction().Execute(null);
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Shows the file in a modal CustomPdfViewer. DoPrint deletes the file right after this
        /// returns.
        /// </summary>
        private static void ShowPdf(string pdfPath) {
            // An empty path or a missing file only shows a message.
            if (string.IsNullOrWhiteSpace(pdfPath) || !File.Exists(pdfPath)) {
                MessageBox.Show("PDF not found.");
                return;
            }

            // The using block disposes the viewer once the dialog has closed.
            using (var vw = new CustomPdfViewer(pdfPath)) {
                vw.ShowDialog();
            }

            // Runs a collection and waits for finalizers before control returns to DoPrint's
            // File.Delete.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Lays out the whole document and returns the content height in millimetres of the table
        /// whose Comment equals tabComment. If no table matches, or layout fails, it returns 0.
        /// </summary>
        public static double getDocumentObjectsHeight(Document document, string tabComment) {
            double tabHeight = 0;
            DocumentRenderer docRenderer = new DocumentRenderer(document);

            try {
                docRenderer.PrepareDocument();
                int pCount = docRenderer.FormattedDocument.PageCount;
                // Page numbers in the formatted document start at 1.
                for (int pagenr = 1; pagenr <= pCount; pagenr++) {
                    RenderInfo[] renderInfoArray = docRenderer.GetRenderInfoFromPage(pagenr);
                    if (renderInfoArray != null && renderInfoArray.Length > 0) {
                        for (int i = 0; i < renderInfoArray.Length; i++) {
                            // Tables are matched by their Comment text, so callers must set a
                            // unique Comment on the table they want to measure.
                            if (renderInfoArray[i].DocumentObject is Table && ((Table)renderInfoArray[i].DocumentObject).Comment == tabComment) {
                                tabHeight = renderInfoArray[i].LayoutInfo.ContentArea.Height.Millimeter;
                                // The break leaves only the inner loop, so later pages are still
                                // searched. A table split over pages 2 and 3 returns its height on
                                // page 3.
                                break;
                            }
                        }
                    }
                }
            } catch (Exception e) {
                // Layout errors are shown in a message box instead of being thrown. The height
                // found up to that point is returned.
                MessageBox.Show(e.Message, "Rendering Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            docRenderer = null;
            return tabHeight;
        }

        /// <summary>
        /// Builds a new document on each call and resets the shared counters seitenNr, flagFehler
        /// and tfixminRedAlleLF, so separate runs do not mix their values.
        /// </summary>
        public static Document CreateDocument() {
            Document document = new Document();
            DefineStyles(document);
            // true here, and cleared only in the selected-load-cases branch when no entry is
            // selected.
            somethingToPrint = true;
            seitenNr = sharedMainWindow.mainViewModel.Seitennummer;
            flagFehler = 0;
            tfixminRedAlleLF = 0;

            // Compares the load cases by StatusMax first, then StatusIdMax, then the larger of
            // StatusNdMax and StatusVdMax. Only a strictly greater value replaces the current
            // pick, so on a full tie the earlier index wins.
            if (sharedMainWindow.mainViewModel.LFfehlerfrei) {
                maxLF = 0;
                for (int i = 0; i < ivm.EinwirkungenListe.Count(); i++) {
                    if (ivm.EinwirkungenListe[i].Ergebnis.StatusMax > ivm.EinwirkungenListe[maxLF].Ergebnis.StatusMax) {
                        maxLF = i;
                    } else if (ivm.EinwirkungenListe[i].Ergebnis.StatusMax.Equals(ivm.EinwirkungenListe[maxLF].Ergebnis.StatusMax)) {
                        // Used only when StatusMax is equal. For example, StatusMax 2/2 and
                        // StatusIdMax 1/3 pick the second entry.
                        if (ivm.EinwirkungenListe[i].Ergebnis.StatusIdMax > ivm.EinwirkungenListe[maxLF].Ergebnis.StatusIdMax) {
                            maxLF = i;
                        } else if (ivm.EinwirkungenListe[i].Ergebnis.StatusIdMax.Equals(ivm.EinwirkungenListe[maxLF].Ergebnis.StatusIdMax)) {

                            // Last tiebreak: entries with (Nd 4, Vd 7) and (Nd 6, Vd 5) compare 7
                            // against 6, so the first entry is kept.
                            if (Math.Max(ivm.EinwirkungenListe[i].Ergebnis.StatusNdMax, ivm.EinwirkungenListe[i].Ergebnis.StatusVdMax) > Math.Max(ivm.EinwirkungenListe[maxLF].Ergebnis.StatusNdMax, ivm.EinwirkungenListe[maxLF].Ergebnis.StatusVdMax)) {
                                maxLF = i;
                            }
                        }
                    }
                }
            } else {
                // -1 makes mode 1 below fall back to ivm.SelectedEinwirkungen.
                maxLF = -1;
            }

            // The overview section is printed only when there is more than one load case.
            if (ivm.EinwirkungenListe.Count() > 1) {
                definiereUbersicht(document);
                print0_Uebersicht(document);
            }
            // AuswahlDruckLastfaelle 0 prints the selected load case, 1 the case picked by the
            // comparison above, 2 every load case, and any other value the checked entries of
            // PrintableEinwirkungenListe.
            if (sharedMainWindow.mainViewModel.AuswahlDruckLastfaelle < 2) {
                if (sharedMainWindow.mainViewModel.AuswahlDruckLastfaelle == 0) {
                    printingEinwirkung = ivm.SelectedEinwirkungen;
                } else {
                    printingEinwirkung = maxLF >= 0 ? ivm.EinwirkungenListe[maxLF] : ivm.SelectedEinwirkungen;
                }

                // getHinweise runs for printingEinwirkung before any section is printed for it.
                SharedLib.Calculation.Kontrolle.getHinweise(printingEinwirkung);

                definiereUbersicht(document);
                print1_ErsteSeite(document);
                definiereSeitenlayout(document);
                print2_ZweiteSeite(document);
                // Report length Id 1 stops after the second page. Any other length adds the detail
                // sections.
                if (sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id != 1) {
                    if (printingEinwirkung.Ergebnis.CalcMethTyp != "B") {
                        if (printingEinwirkung.Ergebnis.ZugkraefteVorhanden) {
                            print3_Zugnachweise(document);
                        }
                        if (printingEinwirkung.Ergebnis.QuerkraefteVorhanden) {
                            print4_Querzugnachweise(document);
                            // tfixminRedAlleLF keeps the largest TfixminRed among the printed load
                            // cases that have QuerkraefteVorhanden.
                            if (tfixminRedAlleLF < printingEinwirkung.Ergebnis.TfixminRed) {
                                tfixminRedAlleLF = printingEinwirkung.Ergebnis.TfixminRed;
                            }
                        }

                        // print5_Interaktion_MaxLast runs when both force kinds are present, or
                        // always when the selected Bemessungsverfahren has Id 2.
                        if ((printingEinwirkung.Ergebnis.ZugkraefteVorhanden &&
                            printingEinwirkung.Ergebnis.QuerkraefteVorhanden) ||
                            sharedMainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id == 2) {
                            print5_Interaktion_MaxLast(document);
                        }
                        // print9_Schnittkraefte_LF needs SelectedEinwirkung Id 3 and report length
                        // Id 2. Length Id 1 never gets this far.
                        if (printingEinwirkung.SelectedEinwirkung.Id == 3 && sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2) {
                            print9_Schnittkraefte_LF(document);
                        }
                    } else {
                        // When CalcMethTyp is "B", print7_AllDirections replaces all the
                        // per-direction sections.
                        print7_AllDirections(document);
                    }
                }
                // print6_Montage closes the document once, after the load-case sections.
                print6_Montage(document);
            } else if (sharedMainWindow.mainViewModel.AuswahlDruckLastfaelle == 2) {
                // Runs the same per-load-case sequence as the single-case branch for each entry of
                // ivm.EinwirkungenListe, with printingEinwirkung set to each in turn.
                for (int i = 0; i < ivm.EinwirkungenListe.Count(); i++) {
                    printingEinwirkung = ivm.EinwirkungenListe[i];

                    SharedLib.Calculation.Kontrolle.getHinweise(printingEinwirkung);

                    definiereUbersicht(document);
                    print1_ErsteSeite(document);
                    definiereSeitenlayout(document);
                    print2_ZweiteSeite(document);
                    if (sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id != 1) {
                        if (printingEinwirkung.Ergebnis.CalcMethTyp != "B") {
                            if (printingEinwirkung.Ergebnis.ZugkraefteVorhanden) {
                                print3_Zugnachweise(document);
                            }
                            if (printingEinwirkung.Ergebnis.QuerkraefteVorhanden) {
                                print4_Querzugnachweise(document);
                                if (tfixminRedAlleLF < printingEinwirkung.Ergebnis.TfixminRed) {
                                    tfixminRedAlleLF = printingEinwirkung.Ergebnis.TfixminRed;
                                }
                            }

                            if ((printingEinwirkung.Ergebnis.ZugkraefteVorhanden &&
                            printingEinwirkung.Ergebnis.QuerkraefteVorhanden) ||
                            sharedMainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id == 2) {
                                print5_Interaktion_MaxLast(document);
                            }
                            if (printingEinwirkung.SelectedEinwirkung.Id == 3 && sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2) {
                                print9_Schnittkraefte_LF(document);
                            }
                        } else {
                            print7_AllDirections(document);
                        }
                    }
                }
                // Added once after the loop, not once per load case.
                print6_Montage(document);
            } else {
                // This branch starts as false and turns true at the first checked entry. DoPrint
                // relies on this to warn that no load case was chosen.
                somethingToPrint = false;
                for (int i = 0; i < sharedMainWindow.mainViewModel.PrintableEinwirkungenListe.Count(); i++) {
                    // Only entries with IsSelected set get the per-load-case sequence.
                    if (sharedMainWindow.mainViewModel.PrintableEinwirkungenListe[i].IsSelected) {
                        somethingToPrint = true;
                        printingEinwirkung = sharedMainWindow.mainViewModel.PrintableEinwirkungenListe[i];

                        SharedLib.Calculation.Kontrolle.getHinweise(printingEinwirkung);

                        definiereUbersicht(document);
                        print1_ErsteSeite(document);
                        definiereSeitenlayout(document);
                        print2_ZweiteSeite(document);
                        if (sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id != 1) {
                            if (printingEinwirkung.Ergebnis.CalcMethTyp != "B") {
                                if (printingEinwirkung.Ergebnis.ZugkraefteVorhanden) {
                                    print3_Zugnachweise(document);
                                }
                                if (printingEinwirkung.Ergebnis.QuerkraefteVorhanden) {
                                    print4_Querzugnachweise(document);
                                    if (tfixminRedAlleLF < printingEinwirkung.Ergebnis.TfixminRed) {
                                        tfixminRedAlleLF = printingEinwirkung.Ergebnis.TfixminRed;
                                    }
                                }

                                if ((printingEinwirkung.Ergebnis.ZugkraefteVorhanden &&
                                printingEinwirkung.Ergebnis.QuerkraefteVorhanden) ||
                                sharedMainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id == 2) {
                                    print5_Interaktion_MaxLast(document);
                                }
                                if (printingEinwirkung.SelectedEinwirkung.Id == 3 && sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2) {
                                    print9_Schnittkraefte_LF(document);
                                }
                            } else {
                                print7_AllDirections(document);
                            }
                        }
                    }
                }

                // With nothing selected the document stays without content sections, and DoPrint
                // shows the warning instead of rendering.
                if (somethingToPrint) {
                    print6_Montage(document);
                }
            }
            return document;
        }

        /// <summary>
        /// Sets up the named styles used by the print sections. Sizes given as numbers are points,
        /// and strings such as "5mm" carry their own unit.
        /// </summary>
        public static void DefineStyles(Document document) {
            //Default = Normal
            Style style = document.Styles["Normal"];
            style.Font.Name = "Arial";
            style.Font.Size = 8;

            //Heading1 = Titel
            Style titel = document.Styles["Heading1"];
            // Heading1 and Heading2 text is printed white at 0.0001 pt, so it cannot be seen on
            // the page while the paragraph still has the heading style and its outline level.
            titel.Font.Name = "Arial";
            titel.Font.Size = 0.0001;
            titel.Font.Color = Colors.White;
            titel.ParagraphFormat.PageBreakBefore = false;
            titel.ParagraphFormat.SpaceBefore = 1;
            titel.ParagraphFormat.SpaceAfter = 1;

            //Heading2 = Untertitel
            Style untertitel = document.Styles["Heading2"];
            untertitel.Font.Size = 0.0001;
            untertitel.Font.Color = Colors.White;
            untertitel.ParagraphFormat.PageBreakBefore = false;
            untertitel.ParagraphFormat.SpaceBefore = 1;
            untertitel.ParagraphFormat.SpaceAfter = 1;

            //ersterTitel = Titel Tabelle Seite 1
            Style titelTabSeite1 = document.Styles.AddStyle("ersterTitel", "Normal");
            // "ersterTitel" is bold Normal text with 5 pt above and 6 pt below.
            titelTabSeite1.ParagraphFormat.PageBreakBefore = false;
            titelTabSeite1.ParagraphFormat.SpaceBefore = 5;
            titelTabSeite1.ParagraphFormat.SpaceAfter = 6;
            titelTabSeite1.Font.Bold = true;

            /* ab Seite 2 */
            //Heading3 = Titel Tabelle
            Style titelTab = document.Styles.AddStyle("Heading3", "Normal");
            titelTab.ParagraphFormat.PageBreakBefore = false;
            // From page 2 on, table titles have 5 mm of space above, more than the 5 pt of
            // "ersterTitel".
            titelTab.ParagraphFormat.SpaceBefore = "5mm";
            titelTab.ParagraphFormat.SpaceAfter = 6;
            titelTab.Font.Bold = true;

            //hoch
            Style hoch = document.Styles.AddStyle("hoch", "Normal");
            // "hoch" and "tief" are Normal with superscript or subscript, for indices inside
            // formula text.
            hoch.ParagraphFormat.Font.Superscript = true;

            //tief
            Style tief = document.Styles.AddStyle("tief", "Normal");
            tief.ParagraphFormat.Font.Subscript = true;

            //symbolhoch
            Style hochsymbol = document.Styles.AddStyle("symbolhoch", "Normal");
            // The Symbol-font styles fix the size at 8 pt, the same as Normal.
            hochsymbol.ParagraphFormat.Font.Name = "Symbol";
            hochsymbol.ParagraphFormat.Font.Superscript = true;
            hochsymbol.ParagraphFormat.Font.Size = 8;

            //symboltief
            Style tiefsymbol = document.Styles.AddStyle("symboltief", "Normal");
            tiefsymbol.ParagraphFormat.Font.Name = "Symbol";
            tiefsymbol.ParagraphFormat.Font.Subscript = true;
            tiefsymbol.ParagraphFormat.Font.Size = 8;

            //symbol
            Style symbol = document.Styles.AddStyle("symbol", "Normal");
            symbol.ParagraphFormat.Font.Name = "Symbol";
            symbol.ParagraphFormat.Font.Size = 8;

            //green
            Style green = document.Styles.AddStyle("green", "Normal");
            green.ParagraphFormat.Font.Color = Colors.Green;

            //red
            Style red = document.Styles.AddStyle("red", "Normal");
            red.ParagraphFormat.Font.Color = Colors.Red;

            //black
            Style black = document.Styles.AddStyle("black", "Normal");
            black.ParagraphFormat.Font.Color = Colors.Black;

            //blackB
            Style blackB = document.Styles.AddStyle("blackB", "Normal");
            blackB.ParagraphFormat.Font.Color = Colors.Black;
            blackB.ParagraphFormat.Font.Bold = true;

            //redB
            Style redB = document.Styles.AddStyle("redB", "Normal");
            redB.ParagraphFormat.Font.Color = Colors.Red;
            redB.ParagraphFormat.Font.Bold = true;

            //ueberstrich
            Style ueberstrich = document.Styles.AddStyle("ueberstrich", "Normal");
            ueberstrich.ParagraphFormat.Font.Name = "Tahoma";
            // "ueberstrich" uses Tahoma at 9 pt, and "size6" below shrinks Normal text to 6 pt.
            ueberstrich.ParagraphFormat.Font.Size = "9";

            Style size6 = document.Styles.AddStyle("size6", "Normal");
            size6.ParagraphFormat.Font.Size = "6";
        }

        /// <summary>
        /// Adds a page break and a table-of-contents page to the document's last section, so the
        /// document needs at least one section.
        /// </summary>
        public static void DefineTableOfContents(Document document) {
            // Everything below is appended to this section, after the content already in it.
            Section section = document.LastSection;

            // Starts the contents list on a new page.
            section.AddPageBreak();
            Paragraph paragraph = section.AddParagraph("Table of Contents");
            paragraph.Format.Font.Size = 14;
            paragraph.Format.Font.Bold = true;
            paragraph.Format.SpaceAfter = 24;
            paragraph.Format.OutlineLevel = OutlineLevel.Level1;

            // Each entry uses the "TOC" style, which DefineStyles does not define here.
            paragraph = section.AddParagraph();
            paragraph.Style = "TOC";
            // Each hyperlink and page reference field targets a bookmark with the same name. The
            // page number shown is taken from where that bookmark is placed in the document.
            Hyperlink hyperlink = paragraph.AddHyperlink("Paragraphs");
            hyperlink.AddText("Paragraphs\t");
            hyperlink.AddPageRefField("Paragraphs");

            paragraph = section.AddParagraph();
            paragraph.Style = "TOC";
            hyperlink = paragraph.AddHyperlink("Tables");
            hyperlink.AddText("Tables\t");
            hyperlink.AddPageRefField("Tables");

            paragraph = section.AddParagraph();
            paragraph.Style = "TOC";
            hyperlink = paragraph.AddHyperlink("Charts");
            hyperlink.AddText("Charts\t");
            hyperlink.AddPageRefField("Charts");
        }
    }
}
