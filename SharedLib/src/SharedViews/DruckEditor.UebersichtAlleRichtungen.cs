/*
 * Builds three summary tables for the printed report, each appended to the last section of the
 * MigraDoc Document that the caller passes in. The methods read shared static state rather than
 * parameters: printingEinwirkung supplies the selected action (its Id picks subscript tags and
 * symbols) and its Ergebnis results, PrintLanguage supplies localized labels, tableVisible toggles
 * borders, and sharedMainWindow.mainViewModel supplies the dowel list and the redundancy setting.
 * That state must be filled in, and the document must already hold a section, before any method is
 * called. Each table reserves 120 mm for its fixed columns and gives the first, text column the
 * rest of the usable page width. All three color utilization figures by the same rounding rule.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;
using SharedLib;
using SharedLib.Backend;
using SharedLib.Models;
using VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment;

namespace SharedLib.SharedViews
{
    public partial class DruckEditor : Window
    {
        #region Zusammenfassung

        /// <summary>
        /// Appends a three-row table: a header, the combined check over all failure modes and load
        /// directions (design load against total concrete breakout resistance), and the
        /// steel-failure-with-lever-arm check. The steel row shows numbers only when StatusVdsM is
        /// positive. Otherwise its value cells are merged into one "not necessary" note.
        /// </summary>
        public static void print25_OverviewAllDirections(Document document)
        {
            // Usable width between the margins, in points; the first column below is sized from
            // it.
            double totalWidth = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point -
                                document.LastSection.PageSetup.RightMargin.Point;
            // Suffix added to every design-value subscript: Id 1 gives ",eq", Id 2 gives ",fi",
            // and any other Id leaves it empty so the labels read plain Ed and Rd.
            string tag = "";
            if (printingEinwirkung.SelectedEinwirkung.Id == 1) tag = ",eq";
            if (printingEinwirkung.SelectedEinwirkung.Id == 2) tag = ",fi";


            // Ten columns: 0 label, 1 to 3 the required check, 4 and 5 a second comparison used
            // only by the steel row, 6 design load, 7 resistance, 8 utilization, 9 a 5 mm column
            // that gets no content.
            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;

            // The first column is set to 120 mm only so that length can be read back in points.
            // The other nine columns also add up to 120 mm (15+10+15+5+10+15+25+20+5), so
            // assigning totalWidth minus that amount makes the table fill the usable width
            // exactly. Example: with 170 mm usable, the first column gets 50 mm.
            Column column = table.AddColumn();
            column.Width = "120mm";
            double restWidth = totalWidth - column.Width.Point;
            column.Width = restWidth;
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn();
            column.Width = "15mm";
            column.Format.Alignment = ParagraphAlignment.Center;

            column = table.AddColumn();
            column.Width = "10mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn();
            column.Width = "15mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn();
            column.Width = "5mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn();
            column.Width = "10mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn();
            column.Width = "15mm";
            column.Format.Alignment = ParagraphAlignment.Right;

            column = table.AddColumn();
            column.Width = "25mm";
            column.Format.Alignment = ParagraphAlignment.Right;

            column = table.AddColumn();
            column.Width = "20mm";
            column.Format.Alignment = ParagraphAlignment.Right;

            column = table.AddColumn();
            column.Width = "5mm";
            column.Format.Alignment = ParagraphAlignment.Right;

            // Header row: MergeRight = 2 makes cell 1 span columns 1 to 3, so the "required
            // checks" label sits over the formula cells. Cells 6 to 8 label design load and
            // resistance, both in kN, and utilization.
            Row row = table.AddRow();
            Paragraph paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Versagensart"].ToString());
            row[1].MergeRight = 2;
            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText(PrintLanguage["Erforderliche_Nachweise"].ToString());
            paragraph = row.Cells[6].AddParagraph();
            paragraph.AddText("F");
            // AddFormattedText applies the named "tief" style only to the subscript part, and the
            // action tag is appended there so the header matches the selected action.
            paragraph.AddFormattedText("Ed" + tag, "tief");
            paragraph.AddText(" ");
            paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            paragraph = row.Cells[7].AddParagraph();
            paragraph.AddText("F");
            paragraph.AddFormattedText("Rd" + tag, "tief");
            paragraph.AddText(" / V");
            paragraph.AddFormattedText("Rd" + tag, "tief");
            paragraph.AddText(" ");
            paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            paragraph = row.Cells[8].AddParagraph();
            paragraph.AddText(PrintLanguage["Auslastung"].ToString());

            // Row for all failure modes and load directions: prints the formula, then
            // MaxSchraegzuglast as design load and the governing total concrete breakout FRd as
            // resistance, both with two decimals in the current culture.
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["alle_Versagensarten_alle_Lastrichtungen"].ToString());
            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText("F");
            paragraph.AddFormattedText("h", "hoch");
            paragraph.AddFormattedText("Ed" + tag, "tief");
            paragraph = row.Cells[2].AddParagraph();
            paragraph.AddText("  ≤  ");
            paragraph = row.Cells[3].AddParagraph();
            paragraph.AddText("F");
            paragraph.AddFormattedText("Rd" + tag, "tief");
            paragraph = row.Cells[6].AddParagraph();
            paragraph.AddText(printingEinwirkung.Ergebnis.MaxSchraegzuglast.ToString("0.00"));
            paragraph = row.Cells[7].AddParagraph();
            paragraph.AddText(printingEinwirkung.Ergebnis.MassgBetonausbruchGesamt.FRd.ToString("0.00"));
            paragraph = row.Cells[8].AddParagraph();
            // The status is rounded to three decimals before the comparison that picks the color.
            // Example: StatusNdc 1.0004 rounds to 1.000, stays green and shows "100.0 %"; 1.0005
            // rounds away from zero to 1.001 and turns red. The "0.0 %" format multiplies the
            // value by 100.
            if (Math.Round(printingEinwirkung.Ergebnis.StatusNdc, 3, MidpointRounding.AwayFromZero) > 1)
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusNdc.ToString("0.0 %"), "red");
            }
            else
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusNdc.ToString("0.0 %"), "green");
            }

            // Steel failure with lever arm: only this row uses columns 4 and 5, so its formula
            // reads V ≤ V Rd,s,M ≤ F Rd across cells 1 to 5.
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Stahlversagen_mit_Hebelarm"].ToString());
            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText("V");
            paragraph.AddFormattedText("h", "hoch");
            paragraph.AddFormattedText("Ed" + tag, "tief");
            paragraph = row.Cells[2].AddParagraph();
            paragraph.AddText("  ≤  ");
            paragraph = row.Cells[3].AddParagraph();
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rd,s,M" + tag, "tief");
            paragraph = row.Cells[4].AddParagraph();
            paragraph.AddText("  ≤  ");
            paragraph = row.Cells[5].AddParagraph();
            paragraph.AddText("F");
            paragraph.AddFormattedText("Rd" + tag, "tief");
            // A StatusVdsM of zero or less is treated as "check not needed", and the load,
            // resistance and utilization appear only for a positive status.
            if (printingEinwirkung.Ergebnis.StatusVdsM > 0)
            {
                paragraph = row.Cells[6].AddParagraph();
                paragraph.AddText(printingEinwirkung.Ergebnis.VresM.ToString("0.00"));
                paragraph = row.Cells[7].AddParagraph();
                paragraph.AddText(printingEinwirkung.Ergebnis.VRdsM.ToString("0.00"));
                paragraph = row.Cells[8].AddParagraph();
                if (Math.Round(printingEinwirkung.Ergebnis.StatusVdsM, 3, MidpointRounding.AwayFromZero) > 1)
                {
                    paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusVdsM.ToString("0.0 %"), "red");
                }
                else
                {
                    paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusVdsM.ToString("0.0 %"), "green");
                }
            }
            else
            {
                // Merging cell 6 over 7 and 8 gives the localized note the full width of the three
                // value columns. AddSpace(10) appends ten spaces after it.
                row.Cells[6].MergeRight = 2;
                paragraph = row.Cells[6].AddParagraph();
                paragraph.AddText(PrintLanguage["Nachweis_nicht_notwendig."].ToString());
                paragraph.AddSpace(10);
            }
        }

        /// <summary>
        /// Appends the interaction table: a header, a steel-failure interaction row and a row for
        /// all failure modes other than steel. Its layout differs from the other two tables: twelve
        /// columns, with a zero-width column at index 1.
        /// </summary>
        public static void print242_OverviewInteractionDyna(Document document)
        {
            double totalWidth = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point -
                                document.LastSection.PageSetup.RightMargin.Point;
            // The tag is never set in this method, so the N and V subscripts here never carry an
            // ",eq" or ",fi" suffix.
            string tag = "";
            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;


            // As in the other tables, the fixed columns add up to 120 mm
            // (0+13+4+29+4+6+13+13+13+20+5), and the first column gets the rest of the usable
            // width.
            Column column = table.AddColumn();
            column.Width = "120mm";
            double restWidth = totalWidth - column.Width.Point;
            column.Width = restWidth;
            column.Format.Alignment = ParagraphAlignment.Left;

            // A zero-width column still counts as cell index 1. It starts the merged header span
            // and keeps the later cell indices (2 to 11) in place.
            column = table.AddColumn();
            column.Width = "0mm";
            column.Format.Alignment = ParagraphAlignment.Right;

            column = table.AddColumn();
            column.Width = "13mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn();
            column.Width = "4mm";
            column.Format.Alignment = ParagraphAlignment.Center;

            column = table.AddColumn();
            column.Width = "29mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn();
            column.Width = "4mm";
            column.Format.Alignment = ParagraphAlignment.Center;

            column = table.AddColumn();
            column.Width = "6mm";
            column.Format.Alignment = ParagraphAlignment.Right;

            column = table.AddColumn();
            column.Width = "13mm";
            column.Format.Alignment = ParagraphAlignment.Right;

            column = table.AddColumn();
            column.Width = "13mm";
            column.Format.Alignment = ParagraphAlignment.Right;

            column = table.AddColumn();
            column.Width = "13mm";
            column.Format.Alignment = ParagraphAlignment.Right;

            column = table.AddColumn();
            column.Width = "20mm";
            column.Format.Alignment = ParagraphAlignment.Right;

            column = table.AddColumn();
            column.Width = "5mm";
            column.Format.Alignment = ParagraphAlignment.Right;

            // Header: cells 1 to 6 merge (MergeRight = 5) under a centered "required checks"
            // label. Cells 7 to 10 label the tension ratio, the shear ratio, the exponent and the
            // utilization. Rows here are vertically centered because formula cells and labels
            // differ in height.
            Row row = table.AddRow();
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            Paragraph paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Versagensart"].ToString());
            row.Cells[1].MergeRight = 5;
            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText(PrintLanguage["Erforderliche_Nachweise"].ToString());
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph = row.Cells[7].AddParagraph();
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("N" + tag, "tief");
            paragraph = row.Cells[8].AddParagraph();
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("V" + tag, "tief");
            paragraph = row.Cells[9].AddParagraph();
            // The exponent column header depends on the action: Id 1 prints k with subscript 15,
            // and any other Id prints "a" in the "symbol" style.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph.AddText("k");
                paragraph.AddFormattedText("15", "tief");
            }
            else
            {
                paragraph.AddFormattedText("a", "symbol");
            }
            paragraph = row.Cells[10].AddParagraph();
            paragraph.AddText(PrintLanguage["Auslastung"].ToString());

            // Steel failure row: the interaction formula fills cells 2 to 6, that is the tension
            // term, "+", the shear term, "≤" and the limit 1.0.
            row = table.AddRow();
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString());
            paragraph = row.Cells[2].AddParagraph();
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("N,s" + tag, "tief");
            paragraph.AddText(" ");
            paragraph.AddFormattedText("a", "symbolhoch");
            paragraph.AddFormattedText("sn", "hoch");
            paragraph = row.Cells[3].AddParagraph();
            paragraph.AddText("+");
            paragraph = row.Cells[4].AddParagraph();
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("V,s" + tag, "tief");
            paragraph.AddText(" ");
            paragraph.AddFormattedText("a", "symbolhoch");
            paragraph.AddFormattedText("sn", "hoch");
            paragraph = row.Cells[5].AddParagraph();
            paragraph.AddText("≤");
            paragraph = row.Cells[6].AddParagraph();
            // The limit is a literal formatted with one decimal, so it shows the current culture's
            // decimal separator.
            paragraph.AddText(1d.ToString("0.0"));


            // Collects the dowels whose tension and shear steel statuses are both positive. Only
            // the count of this collection is used, to decide whether the steel interaction values
            // are shown at all. StatusNdsi and StatusVdsi are read by position in DuebelListe, so
            // they need at least as many entries as the list.
            ObservableCollection<Duebel> tempDuebelliste = new ObservableCollection<Duebel>();

            for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
            {
                if (printingEinwirkung.Ergebnis.StatusNdsi[i] > 0 && printingEinwirkung.Ergebnis.StatusVdsi[i] > 0)
                    tempDuebelliste.Add(sharedMainWindow.mainViewModel.DuebelListe[i]);
            }
            // When at least one dowel qualifies, the ratios and the exponent come from the result
            // arrays at index MassgDuebelNrIs, and the utilization is the overall StatusIds.
            if (tempDuebelliste.Count() > 0)
            {
                paragraph = row.Cells[7].AddParagraph();
                paragraph.AddText(printingEinwirkung.Ergebnis.StatusNdsi[printingEinwirkung.Ergebnis.MassgDuebelNrIs].ToString("0.00"));
                paragraph = row.Cells[8].AddParagraph();
                paragraph.AddText(printingEinwirkung.Ergebnis.StatusVdsi[printingEinwirkung.Ergebnis.MassgDuebelNrIs].ToString("0.00"));
                paragraph = row.Cells[9].AddParagraph();
                paragraph.AddText(printingEinwirkung.Ergebnis.AlphaIdsi[printingEinwirkung.Ergebnis.MassgDuebelNrIs].ToString("0.0"));
                paragraph = row.Cells[10].AddParagraph();
                // Same three-decimal rounding rule as the other utilization cells decides between
                // red and green.
                if (Math.Round(printingEinwirkung.Ergebnis.StatusIds, 3, MidpointRounding.AwayFromZero) > 1)
                {
                    paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusIds.ToString("0.0 %"), "red");
                }
                else
                {
                    paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusIds.ToString("0.0 %"), "green");
                }
            }
            else
            {
                // With no qualifying dowel, cells 7 to 10 merge into one note so the row keeps its
                // full width.
                row.Cells[7].MergeRight = 3;
                paragraph = row.Cells[7].AddParagraph();
                paragraph.AddText(PrintLanguage["Nachweis_nicht_notwendig."].ToString());
                paragraph.AddSpace(10);
            }

            // Failure modes other than steel: the tension ratio shown is the largest of StatusNdc,
            // StatusNdp and StatusNdsp, and the shear ratio is the larger of StatusVdc and
            // StatusVdcp. Example: tension statuses 0.40, 0.55 and 0.30 print as 0.55.
            row = table.AddRow();
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Andere_Versagensarten_als_Stahlbruch"].ToString());
            double maxStatusNdc = Math.Max(Math.Max(printingEinwirkung.Ergebnis.StatusNdc, printingEinwirkung.Ergebnis.StatusNdp),
                printingEinwirkung.Ergebnis.StatusNdsp);
            double maxStatusVdc = Math.Max(printingEinwirkung.Ergebnis.StatusVdc, printingEinwirkung.Ergebnis.StatusVdcp);
            paragraph = row.Cells[2].AddParagraph();
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("N" + tag, "tief");
            paragraph.AddText(" ");
            paragraph.AddFormattedText("a", "symbolhoch");
            paragraph.AddFormattedText("c", "hoch");
            paragraph = row.Cells[3].AddParagraph();
            paragraph.AddText("+");
            paragraph = row.Cells[4].AddParagraph();
            // The shear term is written as Max{ ...; ... } in the formula cell to match the
            // maximum printed in cell 8.
            paragraph.AddText("Max{ ");
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("V,cp", "tief");
            paragraph.AddText("; ");
            paragraph.AddFormattedText("S b", "symbol");
            paragraph.AddFormattedText("V,c", "tief");
            paragraph.AddText(" } ");
            paragraph.AddFormattedText("a", "symbolhoch");
            paragraph.AddFormattedText("c", "hoch");
            paragraph = row.Cells[5].AddParagraph();
            paragraph.AddText("≤");
            paragraph = row.Cells[6].AddParagraph();
            paragraph.AddText(1d.ToString("0.0"));
            paragraph = row.Cells[7].AddParagraph();
            paragraph.AddText(maxStatusNdc.ToString("0.00"));
            paragraph = row.Cells[8].AddParagraph();
            paragraph.AddText(maxStatusVdc.ToString("0.00"));
            paragraph = row.Cells[9].AddParagraph();
            // Exponent shown for this row: 1.0 when Id is 1 and 1.5 for any other action. Only the
            // printed text changes; the utilization in cell 10 is taken from StatusIdc as is.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
                paragraph.AddText(1.ToString("0.0"));
            else
                paragraph.AddText(1.5.ToString("0.0"));
            paragraph = row.Cells[10].AddParagraph();
            // Colored by the same rounding rule: above 1 after rounding to three decimals is red,
            // otherwise green.
            if (Math.Round(printingEinwirkung.Ergebnis.StatusIdc, 3, MidpointRounding.AwayFromZero) > 1)
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusIdc.ToString("0.0 %"), "red");
            }
            else
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusIdc.ToString("0.0 %"), "green");
            }
        }

        #endregion



        #region Befestigungspunkte

        /// <summary>
        /// Appends the fixing-points table, which compares the design load FgEd with a limit load.
        /// The redundancy limit setting chooses between two fixed-limit rows and one row driven by
        /// the results.
        /// </summary>
        public static void print26_OverviewRedundant(Document document)
        {
            double totalWidth = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point -
                                document.LastSection.PageSetup.RightMargin.Point;
            // Same action suffix rule as in the overview table: Id 1 gives ",eq", Id 2 gives
            // ",fi", otherwise none.
            string tag = "";
            if (printingEinwirkung.SelectedEinwirkung.Id == 1) tag = ",eq";
            if (printingEinwirkung.SelectedEinwirkung.Id == 2) tag = ",fi";
            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;

            // Same ten-column layout as the overview table, again filling the usable width. In
            // this table columns 4, 5 and 9 get no content.
            Column column = table.AddColumn();
            column.Width = "120mm";
            double restWidth = totalWidth - column.Width.Point;
            column.Width = restWidth;
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn();
            column.Width = "15mm";
            column.Format.Alignment = ParagraphAlignment.Center;

            column = table.AddColumn();
            column.Width = "10mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn();
            column.Width = "15mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn();
            column.Width = "5mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn();
            column.Width = "10mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn();
            column.Width = "15mm";
            column.Format.Alignment = ParagraphAlignment.Right;

            column = table.AddColumn();
            column.Width = "25mm";
            column.Format.Alignment = ParagraphAlignment.Right;

            column = table.AddColumn();
            column.Width = "20mm";
            column.Format.Alignment = ParagraphAlignment.Right;

            column = table.AddColumn();
            column.Width = "5mm";
            column.Format.Alignment = ParagraphAlignment.Right;

            // Header row: cell 1 spans columns 1 to 3 for the checks label, and cells 6 and 7
            // label the design load and the limit load, both in kN.
            Row row = table.AddRow();
            Paragraph paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Anzahl_der_Befestigungspunkte"].ToString());
            row[1].MergeRight = 2;
            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText(PrintLanguage["Erforderliche_Nachweise"].ToString());
            paragraph = row.Cells[6].AddParagraph();
            paragraph.AddText("F");
            paragraph.AddFormattedText("Ed" + tag, "tief");
            paragraph.AddText(" ");
            paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            paragraph = row.Cells[7].AddParagraph();
            paragraph.AddText("F");
            paragraph.AddFormattedText("Ed,lim" + tag, "tief");
            paragraph.AddText(" ");
            paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            paragraph = row.Cells[8].AddParagraph();
            paragraph.AddText(PrintLanguage["Auslastung"].ToString());

            // SelectedRedundantLimit.Id 0 selects two fixed cases: n1 ≥ 4 against 3 kN and n1 = 3
            // against 2 kN, each with its own precomputed status. Any other Id prints one row
            // whose minimum count and limit come from Anzahl_n1 and Fedlim.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedRedundantLimit.Id == 0)
            {
                row = table.AddRow();
                paragraph = row.Cells[0].AddParagraph();
                paragraph.AddText("n");
                paragraph.AddFormattedText("1", "tief");
                paragraph.AddText("  ≥  4");
                paragraph = row.Cells[1].AddParagraph();
                paragraph.AddText("F");
                paragraph.AddFormattedText("g", "hoch");
                paragraph.AddFormattedText("Ed" + tag, "tief");
                paragraph = row.Cells[2].AddParagraph();
                paragraph.AddText("  ≤  ");
                paragraph = row.Cells[3].AddParagraph();
                paragraph.AddText("F");
                paragraph.AddFormattedText("Ed,lim" + tag, "tief");


                paragraph = row.Cells[6].AddParagraph();
                paragraph.AddText(printingEinwirkung.Ergebnis.FgEd.ToString("0.00"));
                paragraph = row.Cells[7].AddParagraph();
                // The 3 kN limit is a literal and prints as "3.00". The utilization beside it
                // comes from StatusFgEd_3kN and is not computed here.
                paragraph.AddText((3).ToString("0.00"));
                paragraph = row.Cells[8].AddParagraph();
                if (Math.Round(printingEinwirkung.Ergebnis.StatusFgEd_3kN, 3, MidpointRounding.AwayFromZero) > 1)
                {
                    paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusFgEd_3kN.ToString("0.0 %"), "red");
                }
                else
                {
                    paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusFgEd_3kN.ToString("0.0 %"), "green");
                }

                // Second fixed case, n1 = 3, prints the same FgEd against the 2 kN limit.
                row = table.AddRow();
                paragraph = row.Cells[0].AddParagraph();
                paragraph.AddText("n");
                paragraph.AddFormattedText("1", "tief");
                paragraph.AddText("  =  3");
                paragraph = row.Cells[1].AddParagraph();
                paragraph.AddText("F");
                paragraph.AddFormattedText("g", "hoch");
                paragraph.AddFormattedText("Ed" + tag, "tief");
                paragraph = row.Cells[2].AddParagraph();
                paragraph.AddText("  ≤  ");
                paragraph = row.Cells[3].AddParagraph();
                paragraph.AddText("F");
                paragraph.AddFormattedText("Ed,lim" + tag, "tief");


                paragraph = row.Cells[6].AddParagraph();
                paragraph.AddText(printingEinwirkung.Ergebnis.FgEd.ToString("0.00"));
                paragraph = row.Cells[7].AddParagraph();
                // The literal 2 prints as "2.00", paired with StatusFgEd_2kN for the utilization.
                paragraph.AddText((2).ToString("0.00"));
                paragraph = row.Cells[8].AddParagraph();
                if (Math.Round(printingEinwirkung.Ergebnis.StatusFgEd_2kN, 3, MidpointRounding.AwayFromZero) > 1)
                {
                    paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusFgEd_2kN.ToString("0.0 %"), "red");
                }
                else
                {
                    paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusFgEd_2kN.ToString("0.0 %"), "green");
                }
            }
            else
            {
                // Single-row case: the minimum number of fixing points is printed from Anzahl_n1
                // after "≥", so it follows the computed results instead of a fixed count.
                row = table.AddRow();
                paragraph = row.Cells[0].AddParagraph();
                paragraph.AddText("n");
                paragraph.AddFormattedText("1", "tief");
                paragraph.AddText("  ≥  ");
                paragraph.AddText(printingEinwirkung.Ergebnis.Anzahl_n1.ToString());
                paragraph = row.Cells[1].AddParagraph();
                paragraph.AddText("F");
                paragraph.AddFormattedText("g", "hoch");
                paragraph.AddFormattedText("Ed" + tag, "tief");
                paragraph = row.Cells[2].AddParagraph();
                paragraph.AddText("  ≤  ");
                paragraph = row.Cells[3].AddParagraph();
                paragraph.AddText("F");
                paragraph.AddFormattedText("Ed,lim" + tag, "tief");


                paragraph = row.Cells[6].AddParagraph();
                paragraph.AddText(printingEinwirkung.Ergebnis.FgEd.ToString("0.00"));
                paragraph = row.Cells[7].AddParagraph();
                // The limit load comes from Fedlim, and the utilization beside it from StatusFgEd.
                paragraph.AddText(printingEinwirkung.Ergebnis.Fedlim.ToString("0.00"));
                paragraph = row.Cells[8].AddParagraph();
                // Red only when StatusFgEd rounded to three decimals exceeds 1. Example: 0.9996
                // rounds to 1.000 and stays green.
                if (Math.Round(printingEinwirkung.Ergebnis.StatusFgEd, 3, MidpointRounding.AwayFromZero) > 1)
                {
                    paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusFgEd.ToString("0.0 %"), "red");
                }
                else
                {
                    paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusFgEd.ToString("0.0 %"), "green");
                }
            }
        }
        #endregion
    }
}
