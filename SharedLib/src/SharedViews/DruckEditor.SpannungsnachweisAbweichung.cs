/*
 * Adds the interaction, stress and tension-deviation sections and the stress pictures of a printed
 * report to a MigraDoc Document, each method appending to document.LastSection. The methods are
 * static and read their input from static members of DruckEditor: printingEinwirkung and its
 * Ergebnis, ivm, PrintLanguage, sharedMainWindow and tableVisible. These must be set before any
 * method here runs. print5_Interaktion_MaxLast uses result flags and selected ids to choose which
 * interaction and redundancy sub-sections to print. The three table methods share one 14-column
 * grid with localized labels and named document styles, and print85 turns WPF images into PNG
 * bytes through AddImageToDocument before placing them.
 */
using SharedLib.Backend;
using SharedLib.Models;
using SharedLib.ViewModels;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using System;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Interop;
using System.Windows.Media;
using SharedLib;
using WinForms = System.Windows.Forms;
using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;
using Table = MigraDocCore.DocumentObjectModel.Tables.Table;
using Paragraph = MigraDocCore.DocumentObjectModel.Paragraph;
using Image = MigraDocCore.DocumentObjectModel.Shapes.Image;
using VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment;
using MigraDocCore.Rendering;
using System.Windows.Media.Imaging;

namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaction logic for DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// Adds the interaction checks only when the result has both tension and shear forces. It
        /// then adds the redundancy check when the selected design method has Id 2. Either block,
        /// or both, may be skipped.
        /// </summary>
        public static void print5_Interaktion_MaxLast(Document document)
        {
            // The page break is added on every call, before any condition decides whether content
            // follows it.
            document.LastSection.AddPageBreak();
            if (printingEinwirkung.Ergebnis.ZugkraefteVorhanden && printingEinwirkung.Ergebnis.QuerkraefteVorhanden)
            {
                // The translated heading text is also used as the bookmark name, so the bookmark
                // follows the chosen print language.
                document.LastSection.AddParagraph(PrintLanguage["Interaktion"].ToString(), "Heading2").AddBookmark(PrintLanguage["Interaktion"].ToString());
                document.LastSection.AddParagraph(PrintLanguage["Erforderliche_Nachweise_bei_Zug_Querbeanspruchung"].ToString(), "ersterTitel");

                //Interaktion Stahlversagen
                ObservableCollection<Duebel> checkDuebelList = new ObservableCollection<Duebel>();
                // Index i walks DuebelListe, so StatusNdsi and StatusVdsi must hold at least one
                // entry per anchor, in the same order, or the indexing throws.
                for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
                {
                    // An anchor needs the steel interaction check only when both its tension and
                    // shear status are positive. For example, StatusNdsi 0.4 with StatusVdsi 0
                    // leaves it out.
                    if (printingEinwirkung.Ergebnis.StatusNdsi[i] > 0 && printingEinwirkung.Ergebnis.StatusVdsi[i] > 0)
                    {
                        checkDuebelList.Add(sharedMainWindow.mainViewModel.DuebelListe[i]);
                    }
                }
                
                // The list is used only for its count. Any qualifying anchor prints the full steel
                // interaction check, and none prints the variant without the check.
                if(checkDuebelList.Count() > 0) { print51_InteraktionStahlversagen(document); }
                else { print51_InteraktionStahlversagen_ohneNachweis(document); }
                //Interaktion Betonversagen
                if (printingEinwirkung.SelectedEinwirkung.Id == 3) { print53_InteraktionBetonversagenDyna(document); }
                else { print52_InteraktionBetonversagen(document); }

                // A blank paragraph separates the interaction block from whatever is printed next.
                document.LastSection.AddParagraph(" ");
            }

            //Sonderfall der Redundanz
            if (ivm.SelectedBemessungsverfahren.Id == 2)
            {
                // The heading and the bookmark use different language keys, so their texts can
                // differ.
                document.LastSection.AddParagraph(PrintLanguage["Nachweise_Redundante_nicht_tragende_Systeme"].ToString(), "Heading2").AddBookmark(PrintLanguage["redundante_nichttragende_Systeme"].ToString());
                // The standard reference in parentheses is fixed text; only the word for chapter
                // is translated.
                document.LastSection.AddParagraph(PrintLanguage["Nachweis_des_Grenzwertes_fuer_redundante_nichttragende_Systeme"].ToString() + " (CEN/TR 17079:2018, " + PrintLanguage["Kapitel"].ToString() + " 4.5)", "ersterTitel");
                print73_Nachweis_Redundanz(document);
            }
        }
        /// <summary>
        /// Encodes a WPF image as a single-frame PNG and returns the bytes. print85 passes these
        /// bytes to BildQuelle to build the MigraDoc image source. Only BitmapSource inputs can be
        /// encoded.
        /// </summary>
        public static byte[] AddImageToDocument(ImageSource imageSource)
        {
            // Umwandeln der ImageSource in BitmapSource
            BitmapSource bitmapSource = imageSource as BitmapSource;

            // The as cast yields null both for a non-bitmap source and for a null imageSource, so
            // both cases end in this exception.
            if (bitmapSource == null)
                throw new InvalidOperationException("ImageSource muss vom Typ BitmapSource sein.");

            // Encodieren des Bildes in ein Byte-Array
            using (MemoryStream memoryStream = new MemoryStream())
            {
                // PNG encoding is lossless, so the printed picture keeps the bitmap's pixels as
                // rendered.
                var encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(bitmapSource));
                encoder.Save(memoryStream);

                memoryStream.Position = 0;
                // ToArray copies the stream content into a new array, so the returned bytes stay
                // valid after the using block disposes the stream.
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Appends the stress-check table in this order: bold title row, formula row, 2 mm spacer,
        /// subheadings and one value row in columns 1 to 5. The utilization in column 5 is red when
        /// it exceeds 1.
        /// </summary>
        public static void print81_Spannungsnachweis(Document document)
        {
            // Printable width in points: page width minus the left and right margins.
            double nettoWidth = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;
            string subscript = "";
            // Action Id 1 appends ",eq" and Id 2 appends ",fi" to the design-value subscripts; any
            // other Id leaves them plain.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                subscript = ",eq";
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                subscript = ",fi";
            }
            //Tabellen Erstellung
            Table table = document.LastSection.AddTable();

            // Border visibility comes from the shared tableVisible setting, so all tables in this
            // report switch together.
            table.Borders.Visible = tableVisible;
            // Padding and the 8 pt font apply to every cell unless a cell sets its own.
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;

            Column column = table.AddColumn();
            column.Width = "181mm";
            // The first column takes 181 mm only briefly, so its width can be read in points. wd
            // is the printable width left after a 1 mm column plus twelve 15 mm columns, which
            // total 181 mm. For example, a 190 mm printable width gives wd of 9 mm, about 25.5 pt.
            // The last column gets wd, so the 14 columns fill the width exactly.
            double wd = nettoWidth - column.Width.Point;
            // After measuring, the first column shrinks to a 1 mm indent column that stays empty.
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            // Twelve centered data columns take indices 1 to 12; only the first few receive
            // content.
            for (int b = 0; b < 12; b++)
            {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }
            // Column 13 takes the remaining width. A numeric width argument is read as points,
            // matching wd.
            column = table.AddColumn(wd);

            Row row = table.AddRow();
            // MergeRight 13 spans cell 0 over all 14 columns, so the title uses the full width.
            row.Cells[0].MergeRight = 13;
            row.Height = "8mm";
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            Paragraph paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Spannungsnachweis"].ToString());
            paragraph.Format.Font.Bold = true;

            Row row1 = table.AddRow();
            row1.Cells[0].MergeRight = 13;
            paragraph = row1.Cells[0].AddParagraph();
            // The formula is built from runs: letters in the "symbol" style, subscripts in the
            // "tief" style and plain text. These style names must be defined in the document's
            // styles.
            paragraph.AddFormattedText("s", "symbol");
            paragraph.AddFormattedText("Ed" + subscript, "tief");
            paragraph.AddText(" ≤ f");
            paragraph.AddFormattedText("yd", "tief");
            paragraph.AddSpace(10);
            paragraph.AddText("f");
            paragraph.AddFormattedText("yd", "tief");
            paragraph.AddText(" = f");
            paragraph.AddFormattedText("yk", "tief");
            paragraph.AddText(" / ");
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("M", "tief");

            Row row2 = table.AddRow();
            row2.Height = "2mm";
            // HeightRule Exactly holds the empty spacer row at 2 mm regardless of font size or
            // padding.
            row2.HeightRule = RowHeightRule.Exactly;


            // column_id moves through cells 1 onward, so each subheading and the value below it
            // land in the same column.
            int column_id = 1; //Tabellenspalte

            //Unterüberschriften
            Row row3 = table.AddRow();
            paragraph = row3.Cells[column_id].AddParagraph();
            // Only subheading cells get a bottom border, which draws a line between the headers
            // and the values.
            row3.Cells[column_id].Borders.Bottom.Visible = true;
            column_id++;
            paragraph.AddFormattedText("s", "symbol");
            paragraph.AddFormattedText("Ed" + subscript, "tief");
            paragraph = row3.Cells[column_id].AddParagraph();
            row3.Cells[column_id].Borders.Bottom.Visible = true;
            column_id++;
            paragraph.AddText("f");
            paragraph.AddFormattedText("yd", "tief");

            paragraph = row3.Cells[column_id].AddParagraph();
            row3.Cells[column_id].Borders.Bottom.Visible = true;
            column_id++;
            paragraph.AddText("f");
            paragraph.AddFormattedText("yk", "tief");
            paragraph = row3.Cells[column_id].AddParagraph();
            row3.Cells[column_id].Borders.Bottom.Visible = true;
            column_id++;
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("M", "tief");

            paragraph = row3.Cells[column_id].AddParagraph();
            row3.Cells[column_id].Borders.Bottom.Visible = true;
            column_id++;
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("s", "symboltief");
            paragraph.AddFormattedText(subscript ?? "", "tief");

            //Werte
            column_id = 1; //Tabellenspalte
            // column_id is reset to 1 so the values line up under the subheadings just written.
            Row row4 = table.AddRow();
            paragraph = row4.Cells[column_id].AddParagraph();
            column_id++;
            // MaxStressZug fills the design stress column, with one decimal.
            paragraph.AddText(printingEinwirkung.Ergebnis.MaxStressZug.ToString("0.0"));

            paragraph = row4.Cells[column_id].AddParagraph();
            column_id++;
            paragraph.AddText(printingEinwirkung.Ergebnis.Fyd.ToString("0.0"));

            paragraph = row4.Cells[column_id].AddParagraph();
            column_id++;
            // Steel grade Id 6 prints the user-entered yield strength; every other grade prints
            // its stored Streckgrenze.
            if (ivm.SelectedAPStahlsorte.Id == 6) { paragraph.AddText(ivm.UserStreckgrenze.ToString("0.0")); } else { paragraph.AddText(ivm.SelectedAPStahlsorte.Streckgrenze.ToString("0.0")); }
            


            paragraph = row4.Cells[column_id].AddParagraph();
            column_id++;
            // The format "0.0#" prints one or two decimals, so 1.15 prints as 1.15 and 1.2 prints
            // as 1.2.
            paragraph.AddText(ivm.GammaMText.ToString("0.0#"));

            paragraph = row4.Cells[column_id].AddParagraph();
            column_id++;
            // The value is rounded to three decimals before the comparison, the same precision as
            // the printed value. For example, 1.0004 rounds to 1.000 and prints black, while
            // 1.0006 rounds to 1.001 and prints red.
            if (Math.Round(printingEinwirkung.Ergebnis.StatusSpannung, 3, MidpointRounding.AwayFromZero) > 1)
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusSpannung.ToString("0.000"), "redB");
            } else
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusSpannung.ToString("0.000"), "blackB");
            }
            // The table has five rows, so the title row (index 0) is kept with the next four, the
            // whole table. Adding rows means recalculating this.
            row.KeepWith = table.Rows.Count - 1;
        } 

        /// <summary>
        /// Appends the table for the deviation of the total tension force: spacer, bold title,
        /// formula, spacer, subheadings and values. Design method Id 1 shows only the deviation and
        /// the two forces. Any other method also prints the limit comparison, the limit and the
        /// utilization.
        /// </summary>
        public static void print83_Abweichung_Gesamtkraft(Document document)
        {
            double nettoWidth = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;
            string subscript = "";
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                subscript = ",eq";
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                subscript = ",fi";
            }
            //Tabellen Erstellung
            Table table = document.LastSection.AddTable();

            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;

            Column column = table.AddColumn();
            column.Width = "181mm";
            // The same width calculation as in the stress table: 181 mm is measured, then the
            // column becomes 1 mm, and wd goes to the last column.
            double wd = nettoWidth - column.Width.Point;
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            for (int b = 0; b < 12; b++)
            {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }
            column = table.AddColumn(wd);

            //Überschrift
            Row row = table.AddRow();
            // A leading spacer row of exactly 2 mm separates this table from the content above it.
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            Row row1 = table.AddRow();
            row1.Cells[0].MergeRight = 13;
            row1.Height = "8mm";
            row1.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;

            Paragraph paragraph = row1.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Abweichung_der_Gesamtzugkraft"].ToString());
            paragraph.Format.Font.Bold = true;


            Row row2 = table.AddRow();
            row2.Cells[0].MergeRight = 13;
            paragraph = row2.Cells[0].AddParagraph();
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddFormattedText("sum" + subscript, "tief");
            paragraph.AddText(" = | ( N");
            paragraph.AddFormattedText("g", "hoch");
            paragraph.AddFormattedText("flex" + subscript, "tief");
            paragraph.AddText(" - N");
            paragraph.AddFormattedText("g", "hoch");
            paragraph.AddFormattedText("rig" + subscript, "tief");
            paragraph.AddText(" ) / N");
            paragraph.AddFormattedText("g", "hoch");
            paragraph.AddFormattedText("rig" + subscript, "tief");
            // The "≤ limit" part appears only when the design method is not Id 1; otherwise the
            // absolute-value bar is simply closed.
            if (ivm.SelectedBemessungsverfahren.Id != 1)
            { 
                paragraph.AddText(" | ≤ ");
                paragraph.AddFormattedText("a", "symbol");
                paragraph.AddFormattedText("lim", "tief");
            } else
            {
                paragraph.AddText(" |");
            }

            Row row3 = table.AddRow();
            row3.Height = "2mm";
            row3.HeightRule = RowHeightRule.Exactly;


            int column_id = 1; //Tabellenspalte

            //Unterüberschriften
            Row row4 = table.AddRow();
            paragraph = row4.Cells[column_id].AddParagraph();
            row4.Cells[column_id].Borders.Bottom.Visible = true;
            column_id++;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddFormattedText("sum" + subscript, "tief");
            paragraph = row4.Cells[column_id].AddParagraph();
            row4.Cells[column_id].Borders.Bottom.Visible = true;
            column_id++;
            paragraph.AddText("N");
            paragraph.AddFormattedText("g", "hoch");
            paragraph.AddFormattedText("flex" + subscript, "tief");
            paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            paragraph = row4.Cells[column_id].AddParagraph();
            row4.Cells[column_id].Borders.Bottom.Visible = true;
            column_id++;
            paragraph.AddText("N");
            paragraph.AddFormattedText("g", "hoch");
            paragraph.AddFormattedText("rig" + subscript, "tief");
            paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            // This uses the same condition as the formula row and the value row below. All three
            // must stay in step, or values shift under the wrong headings.
            if (ivm.SelectedBemessungsverfahren.Id != 1)
            {
                paragraph = row4.Cells[column_id].AddParagraph();
                row4.Cells[column_id].Borders.Bottom.Visible = true;
                column_id++;
                paragraph.AddFormattedText("a", "symbol");
                paragraph.AddFormattedText("lim" + subscript, "tief");
                paragraph = row4.Cells[column_id].AddParagraph();
                row4.Cells[column_id].Borders.Bottom.Visible = true;
                column_id++;
                paragraph.AddFormattedText("b", "symbol");
                paragraph.AddFormattedText("D", "symboltief");
                paragraph.AddFormattedText("sum" + subscript, "tief");
            }

            //Werte
            column_id = 1; //Tabellenspalte
            Row row5 = table.AddRow();
            paragraph = row5.Cells[column_id].AddParagraph();
            column_id++;
            // Values follow the subheading order: DeltaSum, NgEd, then SumNRigid, each with two
            // decimals.
            paragraph.AddText(printingEinwirkung.Ergebnis.DeltaSum.ToString("0.00"));

            paragraph = row5.Cells[column_id].AddParagraph();
            column_id++;
            paragraph.AddText(printingEinwirkung.Ergebnis.NgEd.ToString("0.00"));

            paragraph = row5.Cells[column_id].AddParagraph();
            column_id++;
            paragraph.AddText(printingEinwirkung.Ergebnis.SumNRigid.ToString("0.00"));

            if (ivm.SelectedBemessungsverfahren.Id != 1)
            {
                paragraph = row5.Cells[column_id].AddParagraph();
                column_id++;
                paragraph.AddText(printingEinwirkung.Ergebnis.AlphaLim.ToString("0.00"));

                paragraph = row5.Cells[column_id].AddParagraph();
                column_id++;
                // Red marks a utilization above 1 after rounding to three decimals, the same
                // precision as the printed "0.000" value.
                if (Math.Round(printingEinwirkung.Ergebnis.StatusDeltaSum, 3, MidpointRounding.AwayFromZero) > 1)
                {
                    paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusDeltaSum.ToString("0.000"), "redB");
                } else
                {
                    paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusDeltaSum.ToString("0.000"), "blackB");
                }

            }
            // Rows 0 to 5 exist, so KeepWith 4 keeps the title row (index 1) with rows 2 to 5. The
            // title, formula and values then stay on one page.
            row1.KeepWith = table.Rows.Count - 2;
        }

        /// <summary>
        /// Appends the table for the deviation from a linear tension distribution. It uses the same
        /// layout as the total-force table. The limit and utilization columns are always shown
        /// here, so the subheadings and values fill columns 1 to 7.
        /// </summary>
        public static void print84_Abweichung_Linearitaet(Document document)
        {
            double nettoWidth = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;
            string subscript = "";
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                subscript = ",eq";
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                subscript = ",fi";
            }
            //Tabellen Erstellung
            Table table = document.LastSection.AddTable();

            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;

            Column column = table.AddColumn();
            column.Width = "181mm";
            double wd = nettoWidth - column.Width.Point;
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            for (int b = 0; b < 12; b++)
            {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }
            column = table.AddColumn(wd);

            //Überschrift
            Row row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            Row row1 = table.AddRow();
            row1.Cells[0].MergeRight = 13;
            row1.Height = "8mm";
            row1.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            Paragraph paragraph = row1.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Abweichung_der_linearen_Zuglastverteilung"].ToString());
            paragraph.Format.Font.Bold = true;

            Row row2 = table.AddRow();
            row2.Cells[0].MergeRight = 13;
            paragraph = row2.Cells[0].AddParagraph();
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddFormattedText("slope" + subscript, "tief");
            // The printed formula compares the flexible spread of tension with the rigid one. For
            // example, Nmax,flex 10, Nmin,flex 2, Nmax,rig 9 and Nmin,rig 3 give |8/6 − 1| ≈ 0.33.
            // The printed value itself comes from Ergebnis.DeltaSlope.
            paragraph.AddText(" = | ( N");
            paragraph.AddFormattedText("max,flex" + subscript, "tief");
            paragraph.AddText(" - N");
            paragraph.AddFormattedText("min,flex" + subscript, "tief");
            paragraph.AddText(" ) / ( N");
            paragraph.AddFormattedText("max,rig" + subscript, "tief");
            paragraph.AddText(" - N");
            paragraph.AddFormattedText("min,rig" + subscript, "tief");
            paragraph.AddText(" ) - 1 | ≤ ");
            paragraph.AddFormattedText("a", "symbol");
            paragraph.AddFormattedText("lim", "tief");

            Row row3 = table.AddRow();
            row3.Height = "2mm";
            row3.HeightRule = RowHeightRule.Exactly;


            //Unterüberschriften
            int column_id = 1; //Tabellenspalte
            Row row4 = table.AddRow();
            paragraph = row4.Cells[column_id].AddParagraph();
            row4.Cells[column_id].Borders.Bottom.Visible = true;
            column_id++;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddFormattedText("slope" + subscript, "tief");
            paragraph = row4.Cells[column_id].AddParagraph();
            row4.Cells[column_id].Borders.Bottom.Visible = true;
            column_id++;
            paragraph.AddText("N");
            paragraph.AddFormattedText("max,flex" + subscript, "tief");
            paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            paragraph = row4.Cells[column_id].AddParagraph();
            row4.Cells[column_id].Borders.Bottom.Visible = true;
            column_id++;
            paragraph.AddText("N");
            paragraph.AddFormattedText("min,flex" + subscript, "tief");
            paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            paragraph = row4.Cells[column_id].AddParagraph();
            row4.Cells[column_id].Borders.Bottom.Visible = true;
            column_id++;
            paragraph.AddText("N");
            paragraph.AddFormattedText("max,rig" + subscript, "tief");
            paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            paragraph = row4.Cells[column_id].AddParagraph();
            row4.Cells[column_id].Borders.Bottom.Visible = true;
            column_id++;
            paragraph.AddText("N");
            paragraph.AddFormattedText("min,rig" + subscript, "tief");
            paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            paragraph = row4.Cells[column_id].AddParagraph();
            row4.Cells[column_id].Borders.Bottom.Visible = true;
            column_id++;
            paragraph.AddFormattedText("a", "symbol");
            paragraph.AddFormattedText("lim" + subscript, "tief");
            paragraph = row4.Cells[column_id].AddParagraph();
            row4.Cells[column_id].Borders.Bottom.Visible = true;
            column_id++;
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("D", "symboltief");
            paragraph.AddFormattedText("slope" + subscript, "tief");


            //Werte
            column_id = 1; //Tabellenspalte
            Row row5 = table.AddRow();
            paragraph = row5.Cells[column_id].AddParagraph();
            column_id++;
            // Seven values in subheading order: deviation, four forces, limit, then utilization.
            // All except the utilization use two decimals.
            paragraph.AddText(printingEinwirkung.Ergebnis.DeltaSlope.ToString("0.00"));
            paragraph = row5.Cells[column_id].AddParagraph();
            column_id++;
            paragraph.AddText(printingEinwirkung.Ergebnis.NmaxFlex.ToString("0.00"));
            paragraph = row5.Cells[column_id].AddParagraph();
            column_id++;
            paragraph.AddText(printingEinwirkung.Ergebnis.NminFlex.ToString("0.00"));
            paragraph = row5.Cells[column_id].AddParagraph();
            column_id++;
            paragraph.AddText(printingEinwirkung.Ergebnis.NmaxRigid.ToString("0.00"));
            paragraph = row5.Cells[column_id].AddParagraph();
            column_id++;
            paragraph.AddText(printingEinwirkung.Ergebnis.NminRigid.ToString("0.00"));
            paragraph = row5.Cells[column_id].AddParagraph();
            column_id++;
            paragraph.AddText(printingEinwirkung.Ergebnis.AlphaLim.ToString("0.00"));
            paragraph = row5.Cells[column_id].AddParagraph();
            column_id++;
            // Uses the same red threshold as the other checks: the utilization rounded to three
            // decimals must exceed 1.
            if (Math.Round(printingEinwirkung.Ergebnis.StatusDeltaSlope, 3, MidpointRounding.AwayFromZero) > 1)
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusDeltaSlope.ToString("0.000"), "redB");
            }
            else
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusDeltaSlope.ToString("0.000"), "blackB");
            }
            // Six rows exist, so KeepWith 4 again keeps the title row with every row below it.
            row1.KeepWith = table.Rows.Count - 2;
        }
        /// <summary>
        /// Appends a table with the plate stress picture on the left and the concrete pressure
        /// picture on the right, each under a bold title.
        /// </summary>
        public static void print85_printPictures(Document document)
        {
            double nettoWidth = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;
            //Tabellen Erstellung
            Table table = document.LastSection.AddTable();

            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;

            Column column = table.AddColumn();
            // Column 0 is a 1 mm indent; the two picture columns share the printable width.
            column.Width = "1mm";

            column = table.AddColumn();
            // nettoWidth is in points and a numeric width is read as points, so the 1 subtracted
            // here is one point.
            column.Width = (nettoWidth - 1)/2;
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn();
            column.Width = (nettoWidth - 1) / 2;
            column.Format.Alignment = ParagraphAlignment.Left;

            Row row2 = table.AddRow();
            row2.Height = "2mm";
            row2.HeightRule = RowHeightRule.Exactly;
            Row row = table.AddRow();
            row.Height = "8mm";
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            // The titles go in cells 1 and 2 of row 1, directly above their pictures.
            Paragraph paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText(PrintLanguage["Spannungsverteilung_in_der_Ankerplatte"].ToString());
            paragraph.Format.Font.Bold = true;
            paragraph = row.Cells[2].AddParagraph();
            paragraph.AddText(PrintLanguage["Betonpressung_unter_der_Ankerplatte"].ToString());
            paragraph.Format.Font.Bold = true;

            //Spannung in der Ankerplatte
            Image image = table.AddRow().Cells[1].AddParagraph().AddImage(BildQuelle(AddImageToDocument(printingEinwirkung.Ergebnis.PlateStressImage)));
            // The picture is made 10 pt narrower than its column to leave a gap. LockAspectRatio
            // makes the height follow the width.
            image.Width = (nettoWidth -1) / 2 - 10;
            image.LockAspectRatio = true;
            //Spannung im Beton
            Image image1 = table.Rows[2].Cells[2].AddParagraph().AddImage(BildQuelle(AddImageToDocument(printingEinwirkung.Ergebnis.ConcreteStressImage)));
            image1.Width = (nettoWidth - 1) / 2 - 10;
            image1.LockAspectRatio = true;

            table.Rows[2].KeepWith = table.Rows.Count - 3;
        }
    }
}
