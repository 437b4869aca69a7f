/*
 * Builds one MigraDoc table in the document's last section that prints a concrete breakout check
 * under repeated loading. It prints a heading, the check inequality with its resistance formulas,
 * a grid of result values per entry, three grids of input factors and, optionally, one picture per
 * entry. The static method combines the passed Betonausbruch entries with static state of
 * DruckEditor (printingEinwirkung, ivm, sharedMainWindow.mainViewModel, PrintLanguage), so that
 * state must already describe the same calculation before the call. Flags on the selected anchor,
 * the load case and the two boolean parameters choose the formula variants and the optional
 * columns. Each flag is tested once for a header cell and again for the matching value cell, which
 * keeps headers and values in step. Entries whose StatusFd is exactly 0.0 are left out of every
 * per-entry grid.
 */
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using System;
using System.Collections.Generic;
using SharedLib.Models;
using SharedLib.Backend;
using System.Linq;
using System.Windows;
using Image = MigraDocCore.DocumentObjectModel.Shapes.Image;
using Font = MigraDocCore.DocumentObjectModel.Font;
using VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment;




namespace SharedLib.SharedViews
{
    public partial class DruckEditor : Window
    {
        #region Betonausbruch

        /// <summary>
        /// Appends the table and returns nothing. betonausbruch must hold at least one entry,
        /// because Psi_MN_Bedingung, Ccr and Scr are read from index 0. hefStrich switches the
        /// formulas to the primed symbols h'ef, c'cr,N and s'cr,N and adds three columns to the
        /// geometry grid. einzelduebel swaps the bold heading for a plain sentence taken from
        /// PrintLanguage.
        /// </summary>
        public static void print322_Betonausbruch_Dyna(Document document, List<Betonausbruch> betonausbruch, bool hefStrich, bool einzelduebel)
        {

            // Usable line width in points is the page width minus the left and right margins. It
            // sets the width of the last column so the table fills the line, and through width it
            // later sets the picture size.
            double pageWidth = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;
            
            string hefIndex = "";

            // The whole check goes into one table, so KeepTogether and the KeepWith values set
            // further down can hold the blocks together. Borders follow the shared tableVisible
            // flag. The 8 pt font applies to every cell that does not set its own.
            Table table0 = document.LastSection.AddTable();
            table0.Borders.Visible = tableVisible;
            table0.TopPadding = 2;
            table0.BottomPadding = 2;
            table0.Format.Font.Size = 8;
            table0.KeepTogether = true;

            // Column 0 is a 1 mm spacer. All value cells start at index 1, which is why every
            // column cursor in this method starts at 1.
            Column spalteA = table0.AddColumn();
            spalteA.Width = "1mm";
            spalteA.Format.Alignment = ParagraphAlignment.Left;

            // Twelve 15 mm columns (indices 1 to 12) hold the headers and values. The picture rows
            // use them in merged pairs.
            for (int i = 1; i <= 12; i++)
            {
                spalteA = table0.AddColumn();
                spalteA.Width = "15mm";
                spalteA.Format.Alignment = ParagraphAlignment.Center;
            }

            // The last column (index 13) is first set to 181 mm only so that amount can be read in
            // points. 1 mm + 12 × 15 mm = 181 mm is what the other columns take, so width becomes
            // the rest of the usable line. For example, a usable width of 190 mm leaves 9 mm.
            // width is reused later as the picture width passed to getPictureFlaeche.
            spalteA = table0.AddColumn();
            spalteA.Width = "181mm";
            double width = pageWidth - spalteA.Width.Point;
            spalteA.Width = width;


            // A 2 mm spacer row with exact height separates this table from what comes before. It
            // is the first of the two rows left out when the title's KeepWith is computed near the
            // end of the result grid.
            Row rowSpace = table0.AddRow();
            rowSpace.Height = "2mm";
            rowSpace.HeightRule = RowHeightRule.Exactly;

            // The title row spans all 14 columns: cell 0 plus 13 cells merged to its right. The
            // reference to this row is kept so its KeepWith can be set once the result grid is
            // complete.
            Row row = table0.AddRow();
            row.Cells[0].MergeRight = 13;
            row.Height = "8mm";
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            Paragraph paragraph = row.Cells[0].AddParagraph();

            // When einzelduebel is false, the heading is bold. It cites table 2.2 when
            // Property_fatigueBemI is set and chapter 2.3 otherwise. When einzelduebel is true,
            // the heading is a non-bold sentence with its own reference.
            if (!einzelduebel)
            {
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
                {
                    paragraph.AddText(PrintLanguage["Kegelfoermiger_Betonausbruch"].ToString() + " (" + PrintLanguage["EOTA_TR061"].ToString() + " 2020, " + PrintLanguage["Tabelle"].ToString() + " 2.2)");
                }
                else
                {
                    paragraph.AddText(PrintLanguage["Kegelfoermiger_Betonausbruch"].ToString() + " (" + PrintLanguage["EOTA_TR061"].ToString() + " 2020, " + PrintLanguage["Kapitel"].ToString() + " 2.3)");
                }
                paragraph.Format.Font.Bold = true;
            }
            else { paragraph.AddText(PrintLanguage["Betonausbruch_wird_fuer_den_unguenstigsten_Anker_der_Gruppe_nachgewiesen."].ToString() + " (" + PrintLanguage["EN_1992-4+Fachpublikationen"].ToString() + " )"); }

            // The inequality is built from fragments. Letters use the document style "symbol",
            // subscripts use "tief" and superscripts use "hoch", so the printed look depends on
            // those named styles.
            Row row1 = table0.AddRow();
            row1.Cells[0].MergeRight = 13;
            paragraph = row1.Cells[0].AddParagraph();
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Ed,c" + hefIndex, "tief");
            paragraph.AddText(" ≤ ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,c,E,n" + hefIndex, "tief");
            // With Property_fatigueBemI, the inequality is followed by the cycle range for
            // LastZyklus, and a second row defines the resistance for n cycles. Without it, only
            // the ∞ form of the resistance is appended to this same row.
            if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
            {
                paragraph.AddSpace(10);
                // LastZyklus picks a cycle range text from 0 to 8. For example, 5 prints "n ≤ 100
                // 000" and 8 prints "n > 1 000 000". Any other value adds no text. The same value
                // later indexes Av_nfatN when load case Id 3 is printed.
                switch (printingEinwirkung.Ergebnis.LastZyklus)
                {
                    case 8:
                        paragraph.AddText("n > 1 000 000");
                        break;

                    case 7:
                        paragraph.AddText("n ≤ 1 000 000");
                        break;

                    case 6:
                        paragraph.AddText("n ≤ 300 000");
                        break;

                    case 5:
                        paragraph.AddText("n ≤ 100 000");
                        break;

                    case 4:
                        paragraph.AddText("n ≤ 30 000");
                        break;

                    case 3:
                        paragraph.AddText("n ≤ 10 000");
                        break;

                    case 2:
                        paragraph.AddText("n ≤ 3 000");
                        break;

                    case 1:
                        paragraph.AddText("n ≤ 1 000");
                        break;

                    case 0:
                        paragraph.AddText("n = 1");
                        break;
                }

                // Fatigue-only row with three definitions, each separated by 10 spaces. The E,n
                // resistance is the 0,n resistance times (1 − N Elod,c / N Rd,c). The 0,n
                // resistance is the k,c,N,fat,n factor times N Rk,c over the Mc,fat factor. N Rd,c
                // is N Rk,c over the M,c factor.
                row1 = table0.AddRow();
                row1.Cells[0].MergeRight = 13;
                paragraph = row1.Cells[0].AddParagraph();
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("N");
                paragraph.AddFormattedText("Rd,c,E,n", "tief");
                paragraph.AddText(" = ");
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("N");
                paragraph.AddFormattedText("Rd,c,0,n", "tief");
                paragraph.AddText(" · (1 - N");
                paragraph.AddFormattedText("Elod,c", "tief");
                paragraph.AddText(" / ");
                paragraph.AddText("N");
                paragraph.AddFormattedText("Rd,c", "tief");
                paragraph.AddText(" ) ");
                paragraph.AddSpace(10);
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("N");
                paragraph.AddFormattedText("Rd,c,0,n", "tief");
                paragraph.AddText(" = ");
                paragraph.AddFormattedText("h", "symbol");
                paragraph.AddFormattedText("k,c,N,fat,n", "tief");
                paragraph.AddText(" · ");
                paragraph.AddText("N");
                paragraph.AddFormattedText("Rk,c", "tief");
                paragraph.AddText(" / ");
                paragraph.AddFormattedText("g", "symbol");
                paragraph.AddFormattedText("Mc,fat", "tief");
                paragraph.AddSpace(10);
                paragraph.AddText("N");
                paragraph.AddFormattedText("Rd,c", "tief");
                paragraph.AddText(" = ");
                paragraph.AddText("N");
                paragraph.AddFormattedText("Rk,c", "tief");
                paragraph.AddText(" / ");
                paragraph.AddFormattedText("g", "symbol");
                paragraph.AddFormattedText("M,c", "tief");
            }
            else
            {
                // Without Property_fatigueBemI, the one definition uses the factor with subscript
                // k,c,N,fat,∞ and is appended after a 10-space gap on the inequality row.
                paragraph.AddSpace(10);
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("N");
                paragraph.AddFormattedText("Rd,c,E,n", "tief");
                paragraph.AddText(" = ");
                paragraph.AddFormattedText("h", "symbol");
                paragraph.AddFormattedText("k,c,N,fat,∞", "tief");
                paragraph.AddText(" · ");
                paragraph.AddText("N");
                paragraph.AddFormattedText("Rk,c", "tief");
                paragraph.AddText(" / ");
                paragraph.AddFormattedText("g", "symbol");
                paragraph.AddFormattedText("Mc,fat", "tief");
            }

            // N Rk,c is printed as the base value times six factors. They follow the same order as
            // the header columns of the second value grid, so the printed formula can be read
            // column by column.
            row1 = table0.AddRow();
            row1.Cells[0].MergeRight = 13;
            paragraph = row1.Cells[0].AddParagraph();
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,c" + hefIndex, "tief");
            paragraph.AddText(" = N");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk,c" + hefIndex, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("A,N" + hefIndex, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("s,N" + hefIndex, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("re,N" + hefIndex, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("ec,N,x" + hefIndex, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("ec,N,y" + hefIndex, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("M,N" + hefIndex, "tief");

            // Row for the base value N0 Rk,c and the A,N area ratio. The √ is set in Tahoma, and
            // the pieces in style "ueberstrich" draw the bar over f ck.
            row1 = table0.AddRow();
            row1.Cells[0].MergeRight = 13;
            paragraph = row1.Cells[0].AddParagraph();
            paragraph.AddText("N");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk,c" + hefIndex, "tief");
            paragraph.AddText(" = k");
            paragraph.AddFormattedText("1" + hefIndex, "tief");
            paragraph.AddText(" · ");
            // A new Font object is made on each call and given only to the root sign. All other
            // fragments keep the table's 8 pt font settings.
            Font fontSqrt = new Font("Tahoma");
            paragraph.AddFormattedText("√", fontSqrt);
            paragraph.AddFormattedText("͞", "ueberstrich");
            paragraph.AddText("f");
            paragraph.AddFormattedText("͞", "ueberstrich");
            paragraph.AddFormattedText("ck", "tief");
            if (hefIndex != "")
            {
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddFormattedText(hefIndex, "tief");
            }
            paragraph.AddText(" · ");
            // hefStrich chooses h'ef or hef in the base formula. The same flag chooses c' or c in
            // the s,N formula and s' or s in the eccentricity formula, and it adds the h'ef,
            // c'cr,N and s'cr,N columns in the geometry grid.
            if (hefStrich)
            {
                paragraph.AddText("h'");
                paragraph.AddFormattedText("ef" + hefIndex, "tief");
            }
            else
            {
                paragraph.AddText("h");
                paragraph.AddFormattedText("ef", "tief");
            }
            paragraph.AddFormattedText("1.5", "hoch");
            // For load case Id 2, an extra factor is appended to the printed base formula: "0.8
            // hef / 200" when SelectedFws.Id is 4, and "hef / 200" for any other value. This
            // changes only the text. No value cell depends on it.
            if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                if (ivm.SelectedFws.Id == 4)
                {
                    paragraph.AddText(" · 0.8 h");
                }
                else
                {
                    paragraph.AddText(" · h");
                }
                paragraph.AddFormattedText("ef", "tief");
                paragraph.AddText(" / 200");
            }
            paragraph.AddSpace(10);
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("A,N" + hefIndex, "tief");
            paragraph.AddText(" = A");
            paragraph.AddFormattedText("c,N" + hefIndex, "tief");
            paragraph.AddText(" / A");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("c,N" + hefIndex, "tief");


            // faktorSN becomes true as soon as any entry has CMin below CcrStrich. For example,
            // CMin 80 and CcrStrich 150 in one entry are enough. It chooses between the 0.7 + 0.3
            // c/ccr formula and a plain 1.0, and it adds the c column in the geometry grid.
            // CcrStrich is compared even when hefStrich is false. An empty list leaves it false.
            bool faktorSN = false;
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                if (betonausbruch[i].CMin < betonausbruch[i].CcrStrich)
                {
                    faktorSN = true;
                    break;
                }
            }

            if (faktorSN)
            {
                paragraph.AddSpace(10);
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("s,N" + hefIndex, "tief");
                paragraph.AddText(" = 0.7 + 0.3 c");

                if (hefStrich)
                {
                    paragraph.AddText(" / c'");
                }
                else
                {
                    paragraph.AddText(" / c");
                }
                paragraph.AddFormattedText("cr,N" + hefIndex, "tief");
                paragraph.AddText(" ≤ 1.0");
            }
            else
            {
                paragraph.AddSpace(10);
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("s,N" + hefIndex, "tief");
                paragraph.AddText(" = 1.0");
            }


            // The re,N factor prints as 1.0 when SelectedFlaechenbewehrung.Id is 0 or SelectedHef
            // is at least 100. Otherwise it prints as 0.5 + hef/200 ≤ 1.0; for hef 60 that formula
            // gives 0.5 + 0.3 = 0.8.
            if (ivm.SelectedFlaechenbewehrung.Id == 0 || sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef >= 100)
            {
                paragraph.AddSpace(10);
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("re,N" + hefIndex, "tief");
                paragraph.AddText(" = 1.0");
            }
            else
            {
                paragraph.AddSpace(10);
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("re,N", "tief");
                paragraph.AddText(" = 0.5 + h");
                paragraph.AddFormattedText("ef", "tief");
                paragraph.AddText(" / 200 ≤ 1.0");
            }

            // A single row covers both eccentricity factors with the subscript x(y). The divisor
            // is s' or s depending on hefStrich, and the result is capped at 1.0.
            row1 = table0.AddRow();
            row1.Cells[0].MergeRight = 13;
            paragraph = row1.Cells[0].AddParagraph();
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("ec,N,x(y)" + hefIndex, "tief");
            paragraph.AddText(" = 1.0 / (1 + 2 e");
            paragraph.AddFormattedText("N,x(y)" + hefIndex, "tief");
            if (hefStrich)
            {
                paragraph.AddText(" / s'");
            }
            else
            {
                paragraph.AddText(" / s");
            }
            paragraph.AddFormattedText("cr,N" + hefIndex, "tief");
            paragraph.AddText(")");
            paragraph.AddText(" ≤ 1.0");


            // The condition is read from the first entry only, and the list indexer throws
            // ArgumentOutOfRangeException when the list is empty. Values 1 to 4 all print the M,N
            // factor as 1.0. Every other value, 0 included, prints 2 − z / 1.5 hef ≥ 1.0. Only the
            // value 0 also adds the C Ed and z columns to the last grid.
            switch (betonausbruch[0].Psi_MN_Bedingung)
            {
                case 1:
                    paragraph.AddSpace(10);
                    paragraph.AddFormattedText("y", "symbol");
                    paragraph.AddFormattedText("M,N" + hefIndex, "tief");
                    paragraph.AddText(" = 1.0");
                    break;

                case 2:
                    paragraph.AddSpace(10);
                    paragraph.AddFormattedText("y", "symbol");
                    paragraph.AddFormattedText("M,N" + hefIndex, "tief");
                    paragraph.AddText(" = 1.0");
                    break;

                case 3:
                    paragraph.AddSpace(10);
                    paragraph.AddFormattedText("y", "symbol");
                    paragraph.AddFormattedText("M,N" + hefIndex, "tief");
                    paragraph.AddText(" = 1.0");
                    break;

                case 4:
                    paragraph.AddSpace(10);
                    paragraph.AddFormattedText("y", "symbol");
                    paragraph.AddFormattedText("M,N" + hefIndex, "tief");
                    paragraph.AddText(" = 1.0");
                    break;


                default:
                    paragraph.AddSpace(10);
                    paragraph.AddFormattedText("y", "symbol");
                    paragraph.AddFormattedText("M,N" + hefIndex, "tief");
                    paragraph.AddText(" = 2 - z");
                    if (hefIndex != "")
                    {
                        paragraph.AddFormattedText(hefIndex, "tief");
                    }
                    paragraph.AddText(" / 1.5 h");
                    paragraph.AddFormattedText("ef", "tief");
                    paragraph.AddText(" ≥ 1.0");
                    break;

            }


            // A 2 mm spacer, then the header row of the result grid. column1 is a cursor that
            // moves one cell per header. The value loop below repeats the same conditions in the
            // same order, so each value lands under its own header.
            row1 = table0.AddRow();
            row1.Height = "2mm";
            row1.HeightRule = RowHeightRule.Exactly;

            row1 = table0.AddRow();

            int column1 = 1;

            // With more than one anchor in DuebelListe, the Gruppe and Anker_Nr columns come
            // first. With a single anchor they are left out, and every following column moves two
            // cells to the left in both the header and the value rows.
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph = row1.Cells[column1].AddParagraph();
                row1.Cells[column1].Borders.Bottom.Visible = true;
                column1++;
                paragraph.AddText(PrintLanguage["Gruppe"].ToString());

                paragraph = row1.Cells[column1].AddParagraph();
                row1.Cells[column1].Borders.Bottom.Visible = true;
                column1++;
                paragraph.AddText(PrintLanguage["Anker_Nr"].ToString());
            }

            paragraph = row1.Cells[column1].AddParagraph();
            row1.Cells[column1].Borders.Bottom.Visible = true;
            column1++;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Ed,c" + hefIndex, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");

            paragraph = row1.Cells[column1].AddParagraph();
            row1.Cells[column1].Borders.Bottom.Visible = true;
            column1++;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,c,E,n" + hefIndex, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");

            // Three fatigue-only columns: the 0,n resistance, N Elod,c and N Rd,c. The value rows
            // add the same three cells under the same Property_fatigueBemI test.
            if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
            {
                paragraph = row1.Cells[column1].AddParagraph();
                row1.Cells[column1].Borders.Bottom.Visible = true;
                column1++;
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("N");
                paragraph.AddFormattedText("Rd,c,0,n" + hefIndex, "tief");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");

                paragraph = row1.Cells[column1].AddParagraph();
                row1.Cells[column1].Borders.Bottom.Visible = true;
                column1++;
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("N");
                paragraph.AddFormattedText("Elod,c" + hefIndex, "tief");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");

                paragraph = row1.Cells[column1].AddParagraph();
                row1.Cells[column1].Borders.Bottom.Visible = true;
                column1++;
                paragraph.AddText("N");
                paragraph.AddFormattedText("Rd,c" + hefIndex, "tief");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            }

            paragraph = row1.Cells[column1].AddParagraph();
            row1.Cells[column1].Borders.Bottom.Visible = true;
            column1++;
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,c" + hefIndex, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");

            // This header cell stacks two symbols with a line break, M,c and M,c,fat. Each value
            // row below prints Ergebnis.GammaMc in it, the same value for every entry.
            paragraph = row1.Cells[column1].AddParagraph();
            row1.Cells[column1].Borders.Bottom.Visible = true;
            column1++;
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("M,c" + hefIndex, "tief");
            paragraph.AddLineBreak();
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("M,c,fat" + hefIndex, "tief");

            paragraph = row1.Cells[column1].AddParagraph();
            row1.Cells[column1].Borders.Bottom.Visible = true;
            column1++;
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("N,c" + hefIndex, "tief");

            // Collects the positions of entries whose anchor list has more than four anchors but
            // not all of them. Those lists are too long for a cell and are printed in a footnote
            // row after the grid.
            List<int> listRowPayReference = new List<int>();

            // Reorders only when there is one entry per anchor. Each entry moves to the slot equal
            // to the Id of its first anchor, so an entry whose DuebelGruppe[0].Id is 2 lands in
            // slot 2. The Ids must lie between 0 and Count − 1, or the list indexer throws.
            // Assigning the new list to the parameter leaves the caller's list as it was.
            List<Betonausbruch> betonausbruchListe = new List<Betonausbruch>();
            if (betonausbruch.Count() == sharedMainWindow.mainViewModel.DuebelListe.Count()) // Spalten sortieren, für den sehr unglücklichen Fall, dass die Anker nicht in der Reihenfolge von 0-4 angeordnet sind
            {
                for (int i = 0; i < betonausbruch.Count(); i++)
                {
                    betonausbruchListe.Add(new Betonausbruch());
                }

                for (int i = 0; i < betonausbruch.Count(); i++)
                {
                    int index = betonausbruch[i].DuebelGruppe[0].Id;
                    {
                        betonausbruchListe[index] = betonausbruch[i];
                    }
                }

                betonausbruch = betonausbruchListe;
            }

            // One value row per entry whose StatusFd is not exactly 0.0. The group number printed
            // is i + 1 of the entry's position after any reordering. A skipped entry therefore
            // leaves a gap in the numbering, for example 1, 3.
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                if (!betonausbruch[i].StatusFd.Equals(0.0))
                {
                    row1 = table0.AddRow();

                    int column = 1;

                    if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
                    {
                        paragraph = row1.Cells[column].AddParagraph();
                        column++;
                        paragraph.AddText((i + 1).ToString());

                        paragraph = row1.Cells[column].AddParagraph();
                        column++;
                        // If a group holds every anchor and there are more than four, the cell
                        // shows the range, for example "1 - 6". Any other group of more than four
                        // shows a superscript marker such as "3)" and is recorded for the
                        // footnote. Groups of up to four list their anchor numbers, for example
                        // "1, 2, 4".
                        if (betonausbruch[i].DuebelGruppe.Count().Equals(sharedMainWindow.mainViewModel.DuebelListe.Count()) && sharedMainWindow.mainViewModel.DuebelListe.Count() > 4)
                        {
                            paragraph.AddText("1 - " + sharedMainWindow.mainViewModel.DuebelListe.Count());
                        }
                        else if (betonausbruch[i].DuebelGruppe.Count() > 4)
                        {
                            paragraph.AddFormattedText((i + 1) + ")", "hoch");
                            listRowPayReference.Add(i);
                        }
                        else
                        {

                            // The anchor numbers come out in Id order, not in stored order.
                            // ElementAt reads the m-th item of that sorted sequence.
                            var DuebelGruppeSorted = betonausbruch[i].DuebelGruppe.OrderBy(t => t.Id);
                            for (int m = 0; m < betonausbruch[i].DuebelGruppe.Count(); m++)
                            {
                                paragraph.AddText(DuebelGruppeSorted.ElementAt(m).DuebelNummer.ToString());
                                if (m < betonausbruch[i].DuebelGruppe.Count() - 1)
                                {
                                    paragraph.AddText(", ");
                                }
                            }
                        }
                    }

                    // Forces and resistances are printed with two decimals. StatusFd is printed
                    // with three.
                    paragraph = row1.Cells[column].AddParagraph();
                    column++;
                    paragraph.AddText(betonausbruch[i].FgEd.ToString("0.00"));

                    paragraph = row1.Cells[column].AddParagraph();
                    column++;
                    paragraph.AddText(betonausbruch[i].DFRdcEn.ToString("0.00"));

                    if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
                    {
                        paragraph = row1.Cells[column].AddParagraph();
                        column++;
                        paragraph.AddText(betonausbruch[i].DFRdc0n.ToString("0.00"));

                        paragraph = row1.Cells[column].AddParagraph();
                        column++;
                        paragraph.AddText(betonausbruch[i].FgElod.ToString("0.00"));

                        paragraph = row1.Cells[column].AddParagraph();
                        column++;
                        paragraph.AddText(betonausbruch[i].FRd.ToString("0.00"));
                    }

                    paragraph = row1.Cells[column].AddParagraph();
                    column++;
                    paragraph.AddText(betonausbruch[i].FRk.ToString("0.00"));

                    paragraph = row1.Cells[column].AddParagraph();
                    column++;
                    paragraph.AddText(printingEinwirkung.Ergebnis.GammaMc.ToString("0.00"));

                    paragraph = row1.Cells[column].AddParagraph();
                    column++;
                    paragraph.AddText(betonausbruch[i].StatusFd.ToString("0.000"));

                    // The StatusFd cell is made bold when dEquals matches it with the StatusFd of
                    // Ergebnis.MassgBetonausbruchGesamt. If several entries match, each of them is
                    // bold.
                    if (dEquals(printingEinwirkung.Ergebnis.MassgBetonausbruchGesamt.StatusFd, betonausbruch[i].StatusFd))
                    {
                        paragraph.Format.Font.Bold = true;
                    }
                }
            }
            // The footnote row spans cells 0 to 12. For each recorded entry it prints the marker,
            // the Anker_Nr label and the anchor numbers in Id order, for example "3) … 1, 2, 5, 6,
            // 7", with a tab between entries. The list is cleared afterwards.
            if (listRowPayReference.Count() > 0)
            {
                row1 = table0.AddRow();
                row1.Cells[0].MergeRight = 12;
                paragraph = row1.Cells[0].AddParagraph();
                for (int i = 0; i < listRowPayReference.Count(); i++)
                {
                    paragraph.AddFormattedText((listRowPayReference[i] + 1) + ") ", "hoch");
                    paragraph.AddText(PrintLanguage["Anker_Nr"].ToString() + " ");
                    var DuebelGruppeSorted = betonausbruch[listRowPayReference[i]].DuebelGruppe.OrderBy(t => t.Id);
                    for (int m = 0; m < betonausbruch[listRowPayReference[i]].DuebelGruppe.Count(); m++)
                    {
                        paragraph.AddText(DuebelGruppeSorted.ElementAt(m).DuebelNummer.ToString());
                        if (m < betonausbruch[listRowPayReference[i]].DuebelGruppe.Count() - 1)
                        {
                            paragraph.AddText(", ");
                        }
                    }
                    paragraph.AddTab();
                }
                listRowPayReference.Clear();
            }

            // The title row keeps with every row added after it so far. That is the total minus
            // the leading spacer and the title itself, so with 12 rows it keeps with the next 10.
            // This moves the heading, formulas and result grid to a new page as one unit.
            row.KeepWith = table0.Rows.Count - 2;


            // Second value grid: the base resistance and the six factors of the N Rk,c formula for
            // each printed entry, in the same order as that formula.
            Row rowSpace2 = table0.AddRow();
            rowSpace2.Height = "2mm";
            rowSpace2.HeightRule = RowHeightRule.Exactly;

            column1 = 1;

            Row firstRow2 = table0.AddRow();

            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph = firstRow2.Cells[column1].AddParagraph();
                firstRow2.Cells[column1].Borders.Bottom.Visible = true;
                column1++;
                paragraph.AddText(PrintLanguage["Gruppe"].ToString());
            }

            paragraph = firstRow2.Cells[column1].AddParagraph();
            firstRow2.Cells[column1].Borders.Bottom.Visible = true;
            column1++;
            paragraph.AddText("N");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk,c" + hefIndex, "tief");
            paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");

            paragraph = firstRow2.Cells[column1].AddParagraph();
            firstRow2.Cells[column1].Borders.Bottom.Visible = true;
            column1++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("A,N" + hefIndex, "tief");

            paragraph = firstRow2.Cells[column1].AddParagraph();
            firstRow2.Cells[column1].Borders.Bottom.Visible = true;
            column1++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("s,N" + hefIndex, "tief");

            paragraph = firstRow2.Cells[column1].AddParagraph();
            firstRow2.Cells[column1].Borders.Bottom.Visible = true;
            column1++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("re,N" + hefIndex, "tief");

            paragraph = firstRow2.Cells[column1].AddParagraph();
            firstRow2.Cells[column1].Borders.Bottom.Visible = true;
            column1++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("ec,N,x" + hefIndex, "tief");

            paragraph = firstRow2.Cells[column1].AddParagraph();
            firstRow2.Cells[column1].Borders.Bottom.Visible = true;
            column1++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("ec,N,y" + hefIndex, "tief");

            paragraph = firstRow2.Cells[column1].AddParagraph();
            firstRow2.Cells[column1].Borders.Bottom.Visible = true;
            column1++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("M,N" + hefIndex, "tief");

            // Load case Id 1 adds the eq,N,c column. If SelectedSeismLeistungskat.Id is also 2,
            // two more columns are added for N,req and N,eq(DLS). Their values come from Ergebnis
            // and the selected anchor and are the same in every row.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph = firstRow2.Cells[column1].AddParagraph();
                firstRow2.Cells[column1].Borders.Bottom.Visible = true;
                column1++;
                paragraph.AddFormattedText("a", "symbol");
                paragraph.AddFormattedText("eq,N,c", "tief");

                if (ivm.SelectedSeismLeistungskat.Id == 2)
                {
                    paragraph = firstRow2.Cells[column1].AddParagraph();
                    firstRow2.Cells[column1].Borders.Bottom.Visible = true;
                    column1++;
                    paragraph.AddFormattedText("d", "symbol");
                    paragraph.AddFormattedText("N,req", "tief");

                    paragraph = firstRow2.Cells[column1].AddParagraph();
                    firstRow2.Cells[column1].Borders.Bottom.Visible = true;
                    column1++;
                    paragraph.AddFormattedText("d", "symbol");
                    paragraph.AddFormattedText("N,eq(DLS)", "tief");
                }
            }


            // rowShadowEnd2 starts at 1 to count the header row and grows by one for each printed
            // entry. The spacer's KeepWith therefore covers the header and all value rows: three
            // printed entries give 4.
            int rowShadowEnd2 = 1;
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                if (!betonausbruch[i].StatusFd.Equals(0.0))
                {
                    column1 = 1;

                    Row shadowRow = table0.AddRow();
                    rowShadowEnd2++;

                    if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
                    {
                        paragraph = shadowRow.Cells[column1].AddParagraph();
                        column1++;
                        paragraph.AddText((i + 1).ToString());
                    }

                    paragraph = shadowRow.Cells[column1].AddParagraph();
                    column1++;
                    paragraph.AddText(betonausbruch[i].F0Rk.ToString("0.00"));

                    paragraph = shadowRow.Cells[column1].AddParagraph();
                    column1++;
                    paragraph.AddText(betonausbruch[i].Psi_A.ToString("0.00"));

                    paragraph = shadowRow.Cells[column1].AddParagraph();
                    column1++;
                    paragraph.AddText(betonausbruch[i].Psi_s.ToString("0.00"));

                    paragraph = shadowRow.Cells[column1].AddParagraph();
                    column1++;
                    paragraph.AddText(betonausbruch[i].Psi_re.ToString("0.00"));

                    paragraph = shadowRow.Cells[column1].AddParagraph();
                    column1++;
                    paragraph.AddText(betonausbruch[i].Psi_ecx.ToString("0.00"));

                    paragraph = shadowRow.Cells[column1].AddParagraph();
                    column1++;
                    paragraph.AddText(betonausbruch[i].Psi_ecy.ToString("0.00"));

                    paragraph = shadowRow.Cells[column1].AddParagraph();
                    column1++;
                    paragraph.AddText(betonausbruch[i].Psi_MN.ToString("0.00"));

                    if (printingEinwirkung.SelectedEinwirkung.Id == 1)
                    {
                        paragraph = shadowRow.Cells[column1].AddParagraph();
                        column1++;
                        paragraph.AddText(printingEinwirkung.Ergebnis.AlphaEqNc.ToString("0.00"));

                        if (ivm.SelectedSeismLeistungskat.Id == 2)
                        {
                            paragraph = shadowRow.Cells[column1].AddParagraph();
                            column1++;
                            paragraph.AddText(printingEinwirkung.Ergebnis.DeltaN.ToString("0.00"));

                            paragraph = shadowRow.Cells[column1].AddParagraph();
                            column1++;
                            paragraph.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_deltaNeq.ToString("0.00"));
                        }
                    }
                }
            }

            rowSpace2.KeepWith = rowShadowEnd2;

            // Third grid: the areas, edge distance, eccentricities and, with hefStrich, the primed
            // geometry of each printed entry.
            Row rowSpace52 = table0.AddRow();
            rowSpace52.Height = "2mm";
            rowSpace52.HeightRule = RowHeightRule.Exactly;

            column1 = 1;

            Row fourthRow2 = table0.AddRow();

            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph = fourthRow2.Cells[column1].AddParagraph();
                fourthRow2.Cells[column1].Borders.Bottom.Visible = true;
                column1++;
                paragraph.AddText(PrintLanguage["Gruppe"].ToString());
            }

            paragraph = fourthRow2.Cells[column1].AddParagraph();
            fourthRow2.Cells[column1].Borders.Bottom.Visible = true;
            column1++;
            paragraph.AddText("A");
            paragraph.AddFormattedText("c,N" + hefIndex, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm2"].ToString() + "]");

            paragraph = fourthRow2.Cells[column1].AddParagraph();
            fourthRow2.Cells[column1].Borders.Bottom.Visible = true;
            column1++;
            paragraph.AddText("A");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("c,N" + hefIndex, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm2"].ToString() + "]");

            // The c column appears only when faktorSN is set. The value rows test the same flag,
            // so CMin stays under this header.
            if (faktorSN)
            {
                paragraph = fourthRow2.Cells[column1].AddParagraph();
                fourthRow2.Cells[column1].Borders.Bottom.Visible = true;
                column1++;
                paragraph.AddText("c");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            }

            paragraph = fourthRow2.Cells[column1].AddParagraph();
            fourthRow2.Cells[column1].Borders.Bottom.Visible = true;
            column1++;
            paragraph.AddText("e");
            paragraph.AddFormattedText("N,x" + hefIndex, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");

            paragraph = fourthRow2.Cells[column1].AddParagraph();
            fourthRow2.Cells[column1].Borders.Bottom.Visible = true;
            column1++;
            paragraph.AddText("e");
            paragraph.AddFormattedText("N,y" + hefIndex, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");

            if (hefStrich)
            {
                paragraph = fourthRow2.Cells[column1].AddParagraph();
                fourthRow2.Cells[column1].Borders.Bottom.Visible = true;
                column1++;
                paragraph.AddText("h'");
                paragraph.AddFormattedText("ef" + hefIndex, "tief");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");

                paragraph = fourthRow2.Cells[column1].AddParagraph();
                fourthRow2.Cells[column1].Borders.Bottom.Visible = true;
                column1++;
                paragraph.AddText("c'");
                paragraph.AddFormattedText("cr,N" + hefIndex, "tief");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");

                paragraph = fourthRow2.Cells[column1].AddParagraph();
                fourthRow2.Cells[column1].Borders.Bottom.Visible = true;
                column1++;
                paragraph.AddText("s'");
                paragraph.AddFormattedText("cr,N" + hefIndex, "tief");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            }


            // Same counting as rowShadowEnd2: 1 for the header plus one per printed entry, used
            // for the KeepWith of rowSpace52.
            int rowShadowEnd4 = 1;
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                if (!betonausbruch[i].StatusFd.Equals(0.0))
                {
                    column1 = 1;

                    Row shadowRow = table0.AddRow();
                    rowShadowEnd4++;

                    if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
                    {
                        paragraph = shadowRow.Cells[column1].AddParagraph();
                        column1++;
                        paragraph.AddText((i + 1).ToString());
                    }

                    paragraph = shadowRow.Cells[column1].AddParagraph();
                    column1++;
                    // AN and A0N are first rounded to one decimal and then printed with no
                    // decimals, in mm² as the header states.
                    paragraph.AddText(Math.Round(betonausbruch[i].AN, 1).ToString("0"));

                    paragraph = shadowRow.Cells[column1].AddParagraph();
                    column1++;
                    paragraph.AddText(Math.Round(betonausbruch[i].A0N, 1).ToString("0"));

                    if (faktorSN)
                    {
                        paragraph = shadowRow.Cells[column1].AddParagraph();
                        column1++;
                        paragraph.AddText(betonausbruch[i].CMin.ToString("0.0"));
                    }

                    paragraph = shadowRow.Cells[column1].AddParagraph();
                    column1++;
                    paragraph.AddText(betonausbruch[i].Dist_ex.ToString("0.0"));

                    paragraph = shadowRow.Cells[column1].AddParagraph();
                    column1++;
                    paragraph.AddText(betonausbruch[i].Dist_ey.ToString("0.0"));

                    // HefStrich uses "0.#", so 85 prints as "85" and 85.5 as "85.5". CcrStrich and
                    // ScrStrich always print one decimal.
                    if (hefStrich)
                    {
                        paragraph = shadowRow.Cells[column1].AddParagraph();
                        column1++;
                        paragraph.AddText(betonausbruch[i].HefStrich.ToString("0.#"));

                        paragraph = shadowRow.Cells[column1].AddParagraph();
                        column1++;
                        paragraph.AddText(betonausbruch[i].CcrStrich.ToString("0.0"));

                        paragraph = shadowRow.Cells[column1].AddParagraph();
                        column1++;
                        paragraph.AddText(betonausbruch[i].ScrStrich.ToString("0.0"));
                    }
                }
            }

            rowSpace52.KeepWith = rowShadowEnd4;

            // Last grid: values shared by all entries, printed in one data row, plus optional
            // picture rows below it.
            Row rowSpace53 = table0.AddRow();
            rowSpace53.Height = "2mm";
            rowSpace53.HeightRule = RowHeightRule.Exactly;

            column1 = 1;

            Row fifthRow2 = table0.AddRow();

            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph = fifthRow2.Cells[column1].AddParagraph();
                fifthRow2.Cells[column1].Borders.Bottom.Visible = true;
                column1++;
                paragraph.AddText(PrintLanguage["Gruppe"].ToString());

            }
            paragraph = fifthRow2.Cells[column1].AddParagraph();
            fifthRow2.Cells[column1].Borders.Bottom.Visible = true;
            column1++;
            paragraph.AddText("k");
            paragraph.AddFormattedText("1" + hefIndex, "tief");

            paragraph = fifthRow2.Cells[column1].AddParagraph();
            fifthRow2.Cells[column1].Borders.Bottom.Visible = true;
            column1++;
            paragraph.AddText("f");
            paragraph.AddFormattedText("ck" + hefIndex, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["Nmm2"].ToString() + "]");

            paragraph = fifthRow2.Cells[column1].AddParagraph();
            fifthRow2.Cells[column1].Borders.Bottom.Visible = true;
            column1++;
            paragraph.AddText("h");
            paragraph.AddFormattedText("ef", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");

            paragraph = fifthRow2.Cells[column1].AddParagraph();
            fifthRow2.Cells[column1].Borders.Bottom.Visible = true;
            column1++;
            paragraph.AddText("c");
            paragraph.AddFormattedText("cr,N" + hefIndex, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");

            paragraph = fifthRow2.Cells[column1].AddParagraph();
            fifthRow2.Cells[column1].Borders.Bottom.Visible = true;
            column1++;
            paragraph.AddText("s");
            paragraph.AddFormattedText("cr,N" + hefIndex, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");

            // C Ed and z are shown only when the first entry's Psi_MN_Bedingung is 0. The value
            // row tests the same condition, so both cells line up.
            if (betonausbruch[0].Psi_MN_Bedingung == 0)
            {
                paragraph = fifthRow2.Cells[column1].AddParagraph();
                fifthRow2.Cells[column1].Borders.Bottom.Visible = true;
                column1++;
                paragraph.AddText("C");
                paragraph.AddFormattedText("Ed" + hefIndex, "tief");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");

                paragraph = fifthRow2.Cells[column1].AddParagraph();
                fifthRow2.Cells[column1].Borders.Bottom.Visible = true;
                column1++;
                paragraph.AddText("z");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            }

            // Load case Id 3 adds the fatigue factor column. Its subscript ends in n with
            // Property_fatigueBemI and in ∞ without it. Its value is Av_nfatN at index LastZyklus
            // in either case.
            if (printingEinwirkung.SelectedEinwirkung.Id == 3)
            {
                paragraph = fifthRow2.Cells[column1].AddParagraph();
                fifthRow2.Cells[column1].Borders.Bottom.Visible = true;
                column1++;
                paragraph.AddFormattedText("h", "symbol");
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
                {
                    paragraph.AddFormattedText("k,c,N,fat,n" + hefIndex, "tief");
                }
                else
                {
                    paragraph.AddFormattedText("k,c,N,fat,∞" + hefIndex, "tief");
                }
            }


            // rowShadowEnd10 starts at 1 for the header. It then counts the single value row and
            // every spacer and picture row added below, so rowSpace53 keeps with all of them.
            int rowShadowEnd10 = 1;

            column1 = 1;

            Row shadowRow10 = table0.AddRow();
            rowShadowEnd10++;

            // The group cell covers every position in betonausbruch, including entries skipped
            // above. More than four entries print as a range, for example "1 - 5". Up to four are
            // listed, for example "1, 2, 3".
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph = shadowRow10.Cells[column1].AddParagraph();
                column1++;
                if (betonausbruch.Count() > 4)
                {
                    paragraph.AddText("1 - " + betonausbruch.Count());
                }
                else
                {
                    for (int j = 0; j < betonausbruch.Count(); j++)
                    {
                        paragraph.AddText((j + 1).ToString());
                        if (j < betonausbruch.Count() - 1)
                        {
                            paragraph.AddText(", ");
                        }
                    }
                }

            }

            // k1, fck and hef come from the shared result and the selected anchor, not from the
            // entries. Each keeps its own format.
            paragraph = shadowRow10.Cells[column1].AddParagraph();
            column1++;
            paragraph.AddText(printingEinwirkung.Ergebnis.K1.ToString("0.0"));

            paragraph = shadowRow10.Cells[column1].AddParagraph();
            column1++;
            paragraph.AddText(printingEinwirkung.Ergebnis.Fck.ToString("0.#"));

            paragraph = shadowRow10.Cells[column1].AddParagraph();
            column1++;
            paragraph.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef.ToString("0.#"));


            // ccr,N and scr,N are taken from the first entry only and printed once for all
            // entries.
            paragraph = shadowRow10.Cells[column1].AddParagraph();
            column1++;
            paragraph.AddText(betonausbruch[0].Ccr.ToString("0.0"));

            paragraph = shadowRow10.Cells[column1].AddParagraph();
            column1++;
            paragraph.AddText(betonausbruch[0].Scr.ToString("0.0"));

            if (betonausbruch[0].Psi_MN_Bedingung == 0)
            {
                paragraph = shadowRow10.Cells[column1].AddParagraph();
                column1++;
                paragraph.AddText(printingEinwirkung.Ergebnis.SummeDrucklast.ToString("0.00"));

                paragraph = shadowRow10.Cells[column1].AddParagraph();
                column1++;
                paragraph.AddText(printingEinwirkung.Ergebnis.DistanzZugDruckpunkt.ToString("0.0"));
            }


            if (printingEinwirkung.SelectedEinwirkung.Id == 3)
            {
                paragraph = shadowRow10.Cells[column1].AddParagraph();
                column1++;
                // Av_nfatN is indexed by LastZyklus, so that value must be a valid index of the
                // array.
                paragraph.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_nfatN[printingEinwirkung.Ergebnis.LastZyklus].ToString("0.000"));
            }

            // Pictures are added only when SelectedLaengeAusdruck.Id is 2. A 2 mm spacer row comes
            // first, then rows of pictures, each picture spanning two merged cells.
            if (sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
            {
                shadowRow10 = table0.AddRow();
                rowShadowEnd10++;

                shadowRow10.Height = "2mm";
                shadowRow10.HeightRule = RowHeightRule.Exactly;

                shadowRow10 = table0.AddRow();
                rowShadowEnd10++;

                // Each entry's picture goes to cell x1 = (i2 − rowSTart) × 2 + 1, giving cells 1,
                // 3, 5, 7, 9 and 11, which is six per row. Index 6 gives 13 > 11, so a new row
                // starts with rowSTart = 6 and x1 = 1. x1 is based on the index, so a skipped
                // entry leaves its slot empty.
                int rowSTart = 0;
                int x1 = 0;
                for (int i2 = 0; i2 < betonausbruch.Count(); i2++)
                {
                    if (!betonausbruch[i2].StatusFd.Equals(0.0))
                    {
                        x1 = ((i2 - rowSTart) * 2 + 1);
                        if (x1 > 11)
                        {
                            rowSTart = i2;

                            shadowRow10 = table0.AddRow();
                            rowShadowEnd10++;

                            x1 = ((i2 - rowSTart) * 2 + 1);
                        }
                        shadowRow10.Cells[x1].MergeRight = 1;
                        // rcMax is the picture height in points. It is 132 for up to three anchors
                        // and 96 + 12 per anchor above that, so 5 anchors give 156. It is passed
                        // to getPictureFlaeche and later limits the image height.
                        double rcMax = 132;
                        if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 3)
                        {
                            rcMax = 96 + sharedMainWindow.mainViewModel.DuebelListe.Count() * 12;
                        }
                        shadowRow10.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
                        paragraph = shadowRow10.Cells[x1].AddParagraph();


                        // 30 mm in points, about 85 pt. width1 − 20 (about 65 pt) is the image
                        // width used when the width is the limiting side.
                        double width1 = ((MigraDocCore.DocumentObjectModel.Unit)"30mm").Point;
                        // The picture is made at the width of the last column minus 20 and
                        // embedded from memory, so no file is needed at print time.
                        Image image1 = BildInRenderDpi(paragraph.AddImage, getPictureFlaeche(0, width - 20, rcMax, betonausbruch[i2].PathFlaechen, false));
                        // Width-to-height ratio of the plate from DimxText and DimyText. For plate
                        // Id 60000 it is set to 1 so the image is treated as square.
                        double verhaeltnisX = ivm.DimxText / ivm.DimyText;

                        if (ivm.SelectedAnkerPlatte.Id == 60000)
                        {
                            verhaeltnisX = 1;
                        }

                        // For plate Ids above 0 other than 30000, the plate ratio is compared with
                        // the box ratio (width1 − 20) / rcMax, about 65 / 132 ≈ 0.49. A 300 × 150
                        // plate has ratio 2, so its width is fixed at about 65 pt. Narrower plates
                        // get their height fixed at rcMax, and LockAspectRatio scales the other
                        // side. Other Ids keep the size set by BildInRenderDpi.
                        if (ivm.SelectedAnkerPlatte.Id != 30000 && ivm.SelectedAnkerPlatte.Id > 0)
                        {
                            if (verhaeltnisX > ((width1 - 20) / rcMax))
                            {
                                image1.Width = width1 - 20;
                            }
                            else
                            {
                                image1.Height = rcMax;
                            }
                            image1.LockAspectRatio = true;
                        }
                    }
                }
            }
            // The spacer above the last grid keeps with the header, the value row and all picture
            // rows, so that block is not split across pages.
            rowSpace53.KeepWith = rowShadowEnd10;
        }

        #endregion Betonausbruch
    }
}
