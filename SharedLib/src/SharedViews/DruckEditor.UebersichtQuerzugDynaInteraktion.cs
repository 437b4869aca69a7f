/*
 * Builds two MigraDoc tables for the printed anchor design report. The first table is the shear
 * overview and the second is the tension–shear interaction overview. Each static method appends a
 * new table to the document's last section and gives its first column whatever usable page width
 * is left after a fixed 120 mm of other columns. Rows are filled from results on the shared static
 * printingEinwirkung.Ergebnis, with labels looked up in PrintLanguage. printingEinwirkung,
 * PrintLanguage, tableVisible and, for the interaction table, sharedMainWindow must all be set
 * before either method is called. Formula symbols are built from text runs with the named
 * character styles "symbol", "tief", "hoch" and "symbolhoch". Each utilisation is printed in the
 * "red" style when, rounded to three decimals, it exceeds 1.0, and in "green" otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using SharedLib.Backend;
using SharedLib.Models;
using MigraDocCore.Rendering;
using PdfSharpCore.Pdf;
using System.Windows.Documents;
using PdfiumViewer;
using System.Runtime.InteropServices.ComTypes;
using System.Management;
using Newtonsoft.Json;
using SharedLib.ViewModels;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.IO.Compression;
using PdfSharpCore.Internal;
using System.Printing;
using System.Net.Http;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;

namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaction logic for DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        #region Druck

        /// <summary>
        /// Appends the shear table. It has a header row, a steel-failure row and a pry-out row,
        /// then three directional concrete-edge rows only when the governing edge utilisation is
        /// positive, and finally a summary edge row. The columns are: 0 label, 1 spacer, 2
        /// left-hand term, 3 relation sign, 4 right-hand term, 5 action value, 6 factor, 7
        /// resistance, 8 utilisation and 9 a narrow trailing column. Every row is appended to the
        /// same table, so the order of the blocks below is the printed order.
        /// </summary>
        public static void print232_OverviewShear_Dyna(MigraDocCore.DocumentObjectModel.Document document)
        {
            // Usable width in points is the page width minus the left and right margins. For
            // example, a 595 pt page with 25 mm (about 70.9 pt) margins leaves about 453.3 pt.
            var docWibth = document.LastSection.PageSetup.PageWidth.Point
                - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;
            // Appended to several subscripts below. It is empty here, so those subscripts print
            // unchanged.
            var lastColunmnInstalation = "";

            #region 2.3.2 Querlastbeanspruchung

            var printBolt232 = document.LastSection.AddTable();
            printBolt232.Borders.Visible = tableVisible;
            printBolt232.TopPadding = 2;
            printBolt232.BottomPadding = 2;
            printBolt232.Format.Font.Size = 8;
            Column printColum = printBolt232.AddColumn();
            // The width is first set to 120 mm only to read its point value (about 340.2 pt). The
            // first column then gets the remainder. The nine other columns add up to exactly 120
            // mm (1+14+10+20+20+15+15+20+5), so the table fills the usable width. With 453.3 pt
            // usable, the first column becomes about 113.1 pt. The usable width must exceed 120 mm
            // for this column to get a positive width.
            printColum.Width = "120mm"; double sumColumnWidth = docWibth - printColum.Width.Point;
            printColum.Width = sumColumnWidth;
            printColum.Format.Alignment = ParagraphAlignment.Left;
            printColum = printBolt232.AddColumn();
            printColum.Width = "1mm"; printColum.Format.Alignment = ParagraphAlignment.Center;
            printColum = printBolt232.AddColumn();
            printColum.Width = "14mm"; printColum.Format.Alignment = ParagraphAlignment.Left;
            printColum = printBolt232.AddColumn();
            printColum.Width = "10mm"; printColum.Format.Alignment = ParagraphAlignment.Center;
            printColum = printBolt232.AddColumn();
            printColum.Width = "20mm"; printColum.Format.Alignment = ParagraphAlignment.Right;
            printColum = printBolt232.AddColumn();
            printColum.Width = "20mm"; printColum.Format.Alignment = ParagraphAlignment.Right;
            printColum = printBolt232.AddColumn();
            printColum.Width = "15mm"; printColum.Format.Alignment = ParagraphAlignment.Right;
            printColum = printBolt232.AddColumn();
            printColum.Width = "15mm"; printColum.Format.Alignment = ParagraphAlignment.Center;
            printColum = printBolt232.AddColumn();
            printColum.Width = "20mm"; printColum.Format.Alignment = ParagraphAlignment.Right;
            printColum = printBolt232.AddColumn();
            printColum.Width = "5mm"; printColum.Format.Alignment = ParagraphAlignment.Right;

            // Header row. Column captions go into cell 0 and cells 5 to 8. Cell 6 holds the
            // partial-factor caption shown only in the steel row.
            MigraDocCore.DocumentObjectModel.Tables.Row printRow232 = printBolt232.AddRow();
            var print232Sentence = printRow232.Cells[0].AddParagraph();
            print232Sentence.AddText(PrintLanguage["Versagensart"].ToString());
            // MergeRight = 3 makes cell 1 span cells 1 to 4, so the required-checks caption covers
            // the spacer, both formula terms and the relation sign.
            printRow232[1].MergeRight = 3;
            print232Sentence = printRow232.Cells[1].AddParagraph();
            print232Sentence.AddText(PrintLanguage["Erforderliche_Nachweise"].ToString());
            print232Sentence = printRow232.Cells[5].AddParagraph();
            print232Sentence.AddFormattedText("D", "symbol");
            print232Sentence.AddText("V");
            print232Sentence.AddFormattedText("Ed" + lastColunmnInstalation, "tief");
            print232Sentence.AddText(" ");
            print232Sentence.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            print232Sentence = printRow232.Cells[6].AddParagraph();
            print232Sentence.AddFormattedText("y", "symbol");
            print232Sentence.AddFormattedText("FV", "tief");
            print232Sentence = printRow232.Cells[7].AddParagraph();
            print232Sentence.AddFormattedText("D", "symbol");
            print232Sentence.AddText("V");
            print232Sentence.AddFormattedText("Rd", "tief");
            print232Sentence.AddText(" ");
            print232Sentence.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            print232Sentence = printRow232.Cells[8].AddParagraph();
            print232Sentence.AddText(PrintLanguage["Auslastung"].ToString());

            // Steel-failure row. Cell 5 shows the maximum shear load, cell 6 the factor PsiFV and
            // cell 7 the resistance. The resistance is taken from VRdsEn at index MassgQuerZugNr,
            // which must be a valid index into that collection.
            printRow232 = printBolt232.AddRow();
            print232Sentence = printRow232.Cells[0].AddParagraph();
            print232Sentence.AddText(PrintLanguage["Stahlversagen_ohne_Hebelarm"].ToString());
            print232Sentence = printRow232.Cells[2].AddParagraph();
            print232Sentence.AddFormattedText("D", "symbol");
            print232Sentence.AddText("V");
            print232Sentence.AddFormattedText("h", "hoch");
            print232Sentence.AddFormattedText("Ed,s", "tief");
            print232Sentence = printRow232.Cells[3].AddParagraph();
            print232Sentence.AddText("  ≤  ");
            print232Sentence = printRow232.Cells[4].AddParagraph();
            print232Sentence.AddFormattedText("y", "symbol");
            print232Sentence.AddFormattedText("FV", "tief");
            print232Sentence.AddText("  ·  ");
            print232Sentence.AddFormattedText("D", "symbol");
            print232Sentence.AddText("V");
            print232Sentence.AddFormattedText("Rd,s,E,n" + lastColunmnInstalation, "tief");
            print232Sentence = printRow232.Cells[5].AddParagraph();
            print232Sentence.AddText(printingEinwirkung.Ergebnis.MaxQuerlast.ToString("0.00"));
            print232Sentence = printRow232.Cells[6].AddParagraph();
            print232Sentence.AddText(printingEinwirkung.Ergebnis.PsiFV.ToString("0.00"));
            print232Sentence = printRow232.Cells[7].AddParagraph();
            print232Sentence.AddText(printingEinwirkung.Ergebnis.VRdsEn[printingEinwirkung.Ergebnis.MassgQuerZugNr].ToString("0.00"));
            print232Sentence = printRow232.Cells[8].AddParagraph();
            // The utilisation is rounded to three decimals away from zero before it is compared,
            // so 1.0004 rounds to 1.000 and stays green, while 1.0005 rounds to 1.001 and turns
            // red. The "0.0 %" format multiplies by 100, so 1.0004 prints as "100.0 %".
            if (Math.Round(printingEinwirkung.Ergebnis.StatusVds, 3, MidpointRounding.AwayFromZero) > 1.0)
                print232Sentence.AddFormattedText((printingEinwirkung.Ergebnis.StatusVds).ToString("0.0 %"), "red");
            else
                print232Sentence.AddFormattedText((printingEinwirkung.Ergebnis.StatusVds).ToString("0.0 %"), "green");

            // Pry-out row. It shows the action and resistance of MassgPryoutBetonausbruchGesamt.
            // Cell 6 stays empty because this check has no separate factor.
            printRow232 = printBolt232.AddRow();
            print232Sentence = printRow232.Cells[0].AddParagraph();
            print232Sentence.AddText(PrintLanguage["Betonausbruch_auf_der_lastabgewandten_Seite"].ToString());
            print232Sentence = printRow232.Cells[2].AddParagraph();
            print232Sentence.AddFormattedText("D", "symbol");
            print232Sentence.AddText("V");
            print232Sentence.AddFormattedText("g", "hoch");
            print232Sentence.AddFormattedText("Ed,cp" + lastColunmnInstalation, "tief");
            print232Sentence = printRow232.Cells[3].AddParagraph();
            print232Sentence.AddText("  ≤  ");
            print232Sentence = printRow232.Cells[4].AddParagraph();
            print232Sentence.AddFormattedText("D", "symbol");
            print232Sentence.AddText("V");
            print232Sentence.AddFormattedText("Rd,cp,E,n", "tief");
            print232Sentence = printRow232.Cells[5].AddParagraph();
            // FgEd is the action, DFRdcEn the resistance and StatusFd the ratio shown in cell 8.
            // The three directional edge rows below read the same fields.
            print232Sentence.AddText(printingEinwirkung.Ergebnis.MassgPryoutBetonausbruchGesamt.FgEd.ToString("0.00"));
            print232Sentence = printRow232.Cells[7].AddParagraph();
            print232Sentence.AddText(printingEinwirkung.Ergebnis.MassgPryoutBetonausbruchGesamt.DFRdcEn.ToString("0.00"));
            print232Sentence = printRow232.Cells[8].AddParagraph();
            if (Math.Round(printingEinwirkung.Ergebnis.MassgPryoutBetonausbruchGesamt.StatusFd, 3, MidpointRounding.AwayFromZero) > 1.0)
                print232Sentence.AddFormattedText((printingEinwirkung.Ergebnis.MassgPryoutBetonausbruchGesamt.StatusFd).ToString("0.0 %"), "red");
            else
                print232Sentence.AddFormattedText((printingEinwirkung.Ergebnis.MassgPryoutBetonausbruchGesamt.StatusFd).ToString("0.0 %"), "green");

            // The three directional edge-failure rows are written only when the governing total
            // edge utilisation is above zero. At zero or below, the whole block is skipped and
            // only the summary row follows.
            if (printingEinwirkung.Ergebnis.MassgBetonkantenbruchGesamt.StatusFd > 0)
            {
                #region Betonkantenbruch pos x + pos y

                printRow232 = printBolt232.AddRow();
                print232Sentence = printRow232.Cells[0].AddParagraph();
                // The leading space indents the label so these rows read as sub-items of the
                // summary row.
                print232Sentence.AddSpace(5);
                print232Sentence.AddText(PrintLanguage["Betonkantenbruch"].ToString());
                // The text passed with the "symbol" style starts with a blank, which separates the
                // symbol from the preceding label.
                print232Sentence.AddFormattedText(" b", "symbol");
                print232Sentence.AddFormattedText("V,c+", "tief");
                print232Sentence.AddText(" (0° ≤ ");
                print232Sentence.AddFormattedText("a", "symbol");
                print232Sentence.AddFormattedText("v", "tief");
                print232Sentence.AddText(" ≤ 90°)");
                print232Sentence = printRow232.Cells[2].AddParagraph();
                print232Sentence.AddFormattedText("D", "symbol");
                print232Sentence.AddText("V");
                print232Sentence.AddFormattedText("Ed,c+", "tief");
                print232Sentence = printRow232.Cells[3].AddParagraph();
                print232Sentence.AddText("  ≤  ");
                print232Sentence = printRow232.Cells[4].AddParagraph();
                print232Sentence.AddFormattedText("D", "symbol");
                print232Sentence.AddText("V");
                print232Sentence.AddFormattedText("Rd,c+,E,n", "tief");
                print232Sentence = printRow232.Cells[5].AddParagraph();
                // Values for the positive-direction check come from VPlusBetonkantenbruchGesamt.
                print232Sentence.AddText(printingEinwirkung.Ergebnis.VPlusBetonkantenbruchGesamt.FgEd.ToString("0.00"));
                print232Sentence = printRow232.Cells[7].AddParagraph();
                print232Sentence.AddText(printingEinwirkung.Ergebnis.VPlusBetonkantenbruchGesamt.DFRdcEn.ToString("0.00"));
                print232Sentence = printRow232.Cells[8].AddParagraph();
                if (Math.Round(printingEinwirkung.Ergebnis.VPlusBetonkantenbruchGesamt.StatusFd, 3, MidpointRounding.AwayFromZero) > 1.0) {
                    // After the coloured percentage, a trailing space is added to the same
                    // paragraph. The other directional rows do the same.
                    print232Sentence.AddFormattedText((printingEinwirkung.Ergebnis.VPlusBetonkantenbruchGesamt.StatusFd).ToString("0.0 %"), "red"); print232Sentence.AddSpace(5);
                }
                else
                {
                    print232Sentence.AddFormattedText((printingEinwirkung.Ergebnis.VPlusBetonkantenbruchGesamt.StatusFd).ToString("0.0 %"), "green"); print232Sentence.AddSpace(5);
                }

                #endregion Betonkantenbruch pos x + pos y

                #region Betonkantenbruch neg x

                // Row for the negative direction, labelled with a load angle of 90°. Its values
                // come from VMinusBetonkantenbruchGesamt.
                printRow232 = printBolt232.AddRow();
                print232Sentence = printRow232.Cells[0].AddParagraph();
                print232Sentence.AddSpace(5);
                print232Sentence.AddText(PrintLanguage["Betonkantenbruch"].ToString());
                print232Sentence.AddFormattedText(" b", "symbol");
                print232Sentence.AddFormattedText("V,c-", "tief");
                print232Sentence.AddText(" (");
                print232Sentence.AddFormattedText("a", "symbol");
                print232Sentence.AddFormattedText("v" + lastColunmnInstalation, "tief");
                print232Sentence.AddText(" = 90°)");
                print232Sentence = printRow232.Cells[2].AddParagraph();
                print232Sentence.AddFormattedText("D", "symbol");
                print232Sentence.AddText("V");
                print232Sentence.AddFormattedText("Ed,c-" + lastColunmnInstalation, "tief");
                print232Sentence = printRow232.Cells[3].AddParagraph();
                print232Sentence.AddText("  ≤  ");
                print232Sentence = printRow232.Cells[4].AddParagraph();
                print232Sentence.AddFormattedText("D", "symbol");
                print232Sentence.AddText("V");
                print232Sentence.AddFormattedText("Rd,c-,E,n", "tief");
                // The value cells 5, 7 and 8 are filled only under this condition. Cell 6 is left
                // empty, as in the other edge rows.
                if (printingEinwirkung.Ergebnis.MassgBetonkantenbruchGesamt.StatusFd > 0)
                {
                    print232Sentence = printRow232.Cells[5].AddParagraph();
                    print232Sentence.AddText(printingEinwirkung.Ergebnis.VMinusBetonkantenbruchGesamt.FgEd.ToString("0.00"));
                    print232Sentence = printRow232.Cells[7].AddParagraph();
                    print232Sentence.AddText(printingEinwirkung.Ergebnis.VMinusBetonkantenbruchGesamt.DFRdcEn.ToString("0.00"));
                    print232Sentence = printRow232.Cells[8].AddParagraph();
                    if (Math.Round(printingEinwirkung.Ergebnis.VMinusBetonkantenbruchGesamt.StatusFd, 3, MidpointRounding.AwayFromZero) > 1.0)
                    {
                        print232Sentence.AddFormattedText((printingEinwirkung.Ergebnis.VMinusBetonkantenbruchGesamt.StatusFd).ToString("0.0 %"), "red"); print232Sentence.AddSpace(5);
                    }
                    else
                    {
                        print232Sentence.AddFormattedText((printingEinwirkung.Ergebnis.VMinusBetonkantenbruchGesamt.StatusFd).ToString("0.0 %"), "green"); print232Sentence.AddSpace(5);
                    }
                }

                #endregion Betonkantenbruch neg x

                #region Betonkantenbruch pos y

                // Row labelled with a load angle of 180°. Its values come from
                // VcpBetonkantenbruchGesamt.
                printRow232 = printBolt232.AddRow();
                print232Sentence = printRow232.Cells[0].AddParagraph();
                print232Sentence.AddSpace(5);
                print232Sentence.AddText(PrintLanguage["Betonkantenbruch"].ToString());
                print232Sentence.AddFormattedText(" b", "symbol");
                print232Sentence.AddFormattedText("V,cp", "tief");
                print232Sentence.AddText(" (");
                print232Sentence.AddFormattedText("a", "symbol");
                print232Sentence.AddFormattedText("v" + lastColunmnInstalation, "tief");
                print232Sentence.AddText(" = 180°)");
                print232Sentence = printRow232.Cells[2].AddParagraph();
                print232Sentence.AddFormattedText("D", "symbol");
                print232Sentence.AddText("V");
                print232Sentence.AddFormattedText("Ed,cp" + lastColunmnInstalation, "tief");
                print232Sentence = printRow232.Cells[3].AddParagraph();
                print232Sentence.AddText("  ≤  ");
                print232Sentence = printRow232.Cells[4].AddParagraph();
                print232Sentence.AddFormattedText("D", "symbol");
                print232Sentence.AddText("V");
                print232Sentence.AddFormattedText("Rd,cp,E,n", "tief");
                // Only cells 5, 7 and 8 receive values here, matching the layout of the other
                // directional rows.
                if (printingEinwirkung.Ergebnis.MassgBetonkantenbruchGesamt.StatusFd > 0)
                {
                    print232Sentence = printRow232.Cells[5].AddParagraph();
                    print232Sentence.AddText(printingEinwirkung.Ergebnis.VcpBetonkantenbruchGesamt.FgEd.ToString("0.00"));
                    print232Sentence = printRow232.Cells[7].AddParagraph();
                    print232Sentence.AddText(printingEinwirkung.Ergebnis.VcpBetonkantenbruchGesamt.DFRdcEn.ToString("0.00"));
                    print232Sentence = printRow232.Cells[8].AddParagraph();
                    if (Math.Round(printingEinwirkung.Ergebnis.VcpBetonkantenbruchGesamt.StatusFd, 3, MidpointRounding.AwayFromZero) > 1.0)
                    {
                        print232Sentence.AddFormattedText((printingEinwirkung.Ergebnis.VcpBetonkantenbruchGesamt.StatusFd).ToString("0.0 %"), "red"); print232Sentence.AddSpace(5);
                    }
                    else
                    {
                        print232Sentence.AddFormattedText((printingEinwirkung.Ergebnis.VcpBetonkantenbruchGesamt.StatusFd).ToString("0.0 %"), "green"); print232Sentence.AddSpace(5);
                    }
                }

                #endregion Betonkantenbruch pos y
            }
            #region Betonkantenbruch fuer ganze Duebelgruppe

            // Summary edge-failure row, always appended. The left side shows the sum of the three
            // directional ratios, checked against 1.0.
            printRow232 = printBolt232.AddRow();
            print232Sentence = printRow232.Cells[0].AddParagraph();
            print232Sentence.AddText(PrintLanguage["Betonkantenbruch"].ToString());
            print232Sentence.AddText(" (");
            print232Sentence.AddFormattedText("b", "symbol");
            print232Sentence.AddFormattedText("V,c+", "tief");
            print232Sentence.AddText(" + ");
            print232Sentence.AddFormattedText("b", "symbol");
            print232Sentence.AddFormattedText("V,c-", "tief");
            print232Sentence.AddText(" + ");
            print232Sentence.AddFormattedText("b", "symbol");
            print232Sentence.AddFormattedText("V,cp", "tief");
            print232Sentence.AddText(")");
            print232Sentence = printRow232.Cells[2].AddParagraph();
            print232Sentence.AddFormattedText("S b", "symbol");
            print232Sentence.AddFormattedText("V,c", "tief");
            print232Sentence = printRow232.Cells[3].AddParagraph();
            print232Sentence.AddText("  ≤ ");
            print232Sentence = printRow232.Cells[4].AddParagraph();
            // Prints the limit 1 as "1.0". ToString uses the current culture, so the decimal
            // separator follows the machine's settings.
            print232Sentence.AddText(1.ToString("0.0"));
            // With a positive governing edge utilisation, only cell 8 is filled with the coloured
            // percentage. Otherwise a "not necessary" note is written into cell 5.
            if (printingEinwirkung.Ergebnis.MassgBetonkantenbruchGesamt.StatusFd > 0)
            {
                print232Sentence = printRow232.Cells[8].AddParagraph();
                if (Math.Round(printingEinwirkung.Ergebnis.MassgBetonkantenbruchGesamt.StatusFd, 3, MidpointRounding.AwayFromZero) > 1.0)
                    print232Sentence.AddFormattedText((printingEinwirkung.Ergebnis.MassgBetonkantenbruchGesamt.StatusFd).ToString("0.0 %"), "red");
                else
                    print232Sentence.AddFormattedText((printingEinwirkung.Ergebnis.MassgBetonkantenbruchGesamt.StatusFd).ToString("0.0 %"), "green");
            }
            else
            {
                // MergeRight = 3 makes cell 5 span cells 5 to 8, so the note takes the space of
                // the four value columns.
                printRow232.Cells[5].MergeRight = 3;
                print232Sentence = printRow232.Cells[5].AddParagraph();
                print232Sentence.AddText(PrintLanguage["Nachweis_nicht_notwendig."].ToString());
                print232Sentence.AddSpace(10);
            }

            #endregion Betonkantenbruch fuer ganze Duebelgruppe

            #endregion 2.3.2 Querlastbeanspruchung
        }

        /// <summary>
        /// Appends the interaction table. It has a header row, a steel-failure interaction row and
        /// a row for all other failure modes. The exponent shown and the limit value depend on
        /// SelectedEinwirkung.Id. The numbers come from printingEinwirkung.Ergebnis, and the steel
        /// row also reads the anchor list of sharedMainWindow.mainViewModel.
        /// </summary>
        public static void print241_OverviewInteraction(MigraDocCore.DocumentObjectModel.Document document)
        {
            // Usable width in points: page width minus the left and right margins, computed the
            // same way as in the shear table.
            var docWibth = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;

            // Subscript suffixes appended to the N and V symbols. For example, with Id 2, "N" + iN
            // prints as "N,fi". Any Id other than 1 or 2 leaves both suffixes empty, so the plain
            // "N" and "V" are printed.
            string iN = "", iV = "";
            switch (printingEinwirkung.SelectedEinwirkung.Id)
            {
                case 1:
                    iN = ",eq";
                    iV = ",eq";
                    break;

                case 2:
                    iN = ",fi";
                    iV = ",fi";
                    break;
            }

            #region 2.4.1 Interaktion

            var printBolt241Interaction = document.LastSection.AddTable();
            printBolt241Interaction.Borders.Visible = tableVisible;
            printBolt241Interaction.TopPadding = 2;
            printBolt241Interaction.BottomPadding = 2;
            printBolt241Interaction.Format.Font.Size = 8;
            Column printColum = printBolt241Interaction.AddColumn();
            // As in the shear table, the other eleven columns add up to 120 mm
            // (0+13+4+13+4+6+20+15+15+25+5). The first column gets the usable width minus those
            // 120 mm.
            printColum.Width = "120mm"; double sumColumnWidth = docWibth - printColum.Width.Point;
            printColum.Width = sumColumnWidth;
            printColum.Format.Alignment = ParagraphAlignment.Left;
            printColum = printBolt241Interaction.AddColumn();
            // Zero-width column. It only carries the start of the merged header caption.
            printColum.Width = "0mm"; printColum.Format.Alignment = ParagraphAlignment.Right;
            printColum = printBolt241Interaction.AddColumn();
            printColum.Width = "13mm"; printColum.Format.Alignment = ParagraphAlignment.Left;
            printColum = printBolt241Interaction.AddColumn();
            printColum.Width = "4mm"; printColum.Format.Alignment = ParagraphAlignment.Center;
            printColum = printBolt241Interaction.AddColumn();
            printColum.Width = "13mm"; printColum.Format.Alignment = ParagraphAlignment.Left;
            printColum = printBolt241Interaction.AddColumn();
            printColum.Width = "4mm"; printColum.Format.Alignment = ParagraphAlignment.Center;
            printColum = printBolt241Interaction.AddColumn();
            printColum.Width = "6mm"; printColum.Format.Alignment = ParagraphAlignment.Right;
            printColum = printBolt241Interaction.AddColumn();
            printColum.Width = "20mm"; printColum.Format.Alignment = ParagraphAlignment.Right;
            printColum = printBolt241Interaction.AddColumn();
            printColum.Width = "15mm"; printColum.Format.Alignment = ParagraphAlignment.Right;
            printColum = printBolt241Interaction.AddColumn();
            printColum.Width = "15mm"; printColum.Format.Alignment = ParagraphAlignment.Right;
            printColum = printBolt241Interaction.AddColumn();
            printColum.Width = "25mm"; printColum.Format.Alignment = ParagraphAlignment.Right;
            printColum = printBolt241Interaction.AddColumn();
            printColum.Width = "5mm"; printColum.Format.Alignment = ParagraphAlignment.Right;

            // Header row. Captions go into cell 0, the merged cells 1 to 6, the two ratio columns
            // 7 and 8, the exponent column 9 and the utilisation column 10.
            MigraDocCore.DocumentObjectModel.Tables.Row printRow241Interaction = printBolt241Interaction.AddRow();
            printRow241Interaction.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            var printInteraction = printRow241Interaction.Cells[0].AddParagraph();
            printInteraction.AddText(PrintLanguage["Versagensart"].ToString());
            // MergeRight = 5 makes cell 1 span cells 1 to 6, which are the columns holding the
            // interaction formula in the rows below.
            printRow241Interaction.Cells[1].MergeRight = 5;
            printInteraction = printRow241Interaction.Cells[1].AddParagraph();
            printInteraction.AddText(PrintLanguage["Erforderliche_Nachweise"].ToString());
            printInteraction = printRow241Interaction.Cells[7].AddParagraph();
            printInteraction.AddFormattedText("b", "symbol");
            printInteraction.AddFormattedText("N" + iN, "tief");
            printInteraction = printRow241Interaction.Cells[8].AddParagraph();
            printInteraction.AddFormattedText("b", "symbol");
            printInteraction.AddFormattedText("V" + iV, "tief");
            printInteraction = printRow241Interaction.Cells[9].AddParagraph();
            // Exponent caption: with Id 1, "k" with the subscript "15"; for any other Id, "a" in
            // the "symbol" style.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1) { printInteraction.AddText("k"); printInteraction.AddFormattedText("15", "tief"); }
            else printInteraction.AddFormattedText("a", "symbol");
            printInteraction = printRow241Interaction.Cells[10].AddParagraph();
            printInteraction.AddText(PrintLanguage["Auslastung"].ToString());

            // Steel-failure row. Cells 2 to 6 read as N-ratio^exponent + V-ratio^exponent ≤ 1.0.
            // The superscript is "k15" in the "hoch" style for Id 1, and otherwise "a" in the
            // "symbolhoch" style.
            printRow241Interaction = printBolt241Interaction.AddRow();
            printRow241Interaction.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            printInteraction = printRow241Interaction.Cells[0].AddParagraph();
            printInteraction.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString());
            printInteraction = printRow241Interaction.Cells[2].AddParagraph();
            printInteraction.AddFormattedText("b", "symbol");
            printInteraction.AddFormattedText("N,s" + iN, "tief");
            printInteraction.AddText(" ");
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                printInteraction.AddFormattedText("k15", "hoch");
            }
            else
                printInteraction.AddFormattedText("a", "symbolhoch");
            printInteraction = printRow241Interaction.Cells[3].AddParagraph();
            printInteraction.AddText("+");
            printInteraction = printRow241Interaction.Cells[4].AddParagraph();
            printInteraction.AddFormattedText("b", "symbol");
            printInteraction.AddFormattedText("V,s" + iV, "tief");
            printInteraction.AddText(" ");
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                printInteraction.AddFormattedText("k15", "hoch");
            }
            else
                printInteraction.AddFormattedText("a", "symbolhoch");
            printInteraction = printRow241Interaction.Cells[5].AddParagraph();
            printInteraction.AddText("≤");
            printInteraction = printRow241Interaction.Cells[6].AddParagraph();
            printInteraction.AddText(1.ToString("0.0"));

            // Collects the anchors whose tension ratio StatusNdsi and shear ratio StatusVdsi are
            // both above zero. StatusNdsi and StatusVdsi need at least as many entries as
            // DuebelListe. For example, tension ratios [0.4, 0, 0.2] with shear ratios [0.3, 0.5,
            // 0] leave one anchor, the first.
            List<Duebel> DuebelActive = new System.Collections.Generic.List<Duebel>();
            for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
            {
                if (printingEinwirkung.Ergebnis.StatusNdsi[i] > 0 && printingEinwirkung.Ergebnis.StatusVdsi[i] > 0)
                {
                    DuebelActive.Add(sharedMainWindow.mainViewModel.DuebelListe[i]);
                }
            }

            // Only the count of this list is used. If at least one anchor qualifies, cells 7 to 10
            // show the ratios, the exponent and StatusIds for the anchor at index MassgDuebelNrIs.
            if (DuebelActive.Count() > 0)
            {
                printInteraction = printRow241Interaction.Cells[7].AddParagraph();
                printInteraction.AddText(printingEinwirkung.Ergebnis.StatusNdsi[printingEinwirkung.Ergebnis.MassgDuebelNrIs].ToString("0.00"));
                printInteraction = printRow241Interaction.Cells[8].AddParagraph();
                printInteraction.AddText(printingEinwirkung.Ergebnis.StatusVdsi[printingEinwirkung.Ergebnis.MassgDuebelNrIs].ToString("0.00"));
                printInteraction = printRow241Interaction.Cells[9].AddParagraph();
                // The exponent is printed with one decimal, while the two ratios use two.
                printInteraction.AddText(printingEinwirkung.Ergebnis.AlphaIdsi[printingEinwirkung.Ergebnis.MassgDuebelNrIs].ToString("0.0"));
                printInteraction = printRow241Interaction.Cells[10].AddParagraph();
                if (Math.Round(printingEinwirkung.Ergebnis.StatusIds, 3, MidpointRounding.AwayFromZero) > 1.0)
                    printInteraction.AddFormattedText((printingEinwirkung.Ergebnis.StatusIds).ToString("0.0 %"), "red");
                else
                    printInteraction.AddFormattedText((printingEinwirkung.Ergebnis.StatusIds).ToString("0.0 %"), "green");
            }
            else
            {
                // When no anchor has both ratios above zero, cells 7 to 10 are merged and show the
                // "not necessary" note.
                printRow241Interaction.Cells[7].MergeRight = 3;
                printInteraction = printRow241Interaction.Cells[7].AddParagraph();
                printInteraction.AddText(PrintLanguage["Nachweis_nicht_notwendig."].ToString());
                printInteraction.AddSpace(10);
            }

            // Row for all failure modes other than steel failure. Its utilisation in cell 10 is
            // written after the branch below, whichever case applies.
            printRow241Interaction = printBolt241Interaction.AddRow();
            printRow241Interaction.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            printInteraction = printRow241Interaction.Cells[0].AddParagraph();
            printInteraction.AddText(PrintLanguage["Andere_Versagensarten_als_Stahlbruch"].ToString());

            // Largest of the three tension ratios StatusNdc, StatusNdp and StatusNdsp. For
            // example, 0.62, 0.48 and 0.71 give 0.71.
            var MaxButNotOut = Math.Max(Math.Max(printingEinwirkung.Ergebnis.StatusNdc, printingEinwirkung.Ergebnis.StatusNdp), printingEinwirkung.Ergebnis.StatusNdsp);
            // Larger of the two shear ratios StatusVdc and StatusVdcp. It is printed in cell 8 of
            // this row.
            var maxVc = Math.Max(printingEinwirkung.Ergebnis.StatusVdc, printingEinwirkung.Ergebnis.StatusVdcp);

            // Picks the form of the printed formula. With Id 1, or when StatusIdc1 is below
            // StatusIdc2, the row shows the exponent form with the limit 1.0 and the exponent 1.0
            // (Id 1) or 1.5 (any other Id). Otherwise it shows a plain sum with the limit 1.2 and
            // "-" as the exponent. For example, with Id 2, Idc1 = 0.8 and Idc2 = 0.9 take this
            // first branch. Idc1 = 0.9 with Idc2 = 0.8 goes to the else branch, and so do equal
            // values.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1 || printingEinwirkung.Ergebnis.StatusIdc1 < printingEinwirkung.Ergebnis.StatusIdc2)
            {
                printInteraction = printRow241Interaction.Cells[2].AddParagraph();
                printInteraction.AddFormattedText("b", "symbol");
                printInteraction.AddFormattedText("N" + iN, "tief");
                printInteraction.AddText(" ");
                if (printingEinwirkung.SelectedEinwirkung.Id == 1)
                {
                    printInteraction.AddFormattedText("k15", "hoch");
                }
                else
                    printInteraction.AddFormattedText("a", "symbolhoch");
                printInteraction = printRow241Interaction.Cells[3].AddParagraph();
                printInteraction.AddText("+");
                printInteraction = printRow241Interaction.Cells[4].AddParagraph();
                printInteraction.AddFormattedText("b", "symbol");
                printInteraction.AddFormattedText("V" + iN, "tief");
                printInteraction.AddText(" ");
                if (printingEinwirkung.SelectedEinwirkung.Id == 1)
                {
                    printInteraction.AddFormattedText("k15", "hoch");
                }
                else
                    printInteraction.AddFormattedText("a", "symbolhoch");
                printInteraction = printRow241Interaction.Cells[5].AddParagraph();
                printInteraction.AddText("≤");
                printInteraction = printRow241Interaction.Cells[6].AddParagraph();
                printInteraction.AddText(1.ToString("0.0"));
                printInteraction = printRow241Interaction.Cells[7].AddParagraph();
                printInteraction.AddText(MaxButNotOut.ToString("0.00"));
                printInteraction = printRow241Interaction.Cells[8].AddParagraph();
                printInteraction.AddText(maxVc.ToString("0.00"));
                printInteraction = printRow241Interaction.Cells[9].AddParagraph();
                // The numeric exponent follows the same Id test as the superscripts above: 1.0 for
                // Id 1 and 1.5 for any other Id.
                if (printingEinwirkung.SelectedEinwirkung.Id == 1)
                    printInteraction.AddText(1.ToString("0.0"));
                else
                    printInteraction.AddText(1.5.ToString("0.0"));
            }
            else
            {
                printInteraction = printRow241Interaction.Cells[2].AddParagraph();
                printInteraction.AddFormattedText("b", "symbol");
                printInteraction.AddFormattedText("N" + iN, "tief");
                printInteraction = printRow241Interaction.Cells[3].AddParagraph();
                printInteraction.AddText("+");
                printInteraction = printRow241Interaction.Cells[4].AddParagraph();
                printInteraction.AddFormattedText("b", "symbol");
                printInteraction.AddFormattedText("V" + iV, "tief");
                printInteraction = printRow241Interaction.Cells[5].AddParagraph();
                printInteraction.AddText("≤");
                printInteraction = printRow241Interaction.Cells[6].AddParagraph();
                // This limit is a fixed literal string, so unlike the ToString values it does not
                // change with the culture's decimal separator.
                printInteraction.AddText("1.2");
                printInteraction = printRow241Interaction.Cells[7].AddParagraph();
                printInteraction.AddText(MaxButNotOut.ToString("0.00"));
                printInteraction = printRow241Interaction.Cells[8].AddParagraph();
                printInteraction.AddText(maxVc.ToString("0.00"));
                printInteraction = printRow241Interaction.Cells[9].AddParagraph();
                // No exponent applies to the plain-sum form, so column 9 shows a dash.
                printInteraction.AddText("-");
            }
            // StatusIdc is printed in both branches. It is coloured with the same three-decimal
            // rounding rule used for the other utilisations.
            printInteraction = printRow241Interaction.Cells[10].AddParagraph();
            if (Math.Round(printingEinwirkung.Ergebnis.StatusIdc, 3, MidpointRounding.AwayFromZero) > 1.0)
                printInteraction.AddFormattedText((printingEinwirkung.Ergebnis.StatusIdc).ToString("0.0 %"), "red");
            else
                printInteraction.AddFormattedText((printingEinwirkung.Ergebnis.StatusIdc).ToString("0.0 %"), "green");

            #endregion 2.4.1 Interaktion
        }

        #endregion Druck
    }
}
