/*
 * Appends two report tables to the last section of a MigraDoc document: the steel-failure check
 * for shear with lever arm, and the redundancy check. Both static methods take their numbers from
 * the static printingEinwirkung (its SelectedEinwirkung and Ergebnis), label texts from
 * PrintLanguage, and the anchor list and input choices from sharedMainWindow.mainViewModel, so
 * these must hold the current calculation before either method is called. Each table has the same
 * layout: an exact 2mm spacer row, a formula line across every column, a second spacer, a header
 * row with bottom borders, and value rows whose cells follow the header order one to one. A
 * utilization above 1, after rounding to three places, uses the "redB" style and any other uses
 * "blackB". At the end the first row is kept with all later rows, so the table is not split across
 * pages.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using PdfSharpCore.Pdf;
using SharedLib.Backend;
using SharedLib.ViewModels;
using MigraDocCore.DocumentObjectModel.Shapes;
using Clipboard = System.Windows.Forms.Clipboard;
using VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment;
using SharedLib.Models;

namespace SharedLib.SharedViews
{
    public partial class DruckEditor : Window
    {
        //72 Stahlversagen des Befestigungselementes        
        public static void print72_StahlversagenQuerzugHebelarm(Document document)
        {
            // Usable text width in points is the page width minus the left and right margins of
            // the last section. For an A4 page (210mm) with 20mm margins on each side this is
            // 170mm, about 481.9pt.
            double SectionWidthPoint = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;

            // Suffix added to every subscript in this table. Id 1 gives ",eq", Id 2 gives ",fi",
            // and any other Id leaves the subscripts without a suffix.
            String indexCalc = "";
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                indexCalc = ",eq";
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                indexCalc = ",fi";
            }

            // The table goes into the last section, so it follows whatever was added to the
            // document before this call. The bottom borders on the header cells below are switched
            // on separately from the tableVisible flag.
            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;

            // The first column serves as a unit converter before it gets its real width. Setting
            // 181mm and reading Point gives the width taken by the twelve 15mm columns plus this
            // 1mm column, and the rest of the section goes to the last column. With a 190mm
            // section, 190 - 181 = 9mm (about 25.5pt) remains.
            Column column = table.AddColumn();
            column.Width = "181mm";
            double colWidthSumToBreak = SectionWidthPoint - column.Width.Point;

            // One 15mm column in points (about 42.5pt). It is used later to decide how many
            // anchors fit side by side in the multi-anchor sub-table.
            column.Width = "15mm";
            double colStandardWidthPoint = column.Width.Point;
            // Real width of column 0 is a 1mm left gutter, so headers and values start at column
            // 1.
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;


            // Columns 1 to 12 carry the results. With column 0 and the filler column 13 the table
            // has 14 columns, which is why full-width rows use MergeRight = 13.
            for (int i = 0; i < 12; i++)
            {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }
            // The filler column takes the leftover width computed above, so the table spans the
            // full section width.
            column = table.AddColumn(colWidthSumToBreak);

            Row row;
            Row firstRow;
            Paragraph paragraph;
            int indxCol;

            // Exact 2mm spacer row. It is held as firstRow so that its KeepWith can be set once
            // all rows exist.
            firstRow = table.AddRow();
            firstRow.Height = "2mm";
            firstRow.HeightRule = RowHeightRule.Exactly;

            // Bold title across all 14 columns. Only the cited chapter differs between Einwirkung
            // Id 2 and every other Id.
            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            row.Height = "8mm";
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            paragraph = row.Cells[0].AddParagraph();
            if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString() + " - " + PrintLanguage["Querlast_mit_Hebelarm"].ToString() +
                                 " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.2.3.2 & D.4)");
            }
            else
            {
                paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString() + " - " + PrintLanguage["Querlast_mit_Hebelarm"].ToString() +
                                  " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " G.2)");
            }

            paragraph.Format.Font.Bold = true;


            // The formula line is built piece by piece. Pieces in "tief" are subscripts, pieces in
            // "hoch" are superscripts, and letters in the "symbol" style take that style's font.
            // Every subscript gets indexCalc, so the formulas match the selected Einwirkung.
            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            paragraph = row.Cells[0].AddParagraph();
           
                paragraph.AddText("V");
                paragraph.AddFormattedText("Ed" + indexCalc, "tief");
                paragraph.AddText(" ≤ V");
                paragraph.AddFormattedText("Rd,s,M" + indexCalc, "tief");
                paragraph.AddText(" ≤ F");
                paragraph.AddFormattedText("Rd" + indexCalc, "tief");
                paragraph.AddSpace(10);
                paragraph.AddText(" V");
                paragraph.AddFormattedText("Rd,s,M" + indexCalc, "tief");
                paragraph.AddText(" = V");
                paragraph.AddFormattedText("Rk,s,M" + indexCalc, "tief");
                paragraph.AddText(" / ");
                paragraph.AddFormattedText("g", "symbol");
                paragraph.AddFormattedText("M,s" + indexCalc, "tief");
                paragraph.AddSpace(10);
                paragraph.AddText(" V");
                paragraph.AddFormattedText("Rk,s,M" + indexCalc, "tief");
                paragraph.AddText(" = ");
                paragraph.AddFormattedText("a", "symbol");
                paragraph.AddFormattedText("M", "tief");
                paragraph.AddText(" · ");
                paragraph.AddText("M");
                paragraph.AddFormattedText("Rk,s" + indexCalc, "tief");
                paragraph.AddText(" / ");
                paragraph.AddText("l");
                paragraph.AddFormattedText("a", "tief");
                paragraph.AddSpace(10);
                paragraph.AddText("M");
                paragraph.AddFormattedText("Rk,s" + indexCalc, "tief");
                paragraph.AddText(" = M");
                paragraph.AddFormattedText("0", "hoch");
                paragraph.AddFormattedText("Rk,s" + indexCalc, "tief");
                paragraph.AddText(" · (1 - |N");
                paragraph.AddFormattedText("Ed" + indexCalc, "tief");
                paragraph.AddText("| / F");
                paragraph.AddFormattedText("0", "hoch");
                paragraph.AddFormattedText("Rd" + indexCalc, "tief");
                paragraph.AddText(")");


            // Exact 2mm gap between the formula line and the header row.
            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;


            // The header row starts at column 1 and leaves the 1mm gutter empty. indxCol advances
            // after each cell, so the order of cells here defines the column order, and the value
            // row below must add its cells in exactly the same order.
            indxCol = 1;
            row = table.AddRow();
            paragraph = row.Cells[indxCol].AddParagraph();
            row.Cells[indxCol].Borders.Bottom.Visible = true;
            indxCol++;
            paragraph.AddText("V");
            // The superscript is MassgDuebelNrM, the number of the decisive anchor, so the header
            // names which anchor the shown VEd belongs to.
            paragraph.AddFormattedText(printingEinwirkung.Ergebnis.MassgDuebelNrM.ToString(), "hoch");
            paragraph.AddFormattedText("Ed" + indexCalc, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");

            paragraph = row.Cells[indxCol].AddParagraph();
            row.Cells[indxCol].Borders.Bottom.Visible = true;
            indxCol++;
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rd,s,M" + indexCalc, "tief");
            paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
            paragraph = row.Cells[indxCol].AddParagraph();
            row.Cells[indxCol].Borders.Bottom.Visible = true;
            indxCol++;
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rk,s,M" + indexCalc, "tief");
            paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");

            paragraph = row.Cells[indxCol].AddParagraph();
            row.Cells[indxCol].Borders.Bottom.Visible = true;
            indxCol++;
            paragraph.AddFormattedText("a", "symbol");
            paragraph.AddFormattedText("M", "tief");

            paragraph = row.Cells[indxCol].AddParagraph();
            row.Cells[indxCol].Borders.Bottom.Visible = true;
            indxCol++;
            paragraph.AddText("l");
            paragraph.AddFormattedText("a", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText(" [" + PrintLanguage["mm"].ToString() + "]");

            paragraph = row.Cells[indxCol].AddParagraph();
            row.Cells[indxCol].Borders.Bottom.Visible = true;
            indxCol++;
            paragraph.AddText("M");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk,s" + indexCalc, "tief");
            paragraph.AddText(" [" + PrintLanguage["Nm"].ToString() + "]");

            // The NEd column exists only when the anchor list has exactly one entry. With more
            // anchors, the per-anchor NEd values go into the sub-table further down. With one
            // anchor the header has ten cells (columns 1 to 10), otherwise nine.
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() == 1)
            {
                paragraph = row.Cells[indxCol].AddParagraph();
                row.Cells[indxCol].Borders.Bottom.Visible = true;
                indxCol++;
                paragraph.AddText("N");
                paragraph.AddFormattedText("Ed" + indexCalc, "tief");
                paragraph.AddLineBreak();
                paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
            }

            paragraph = row.Cells[indxCol].AddParagraph();
            row.Cells[indxCol].Borders.Bottom.Visible = true;
            indxCol++;
            paragraph.AddText("F");
            paragraph.AddFormattedText("Rd" + indexCalc, "tief");
            paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");

            paragraph = row.Cells[indxCol].AddParagraph();
            row.Cells[indxCol].Borders.Bottom.Visible = true;
            indxCol++;
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("M,s" + indexCalc, "tief");

            paragraph = row.Cells[indxCol].AddParagraph();
            row.Cells[indxCol].Borders.Bottom.Visible = true;
            indxCol++;
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("V,s,M" + indexCalc, "tief");


            // Value row in the same column order as the header row. All results use two decimals
            // except the utilization, which uses three.
            indxCol = 1;
            row = table.AddRow();
            paragraph = row.Cells[indxCol].AddParagraph();
            indxCol++;
            paragraph.AddText(printingEinwirkung.Ergebnis.VresM.ToString("0.00"));

            paragraph = row.Cells[indxCol].AddParagraph();
            indxCol++;
            paragraph.AddText(printingEinwirkung.Ergebnis.VRdsM.ToString("0.00"));

            paragraph = row.Cells[indxCol].AddParagraph();
            indxCol++;
            paragraph.AddText(printingEinwirkung.Ergebnis.VRksM.ToString("0.00"));

            paragraph = row.Cells[indxCol].AddParagraph();
            indxCol++;
            // Alpha comes from ivm.AlphaText, not from the Ergebnis object that supplies the other
            // values.
            paragraph.AddText(ivm.AlphaText.ToString("0.00"));

            paragraph = row.Cells[indxCol].AddParagraph();
            indxCol++;
            paragraph.AddText(printingEinwirkung.Ergebnis.Hebelarm.ToString("0.00"));

            paragraph = row.Cells[indxCol].AddParagraph();
            indxCol++;
            paragraph.AddText(printingEinwirkung.Ergebnis.M0Rks.ToString("0.00"));


            // Same condition as for the header cell, so the value lines up under it. NEdi[0] is
            // the axial force of the only anchor.
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() == 1)
            {
                paragraph = row.Cells[indxCol].AddParagraph();
                indxCol++;
                paragraph.AddText(printingEinwirkung.Ergebnis.NEdi[0].ToString("0.00"));
            }

            paragraph = row.Cells[indxCol].AddParagraph();
            indxCol++;
            // FRd is taken from MassgBetonausbruchGesamt.
            paragraph.AddText(printingEinwirkung.Ergebnis.MassgBetonausbruchGesamt.FRd.ToString("0.00"));

            paragraph = row.Cells[indxCol].AddParagraph();
            indxCol++;
            paragraph.AddText(printingEinwirkung.Ergebnis.GammaMsM.ToString("0.00"));

            paragraph = row.Cells[indxCol].AddParagraph();
            indxCol++;
            // The utilization is rounded away from zero to three places before it is compared with
            // 1, which matches the printed "0.000" format. For example, 1.0004 rounds to 1.000 and
            // stays black, while 1.0005 becomes 1.001 and turns red.
            if (Math.Round(printingEinwirkung.Ergebnis.StatusVdsM, 3, MidpointRounding.AwayFromZero) > 1)
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusVdsM.ToString("0.000"), "redB");
            }
            else
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusVdsM.ToString("0.000"), "blackB");
            }


            

            // With several anchors, a nested table lists per-anchor values in blocks. It sits in
            // one cell merged across all 14 columns.
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                Row tmpRow = table.AddRow();
                tmpRow.Cells[0].MergeRight = 13;
                // Anchors per block are the whole 15mm columns that fit in the section width,
                // minus one for the label column. With a 190mm section, 190/15 = 12.67 truncates
                // to 12, which leaves 11 anchors per block.
                int anzSubSpalte = (int)(SectionWidthPoint / colStandardWidthPoint) - 1;     //Erste Spalte Nur für Zeilenbezeichnung, bei der Zweiten Spalte wird Nur das Dübel Wort benutzt
                // Number of blocks, rounded up. For example, 25 anchors at 11 per block give
                // ceil(25/11) = 3 blocks.
                int anzSubZeile = (int)Math.Ceiling((double)sharedMainWindow.mainViewModel.DuebelListe.Count() / anzSubSpalte);

                Table tmpTable = tmpRow.Cells[0].Elements.AddTable();
                tmpTable.Borders.Visible = tableVisible;
                tmpTable.TopPadding = 2;
                tmpTable.BottomPadding = 2;
                tmpTable.Format.Font.Size = 8;


                // The label column is 16mm and the first anchor gets 14mm, then each further
                // anchor up to the block size gets 15mm. With 11 anchors per block this is 16 + 14
                // + 10·15 = 180mm.
                column = tmpTable.AddColumn();
                column.Width = "16mm";
                column.Format.Alignment = ParagraphAlignment.Center;
                column = tmpTable.AddColumn();
                column.Width = "14mm";
                column.Format.Alignment = ParagraphAlignment.Center;
                for (int i = 2; i <= Math.Min(sharedMainWindow.mainViewModel.DuebelListe.Count(), anzSubSpalte); i++)
                {
                    column = tmpTable.AddColumn();
                    column.Width = "15mm";
                    column.Format.Alignment = ParagraphAlignment.Center;
                }

                // Number of anchors in the current block. The first block holds the whole list or
                // a full block, whichever is smaller.
                int tmpAnzSubSpalte = Math.Min(sharedMainWindow.mainViewModel.DuebelListe.Count(), anzSubSpalte);
                // Each block writes a spacer row, an anchor-number header row with bottom borders,
                // and five value rows, all with the same number of filled cells. In a shorter last
                // block, the cells beyond tmpAnzSubSpalte stay empty.
                for (int i = 0; i < anzSubZeile; i++)
                {
                    row = tmpTable.AddRow();
                    row.Height = "2mm";
                    row.HeightRule = RowHeightRule.Exactly;

                    indxCol = 0;
                    row = tmpTable.AddRow();
                    // Column 0 holds the row label, and anchor columns start at 1.
                    paragraph = row.Cells[indxCol].AddParagraph();
                    row.Cells[indxCol].Borders.Bottom.Visible = true;
                    indxCol++;
                    paragraph.AddText(PrintLanguage["Anker_Nr"].ToString());
                    for (int j = 1; j <= tmpAnzSubSpalte; j++)
                    {
                        paragraph = row.Cells[indxCol].AddParagraph();
                        row.Cells[indxCol].Borders.Bottom.Visible = true;
                        indxCol++;
                        // Block i and anchor j (counted from 1) map to list index i·anzSubSpalte +
                        // j − 1. With 11 per block, i = 1 and j = 3 give index 13. NEdi, VResdi,
                        // VRdsMi and StatusVdsMi are read with the same index, so they line up
                        // with DuebelListe by position.
                        paragraph.AddText(sharedMainWindow.mainViewModel.DuebelListe[i * anzSubSpalte + j - 1].DuebelNummer.ToString());
                    }

                    row = tmpTable.AddRow();
                    indxCol = 0;
                    paragraph = row.Cells[indxCol].AddParagraph();
                    indxCol++;
                    paragraph.AddText("N");
                    paragraph.AddFormattedText("Ed" + indexCalc, "tief");
                    paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
                    for (int j = 1; j <= tmpAnzSubSpalte; j++)
                    {
                        paragraph = row.Cells[indxCol].AddParagraph();
                        indxCol++;
                        paragraph.AddText(printingEinwirkung.Ergebnis.NEdi[i * anzSubSpalte + j - 1].ToString("0.00"));
                    }

                    row = tmpTable.AddRow();
                    indxCol = 0;
                    paragraph = row.Cells[indxCol].AddParagraph();
                    indxCol++;
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("Ed" + indexCalc, "tief");
                    paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
                    for (int j = 1; j <= tmpAnzSubSpalte; j++)
                    {
                        paragraph = row.Cells[indxCol].AddParagraph();
                        indxCol++;
                        paragraph.AddText(printingEinwirkung.Ergebnis.VResdi[i * anzSubSpalte + j - 1].ToString("0.00"));
                    }

                    row = tmpTable.AddRow();
                    indxCol = 0;
                    paragraph = row.Cells[indxCol].AddParagraph();
                    indxCol++;
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("Rd,s,M" + indexCalc, "tief");
                    paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
                    for (int j = 1; j <= tmpAnzSubSpalte; j++)
                    {
                        paragraph = row.Cells[indxCol].AddParagraph();
                        indxCol++;
                        paragraph.AddText(printingEinwirkung.Ergebnis.VRdsMi[i * anzSubSpalte + j - 1].ToString("0.00"));
                    }

                    row = tmpTable.AddRow();

                    indxCol = 0;
                    paragraph = row.Cells[indxCol].AddParagraph();
                    indxCol++;
                    paragraph.AddText("F");
                    paragraph.AddFormattedText("Rd" + indexCalc, "tief");
                    paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
                    for (int j = 1; j <= tmpAnzSubSpalte; j++)
                    {
                        paragraph = row.Cells[indxCol].AddParagraph();
                        indxCol++;
                        // FRd is a single group value, so the same number repeats in every
                        // anchor's column.
                        paragraph.AddText(printingEinwirkung.Ergebnis.MassgBetonausbruchGesamt.FRd.ToString("0.00"));
                    }

                    row = tmpTable.AddRow();
                    indxCol = 0;
                    paragraph = row.Cells[indxCol].AddParagraph();
                    indxCol++;
                    paragraph.AddFormattedText("b", "Symbol");
                    paragraph.AddFormattedText("V,s,M" + indexCalc, "tief");
                    for (int j = 1; j <= tmpAnzSubSpalte; j++)
                    {
                        paragraph = row.Cells[indxCol].AddParagraph();
                        indxCol++;
                        // Per-anchor utilization. A cell whose value dEquals the governing
                        // StatusVdsM is printed bold, which marks the decisive anchor or anchors.
                        paragraph.AddText(printingEinwirkung.Ergebnis.StatusVdsMi[i * anzSubSpalte + j - 1].ToString("0.000"));
                        if (dEquals(printingEinwirkung.Ergebnis.StatusVdsMi[i * anzSubSpalte + j - 1], printingEinwirkung.Ergebnis.StatusVdsM))
                            paragraph.Format.Font.Bold = true;
                    }

                    // Size of the next block is the number of anchors left after blocks 0 to i,
                    // capped at the block size. For 25 anchors at 11 per block this gives 11 after
                    // block 0 and 3 after block 1.
                    tmpAnzSubSpalte = Math.Min(sharedMainWindow.mainViewModel.DuebelListe.Count() - (i * anzSubSpalte + anzSubSpalte), anzSubSpalte);
                }
            }



            // Keeps the spacer row with every row after it (Rows.Count − 1 following rows), so the
            // whole table moves to the next page instead of splitting.
            firstRow.KeepWith = table.Rows.Count - 1;
        }

        public static void print73_Nachweis_Redundanz(Document document)
        {
            // Same usable-width calculation as in the steel check.
            double SectionWidthPoint = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;

            // Same subscript suffix rule: ",eq" for Id 1, ",fi" for Id 2, and none otherwise.
            String indexCalc = "";
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                indexCalc = ",eq";
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                indexCalc = ",fi";
            }

            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;


            // Column 0 again serves as a converter first. 176mm is what the 1mm gutter, the 35mm
            // label column and seven 20mm columns add up to, and the rest of the section goes to
            // the filler column.
            Column column = table.AddColumn();
            column.Width = "176mm";
            double colWidthSumToBreak = SectionWidthPoint - column.Width.Point;

            column.Width = "15mm";
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn();
            column.Width = "35mm";
            column.Format.Alignment = ParagraphAlignment.Center;

            // Seven 20mm columns make up columns 2 to 8. With the gutter, label and filler columns
            // the table has 10 columns, matching MergeRight = 9 below.
            for (int i = 0; i < 7; i++)
            {
                column = table.AddColumn();
                column.Width = "20mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }
            column = table.AddColumn(colWidthSumToBreak);


            Row row;
            Row firstRow;
            Paragraph paragraph;
            int indxCol;
            Font SymbolFont;

            firstRow = table.AddRow();
            firstRow.Height = "2mm";
            firstRow.HeightRule = RowHeightRule.Exactly;

            // Formula line across all ten columns: FgEd ≤ FEd,lim, and FgEd as the square root of
            // the sum of the three squared force components.
            row = table.AddRow();
            row.Cells[0].MergeRight = 9;
            paragraph = row.Cells[0].AddParagraph();

                paragraph.AddText("F");
                paragraph.AddFormattedText("g", "hoch");
                paragraph.AddFormattedText("Ed" + indexCalc, "tief");
                paragraph.AddText(" ≤ F");
                paragraph.AddFormattedText("Ed,lim" + indexCalc, "tief");
                paragraph.AddSpace(10);
                paragraph.AddText("F");
                paragraph.AddFormattedText("g", "hoch");
                paragraph.AddFormattedText("Ed" + indexCalc, "tief");
                paragraph.AddText(" =  ");
                // The root sign uses a Tahoma Font object instead of a style. Each piece after it
                // is preceded by a mark in the "ueberstrich" style, so a term added under the root
                // needs the same mark before each of its pieces.
                SymbolFont = new Font("Tahoma");
                paragraph.AddFormattedText("√", SymbolFont);
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddText("N");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddFormattedText("z,", "tief");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddFormattedText("E", "tief");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddFormattedText("d", "tief");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddFormattedText("2", "hoch");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddText(" ");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddText("+");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddText(" ");
                paragraph.AddFormattedText("͞", "ueberstrich");              
                paragraph.AddText("V");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddFormattedText("x,", "tief");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddFormattedText("E", "tief");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddFormattedText("d", "tief");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddFormattedText("2", "hoch");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddText(" ");
                paragraph.AddText("+");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddText(" ");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddText("V");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddFormattedText("y,", "tief");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddFormattedText("E", "tief");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddFormattedText("d", "tief");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddFormattedText("2", "hoch");


                // Exact 2mm gap between the formula line and the header row.
                row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;


            // Header row, columns 1 to 4: the number of fastening points in the 35mm column, then
            // FgEd, FEd,lim and the utilization. The value rows below fill the same four columns.
            indxCol = 1;
            row = table.AddRow();
            paragraph = row.Cells[indxCol].AddParagraph();
            row.Cells[indxCol].Borders.Bottom.Visible = true;
            indxCol++;
            paragraph.AddText(PrintLanguage["Anzahl_der_Befestigungspunkte"].ToString());
            paragraph.AddLineBreak();


            paragraph = row.Cells[indxCol].AddParagraph();
            row.Cells[indxCol].Borders.Bottom.Visible = true;
            indxCol++;
            paragraph.AddText("F");
            paragraph.AddFormattedText("g", "hoch");
            paragraph.AddFormattedText("Ed" + indexCalc, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
            // The paragraph for the next header cell is created before its border is set and
            // before indxCol advances. Both use the same indxCol, so it still lands in the
            // following column.
            paragraph = row.Cells[indxCol].AddParagraph();

            row.Cells[indxCol].Borders.Bottom.Visible = true;
            indxCol++;
            paragraph.AddText("F");
            paragraph.AddFormattedText("Ed,lim" + indexCalc, "tief");
            paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
            paragraph = row.Cells[indxCol].AddParagraph();


            row.Cells[indxCol].Borders.Bottom.Visible = true;
            indxCol++;
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("lim" + indexCalc, "tief");

            // Limit mode Id 0 prints two rows with fixed limits: 3.00 kN for n1 ≥ 4 and 2.00 kN
            // for n1 = 3, each with its own utilization. Any other mode prints one row with the
            // computed minimum count Anzahl_n1 and the limit Fedlim.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedRedundantLimit.Id == 0)
            {
                indxCol = 1;
                row = table.AddRow();
                paragraph = row.Cells[indxCol].AddParagraph();
                indxCol++;
                paragraph.AddText("n");
                paragraph.AddFormattedText("1", "tief");
                paragraph.AddText("  ≥  4");

                paragraph = row.Cells[indxCol].AddParagraph();
                indxCol++;
                paragraph.AddText(printingEinwirkung.Ergebnis.FgEd.ToString("0.00"));

                paragraph = row.Cells[indxCol].AddParagraph();
                indxCol++;
                // The 3 kN limit is written as a literal with two decimals, "3.00", not read from
                // the results. StatusFgEd_3kN is the utilization printed next to it.
                paragraph.AddText(3.ToString("0.00"));

                paragraph = row.Cells[indxCol].AddParagraph();
                indxCol++;
                // Same three-place rounding before the comparison with 1 as in the steel check.
                if (Math.Round(printingEinwirkung.Ergebnis.StatusFgEd_3kN, 3, MidpointRounding.AwayFromZero) > 1)
                {
                    paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusFgEd_3kN.ToString("0.000"), "redB");
                }
                else
                {
                    paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusFgEd_3kN.ToString("0.000"), "blackB");
                }

                indxCol = 1;
                row = table.AddRow();
                paragraph = row.Cells[indxCol].AddParagraph();
                indxCol++;
                paragraph.AddText("n");
                paragraph.AddFormattedText("1", "tief");
                paragraph.AddText(" = 3");

                paragraph = row.Cells[indxCol].AddParagraph();
                indxCol++;
                paragraph.AddText(printingEinwirkung.Ergebnis.FgEd.ToString("0.00"));

                paragraph = row.Cells[indxCol].AddParagraph();
                indxCol++;
                // Literal 2 kN limit for the row with exactly three fastening points, paired with
                // StatusFgEd_2kN.
                paragraph.AddText(2.ToString("0.00"));

                paragraph = row.Cells[indxCol].AddParagraph();
                indxCol++;
                if (Math.Round(printingEinwirkung.Ergebnis.StatusFgEd_2kN, 3, MidpointRounding.AwayFromZero) > 1)
                {
                    paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusFgEd_2kN.ToString("0.000"), "redB");
                }
                else
                {
                    paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusFgEd_2kN.ToString("0.000"), "blackB");
                }
            }
            else
            {
                indxCol = 1;
                row = table.AddRow();
                paragraph = row.Cells[indxCol].AddParagraph();
                indxCol++;
                paragraph.AddText("n");
                paragraph.AddFormattedText("1", "tief");
                paragraph.AddText("  ≥  ");
                // In this mode the minimum count comes from Anzahl_n1, and the limit on the same
                // row comes from Fedlim.
                paragraph.AddText(printingEinwirkung.Ergebnis.Anzahl_n1.ToString());

                paragraph = row.Cells[indxCol].AddParagraph();
                indxCol++;
                paragraph.AddText(printingEinwirkung.Ergebnis.FgEd.ToString("0.00"));

                paragraph = row.Cells[indxCol].AddParagraph();
                indxCol++;
                paragraph.AddText(printingEinwirkung.Ergebnis.Fedlim.ToString("0.00"));

                paragraph = row.Cells[indxCol].AddParagraph();
                indxCol++;
                // Only one status, StatusFgEd, is shown in this mode, with the same rounding rule.
                if (Math.Round(printingEinwirkung.Ergebnis.StatusFgEd, 3, MidpointRounding.AwayFromZero) > 1)
                {
                    paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusFgEd.ToString("0.000"), "redB");
                }
                else
                {
                    paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusFgEd.ToString("0.000"), "blackB");
                }
            }
    
            // Keeps the whole redundancy table on one page, as at the end of the steel check.
            firstRow.KeepWith = table.Rows.Count - 1;
        }
    }
}
