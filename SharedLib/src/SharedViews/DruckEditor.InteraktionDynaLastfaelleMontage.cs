/*
 * Builds three parts of a MigraDoc print report for an anchor design: a concrete failure
 * interaction table for one load case, an overview table of all load cases with their loads and
 * status, and the start of the Montage chapter. Each method appends to document.LastSection. Each
 * sizes its columns by fixing the visible widths first and giving the rest of the printable width
 * to a last filler column. The methods share static state of the partial class: printingEinwirkung
 * supplies the single load case for the interaction table, and ivm supplies the load case list and
 * classification choices. sharedMainWindow supplies the anchor type and the dynamic flag, and
 * PrintLanguage supplies the translated texts. Results are coloured by comparing values rounded to
 * three decimals against 1.
 */
using SharedLib.Backend;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using System;
using System.Linq;
using System.Windows;
using VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment;

namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaktionslogik für DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        #region print53_InteraktionBetonversagenDyna

        // interaktion schaedigungsinteraktion

        //beton1
        public static void print53_InteraktionBetonversagenDyna(Document document)
        {
            #region auslastung

            // Printable width in points: page width minus left and right margins. It is used only
            // to size the filler column so the table spans the text area exactly.
            double pageWidth = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;
            string eqfi = "";
            // Reads printingEinwirkung, so that static field must already hold the load case to
            // print before this method is called. For any action id other than 1 or 2, eqfi stays
            // empty and the subscripts below print without a suffix.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1) // Erdbeben                            
            {
                eqfi = ",eq";
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2) // Brand                           
            {
                eqfi = ",fi";
            }

            // Layout: a 1mm spacer column at index 0, 15mm value columns at indices 1 to 12, and a
            // filler column at index 13.
            Table table63 = document.LastSection.AddTable();
            // tableVisible is a shared static switch, so the grid lines of every table built here
            // follow the same setting. Individual cells below still force their own bottom border.
            table63.Borders.Visible = tableVisible;
            table63.TopPadding = 2;
            table63.BottomPadding = 2;
            table63.Format.Font.Size = 8;
            Column column = table63.AddColumn();
            // Set to 181mm only to compute the filler width. The 1mm spacer plus twelve 15mm
            // columns makes 181mm, so restWidth is exactly what remains of the printable width
            // after the fixed columns.
            column.Width = "181mm";
            double restWidth = pageWidth - column.Width.Point;
            // The real spacer width is applied only after restWidth has been taken from the 181mm
            // placeholder. Swapping these two steps would make the filler column 180mm too wide.
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;
            for (int i = 0; i < 12; i++)    // Für 13 Spalten (+ erste Spalte == 14 Spalten)
            {
                column = table63.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }
            // The filler column takes the leftover width so the table is as wide as the text area.
            // No cell data is written into it.
            column = table63.AddColumn(restWidth);

            Row row;
            Paragraph paragraph;

            // 2mm spacer row with an exact height. It is kept on the same page as the rows after
            // it through KeepWith at the end of the method.
            Row rowFirst = table63.AddRow();
            rowFirst.Height = "2mm";
            rowFirst.HeightRule = RowHeightRule.Exactly;

            row = table63.AddRow();
            // MergeRight 13 joins cell 0 with the 13 cells to its right, spanning all 14 columns
            // so the heading is not cut off by the narrow spacer column.
            row.Cells[0].MergeRight = 13;
            row.Height = "8mm";
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            paragraph = row.Cells[0].AddParagraph();
            // The heading is assembled from PrintLanguage entries, while the year and table number
            // are fixed text.
            paragraph.AddText(DruckEditor.PrintLanguage["Betonversagen"].ToString() + " (" + DruckEditor.PrintLanguage["EOTA_TR061"].ToString() + " 2020, " + DruckEditor.PrintLanguage["Tabelle"].ToString() + " 2.5)");
            paragraph.Format.Font.Bold = true;

            row = table63.AddRow();
            row.Cells[0].MergeRight = 13;
            paragraph = row.Cells[0].AddParagraph();
            // Formula line of the interaction check. Each letter is printed in the "symbol" style
            // and followed by its subscript in "tief" or its exponent in "hoch" or "symbolhoch".
            // eqfi is appended to the subscripts so the formula matches the selected action.
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("N" + eqfi, "tief");
            paragraph.AddFormattedText("a", "symbolhoch");
            paragraph.AddFormattedText("c", "hoch");
            paragraph.AddText(" + Max{ ");
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("V,cp" + eqfi, "tief");
            paragraph.AddText("; ");
            paragraph.AddFormattedText("S b", "symbol");
            paragraph.AddFormattedText("V,c" + eqfi, "tief");
            paragraph.AddText(" } ");
            paragraph.AddFormattedText("a", "symbolhoch");
            paragraph.AddFormattedText("c", "hoch");
            paragraph.AddText(" ≤ 1");
            // AddSpace(10) inserts ten spaces, separating the inequality from the definition of
            // the summed shear term on the same line.
            paragraph.AddSpace(10);
            paragraph.AddFormattedText("S b", "symbol");
            paragraph.AddFormattedText("V,c" + eqfi, "tief");
            paragraph.AddText(" = ");
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("V,c+" + eqfi, "tief");
            paragraph.AddText(" + ");
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("V,c-" + eqfi, "tief");
            paragraph.AddText(" + ");
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("V,cp" + eqfi, "tief");

            // Definition line showing each ratio as an action over a resistance, separated by ten
            // spaces. These are labels only; the numbers come from printingEinwirkung.Ergebnis
            // further down.
            row = table63.AddRow();
            row.Cells[0].MergeRight = 13;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("N", "tief");
            paragraph.AddText(" = ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Ed" + eqfi, "tief");
            paragraph.AddText(" / ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,c(p,sp),E,n" + eqfi, "tief");
            paragraph.AddSpace(10);
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("V,cp", "tief");
            paragraph.AddText(" = ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Ed" + eqfi, "tief");
            paragraph.AddText(" / ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rd,cp,E,n" + eqfi, "tief");
            paragraph.AddSpace(10);
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("V,c+", "tief");
            paragraph.AddText(" = ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Ed,c+" + eqfi, "tief");
            paragraph.AddText(" / ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rd,c+,E,n" + eqfi, "tief");
            paragraph.AddSpace(10);
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("V,c-", "tief");
            paragraph.AddText(" = ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Ed,c-" + eqfi, "tief");
            paragraph.AddText(" / ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rd,c-,E,n" + eqfi, "tief");
            paragraph.AddSpace(10);
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("V,cp", "tief");
            paragraph.AddText(" = ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Ed,cp" + eqfi, "tief");
            paragraph.AddText(" / ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rd,cp,E,n" + eqfi, "tief");

            // A second exact 2mm spacer row separates the formulas from the result grid.
            row = table63.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            // drh is the running cell index. It starts at 1 to skip the spacer column and advances
            // after every cell, so the header and data rows line up.
            int drh = 1;    // Drucker Reihe

            // In the header row, every labelled cell gets a visible bottom border. This underlines
            // the column headings even when tableVisible hides the grid.
            row = table63.AddRow();
            paragraph = row.Cells[drh].AddParagraph();
            row.Cells[drh].Borders.Bottom.Visible = true;
            drh++;
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("N" + eqfi, "tief");
            paragraph = row.Cells[drh].AddParagraph();
            row.Cells[drh].Borders.Bottom.Visible = true;
            drh++;
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("V,cp" + eqfi, "tief");
            paragraph = row.Cells[drh].AddParagraph();
            row.Cells[drh].Borders.Bottom.Visible = true;
            drh++;
            paragraph.AddFormattedText("S b", "symbol");
            paragraph.AddFormattedText("V,c", "tief");
            paragraph = row.Cells[drh].AddParagraph();
            row.Cells[drh].Borders.Bottom.Visible = true;
            drh++;
            paragraph.AddFormattedText("a", "symbol");
            paragraph.AddFormattedText("c", "tief");
            paragraph = row.Cells[drh].AddParagraph();
            row.Cells[drh].Borders.Bottom.Visible = true;
            drh++;
            // The extra increment leaves column 6 empty as a gap between the four input columns
            // and the three edge columns. The data row skips the same index, so both rows must
            // keep this double step together.
            drh++;
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("N,V,c" + eqfi, "tief");
            paragraph = row.Cells[drh].AddParagraph();
            row.Cells[drh].Borders.Bottom.Visible = true;
            drh++;
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("V,c+", "tief");
            paragraph = row.Cells[drh].AddParagraph();
            row.Cells[drh].Borders.Bottom.Visible = true;
            drh++;
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("V,c-", "tief");
            paragraph = row.Cells[drh].AddParagraph();
            row.Cells[drh].Borders.Bottom.Visible = true;
            drh++;
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("V,cp", "tief");

            // The tension ratio shown is the largest of the three tension ratios in the result.
            // For example, 0.42, 0.57 and 0.31 print as 0.570.
            double maxStatus = Math.Max(Math.Max(printingEinwirkung.Ergebnis.StatusNdc, printingEinwirkung.Ergebnis.StatusNdp), printingEinwirkung.Ergebnis.StatusNdsp);

            // Reset to 1 so the data row fills the same columns as the header row.
            drh = 1;
            Row rowD;
            rowD = table63.AddRow();
            paragraph = rowD.Cells[drh].AddParagraph();
            drh++;
            paragraph.AddText(maxStatus.ToString("0.000"));
            paragraph = rowD.Cells[drh].AddParagraph();
            drh++;
            paragraph.AddText(printingEinwirkung.Ergebnis.StatusVdcp.ToString("0.000"));
            // The summed shear ratio is the sum of the three edge ratios printed separately in
            // columns 7 to 9. For example, 0.20 + 0.15 + 0.10 prints as 0.450.
            double vSum = printingEinwirkung.Ergebnis.VPlusBetonkantenbruchGesamt.StatusFd + printingEinwirkung.Ergebnis.VMinusBetonkantenbruchGesamt.StatusFd + printingEinwirkung.Ergebnis.VcpBetonkantenbruchGesamt.StatusFd;
            paragraph = rowD.Cells[drh].AddParagraph();
            drh++;
            paragraph.AddText((vSum).ToString("0.000"));
            paragraph = rowD.Cells[drh].AddParagraph();
            drh++;
            // The exponent column always shows 1.5; this value is a constant here and is not read
            // from the result.
            paragraph.AddText((1.5).ToString("0.0"));
            paragraph = rowD.Cells[drh].AddParagraph();
            drh++;
            // Same double step as in the header row, leaving column 6 empty.
            drh++;
            // The interaction value is rounded to three decimals before the comparison, matching
            // the printed precision. For example, 1.0004 becomes 1.000 and prints in blackB, while
            // 1.0012 becomes 1.001 and prints in redB.
            if (Math.Round(printingEinwirkung.Ergebnis.StatusIdc, 3, MidpointRounding.AwayFromZero) > 1)
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusIdc.ToString("0.000"), "redB");
            }
            else
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusIdc.ToString("0.000"), "blackB");
            }
            paragraph = rowD.Cells[drh].AddParagraph();
            drh++;
            paragraph.AddText(printingEinwirkung.Ergebnis.VPlusBetonkantenbruchGesamt.StatusFd.ToString("0.000"));
            paragraph = rowD.Cells[drh].AddParagraph();
            drh++;
            paragraph.AddText(printingEinwirkung.Ergebnis.VMinusBetonkantenbruchGesamt.StatusFd.ToString("0.000"));
            paragraph = rowD.Cells[drh].AddParagraph();
            drh++;
            paragraph.AddText(printingEinwirkung.Ergebnis.VcpBetonkantenbruchGesamt.StatusFd.ToString("0.000"));

            // Rows.Count - 1 counts every row after rowFirst, so the spacer row is kept on one
            // page with the whole block. Any rows added to this table later would have to be added
            // before this line to be included.
            rowFirst.KeepWith = table63.Rows.Count - 1;
            #endregion auslastung
        }

        #endregion print53_InteraktionBetonversagenDyna



        #region print03_Lastfaelle

        /// <summary>
        /// Prints one row per entry of ivm.EinwirkungenListe with its loads, utilisation and status
        /// icon. If any load case has StatusLF of 20 or more, it then prints a second table listing
        /// that case's weighted messages.
        /// </summary>
        public static void print03_Lastfaelle(Document document)
        {
            #region tabelle

            double pageWidth = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;

            // Layout: spacer (index 0), load case name, action, six load columns, then three
            // columns whose use depends on the anchor type, and a filler column.
            Table table3 = document.LastSection.AddTable();
            table3.Borders.Visible = tableVisible;
            table3.TopPadding = 2;
            table3.BottomPadding = 2;
            table3.Format.Font.Size = 8;
            // Number of load columns (N, Vx, Vy, Mx, My, Mz). It must match the six header cells
            // and the six value cells written for each row.
            int anzEinirkOhneChemTable3 = 6;
            Column column = table3.AddColumn();
            column.Width = "186mm";
            double restWidth = pageWidth - column.Width.Point;
            // Same placeholder technique as in the interaction table: 1 + 15 + 25 + 6×15 + 55 =
            // 186mm. Both anchor-type branches add 55mm, so restWidth is correct for either
            // layout.
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table3.AddColumn();
            column.Width = "15mm";
            column.Format.Alignment = ParagraphAlignment.Center;
            column = table3.AddColumn();
            column.Width = "25mm";
            column.Format.Alignment = ParagraphAlignment.Left;
            for (int i = 0; i < anzEinirkOhneChemTable3; i++)
            {
                column = table3.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }
            // Chemical anchors get a 15mm column for the alpha sus value, followed by two 20mm
            // result columns. Other anchors get the two 20mm result columns plus a trailing 15mm
            // column that stays empty.
            if (sharedMainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
            {
                column = table3.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
                column = table3.AddColumn();
                column.Width = "20mm";
                column.Format.Alignment = ParagraphAlignment.Center;
                column = table3.AddColumn();
                column.Width = "20mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }
            else
            {
                column = table3.AddColumn();
                column.Width = "20mm";
                column.Format.Alignment = ParagraphAlignment.Center;
                column = table3.AddColumn();
                column.Width = "20mm";
                column.Format.Alignment = ParagraphAlignment.Center;
                column = table3.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }
            // The filler column comes last and receives no cell content.
            column = table3.AddColumn(restWidth);
            column.Format.Alignment = ParagraphAlignment.Center;


            Row row3 = table3.AddRow();
            row3.Height = "8mm";
            row3.HeightRule = RowHeightRule.Exactly;

            // MergeRight 12 spans all 13 columns: 1 + 1 + 1 + 6 + 3 + 1.
            row3.Cells[0].MergeRight = 12;
            Paragraph paragraph3 = row3.Cells[0].AddParagraph();
            paragraph3.AddText(DruckEditor.PrintLanguage["Uebersicht_aller_Lastfaelle"].ToString());
            paragraph3.Format.Font.Bold = true;

            // Header cell index; starting at 1 skips the spacer column. The header and data rows
            // advance their indices in the same order, so adding or removing a column in one place
            // needs the same change in the other.
            int drh3 = 1;   // Drucker Reihe

            //Headline
            row3 = table3.AddRow(); ;
            paragraph3 = row3.Cells[drh3].AddParagraph();
            drh3++;
            paragraph3.AddText(DruckEditor.PrintLanguage["Lastfall"].ToString());
            paragraph3 = row3.Cells[drh3].AddParagraph();
            drh3++;
            paragraph3.AddText(DruckEditor.PrintLanguage["Einwirkungen"].ToString());
            paragraph3 = row3.Cells[drh3].AddParagraph();
            drh3++;
            paragraph3.AddText("N");
            // With DynaBtChecked, each load header gets a minimum and a maximum label on two lines
            // before the unit line. The data rows instead choose per load case by action id 3, so
            // the header and the row content are decided independently.
            if (sharedMainWindow.mainViewModel.DynaBtChecked)
            {
                paragraph3.AddFormattedText("z,Ed(,Min)", "tief");
                paragraph3.AddLineBreak();
                paragraph3.AddText("N");
                paragraph3.AddFormattedText("z,Ed,Max", "tief");
            }
            else
            {
                paragraph3.AddFormattedText("z,Ed", "tief");
            }
            // The unit always sits on its own last line in the header cell.
            paragraph3.AddLineBreak();
            paragraph3.AddText(" [" + DruckEditor.PrintLanguage["kN"].ToString() + "]");
            paragraph3 = row3.Cells[drh3].AddParagraph();
            drh3++;
            paragraph3.AddText("V");
            if (sharedMainWindow.mainViewModel.DynaBtChecked)
            {
                paragraph3.AddFormattedText("x,Ed(,Min)", "tief");
                paragraph3.AddLineBreak();
                paragraph3.AddText("V");
                paragraph3.AddFormattedText("x,Ed,Max", "tief");
            }
            else
            {
                paragraph3.AddFormattedText("x,Ed", "tief");
            }
            paragraph3.AddLineBreak();
            paragraph3.AddText(" [" + DruckEditor.PrintLanguage["kN"].ToString() + "]");
            paragraph3 = row3.Cells[drh3].AddParagraph();
            drh3++;
            paragraph3.AddText("V");
            if (sharedMainWindow.mainViewModel.DynaBtChecked)
            {
                paragraph3.AddFormattedText("y,Ed(,Min)", "tief");
                paragraph3.AddLineBreak();
                paragraph3.AddText("V");
                paragraph3.AddFormattedText("y,Ed,Max", "tief");
            }
            else
            {
                paragraph3.AddFormattedText("y,Ed", "tief");
            }
            paragraph3.AddLineBreak();
            paragraph3.AddText(" [" + DruckEditor.PrintLanguage["kN"].ToString() + "]");
            paragraph3 = row3.Cells[drh3].AddParagraph();
            drh3++;
            paragraph3.AddText("M");
            if (sharedMainWindow.mainViewModel.DynaBtChecked)
            {
                paragraph3.AddFormattedText("x,Ed(,Min)", "tief");
                paragraph3.AddLineBreak();
                paragraph3.AddText("M");
                paragraph3.AddFormattedText("x,Ed,Max", "tief");
            }
            else
            {
                paragraph3.AddFormattedText("x,Ed", "tief");
            }
            paragraph3.AddLineBreak();
            paragraph3.AddText(" [" + DruckEditor.PrintLanguage["kNm"].ToString() + "]");
            paragraph3 = row3.Cells[drh3].AddParagraph();
            drh3++;
            paragraph3.AddText("M");
            if (sharedMainWindow.mainViewModel.DynaBtChecked)
            {
                paragraph3.AddFormattedText("y,Ed(,Min)", "tief");
                paragraph3.AddLineBreak();
                paragraph3.AddText("M");
                paragraph3.AddFormattedText("y,Ed,Max", "tief");
            }
            else
            {
                paragraph3.AddFormattedText("y,Ed", "tief");
            }
            paragraph3.AddLineBreak();
            paragraph3.AddText(" [" + DruckEditor.PrintLanguage["kNm"].ToString() + "]");
            paragraph3 = row3.Cells[drh3].AddParagraph();
            drh3++;
            paragraph3.AddText("M");
            if (sharedMainWindow.mainViewModel.DynaBtChecked)
            {
                paragraph3.AddFormattedText("z,Ed(,Min)", "tief");
                paragraph3.AddLineBreak();
                paragraph3.AddText("M");
                paragraph3.AddFormattedText("z,Ed,Max", "tief");
            }
            else
            {
                paragraph3.AddFormattedText("z,Ed", "tief");
            }
            paragraph3.AddLineBreak();
            paragraph3.AddText(" [" + DruckEditor.PrintLanguage["kNm"].ToString() + "]");


            // The anchor type is read again here and in every data row. It must give the same
            // answer as in the column setup, or the headings shift by one column.
            if (sharedMainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
            {
                paragraph3 = row3.Cells[drh3].AddParagraph();
                drh3++;
                paragraph3.AddFormattedText("a", "symbol");
                paragraph3.AddFormattedText("sus", "tief");
            }
            // Without a chemical anchor, Auslastung lands on index 9 and Status on 10; with one,
            // they land on 10 and 11.
            paragraph3 = row3.Cells[drh3].AddParagraph();
            drh3++;
            paragraph3.AddText(DruckEditor.PrintLanguage["Auslastung"].ToString());
            paragraph3 = row3.Cells[drh3].AddParagraph();
            drh3++;
            paragraph3.AddText(DruckEditor.PrintLanguage["Status"].ToString());


            //Loads
            bool istFwPage = false;
            // Builds one row per load case in list order. The loop also records whether any case
            // needs the message table below.
            for (int k = 0; k < ivm.EinwirkungenListe.Count(); k++)
            {
                // The data cell index restarts at 1 for each row.
                int drd3 = 1;
                row3 = table3.AddRow();
                paragraph3 = row3.Cells[drd3].AddParagraph();
                drd3++;
                paragraph3.AddText(ivm.EinwirkungenListe[k].KombiName.ToString());
                paragraph3 = row3.Cells[drd3].AddParagraph();
                drd3++;
                string klasse3 = "";
                // Chooses a translation key for a suffix. Action 1 uses the seismic category: Id 1
                // gives katC1 and any other Id gives katC2. Action 2 maps SelectedFws Id 1 to 4 to
                // fws30 to fws120. Any other action or Fws Id leaves klasse3 empty, so no suffix
                // is printed.
                switch (ivm.EinwirkungenListe[k].SelectedEinwirkung.Id)
                {
                    case 1:         //eq
                        // The category and SelectedFws are read from ivm, not from the load case,
                        // so every case with the same action prints the same suffix.
                        if (ivm.SelectedSeismLeistungskat.Id == 1)
                        {
                            klasse3 = "katC1";
                        }
                        else
                        {
                            klasse3 = "katC2";
                        }
                        break;
                    case 2:         //fi
                        switch (ivm.SelectedFws.Id)
                        {
                            case 1:
                                klasse3 = "fws30";
                                break;
                            case 2:
                                klasse3 = "fws60";
                                break;
                            case 3:
                                klasse3 = "fws90";
                                break;
                            case 4:
                                klasse3 = "fws120";
                                break;
                        }
                        break;
                    default:
                        break;
                }
                // Prints the action text followed by the class text in parentheses when a suffix
                // key was chosen, otherwise the action text alone. Both texts are PrintLanguage
                // lookups keyed by data values.
                if (klasse3 != "")
                {
                    paragraph3.AddText(DruckEditor.PrintLanguage[ivm.EinwirkungenListe[k].SelectedEinwirkung.NamensKuerzel].ToString() + " (" + DruckEditor.PrintLanguage[klasse3].ToString() + ")");
                }
                else
                {
                    paragraph3.AddText(DruckEditor.PrintLanguage[ivm.EinwirkungenListe[k].SelectedEinwirkung.NamensKuerzel].ToString());
                }
                paragraph3 = row3.Cells[drd3].AddParagraph();
                drd3++;
                // Action id 3 prints its minimum and maximum values on two lines. Other actions
                // print their single value. All values use two decimals.
                if (ivm.EinwirkungenListe[k].SelectedEinwirkung.Id == 3)        // Dynamik
                {
                    paragraph3.AddText(ivm.EinwirkungenListe[k].NzdMin.ToString("0.00"));
                    paragraph3.AddLineBreak();
                    paragraph3.AddText(ivm.EinwirkungenListe[k].NzdMax.ToString("0.00"));
                }
                else
                {
                    paragraph3.AddText(ivm.EinwirkungenListe[k].Nzd.ToString("0.00"));
                }
                paragraph3 = row3.Cells[drd3].AddParagraph();
                drd3++;
                if (ivm.EinwirkungenListe[k].SelectedEinwirkung.Id == 3)        // Dynamik
                {
                    paragraph3.AddText(ivm.EinwirkungenListe[k].VxdMin.ToString("0.00"));
                    paragraph3.AddLineBreak();
                    paragraph3.AddText(ivm.EinwirkungenListe[k].VxdMax.ToString("0.00"));
                }
                else
                {
                    paragraph3.AddText(ivm.EinwirkungenListe[k].Vxd.ToString("0.00"));
                }
                paragraph3 = row3.Cells[drd3].AddParagraph();
                drd3++;
                if (ivm.EinwirkungenListe[k].SelectedEinwirkung.Id == 3)        // Dynamik
                {
                    paragraph3.AddText(ivm.EinwirkungenListe[k].VydMin.ToString("0.00"));
                    paragraph3.AddLineBreak();
                    paragraph3.AddText(ivm.EinwirkungenListe[k].VydMax.ToString("0.00"));
                }
                else
                {
                    paragraph3.AddText(ivm.EinwirkungenListe[k].Vyd.ToString("0.00"));
                }
                paragraph3 = row3.Cells[drd3].AddParagraph();
                drd3++;
                if (ivm.EinwirkungenListe[k].SelectedEinwirkung.Id == 3)        // Dynamik
                {
                    paragraph3.AddText(ivm.EinwirkungenListe[k].MxdMin.ToString("0.00"));
                    paragraph3.AddLineBreak();
                    paragraph3.AddText(ivm.EinwirkungenListe[k].MxdMax.ToString("0.00"));
                }
                else
                {
                    paragraph3.AddText(ivm.EinwirkungenListe[k].Mxd.ToString("0.00"));
                }
                paragraph3 = row3.Cells[drd3].AddParagraph();
                drd3++;
                if (ivm.EinwirkungenListe[k].SelectedEinwirkung.Id == 3)        // Dynamik
                {
                    paragraph3.AddText(ivm.EinwirkungenListe[k].MydMin.ToString("0.00"));
                    paragraph3.AddLineBreak();
                    paragraph3.AddText(ivm.EinwirkungenListe[k].MydMax.ToString("0.00"));
                }
                else
                {
                    paragraph3.AddText(ivm.EinwirkungenListe[k].Myd.ToString("0.00"));
                }
                paragraph3 = row3.Cells[drd3].AddParagraph();
                drd3++;
                if (ivm.EinwirkungenListe[k].SelectedEinwirkung.Id == 3)        // Dynamik
                {
                    paragraph3.AddText(ivm.EinwirkungenListe[k].MzdMin.ToString("0.00"));
                    paragraph3.AddLineBreak();
                    paragraph3.AddText(ivm.EinwirkungenListe[k].MzdMax.ToString("0.00"));
                }
                else
                {
                    paragraph3.AddText(ivm.EinwirkungenListe[k].Mzd.ToString("0.00"));
                }
                // alpha sus is printed with one or two decimals ("0.0#"): 0.6 prints as 0.6 and
                // 0.75 as 0.75. It is written only when the chemical column exists.
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
                {
                    paragraph3 = row3.Cells[drd3].AddParagraph();
                    drd3++;
                    paragraph3.AddText(ivm.EinwirkungenListe[k].AlphaSus.ToString("0.0#"));
                }
                paragraph3 = row3.Cells[drd3].AddParagraph();
                drd3++;
                // StatusMaxText is printed as given. The colour below is decided from the numeric
                // StatusMax, not from this text.
                paragraph3.AddText(ivm.EinwirkungenListe[k].Ergebnis.StatusMaxText);
                // Values above 0 that round to at most 1.000 print green, and values that round
                // above 1.000 print red. Zero or negative values keep the default colour. For
                // example, 0.0 stays default, 0.9996 rounds to 1.000 and is green, and 1.0012 is
                // red.
                if (ivm.EinwirkungenListe[k].Ergebnis.StatusMax > 0 && Math.Round(ivm.EinwirkungenListe[k].Ergebnis.StatusMax, 3, MidpointRounding.AwayFromZero) <= 1)
                {
                    paragraph3.Format.Font.Color = Colors.Green;
                }
                else if (Math.Round(ivm.EinwirkungenListe[k].Ergebnis.StatusMax, 3, MidpointRounding.AwayFromZero) > 1)
                {
                    paragraph3.Format.Font.Color = Colors.Red;
                }
                // The icon path is resolved two folders above the working location, and the image
                // is embedded from memory instead of being linked as a file.
                string relativerPfad = "../../" + ivm.EinwirkungenListe[k].StatusIcon;
                // The icon cell follows the utilisation cell: index 10 without a chemical anchor
                // and 11 with one.
                paragraph3 = row3.Cells[drd3].AddParagraph();
                drd3++;
                Image image_Status = paragraph3.AddImage(BildQuelle(LoadImage(relativerPfad)));
                // A width of "10" with no unit is read by MigraDoc as 10 points. LockAspectRatio
                // scales the height in proportion.
                image_Status.Width = "10";
                image_Status.LockAspectRatio = true;

                //Spannungsnachweise Headline only if Status LF >= 20
                if (ivm.EinwirkungenListe[k].StatusLF >= 20)
                {
                    // Only sets the flag. The threshold of 20 is checked again in the second loop
                    // to choose which cases get a message row.
                    istFwPage = true;
                }
            }
            #endregion tabelle

            #region spannungsnachweise
            // The second table is built only if at least one load case reached StatusLF 20 or
            // more; otherwise nothing more is added.
            if (istFwPage)
            {

                table3 = document.LastSection.AddTable();
                table3.Borders.Visible = tableVisible;
                table3.TopPadding = 2;
                table3.BottomPadding = 2;
                table3.Format.Font.Size = 8;
                column = table3.AddColumn();
                column.Width = "16mm";
                // 16mm label column. restWidth is recomputed for this table so the message column
                // fills the rest of the printable width.
                restWidth = pageWidth - column.Width.Point;
                column.Width = "16mm";
                column.Format.Alignment = ParagraphAlignment.Center;
                column = table3.AddColumn(restWidth);
                column.Format.Alignment = ParagraphAlignment.Left;


                // Exact 2mm spacer row between the overview and the message list.
                row3 = table3.AddRow();
                row3.Height = "2mm";
                row3.HeightRule = RowHeightRule.Exactly;

                for (int k = 0; k < ivm.EinwirkungenListe.Count(); k++)
                {
                    // Same threshold as in the first loop; only these cases get a row, in list
                    // order.
                    if (ivm.EinwirkungenListe[k].StatusLF >= 20)
                    {
                        row3 = table3.AddRow();
                        // Cell 0 holds the LF label with the load case name. Each printed message
                        // goes into cell 1 of the same row as its own paragraph.
                        paragraph3 = row3.Cells[0].AddParagraph();
                        paragraph3.AddText(DruckEditor.PrintLanguage["LF"].ToString() + " " + ivm.EinwirkungenListe[k].KombiName + ": ");

                        for (int mk = 0; mk < ivm.EinwirkungenListe[k].Ergebnis.MeldungenListe.Count(); mk++)
                        {
                            // Only messages with Wichtung above 1 are printed; all others are
                            // skipped.
                            if (ivm.EinwirkungenListe[k].Ergebnis.MeldungenListe[mk].Wichtung > 1)
                            {
                                paragraph3 = row3.Cells[1].AddParagraph();
                                // Text containing a "[tief]" … "[/tief]" pair is split so the part
                                // between the markers prints in the "tief" style, and the markers
                                // themselves are dropped.
                                if (ivm.EinwirkungenListe[k].Ergebnis.MeldungenListe[mk].UebersetzungTextDruck.Contains("[tief]"))
                                {
                                    string text1 = ivm.EinwirkungenListe[k].Ergebnis.MeldungenListe[mk].UebersetzungTextDruck.ToString();
                                    string tief = ivm.EinwirkungenListe[k].Ergebnis.MeldungenListe[mk].UebersetzungTextDruck.ToString();   // musss gleiche Länge sein wie vorher
                                    string text2 = ivm.EinwirkungenListe[k].Ergebnis.MeldungenListe[mk].UebersetzungTextDruck.ToString();
                                    // Requires "[/tief]" to follow "[tief]". If it is missing,
                                    // IndexOf returns -1 and the Substring calls below throw
                                    // ArgumentOutOfRangeException. Only the first pair is handled;
                                    // any later pair stays as plain text.
                                    int tiefStart = text1.IndexOf("[tief]", 0);
                                    int tiefEnd = text1.IndexOf("[/tief]", 0);
                                    text1 = text1.Substring(0, tiefStart);
                                    // 6 and 7 are the lengths of "[tief]" and "[/tief]". For
                                    // "ab[tief]cd[/tief]ef": tiefStart is 2 and tiefEnd is 10, so
                                    // text1 is "ab", tief is Substring(8, 2) = "cd", and text2 is
                                    // Substring(17) = "ef".
                                    tief = tief.Substring(tiefStart + 6, tiefEnd - tiefStart - 6);
                                    text2 = text2.Substring(tiefEnd + 7);
                                    paragraph3.AddText(text1);
                                    paragraph3.AddFormattedText(tief, "tief");
                                    paragraph3.AddText(text2);
                                }
                                else
                                {
                                    paragraph3.AddText(ivm.EinwirkungenListe[k].Ergebnis.MeldungenListe[mk].UebersetzungTextDruck);
                                }
                            }
                        }
                        // The line break goes into whichever paragraph was created last. That is
                        // the last printed message, or the LF label in cell 0 when no message
                        // passed the Wichtung filter.
                        paragraph3.AddLineBreak();
                    }
                }
            }

            #endregion spannungsnachweise
        }

        #endregion print03_Lastfaelle



        #region print6_Montage

        /// <summary>
        /// Starts the Montage_und_Ankerkennwerte chapter on a new page with a heading and a title
        /// table. It then calls print61_Montagedaten and print62_Ankerplatte.
        /// </summary>
        public static void print6_Montage(Document document)
        {
            document.LastSection.AddPageBreak();
            // The heading uses the "Heading1" style. AddBookmark gives it a bookmark with the same
            // translated text.
            document.LastSection.AddParagraph(DruckEditor.PrintLanguage["Montage_und_Ankerkennwerte"].ToString(), "Heading1").AddBookmark(DruckEditor.PrintLanguage["Montage_und_Ankerkennwerte"].ToString());

            double pageWidth = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;
            Table table6 = document.LastSection.AddTable();
            table6.Borders.Visible = tableVisible;
            table6.TopPadding = 2;
            table6.BottomPadding = 2;
            table6.Format.Font.Size = 8;
            Column column = table6.AddColumn();
            column.Width = "95mm";
            // The 95mm placeholder equals 2 + 50 + 10 + 8 + 25mm, so restWidth is the width left
            // for the last column after the five fixed ones.
            double restWidth = pageWidth - column.Width.Point;
            // The real 2mm width is set only after restWidth has been taken from the placeholder.
            column.Width = "2mm";
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table6.AddColumn();
            column.Width = "50mm";
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table6.AddColumn();
            column.Width = "10mm";
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table6.AddColumn();
            column.Width = "8mm";
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table6.AddColumn();
            column.Width = "25mm";
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table6.AddColumn(restWidth);
            column.Format.Alignment = ParagraphAlignment.Left;

            // A single row: the title goes in column 1 and a note in the wide last column (index
            // 5), while columns 2 to 4 stay empty.
            Row row6 = table6.AddRow();

            row6.Cells[1].AddParagraph().AddFormattedText(DruckEditor.PrintLanguage["Montage_und_Ankerkennwerte"].ToString(), "ersterTitel");

            Paragraph paragraph6 = row6.Cells[5].AddParagraph();
            paragraph6.AddFormattedText(DruckEditor.PrintLanguage["Prinzip_Skizze_Montage_gemaess_Werkplan_ausfuehren"].ToString(), "Normal");
            paragraph6.Format.Alignment = ParagraphAlignment.Left;

            // Called after the title table is added, so anything these two methods add to the
            // document follows it; their order here sets the order of their output.
            print61_Montagedaten(document);

            print62_Ankerplatte(document);
        }
        #endregion print6_Montage
    }
}
