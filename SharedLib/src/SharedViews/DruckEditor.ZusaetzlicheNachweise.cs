/*
 * Appends result tables to the last section of a MigraDoc document, one static method per case: a
 * notice-only table, a per-anchor table with a cycle-count label, and a one-row summary with
 * optional per-anchor blocks. The methods read results from the shared printingEinwirkung, the
 * anchor list from sharedMainWindow.mainViewModel and labels from PrintLanguage, so these must be
 * filled before a method runs. All three build the same 14-column grid: a 1mm indent column,
 * twelve 15mm columns and a last column that takes the rest of the usable width. Cells merged
 * right by 13 span the whole line, and each method ends by tying the first row to every later row.
 */
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using SharedLib.Backend;
using SharedLib.Models;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment;

namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaction logic for DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// Builds a table with no numbers: a spacer row, a bold title whose cited annex depends on
        /// SelectedEinwirkung.Id, and one full-width message row made of two localized sentences.
        /// </summary>
        public static void print344_Herausziehen_ohneNachweis(Document document)
        {
            //------------------ B3 -------------------
            // Sectionbreite in PDF
            double PageWidth = document.LastSection.PageSetup.PageWidth.Point
                             - document.LastSection.PageSetup.LeftMargin.Point
                             - document.LastSection.PageSetup.RightMargin.Point;
            // KeepTogether asks MigraDoc not to split the table across pages; the KeepWith set at
            // the end ties the rows to the first one.
            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            table.KeepTogether = true;
            // Column 0 is only a 1mm indent, so that text in later columns doesn't touch the left
            // edge.
            Column column = table.AddColumn();
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            // Twelve 15mm columns plus the 1mm indent come to 181mm of fixed width, the value used
            // below.
            for (int i = 1; i <= 12; i++)
            {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }
            column = table.AddColumn();
            // The 181mm width is set only to read it back in points; it is replaced at once by
            // what remains. For example, with 190mm usable width the last column gets 9mm.
            column.Width = "181mm";
            double spaceWidth = PageWidth - column.Width.Point;
            column.Width = spaceWidth;
            Row row;

            // A 2mm spacer row with an exact height rule separates this table from the content
            // before it.
            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            row = table.AddRow();
            // MergeRight = 13 joins cell 0 with the 13 cells to its right, so the title spans all
            // 14 columns.
            row.Cells[0].MergeRight = 13;
            row.Height = "8mm";
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            Paragraph cell = row.Cells[0].AddParagraph();
            // Id 1 cites annex C and Id 2 cites annex D; any other Id leaves the annex part out of
            // the title.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                cell.AddText(PrintLanguage["Herausziehen_des_Befestigungselementes"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.1.5 & " + PrintLanguage["Anhang"].ToString() + " C)");
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                cell.AddText(PrintLanguage["Herausziehen_des_Befestigungselementes"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.1.5 & " + PrintLanguage["Anhang"].ToString() + " D)");
            }
            else
            {
                cell.AddText(PrintLanguage["Herausziehen_des_Befestigungselementes"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.1.5)");
            }

            cell.Format.Font.Bold = true;


            // The message row also spans all 14 columns and is the last row, so the KeepWith below
            // covers it.
            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            cell = row.Cells[0].AddParagraph();
            cell.AddText(PrintLanguage["Es_ist_kein_Nachweis_erforderlich."].ToString() + " " + PrintLanguage["Gemaess_Europaeisch_Technischer_Bewertung_ist_Herausziehen_nicht_massgebend."].ToString());
            // keep the table on one page
            table.Rows[0].KeepWith = table.Rows.Count - 1;
        }

        /// <summary>
        /// Builds a fatigue table: a title, a condition line with a cycle-count label, a line of
        /// formulas, a header row, and one data row for each anchor in DuebelListe. The ψFN factor
        /// and its column appear only when more than one anchor has a positive StatusNdsi entry.
        /// </summary>
        public static void print342_Herausziehen_Dyna_VMZ(Document document)
        {
            //------------------ B3 -------------------

            // Sectionbreite in PDF
            double PageWidth = document.LastSection.PageSetup.PageWidth.Point
                             - document.LastSection.PageSetup.LeftMargin.Point
                             - document.LastSection.PageSetup.RightMargin.Point;
            // The grid matches print344_Herausziehen_ohneNachweis: 1mm indent, twelve 15mm columns
            // and a last column that fills the rest.
            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            table.KeepTogether = true;
            Column column = table.AddColumn();
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            for (int i = 1; i <= 12; i++)
            {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }
            column = table.AddColumn();
            column.Width = "181mm";
            double spaceWidth = PageWidth - column.Width.Point;
            column.Width = spaceWidth;
            Row row;

            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            row.Height = "8mm";
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            Paragraph cell = row.Cells[0].AddParagraph();
            cell.AddText(PrintLanguage["Herausziehen_des_Befestigungselementes"].ToString() + " (" + PrintLanguage["EOTA_TR061"].ToString() + " 2020, " + PrintLanguage["Tabelle"].ToString() + " 2.2)");
            cell.Format.Font.Bold = true;

            // Collects the anchors whose StatusNdsi entry is positive. StatusNdsi is indexed in
            // step with DuebelListe, so it needs at least as many entries. Only the size of this
            // collection is used here: it decides whether the ψFN factor is shown.
            ObservableCollection<Duebel> DuebelVorhanden = new ObservableCollection<Duebel>();
            for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
            {
                if (printingEinwirkung.Ergebnis.StatusNdsi[i] > 0)
                {
                    DuebelVorhanden.Add(sharedMainWindow.mainViewModel.DuebelListe[i]);
                }
            }

            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            cell = row.Cells[0].AddParagraph();
            cell.AddFormattedText("D", "symbol");
            cell.AddText("N");
            cell.AddFormattedText("Ed,p", "tief");
            cell.AddText(" ≤ ");
            // The same "more than one" test is repeated for the condition text, the header and
            // every data row, so the optional column stays aligned in all of them.
            if (DuebelVorhanden.Count() > 1)
            {
                cell.AddFormattedText("y", "symbol");
                cell.AddFormattedText("FN", "tief");
                cell.AddText(" · ");
            }
            cell.AddFormattedText("D", "symbol");
            cell.AddText("N");
            cell.AddFormattedText("Rd,p,E,n", "tief");
            cell.AddSpace(10);
            // LastZyklus picks the cycle label: 0 prints n = 1, 1 to 7 print rising upper bounds
            // from 1 000 to 1 000 000, and 8 prints n > 1 000 000. Any other value matches no
            // case, and the line then ends after the spacing with no label.
            int cyclesDue = printingEinwirkung.Ergebnis.LastZyklus;
            switch (cyclesDue)
            {
                case 8:
                    cell.AddText("n > 1 000 000");
                    break;
                case 7:
                    cell.AddText("n ≤ 1 000 000");
                    break;
                case 6:
                    cell.AddText("n ≤ 300 000");
                    break;
                case 5:
                    cell.AddText("n ≤ 100 000");
                    break;
                case 4:
                    cell.AddText("n ≤ 30 000");
                    break;
                case 3:
                    cell.AddText("n ≤ 10 000");
                    break;
                case 2:
                    cell.AddText("n ≤ 3 000");
                    break;
                case 1:
                    cell.AddText("n ≤ 1 000");
                    break;
                case 0:
                    cell.AddText("n = 1");
                    break;

            }


            // Formula row built from static text and styled runs only; no computed values are
            // printed in it.
            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            cell = row.Cells[0].AddParagraph();
            cell.AddFormattedText("D", "symbol");
            cell.AddText("N");
            cell.AddFormattedText("Rd,p,E,n", "tief");
            cell.AddText(" = ");
            cell.AddFormattedText("D", "symbol");
            cell.AddText("N");
            cell.AddFormattedText("Rd,p,0,n", "tief");
            cell.AddText(" · (1 - N");
            cell.AddFormattedText("Elod,p", "tief");
            cell.AddText(" / ");
            cell.AddText("N");
            cell.AddFormattedText("Rd,p", "tief");
            cell.AddText(" ) ");
            cell.AddSpace(10);

            cell.AddFormattedText("D", "symbol");
            cell.AddText("N");
            cell.AddFormattedText("Rd,p,0,n", "tief");
            cell.AddText(" = ");
            cell.AddFormattedText("D", "symbol");
            cell.AddText("N");
            cell.AddFormattedText("Rk,s,0,n", "tief");

            cell.AddText(" / ");
            cell.AddFormattedText("g", "symbol");
            cell.AddFormattedText("Ms,N,fat,n", "tief");
            cell.AddSpace(10);
            cell.AddText("N");
            cell.AddFormattedText("Rd,p", "tief");
            cell.AddText(" = ");
            cell.AddFormattedText("D", "symbol");
            cell.AddText("N");
            cell.AddFormattedText("Rk,s,0,1", "tief");
            cell.AddText(" / ");
            cell.AddFormattedText("g", "symbol");
            cell.AddFormattedText("Ms,N", "tief");



            // A second 2mm spacer separates the formulas from the column headers.
            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            // Header row. yu is a column cursor that starts at 1 so that the indent column stays
            // empty, and each header block moves it right by one. That gives 7 headers, or 8 with
            // ψFN, in columns 1 to 8, with columns 9 to 12 left empty.
            row = table.AddRow();
            int yu = 1;


            cell = row.Cells[yu].AddParagraph();
            // Only header cells get a bottom border, which draws a rule under the headings and
            // none between data rows.
            row.Cells[yu].Borders.Bottom.Visible = true;
            yu += 1;
            cell.AddText(PrintLanguage["Anker_Nr"].ToString());


            cell = row.Cells[yu].AddParagraph();
            row.Cells[yu].Borders.Bottom.Visible = true;
            yu += 1;
            cell.AddFormattedText("D", "symbol");
            cell.AddText("N");
            cell.AddFormattedText("Ed,p", "tief");
            cell.AddLineBreak();
            cell.AddText("[" + PrintLanguage["kN"].ToString()+ "]");

            if (DuebelVorhanden.Count() > 1)
            {
                cell = row.Cells[yu].AddParagraph();
                row.Cells[yu].Borders.Bottom.Visible = true;
                yu += 1;
                cell.AddFormattedText("y", "symbol");
                cell.AddFormattedText("FN", "tief");
            }

            cell = row.Cells[yu].AddParagraph();
            row.Cells[yu].Borders.Bottom.Visible = true;
            yu += 1;
            cell.AddFormattedText("D", "symbol");
            cell.AddText("N");
            cell.AddFormattedText("Rd,p,E,n", "tief");
            cell.AddLineBreak();
            cell.AddText("[" + PrintLanguage["kN"].ToString() + "]");

            cell = row.Cells[yu].AddParagraph();
            row.Cells[yu].Borders.Bottom.Visible = true;
            yu += 1;
            cell.AddFormattedText("D", "symbol");
            cell.AddText("N");
            cell.AddFormattedText("Rd,p,0,n", "tief");
            cell.AddLineBreak();
            cell.AddText("[" + PrintLanguage["kN"].ToString() + "]");

            cell = row.Cells[yu].AddParagraph();
            row.Cells[yu].Borders.Bottom.Visible = true;
            yu += 1;
            cell.AddText("N");
            cell.AddFormattedText("Elod,p", "tief");
            cell.AddLineBreak();
            cell.AddText("[" + PrintLanguage["kN"].ToString() + "]");

            cell = row.Cells[yu].AddParagraph();
            row.Cells[yu].Borders.Bottom.Visible = true;
            yu += 1;
            cell.AddText("N");
            cell.AddFormattedText("Rd,p", "tief");
            cell.AddLineBreak();
            cell.AddText("[" + PrintLanguage["kN"].ToString() + "]");

            cell = row.Cells[yu].AddParagraph();
            row.Cells[yu].Borders.Bottom.Visible = true;
            yu += 1;
            cell.AddFormattedText("b", "symbol");
            cell.AddFormattedText("N,p", "tief");

            // One row per anchor in DuebelListe, including anchors left out of DuebelVorhanden.
            // Values at position i of the result arrays belong to the anchor at position i, so the
            // arrays must match the list in length and order.
            for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
            {
                row = table.AddRow();

                yu = 1;
                cell = row.Cells[yu].AddParagraph();
                yu += 1;
                cell.AddText(sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).DuebelNummer.ToString());


                cell = row.Cells[yu].AddParagraph();
                yu += 1;
                // The per-anchor arrays (DNEdi, NRdpEn, NElodi, StatusNdpi) are indexed by i.
                // PsiFN, NRdp0n and NRdp are single values, so every row repeats them.
                cell.AddText(printingEinwirkung.Ergebnis.DNEdi[i].ToString("0.00"));

                // Must use the same condition as the header, or the values would shift one column
                // away from their headings.
                if (DuebelVorhanden.Count() > 1)
                {
                    cell = row.Cells[yu].AddParagraph();
                    yu += 1;
                    cell.AddText(printingEinwirkung.Ergebnis.PsiFN.ToString("0.00"));
                }

                cell = row.Cells[yu].AddParagraph();
                yu += 1;
                cell.AddText(printingEinwirkung.Ergebnis.NRdpEn[i].ToString("0.00"));


                cell = row.Cells[yu].AddParagraph();
                yu += 1;
                cell.AddText(printingEinwirkung.Ergebnis.NRdp0n.ToString("0.00"));


                cell = row.Cells[yu].AddParagraph();
                yu += 1;
                cell.AddText(printingEinwirkung.Ergebnis.NElodi[i].ToString("0.00"));


                cell = row.Cells[yu].AddParagraph();
                yu += 1;
                cell.AddText(printingEinwirkung.Ergebnis.NRdp.ToString("0.00"));


                cell = row.Cells[yu].AddParagraph();
                yu += 1;
                cell.AddText(printingEinwirkung.Ergebnis.StatusNdpi[i].ToString("0.000"));
                // Bold marks each anchor whose StatusNdpi is exactly equal to the overall
                // StatusNdp, using double Equals. If several anchors share that value, every one
                // of them is bold.
                if (printingEinwirkung.Ergebnis.StatusNdpi[i].Equals(printingEinwirkung.Ergebnis.StatusNdp))
                {
                    cell.Format.Font.Bold = true;
                }
            }
            // Set after every row exists. KeepWith = Rows.Count - 1 ties the first row to all
            // later rows, including the variable number of data rows.
            table.Rows[0].KeepWith = table.Rows.Count - 1;
        }

        /// <summary>
        /// Builds a table with one summary row for the whole group: a title, a condition line with
        /// its formula, headers and one data row. If more than one anchor has a positive StatusNdsi
        /// entry, it adds a nested table that lists each of those anchors in blocks that fit the
        /// page width.
        /// </summary>
        public static void print343_Herausziehen_DynaII(Document document)
        {
            double PageWidth = document.LastSection.PageSetup.PageWidth.Point
                             - document.LastSection.PageSetup.LeftMargin.Point
                             - document.LastSection.PageSetup.RightMargin.Point;
            // The suffix depends on SelectedEinwirkung.Id: ",eq" for 1, ",fi" for 2, and empty
            // otherwise. It is appended to subscripts in the formula, the headers and the nested
            // table.
            string extraString = "";
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                extraString = ",eq";
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                extraString = ",fi";
            }
            //------------------ B3 -------------------
            Table table = document.LastSection.AddTable();
            // Unlike the other two methods, this table doesn't set KeepTogether; only the KeepWith
            // at the end groups its rows.
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            // Before it gets its final 1mm width, the first column is used as scratch space to
            // turn 181mm and 15mm into points. The 181mm gives spaceWidth, the width of the last
            // column, and the 15mm gives standardWidth, which later sets how many anchors fit in
            // one nested-table block.
            Column column = table.AddColumn();
            column.Width = "181mm";
            double spaceWidth = PageWidth - column.Width.Point;
            column.Width = "15mm";
            double standardWidth = column.Width.Point;
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;
            Row row;
            // This loop runs from 0 to 11 and adds the same twelve 15mm columns as the 1-to-12
            // loops in the other methods.
            for (int i = 0; i < 12; i++)
            {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }
            // Für Spaltenbereite
            column = table.AddColumn(spaceWidth);


            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            row.Height = "8mm";
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            Paragraph cell = row.Cells[0].AddParagraph();
            cell.AddText(PrintLanguage["Herausziehen_des_Befestigungselementes"].ToString() + " (" + PrintLanguage["EOTA_TR061"].ToString() + " 2020, " + PrintLanguage["Kapitel"].ToString() + " 2.3)");
            cell.Format.Font.Bold = true;

            // The same positive-StatusNdsi filter as in print342_Herausziehen_Dyna_VMZ. Here the
            // collection's count decides both the ψFN column and whether the nested table is
            // built, and its members fill that table.
            ObservableCollection<Duebel> DuebelVorhanden = new ObservableCollection<Duebel>();
            for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
            {
                if (printingEinwirkung.Ergebnis.StatusNdsi[i] > 0)
                {
                    DuebelVorhanden.Add(sharedMainWindow.mainViewModel.DuebelListe[i]);
                }
            }

            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            cell = row.Cells[0].AddParagraph();
            cell.AddFormattedText("D", "symbol");
            cell.AddText("N");
            // The suffix changes every subscript it is appended to, so the same layout shows the
            // plain, ",eq" or ",fi" quantities.
            cell.AddFormattedText("Ed,p" + extraString, "tief");
            cell.AddText(" ≤ ");
            if (DuebelVorhanden.Count() > 1)
            {
                cell.AddFormattedText("y", "symbol");
                cell.AddFormattedText("FN", "tief");
                cell.AddText(" · ");
            }
            cell.AddFormattedText("D", "symbol");
            cell.AddText("N");
            cell.AddFormattedText("Rd,p,E,n" + extraString, "tief");
            cell.AddSpace(10);

            cell.AddFormattedText("D", "symbol");
            cell.AddText("N");
            cell.AddFormattedText("Rd,p,E,n" + extraString, "tief");
            cell.AddText(" = ");
            cell.AddFormattedText("h", "symbol");
            cell.AddFormattedText("k,p,N,fat,∞", "tief");
            cell.AddText(" · ");
            cell.AddText("N");
            cell.AddFormattedText("Rk,p" + extraString, "tief");
            cell.AddText(" · ");
            cell.AddFormattedText("y", "symbol");
            cell.AddFormattedText("C", "tief");
            cell.AddText(" / ");
            cell.AddFormattedText("g", "symbol");
            cell.AddFormattedText("M,p,fat", "tief");

            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            // These headers have no anchor-number column, because the row below holds group-wide
            // values rather than per-anchor values.
            row = table.AddRow();
            int yu = 1;

            cell = row.Cells[yu].AddParagraph();
            row.Cells[yu].Borders.Bottom.Visible = true;
            yu += 1;
            cell.AddFormattedText("D", "symbol");
            cell.AddText("N");
            cell.AddFormattedText("h", "hoch");
            cell.AddFormattedText("Ed,p" + extraString, "tief");
            cell.AddLineBreak();
            cell.AddText(" [" + PrintLanguage["kN"].ToString() + "]");

            if (DuebelVorhanden.Count() > 1)
            {
                cell = row.Cells[yu].AddParagraph();
                row.Cells[yu].Borders.Bottom.Visible = true;
                yu += 1;
                cell.AddFormattedText("y", "symbol");
                cell.AddFormattedText("FN", "tief");
            }

            cell = row.Cells[yu].AddParagraph();
            row.Cells[yu].Borders.Bottom.Visible = true;
            yu += 1;
            cell.AddFormattedText("D", "symbol");
            cell.AddText("N");
            cell.AddFormattedText("Rd,p,E,n" + extraString, "tief");
            cell.AddLineBreak();
            cell.AddText(" [" + PrintLanguage["kN"].ToString() + "]");

            cell = row.Cells[yu].AddParagraph();
            row.Cells[yu].Borders.Bottom.Visible = true;
            yu += 1;
            cell.AddFormattedText("h", "symbol");
            cell.AddFormattedText("k,p,N,fat" + extraString, "tief");
            cell.AddLineBreak();
            cell.AddText(" [" + PrintLanguage["kN"].ToString() + "]");

            cell = row.Cells[yu].AddParagraph();
            row.Cells[yu].Borders.Bottom.Visible = true;
            yu += 1;
            cell.AddText("N");
            cell.AddFormattedText("Rk,p" + extraString, "tief");
            cell.AddText(" [" + PrintLanguage["kN"].ToString() + "]");

            cell = row.Cells[yu].AddParagraph();
            row.Cells[yu].Borders.Bottom.Visible = true;
            yu += 1;
            cell.AddFormattedText("y", "symbol");
            cell.AddFormattedText("C", "tief");

            cell = row.Cells[yu].AddParagraph();
            row.Cells[yu].Borders.Bottom.Visible = true;
            yu += 1;
            cell.AddFormattedText("g", "symbol");
            cell.AddFormattedText("M,p,fat" + extraString, "tief");

            cell = row.Cells[yu].AddParagraph();
            row.Cells[yu].Borders.Bottom.Visible = true;
            yu += 1;
            cell.AddFormattedText("b", "symbol");
            cell.AddFormattedText("N,p" + extraString, "tief");

            // The single data row takes its values from the result object. MaxZuglast goes under
            // ΔN^h, NRdp under the ΔNRd,p,E,n heading and GammaMc under γM,p,fat. The η column
            // comes from element 8 of the selected anchor's Av_nfatN array.
            row = table.AddRow();
            yu = 1;

            cell = row.Cells[yu].AddParagraph();
            yu += 1;
            cell.AddText(printingEinwirkung.Ergebnis.MaxZuglast.ToString("0.00"));

            // Must match the header condition at 459 so that the values stay under their headings.
            if (DuebelVorhanden.Count() > 1)
            {
                cell = row.Cells[yu].AddParagraph();
                yu += 1;
                cell.AddText(printingEinwirkung.Ergebnis.PsiFN.ToString("0.00"));
            }

            cell = row.Cells[yu].AddParagraph();
            yu += 1;
            cell.AddText(printingEinwirkung.Ergebnis.NRdp.ToString("0.00"));


            cell = row.Cells[yu].AddParagraph();
            yu += 1;
            cell.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_nfatN[8].ToString("0.00"));


            cell = row.Cells[yu].AddParagraph();
            yu += 1;
            cell.AddText(printingEinwirkung.Ergebnis.NRkp.ToString("0.00"));


            cell = row.Cells[yu].AddParagraph();
            yu += 1;
            cell.AddText(printingEinwirkung.Ergebnis.PsiC.ToString("0.00"));


            cell = row.Cells[yu].AddParagraph();
            yu += 1;
            cell.AddText(printingEinwirkung.Ergebnis.GammaMc.ToString("0.00"));


            cell = row.Cells[yu].AddParagraph();
            yu += 1;
            cell.AddText(printingEinwirkung.Ergebnis.StatusNdp.ToString("0.000"));
            // StatusNdp is always bold here, because this row shows the governing group value.
            cell.Format.Font.Bold = true;

            // The per-anchor breakdown is built only when more than one anchor passed the filter.
            // With one anchor or none, the summary row is the whole result.
            if (DuebelVorhanden.Count() > 1)
            {

                // The nested table sits inside a cell merged across all 14 columns, so its own
                // columns are laid out on their own, apart from the outer grid.
                Row row1 = table.AddRow();
                row1.Cells[0].MergeRight = 13;
                Table table1 = row1.Cells[0].Elements.AddTable();
                // The number of 15mm columns that fit the usable width, minus one for the label
                // column, gives the anchors per block. For example, 180mm of usable width gives 12
                // columns, so 11 anchors fit in a block.
                int drawableDuebel = (int)(PageWidth / standardWidth) - 1;
                // The number of blocks is rounded up. For example, 25 anchors with 11 per block
                // give 3 blocks.
                int remainingCount = (int)Math.Ceiling(DuebelVorhanden.Count() / (double)drawableDuebel);
                table1.Borders.Visible = tableVisible;
                table1.TopPadding = 2;
                table1.BottomPadding = 2;
                table1.Format.Font.Size = 8;
                // The bound is inclusive, which adds one label column plus one column per anchor
                // in the widest block. For example, 25 anchors with 11 per block give 12 columns,
                // and 3 anchors give 4.
                for (int i = 0; i <= Math.Min(DuebelVorhanden.Count(), drawableDuebel); i++)
                {
                    column = table1.AddColumn();
                    column.Width = "15mm";
                    column.Format.Alignment = ParagraphAlignment.Center;
                }


                // remaining holds how many anchors the current block shows. It starts at the
                // smaller of the anchor count and the block size.
                int remaining = Math.Min(DuebelVorhanden.Count(), drawableDuebel);
                // Each block adds four rows: a spacer, anchor numbers with an underlined label,
                // ΔNEd,p values, and βN,p values.
                for (int remainder = 0; remainder < remainingCount; remainder++)
                {

                    row = table1.AddRow();
                    row.Height = "2mm";
                    row.HeightRule = RowHeightRule.Exactly;

                    yu = 0;
                    row = table1.AddRow();
                    cell = row.Cells[yu].AddParagraph();
                    row.Cells[yu].Borders.Bottom.Visible = true;
                    yu += 1;
                    cell.AddText(PrintLanguage["Anker_Nr"].ToString());
                    for (int i = 1; i <= remaining; i++)
                    {
                        cell = row.Cells[yu].AddParagraph();
                        row.Cells[yu].Borders.Bottom.Visible = true;
                        yu += 1;
                        // i runs from 1 here, so i - 1 gives the position within the block. Anchor
                        // i of block b sits at b * drawableDuebel + i - 1 in DuebelVorhanden.
                        cell.AddText(DuebelVorhanden[remainder * drawableDuebel + i - 1].DuebelNummer.ToString());
                    }

                    row = table1.AddRow();
                    yu = 0;
                    cell = row.Cells[yu].AddParagraph();
                    yu += 1;
                    cell.AddFormattedText("D", "symbol");
                    cell.AddText("N");
                    cell.AddFormattedText("Ed,p" + extraString, "tief");
                    cell.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
                    for (int i = 0; i < remaining; i++)
                    {
                        // Results are looked up by the anchor's Id, not by its position in
                        // DuebelVorhanden or DuebelListe. Each Id must therefore be a valid index
                        // into DNEdi and StatusNdpi.
                        int index = DuebelVorhanden[remainder * drawableDuebel + i].Id;
                        cell = row.Cells[yu].AddParagraph();
                        yu += 1;
                        cell.AddText(printingEinwirkung.Ergebnis.DNEdi[index].ToString("0.00"));
                    }

                    row = table1.AddRow();
                    yu = 0;
                    cell = row.Cells[yu].AddParagraph();
                    yu += 1;
                    cell.AddFormattedText("b", "Symbol");
                    cell.AddFormattedText("N,p" + extraString, "tief");
                    for (int i = 0; i < remaining; i++)
                    {
                        int index = DuebelVorhanden[remainder * drawableDuebel + i].Id;
                        cell = row.Cells[yu].AddParagraph();
                        yu += 1;
                        cell.AddText(printingEinwirkung.Ergebnis.StatusNdpi[index].ToString("0.000"));
                        // dEquals compares the anchor's value with the overall StatusNdp, and a
                        // match makes that anchor's cell bold.
                        if (dEquals(printingEinwirkung.Ergebnis.StatusNdpi[index], printingEinwirkung.Ergebnis.StatusNdp))
                        {
                            cell.Format.Font.Bold = true;
                        }
                    }
                    // Sets the size of the next block from the anchors still left, capped at the
                    // block size. Tracing 25 anchors with 11 per block: the first block shows 11,
                    // then min(25 - 11, 11) = 11, then min(25 - 22, 11) = 3. The negative value
                    // computed after the last block is never used, because the loop ends.
                    remaining = Math.Min(DuebelVorhanden.Count() - (remainder * drawableDuebel + drawableDuebel), drawableDuebel);

                }
            }
            // Set after all rows, including the merged row holding the nested table, so the first
            // row stays tied to everything below it.
            table.Rows[0].KeepWith = table.Rows.Count - 1;
        }
    }
}
