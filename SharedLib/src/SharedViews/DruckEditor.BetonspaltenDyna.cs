/*
 * Writes the concrete-splitting check ("Betonspalten") into the last section of a MigraDoc
 * document as one 14-column table. The table starts with a heading, then formula rows whose
 * factors carry "fat" subscripts. Four result blocks follow: design values per entry, reduction
 * factors per entry, geometric inputs per entry, and one row of shared inputs. Optionally one
 * picture per entry closes the table. Settings come from shared DruckEditor state rather than
 * parameters: sharedMainWindow.mainViewModel, printingEinwirkung, ivm, PrintLanguage and
 * tableVisible. Every block reads betonausbruch row by row, and its first entry alone picks the
 * resistance formula variant, so the list must not be empty. hefStrich switches formulas and
 * columns to the primed h'ef, c' and s' quantities.
 */
using SharedLib.Backend;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Windows;
using System.Windows.Forms;
using System.Security.Cryptography;
using SharedLib.Models;
using MigraDocCore.DocumentObjectModel.Shapes;

namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaktionslogik für DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// Appends one table and returns nothing. betonausbruch is only read; the reordering
        /// further down replaces the local variable with a new list, so the caller's list and its
        /// order are left as they were. hefStrich changes formula symbols from plain to primed and
        /// adds three columns (h'ef, c'cr,N, s'cr,N) to the geometric block.
        /// </summary>
        public static void print352_Betonspalten_Dyna(Document document, List<Betonausbruch> betonausbruch, bool hefStrich)
        {
            // Usable page width in points: page width minus left and right margin. Example: a
            // 595-point page with 56.7-point margins on both sides leaves about 481.6 points for
            // the table.
            var legx = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point -
                       document.LastSection.PageSetup.RightMargin.Point;

            var b = "";
            // The table goes into the last section, so it follows whatever the caller added there
            // before.
            Table table = document.LastSection.AddTable();
            // Border visibility follows the shared tableVisible setting; header cells later switch
            // on only their own bottom border, which draws the line under each block's headers.
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            // KeepTogether asks the renderer not to split the table; the KeepWith set on spacerRow
            // at the very end works toward the same goal.
            table.KeepTogether = true;
            // Column 0 is a 1 mm spacer; full-width rows merge from it, while all result blocks
            // leave it empty and start writing at index 1.
            Column column = table.AddColumn();
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;
            // Twelve 15 mm columns, indices 1 to 12, carry the result values; pictures later use
            // them in pairs.
            for (var i = 1; i <= 12; i++)
            {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }
            // The last column, index 13, is first set to 181 mm only to read that length in
            // points. This is exactly the width of columns 0 to 12 (1 + 12 × 15 mm), so legx minus
            // it makes the table fill the printable width. Example: with legx at 538 points and
            // 181 mm ≈ 513.1 points, the last column gets about 24.9 points. wd is reused for the
            // picture width.
            column = table.AddColumn();
            column.Width = "181mm";
            var wd = legx - column.Width.Point;
            column.Width = wd;
            // spacerRow is kept in a variable because its KeepWith can be set only after every
            // other row exists, at the end of the method.
            var spacerRow = table.AddRow();
            spacerRow.Height = "2mm";
            spacerRow.HeightRule = RowHeightRule.Exactly;
            Row row2 = table.AddRow();
            // MergeRight = 13 lets cell 0 span all 14 columns, so headings and formulas use the
            // full width; the formula rows below repeat this.
            row2.Cells[0].MergeRight = 13;
            row2.Height = "8mm";
            row2.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            var paragraph = row2.Cells[0].AddParagraph();

            // The selected anchor's fatigueBemI flag decides three things. It picks the clause
            // cited in the heading (Table 2.2 or Chapter 2.3). It chooses between the per-cycle
            // formula row (row8) and the single formula with the ∞ subscript. It adds three extra
            // columns to the first result block.
            if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
            {
                paragraph.AddText(PrintLanguage["Betonspalten_lang"] + " (" + PrintLanguage["EOTA_TR061"] + " 2020, " + PrintLanguage["Tabelle"] + " 2.2)");
            }
            else
            {
                paragraph.AddText(PrintLanguage["Betonspalten_lang"] + " (" + PrintLanguage["EOTA_TR061"] + " 2020, " + PrintLanguage["Kapitel"] + " 2.3)");
            }
            paragraph.Format.Font.Bold = true;
            Row row3 = table.AddRow();
            row3.Cells[0].MergeRight = 13;
            var paragraph2 = row3.Cells[0].AddParagraph();
            // Single letters sent through the "symbol" style take their glyph from that document
            // style. Subscript parts go through "tief" and superscript parts through "hoch". All
            // of these are referenced by name from the document's style table.
            paragraph2.AddFormattedText("D", "symbol");
            paragraph2.AddText("N");
            paragraph2.AddFormattedText("Ed,sp" + b, "tief");
            paragraph2.AddText(" ≤ ");
            paragraph2.AddFormattedText("D", "symbol");
            paragraph2.AddText("N");
            paragraph2.AddFormattedText("Rd,sp,E,n" + b, "tief");
            if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI) // nach 2.2
            {
                paragraph2.AddSpace(10);
                // LastZyklus selects the load-cycle range printed beside the check. 0 prints n =
                // 1, 1 to 7 print rising upper bounds from 1 000 to 1 000 000, and 8 prints n
                // above 1 000 000. Any other value prints nothing. The same index later reads the
                // factor from Av_nfatN in the shared-values block.
                switch (printingEinwirkung.Ergebnis.LastZyklus)
                {
                    case 8:
                        paragraph2.AddText("n > 1 000 000");
                        break;
                    case 7:
                        paragraph2.AddText("n ≤ 1 000 000");
                        break;
                    case 6:
                        paragraph2.AddText("n ≤ 300 000");
                        break;
                    case 5:
                        paragraph2.AddText("n ≤ 100 000");
                        break;
                    case 4:
                        paragraph2.AddText("n ≤ 30 000");
                        break;
                    case 3:
                        paragraph2.AddText("n ≤ 10 000");
                        break;
                    case 2:
                        paragraph2.AddText("n ≤ 3 000");
                        break;
                    case 1:
                        paragraph2.AddText("n ≤ 1 000");
                        break;
                    case 0:
                        paragraph2.AddText("n = 1");
                        break;
                }

                // In the per-cycle case a separate full-width row shows the three formulas leading
                // to the reduced resistance, separated by ten blanks each. These are the
                // quantities shown in the three extra columns of the first result block.
                Row row8 = table.AddRow();
                row8.Cells[0].MergeRight = 13;
                var paragraph8 = row8.Cells[0].AddParagraph();
                paragraph8.AddFormattedText("D", "symbol");
                paragraph8.AddText("N");
                paragraph8.AddFormattedText("Rd,sp,E,n", "tief");
                paragraph8.AddText(" = ");
                paragraph8.AddFormattedText("D", "symbol");
                paragraph8.AddText("N");
                paragraph8.AddFormattedText("Rd,sp,0,n", "tief");
                paragraph8.AddText(" · (1 - N");
                paragraph8.AddFormattedText("Elod,sp", "tief");
                paragraph8.AddText(" / ");
                paragraph8.AddText("N");
                paragraph8.AddFormattedText("Rd,sp", "tief");
                paragraph8.AddText(" ) ");
                paragraph8.AddSpace(10);
                paragraph8.AddFormattedText("D", "symbol");
                paragraph8.AddText("N");
                paragraph8.AddFormattedText("Rd,sp,0,n", "tief");
                paragraph8.AddText(" = ");
                paragraph8.AddFormattedText("h", "symbol");
                paragraph8.AddFormattedText("k,c,N,fat,n", "tief");
                paragraph8.AddText(" · ");
                paragraph8.AddText("N");
                paragraph8.AddFormattedText("Rk,sp", "tief");
                paragraph8.AddText(" / ");
                paragraph8.AddFormattedText("g", "symbol");
                paragraph8.AddFormattedText("Msp,fat", "tief");
                paragraph8.AddSpace(10);
                paragraph8.AddText("N");
                paragraph8.AddFormattedText("Rd,sp", "tief");
                paragraph8.AddText(" = ");
                paragraph8.AddText("N");
                paragraph8.AddFormattedText("Rk,sp", "tief");
                paragraph8.AddText(" / ");
                paragraph8.AddFormattedText("g", "symbol");
                paragraph8.AddFormattedText("M,sp", "tief");
            }
            else // nach 2.3
            {
                // Without the flag, the design resistance formula is appended to the check's own
                // row, with the ∞ subscript on the fatigue factor, and no extra row is added.
                paragraph2.AddSpace(10);
                paragraph2.AddFormattedText("D", "symbol");
                paragraph2.AddText("N");
                paragraph2.AddFormattedText("Rd,sp,E,n", "tief");
                paragraph2.AddText(" = ");
                paragraph2.AddFormattedText("h", "symbol");
                paragraph2.AddFormattedText("k,c,N,fat,∞", "tief");
                paragraph2.AddText(" · ");
                paragraph2.AddText("N");
                paragraph2.AddFormattedText("Rk,sp", "tief");
                paragraph2.AddText(" / ");
                paragraph2.AddFormattedText("g", "symbol");
                paragraph2.AddFormattedText("Msp,fat", "tief");
            }
            // Row 4 spells out the product of factors for NRk,sp; each factor named here has its
            // own column in the second result block, in the same order.
            Row row4 = table.AddRow();
            row4.Cells[0].MergeRight = 13;
            var paragraph3 = row4.Cells[0].AddParagraph();
            paragraph3.AddText("N");
            paragraph3.AddFormattedText("Rk,sp" + b, "tief");
            paragraph3.AddText(" = N");
            paragraph3.AddFormattedText("0", "hoch");
            paragraph3.AddFormattedText("Rk,sp" + b, "tief");
            paragraph3.AddText(" · ");
            paragraph3.AddFormattedText("y", "symbol");
            paragraph3.AddFormattedText("A,Nsp" + b, "tief");
            paragraph3.AddText(" · ");
            paragraph3.AddFormattedText("y", "symbol");
            paragraph3.AddFormattedText("s,Nsp" + b, "tief");
            paragraph3.AddText(" · ");
            paragraph3.AddFormattedText("y", "symbol");
            paragraph3.AddFormattedText("re,N" + b, "tief");
            paragraph3.AddText(" · ");
            paragraph3.AddFormattedText("y", "symbol");
            paragraph3.AddFormattedText("ec,Nsp,x" + b, "tief");
            paragraph3.AddText(" · ");
            paragraph3.AddFormattedText("y", "symbol");
            paragraph3.AddFormattedText("ec,Nsp,y" + b, "tief");
            paragraph3.AddText(" · ");
            paragraph3.AddFormattedText("y", "symbol");
            paragraph3.AddFormattedText("h,sp" + b, "tief");
            // mit Seismik
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                // Action type Id 1 appends the seismic alpha factor; seismic performance category
                // Id 2 adds the Min{1; δN,req/δN,eq} term. The second result block adds its
                // seismic columns under exactly these conditions, so both places must change
                // together.
                paragraph3.AddText(" · ");
                paragraph3.AddFormattedText("a", "symbol");
                paragraph3.AddFormattedText("eq,N,sp", "tief");
                if (ivm.SelectedSeismLeistungskat.Id == 2)
                {
                    paragraph3.AddText(" · Min{ 1 ; ");
                    paragraph3.AddFormattedText("d", "symbol");
                    paragraph3.AddFormattedText("N,req", "tief");
                    paragraph3.AddText(" / ");
                    paragraph3.AddFormattedText("d", "symbol");
                    paragraph3.AddFormattedText("N,eq (DLS)", "tief");
                    paragraph3.AddText(" }");
                }
            }

            // Row 5 holds the basic resistance formula. In the ETA and non-chemical branches, the
            // ψ factor formulas are appended to this same paragraph after a ten-blank gap.
            Row row5 = table.AddRow();
            row5.Cells[0].MergeRight = 13;
            var paragraph4 = row5.Cells[0].AddParagraph();
            // Only betonausbruch[0] decides the variant, so an empty list throws here, and the
            // other entries' N0RkspETA values are not consulted. The shared-values block at the
            // end applies the same test to choose its columns.
            if (betonausbruch[0].N0RkspETA > 0)
            {
                paragraph4.AddText("N");
                paragraph4.AddFormattedText("0", "hoch");
                paragraph4.AddFormattedText("Rk,sp", "tief");
                paragraph4.AddText(" = N");
                paragraph4.AddFormattedText("0", "hoch");
                paragraph4.AddFormattedText("Rk,sp", "tief");
                paragraph4.AddText(" · ");
                paragraph4.AddFormattedText("y", "symbol");
                paragraph4.AddFormattedText("C", "tief");
                // With hefStrich the ETA value is scaled by (h'ef / hef)^1.5, shown as a
                // superscript exponent.
                if (hefStrich)
                {
                    paragraph4.AddText(" · (h'");
                    paragraph4.AddFormattedText("ef" + b, "tief");
                    paragraph4.AddText(" / h");
                    paragraph4.AddFormattedText("ef", "tief");
                    paragraph4.AddText(")");
                    paragraph4.AddFormattedText(" 1.5", "hoch");
                }
                paragraph4.AddSpace(10);
            }
            else
            {
                paragraph4.AddText("N");
                paragraph4.AddFormattedText("0", "hoch");
                paragraph4.AddFormattedText("Rk,sp" + b, "tief");
                // Chemical anchors show the pull-out term as ψsus · τ · ψC · π · d · hef^1.5 and
                // the cone term k1 · √fck · hef^1.5. Because this paragraph gets long, a new
                // full-width row is added at the end of the branch and paragraph4 is pointed at
                // it, so the ψA formula below starts on its own line.
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
                {
                    paragraph4.AddText(" = Min{N");
                    paragraph4.AddFormattedText("0", "hoch");
                    paragraph4.AddFormattedText("Rk,p" + b, "tief");
                    paragraph4.AddText(" , N");
                    paragraph4.AddFormattedText("0", "hoch");
                    paragraph4.AddFormattedText("Rk,c" + b, "tief");
                    paragraph4.AddText("}");
                    paragraph4.AddSpace(10);
                    paragraph4.AddText("N");
                    paragraph4.AddFormattedText("0", "hoch");
                    paragraph4.AddFormattedText("Rk,p" + b, "tief");
                    paragraph4.AddText(" = ");
                    paragraph4.AddFormattedText("y", "symbol");
                    paragraph4.AddFormattedText("sus" + b, "tief");
                    paragraph4.AddText(" · ");
                    paragraph4.AddFormattedText("t", "symbol");
                    // Concrete state Id 0 prints the cr subscript on the bond strength; any other
                    // Id prints ucr.
                    if (ivm.SelectedBetonZustand.Id == 0)
                    {
                        paragraph4.AddFormattedText("Rk,cr" + b, "tief");
                    }
                    else
                    {
                        paragraph4.AddFormattedText("Rk,ucr" + b, "tief");
                    }
                    paragraph4.AddText(" · ");
                    paragraph4.AddFormattedText("y", "symbol");
                    paragraph4.AddFormattedText("C", "tief");
                    paragraph4.AddText(" · ");
                    paragraph4.AddFormattedText("p", "symbol");
                    paragraph4.AddText(" · ");
                    paragraph4.AddText("d");
                    paragraph4.AddText(" · ");
                    // The effective depth symbol switches to h'ef with hefStrich; the exponent 1.5
                    // is appended afterwards in both cases.
                    if (hefStrich)
                    {
                        paragraph4.AddText("h'");
                        paragraph4.AddFormattedText("ef" + b, "tief");
                    }
                    else
                    {
                        paragraph4.AddText("h");
                        paragraph4.AddFormattedText("ef", "tief");
                    }
                    paragraph4.AddFormattedText("1.5", "hoch");
                    paragraph4.AddSpace(10);
                    paragraph4.AddText("N");
                    paragraph4.AddFormattedText("0", "hoch");
                    paragraph4.AddFormattedText("Rk,c" + b, "tief");
                    paragraph4.AddText(" = k");
                    paragraph4.AddFormattedText("1" + b, "tief");
                    paragraph4.AddText(" · ");
                    // The root sign uses a newly created Tahoma font object. The combining mark
                    // sent through the "ueberstrich" style before f and before ck forms the bar
                    // over the radicand.
                    Font fontUeberstrich = new Font("Tahoma");
                    paragraph4.AddFormattedText("√", fontUeberstrich);
                    paragraph4.AddFormattedText("͞", "ueberstrich");
                    paragraph4.AddText("f");
                    paragraph4.AddFormattedText("͞", "ueberstrich");
                    paragraph4.AddFormattedText("ck", "tief");
                    if (b != "")
                    {
                        paragraph4.AddFormattedText("͞", "ueberstrich");
                        paragraph4.AddFormattedText(b, "tief");
                    }
                    paragraph4.AddText(" · ");
                    if (hefStrich)
                    {
                        paragraph4.AddText("h'");
                        paragraph4.AddFormattedText("ef" + b, "tief");
                    }
                    else
                    {
                        paragraph4.AddText("h");
                        paragraph4.AddFormattedText("ef", "tief");
                    }
                    paragraph4.AddFormattedText("1.5", "hoch");

                    Row row1 = table.AddRow();
                    row1.Cells[0].MergeRight = 13;
                    paragraph4 = row1.Cells[0].AddParagraph();
                }
                else
                {
                    // Other anchor types take NRk,p directly, scaled by ψC and, with hefStrich, by
                    // (h'ef / hef)^1.5. The cone formula follows in the same paragraph, and no
                    // extra row is opened.
                    paragraph4.AddText(" = Min{N");
                    paragraph4.AddFormattedText("Rk,p" + b, "tief");
                    paragraph4.AddText(" · ");
                    paragraph4.AddFormattedText("y", "symbol");
                    paragraph4.AddFormattedText("C", "tief");
                    if (hefStrich)
                    {
                        paragraph4.AddText(" · (h'");
                        paragraph4.AddFormattedText("ef" + b, "tief");
                        paragraph4.AddText(" / h");
                        paragraph4.AddFormattedText("ef", "tief");
                        paragraph4.AddText(")");
                        paragraph4.AddFormattedText(" 1.5", "hoch");
                    }
                    paragraph4.AddText(" , N");
                    paragraph4.AddFormattedText("0", "hoch");
                    paragraph4.AddFormattedText("Rk,c" + b, "tief");
                    paragraph4.AddText("}");
                    paragraph4.AddSpace(10);
                    paragraph4.AddText("N");
                    paragraph4.AddFormattedText("0", "hoch");
                    paragraph4.AddFormattedText("Rk,c" + b, "tief");
                    paragraph4.AddText(" = k");
                    paragraph4.AddFormattedText("1" + b, "tief");
                    paragraph4.AddText(" · ");
                    Font fontUeberstrich = new Font("Tahoma");
                    paragraph4.AddFormattedText("√", fontUeberstrich);
                    paragraph4.AddFormattedText("͞", "ueberstrich");
                    paragraph4.AddText("f");
                    paragraph4.AddFormattedText("͞", "ueberstrich");
                    paragraph4.AddFormattedText("ck", "tief");
                    if (b != "")
                    {
                        paragraph4.AddFormattedText("͞", "ueberstrich");
                        paragraph4.AddFormattedText(b, "tief");
                    }
                    paragraph4.AddText(" · ");
                    if (hefStrich)
                    {
                        paragraph4.AddText("h'");
                        paragraph4.AddFormattedText("ef" + b, "tief");
                    }
                    else
                    {
                        paragraph4.AddText("h");
                        paragraph4.AddFormattedText("ef", "tief");
                    }
                    paragraph4.AddFormattedText("1.5", "hoch");
                    paragraph4.AddSpace(10);
                }
            }
            // These ψA pieces land in whichever paragraph paragraph4 points to now: the extra row
            // opened for chemical anchors, or row 5 in the other two branches.
            paragraph4.AddFormattedText("y", "symbol");
            paragraph4.AddFormattedText("A,Nsp" + b, "tief");
            paragraph4.AddText(" = A");
            paragraph4.AddFormattedText("sp,N" + b, "tief");
            paragraph4.AddText(" / A");
            paragraph4.AddFormattedText("0", "hoch");
            paragraph4.AddFormattedText("sp,N" + b, "tief");

            // flag3 becomes true as soon as any entry has CMin below CcrStrich, and the loop stops
            // there. Then the ψs,N edge formula is printed; otherwise ψs,N = 1.0. Example: entries
            // with CMin 80 and 150 against CcrStrich 120 print the formula because of the first
            // entry.
            var flag3 = false;
            for (var i = 0; i < betonausbruch.Count(); i++)
            {
                if (betonausbruch[i].CMin < betonausbruch[i].CcrStrich)
                {
                    flag3 = true;
                    break;
                }
            }
            if (flag3)
            {
                paragraph4.AddSpace(10);
                paragraph4.AddFormattedText("y", "symbol");
                paragraph4.AddFormattedText("s,Nsp" + b, "tief");
                paragraph4.AddText(" = 0.7 + 0.3 c");
                // Only the printed divisor switches between c' and c with hefStrich; the test
                // above always compares against CcrStrich.
                if (hefStrich)
                {
                    paragraph4.AddText(" / c'");
                }
                else
                {
                    paragraph4.AddText(" / c");
                }
                paragraph4.AddFormattedText("cr,sp" + b, "tief");
                paragraph4.AddText(" ≤ 1.0");
            }
            else
            {
                paragraph4.AddSpace(10);
                paragraph4.AddFormattedText("y", "symbol");
                paragraph4.AddFormattedText("s,Nsp" + b, "tief");
                paragraph4.AddText(" = 1.0");
            }

            // Row 12 collects the ψre, ψec and ψh formulas in one paragraph, separated by
            // ten-blank gaps.
            Row row12 = table.AddRow();
            row12.Cells[0].MergeRight = 13;
            paragraph4 = row12.Cells[0].AddParagraph();
            // ψre is printed as 1.0 when the surface reinforcement choice has Id 0 or the selected
            // hef is 100 or more; otherwise the 0.5 + hef/200 formula is shown. Example: Id 1 with
            // hef 80 shows the formula, while Id 1 with hef 120 shows 1.0.
            if (ivm.SelectedFlaechenbewehrung.Id == 0 || sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef >= 100)
            {
                paragraph4.AddFormattedText("y", "symbol");
                paragraph4.AddFormattedText("re,Nsp", "tief");
                paragraph4.AddText(" = 1.0");
            }
            else
            {
                paragraph4.AddFormattedText("y", "symbol");
                paragraph4.AddFormattedText("re,Nsp", "tief");
                paragraph4.AddText(" = 0.5 + h");
                paragraph4.AddFormattedText("ef", "tief");
                paragraph4.AddText(" / 200 ≤ 1.0");
            }
            paragraph4.AddSpace(10);
            paragraph4.AddFormattedText("y", "symbol");
            paragraph4.AddFormattedText("ec,Nsp,x(y)" + b, "tief");
            paragraph4.AddText(" = 1.0 / (1 + 2 e");
            paragraph4.AddFormattedText("Nsp,x(y)" + b, "tief");
            // The eccentricity formula divides by s' or s depending on hefStrich; the cr,sp
            // subscript is the same for both.
            if (hefStrich)
            {
                paragraph4.AddText(" / s'");
            }
            else
            {
                paragraph4.AddText(" / s");
            }
            paragraph4.AddFormattedText("cr,sp" + b, "tief");
            paragraph4.AddText(")");
            paragraph4.AddText(" ≤ 1.0");
            paragraph4.AddSpace(10);
            paragraph4.AddFormattedText("y", "symbol");
            paragraph4.AddFormattedText("h,sp" + b, "tief");
            // ψh,sp is shown as (h/hmin)^(2/3), capped by Max{1; ((hef + 1.5c1)/hmin)^(2/3)} and
            // by 2.0; both exponents are written as superscript text.
            paragraph4.AddText(" = (h / h");
            paragraph4.AddFormattedText("min" + b, "tief");
            paragraph4.AddText(")");
            paragraph4.AddFormattedText(" 2/3", "hoch");
            paragraph4.AddText(" ≤ Max{1 ; ((h");
            paragraph4.AddFormattedText("ef", "tief");
            paragraph4.AddText(" + 1.5c");
            paragraph4.AddFormattedText("1", "tief");
            paragraph4.AddText(") / h");
            paragraph4.AddFormattedText("min", "tief");
            paragraph4.AddText(")");
            paragraph4.AddFormattedText(" 2/3", "hoch");
            paragraph4.AddText("}");
            paragraph4.AddText(" ≤ 2.0");


            // A 2 mm fixed-height row separates the formulas from the first result block; the row
            // added right after it becomes that block's header row.
            var row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;
            row = table.AddRow();

            // hier beginnt die Schleife die die Ergebnistabelle aufbaut
            var num = 1;
            // Group and anchor-number columns appear only when the dowel list holds more than one
            // dowel; each data row tests the same condition.
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph4 = row.Cells[num].AddParagraph();
                row.Cells[num].Borders.Bottom.Visible = true;
                num++;
                paragraph4.AddText(PrintLanguage["Gruppe"].ToString());
                paragraph4 = row.Cells[num].AddParagraph();
                row.Cells[num].Borders.Bottom.Visible = true;
                num++;
                paragraph4.AddText(PrintLanguage["Anker_Nr"].ToString());
            }
            paragraph4 = row.Cells[num].AddParagraph();
            row.Cells[num].Borders.Bottom.Visible = true;
            num++;
            paragraph4.AddFormattedText("D", "symbol");
            paragraph4.AddText("N");
            paragraph4.AddFormattedText("Ed,sp" + b, "tief");
            paragraph4.AddLineBreak();
            paragraph4.AddText("[" + PrintLanguage["kN"] + "]");
            paragraph4 = row.Cells[num].AddParagraph();
            row.Cells[num].Borders.Bottom.Visible = true;
            num++;
            paragraph4.AddFormattedText("D", "symbol");
            paragraph4.AddText("N");
            paragraph4.AddFormattedText("Rd,sp,E,n" + b, "tief");
            paragraph4.AddLineBreak();
            paragraph4.AddText("[" + PrintLanguage["kN"] + "]");
            // The fatigue flag inserts three columns, ΔNRd,sp,0,n, ΔNElod,sp and NRd,sp, between
            // ΔNRd,sp,E,n and NRk,sp, matching the formulas of row8.
            if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
            {
                paragraph4 = row.Cells[num].AddParagraph();
                row.Cells[num].Borders.Bottom.Visible = true;
                num++;
                paragraph4.AddFormattedText("D", "symbol");
                paragraph4.AddText("N");
                paragraph4.AddFormattedText("Rd,sp,0,n" + b, "tief");
                paragraph4.AddLineBreak();
                paragraph4.AddText("[" + PrintLanguage["kN"] + "]");
                paragraph4 = row.Cells[num].AddParagraph();
                row.Cells[num].Borders.Bottom.Visible = true;
                num++;
                paragraph4.AddFormattedText("D", "symbol");
                paragraph4.AddText("N");
                paragraph4.AddFormattedText("Elod,sp" + b, "tief");
                paragraph4.AddLineBreak();
                paragraph4.AddText("[" + PrintLanguage["kN"] + "]");
                paragraph4 = row.Cells[num].AddParagraph();
                row.Cells[num].Borders.Bottom.Visible = true;
                num++;
                paragraph4.AddText("N");
                paragraph4.AddFormattedText("Rd,sp" + b, "tief");
                paragraph4.AddLineBreak();
                paragraph4.AddText("[" + PrintLanguage["kN"] + "]");
            }
            paragraph4 = row.Cells[num].AddParagraph();
            row.Cells[num].Borders.Bottom.Visible = true;
            num++;
            paragraph4.AddText("N");
            paragraph4.AddFormattedText("Rk,sp" + b, "tief");
            paragraph4.AddLineBreak();
            paragraph4.AddText("[" + PrintLanguage["kN"] + "]");
            paragraph4 = row.Cells[num].AddParagraph();
            row.Cells[num].Borders.Bottom.Visible = true;
            num++;
            // One header cell names both γM,sp and γM,sp,fat on two lines, while each data row
            // shows the single GammaMsp value from the shared result.
            paragraph4.AddFormattedText("g", "symbol");
            paragraph4.AddFormattedText("M,sp" + b, "tief");
            paragraph4.AddLineBreak();
            paragraph4.AddFormattedText("g", "symbol");
            paragraph4.AddFormattedText("M,sp,fat" + b, "tief");
            paragraph4 = row.Cells[num].AddParagraph();
            row.Cells[num].Borders.Bottom.Visible = true;
            num++;
            paragraph4.AddFormattedText("b", "symbol");
            paragraph4.AddFormattedText("N,sp" + b, "tief");
            // list collects positions of entries whose dowel numbers are too long for their cell;
            // those numbers are printed as footnotes below the block.
            var list = new List<int>();
            var list2 = new List<Betonausbruch>();
            // With one entry per dowel, the entries are reordered so that position i holds the
            // entry whose first dowel has Id i. The Ids must be distinct and lie in 0..Count-1: a
            // larger Id throws, and a repeated Id leaves an empty placeholder Betonausbruch in the
            // list. Example: first-dowel Ids 2, 0, 1 turn entries A, B, C into B, C, A.
            if (betonausbruch.Count() == sharedMainWindow.mainViewModel.DuebelListe.Count())
            {
                for (var j = 0; j < betonausbruch.Count(); j++)
                {
                    list2.Add(new Betonausbruch());
                }
                for (var k = 0; k < betonausbruch.Count(); k++)
                {
                    var i = betonausbruch[k].DuebelGruppe[0].Id;
                    list2[i] = betonausbruch[k];
                }
                betonausbruch = list2;
            }
            // One data row per entry, in the possibly reordered sequence; the group number printed
            // is the position l + 1, and the later blocks use the same numbering.
            for (var l = 0; l < betonausbruch.Count(); l++)
            {
                row = table.AddRow();
                num = 1;
                if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
                {
                    paragraph4 = row.Cells[num].AddParagraph();
                    num++;
                    paragraph4.AddText((l + 1).ToString());
                    paragraph4 = row.Cells[num].AddParagraph();
                    num++;
                    // A group holding every dowel of a list with more than four dowels prints "1 -
                    // N". Any other group with more than four dowels prints a superscript marker
                    // and is recorded for the footnote row. Smaller groups list their dowel
                    // numbers. Example: with 6 dowels, a group of all 6 shows "1 - 6", and a
                    // five-dowel group at position 2 shows the marker "2)".
                    if (betonausbruch[l].DuebelGruppe.Count().Equals(sharedMainWindow.mainViewModel.DuebelListe.Count()) &&
                        sharedMainWindow.mainViewModel.DuebelListe.Count() > 4)
                    {
                        paragraph4.AddText("1 - " + sharedMainWindow.mainViewModel.DuebelListe.Count().ToString());
                    }
                    else if (betonausbruch[l].DuebelGruppe.Count() > 4)
                    {
                        paragraph4.AddFormattedText((l + 1).ToString() + ")", "hoch");
                        list.Add(l);
                    }
                    else
                    {
                        // Dowels are sorted by Id but printed by DuebelNummer, separated by commas
                        // except after the last one.
                        var list3 = betonausbruch[l].DuebelGruppe.OrderBy((SharedLib.Models.Duebel t) => t.Id);
                        for (var m = 0; m < betonausbruch[l].DuebelGruppe.Count(); m++)
                        {
                            paragraph4.AddText(list3.ElementAt(m).DuebelNummer.ToString());
                            if (m < betonausbruch[l].DuebelGruppe.Count() - 1)
                            {
                                paragraph4.AddText(", ");
                            }
                        }
                    }
                }
                // Entries with FRd of zero or below get dashes instead of values; group and anchor
                // cells are filled either way.
                if (betonausbruch[l].FRd > 0)
                {
                    paragraph4 = row.Cells[num].AddParagraph();
                    num++;
                    paragraph4.AddText(betonausbruch[l].FgEd.ToString("0.00"));
                    paragraph4 = row.Cells[num].AddParagraph();
                    num++;
                    paragraph4.AddText(betonausbruch[l].DFRdcEn.ToString("0.00"));
                    if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
                    {
                        paragraph4 = row.Cells[num].AddParagraph();
                        num++;
                        paragraph4.AddText(betonausbruch[l].DFRdc0n.ToString("0.00"));
                        paragraph4 = row.Cells[num].AddParagraph();
                        num++;
                        paragraph4.AddText(betonausbruch[l].FgElod.ToString("0.00"));
                        paragraph4 = row.Cells[num].AddParagraph();
                        num++;
                        paragraph4.AddText(betonausbruch[l].FRd.ToString("0.00"));
                    }
                    paragraph4 = row.Cells[num].AddParagraph();
                    num++;
                    paragraph4.AddText(betonausbruch[l].FRk.ToString("0.00"));
                    paragraph4 = row.Cells[num].AddParagraph();
                    num++;
                    // GammaMsp comes from the shared result, so every row shows the same partial
                    // safety factor.
                    paragraph4.AddText(printingEinwirkung.Ergebnis.GammaMsp.ToString("0.00"));
                    paragraph4 = row.Cells[num].AddParagraph();
                    num++;
                    var text = "";
                    // The entry whose StatusFd matches the governing overall splitting status, by
                    // the shared dEquals comparison, gets the style suffix "B". The colour prefix
                    // and this suffix together name the style used, such as "redB" or "black".
                    if (dEquals(printingEinwirkung.Ergebnis.MassgSpaltenGesamt.StatusFd, betonausbruch[l].StatusFd))
                    {
                        text = "B";
                    }
                    // Utilisation is rounded to three decimals, midpoints away from zero, before
                    // the 1.0 limit test. Example: 1.0004 rounds to 1.000 and is styled black,
                    // while 1.0006 rounds to 1.001 and is styled red.
                    if (Math.Round(betonausbruch[l].StatusFd, 3, MidpointRounding.AwayFromZero) > 1.0)
                    {
                        paragraph4.AddFormattedText(betonausbruch[l].StatusFd.ToString("0.000"), "red" + text);
                    }
                    else
                    {
                        paragraph4.AddFormattedText(betonausbruch[l].StatusFd.ToString("0.000"), "black" + text);
                    }
                }
                else
                {
                    // Five dash cells follow the group and anchor cells; with the fatigue flag the
                    // remaining columns of that row stay empty.
                    paragraph4 = row.Cells[num].AddParagraph("-");
                    num++;
                    paragraph4 = row.Cells[num].AddParagraph("-");
                    num++;
                    paragraph4 = row.Cells[num].AddParagraph("-");
                    num++;
                    paragraph4 = row.Cells[num].AddParagraph("-");
                    num++;
                    paragraph4 = row.Cells[num].AddParagraph("-");
                    num++;
                }
            }
            // The footnote row spans cells 0 to 12. For each recorded position it prints the
            // marker, the translated anchor label and the dowel numbers sorted by Id, with a tab
            // between footnotes.
            if (list.Count() > 0)
            {
                row = table.AddRow();
                row.Cells[0].MergeRight = 12;
                paragraph4 = row.Cells[0].AddParagraph();
                for (var n = 0; n < list.Count(); n++)
                {
                    paragraph4.AddFormattedText((list[n] + 1).ToString() + ") ", "hoch");
                    paragraph4.AddText(PrintLanguage["Anker_Nr"] + " ");
                    var list4 = betonausbruch[list[n]].DuebelGruppe.OrderBy((SharedLib.Models.Duebel t) => t.Id);
                    for (var m = 0; m < betonausbruch[list[n]].DuebelGruppe.Count(); m++)
                    {
                        paragraph4.AddText(list4.ElementAt(m).DuebelNummer.ToString());
                        if (m < betonausbruch[list[n]].DuebelGruppe.Count() - 1)
                        {
                            paragraph4.AddText(", ");
                        }
                    }
                    paragraph4.AddTab();
                }
                list.Clear();
            }

            // Second block: the reduction factors from row 4, one row per entry in the same order
            // and group numbering as the first block.
            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            num = 1;
            row = table.AddRow();
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph4 = row.Cells[num].AddParagraph();
                row.Cells[num].Borders.Bottom.Visible = true;
                num++;
                paragraph4.AddText(PrintLanguage["Gruppe"].ToString());
            }
            // The N0Rk,sp header carries its unit on the same line, unlike the two-line unit
            // headers of the other blocks.
            paragraph4 = row.Cells[num].AddParagraph();
            row.Cells[num].Borders.Bottom.Visible = true;
            num++;
            paragraph4.AddText("N");
            paragraph4.AddFormattedText("0", "hoch");
            paragraph4.AddFormattedText("Rk,sp" + b, "tief");
            paragraph4.AddText(" [" + PrintLanguage["kN"] + "]");
            paragraph4 = row.Cells[num].AddParagraph();
            row.Cells[num].Borders.Bottom.Visible = true;
            num++;
            paragraph4.AddFormattedText("y", "symbol");
            paragraph4.AddFormattedText("A,Nsp" + b, "tief");
            paragraph4 = row.Cells[num].AddParagraph();
            row.Cells[num].Borders.Bottom.Visible = true;
            num++;
            paragraph4.AddFormattedText("y", "symbol");
            paragraph4.AddFormattedText("s,Nsp" + b, "tief");
            paragraph4 = row.Cells[num].AddParagraph();
            row.Cells[num].Borders.Bottom.Visible = true;
            num++;
            paragraph4.AddFormattedText("y", "symbol");
            paragraph4.AddFormattedText("re,N" + b, "tief");
            paragraph4 = row.Cells[num].AddParagraph();
            row.Cells[num].Borders.Bottom.Visible = true;
            num++;
            paragraph4.AddFormattedText("y", "symbol");
            paragraph4.AddFormattedText("ec,Nsp,x" + b, "tief");
            paragraph4 = row.Cells[num].AddParagraph();
            row.Cells[num].Borders.Bottom.Visible = true;
            num++;
            paragraph4.AddFormattedText("y", "symbol");
            paragraph4.AddFormattedText("ec,Nsp,y" + b, "tief");
            paragraph4 = row.Cells[num].AddParagraph();
            row.Cells[num].Borders.Bottom.Visible = true;
            num++;
            paragraph4.AddFormattedText("y", "symbol");
            paragraph4.AddFormattedText("h,sp" + b, "tief");
            // The seismic columns mirror the conditions of the formula in row 4: action Id 1 adds
            // αeq,N,sp, and category Id 2 adds δN,req and δN,eq(DLS).
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph4 = row.Cells[num].AddParagraph();
                row.Cells[num].Borders.Bottom.Visible = true;
                num++;
                paragraph4.AddFormattedText("a", "symbol");
                paragraph4.AddFormattedText("eq,N,sp", "tief");
                if (ivm.SelectedSeismLeistungskat.Id == 2)
                {
                    paragraph4 = row.Cells[num].AddParagraph();
                    row.Cells[num].Borders.Bottom.Visible = true;
                    num++;
                    paragraph4.AddFormattedText("d", "symbol");
                    paragraph4.AddFormattedText("N,req", "tief");
                    paragraph4 = row.Cells[num].AddParagraph();
                    row.Cells[num].Borders.Bottom.Visible = true;
                    num++;
                    paragraph4.AddFormattedText("d", "symbol");
                    paragraph4.AddFormattedText("N,eq(DLS)", "tief");
                }
            }
            for (var j = 0; j < betonausbruch.Count(); j++)
            {
                num = 1;
                row = table.AddRow();
                if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
                {
                    paragraph4 = row.Cells[num].AddParagraph();
                    num++;
                    paragraph4.AddText((j + 1).ToString());
                }
                // Non-positive FRd prints seven dashes, one each for N0Rk,sp and the six ψ
                // columns; any seismic columns stay empty in that row.
                if (betonausbruch[j].FRd > 0)
                {
                    paragraph4 = row.Cells[num].AddParagraph();
                    num++;
                    paragraph4.AddText(betonausbruch[j].N0Rksp.ToString("0.00"));
                    paragraph4 = row.Cells[num].AddParagraph();
                    num++;
                    paragraph4.AddText(betonausbruch[j].Psi_A.ToString("0.00"));
                    paragraph4 = row.Cells[num].AddParagraph();
                    num++;
                    paragraph4.AddText(betonausbruch[j].Psi_s.ToString("0.00"));
                    paragraph4 = row.Cells[num].AddParagraph();
                    num++;
                    paragraph4.AddText(betonausbruch[j].Psi_re.ToString("0.00"));
                    paragraph4 = row.Cells[num].AddParagraph();
                    num++;
                    paragraph4.AddText(betonausbruch[j].Psi_ecx.ToString("0.00"));
                    paragraph4 = row.Cells[num].AddParagraph();
                    num++;
                    paragraph4.AddText(betonausbruch[j].Psi_ecy.ToString("0.00"));
                    paragraph4 = row.Cells[num].AddParagraph();
                    num++;
                    paragraph4.AddText(betonausbruch[j].Psi_hsp.ToString("0.00"));
                    if (printingEinwirkung.SelectedEinwirkung.Id == 1)
                    {
                        // Seismic values come from the shared result and the selected anchor, not
                        // from the entry, so they repeat in every row.
                        paragraph4 = row.Cells[num].AddParagraph();
                        num++;
                        paragraph4.AddText(printingEinwirkung.Ergebnis.AlphaEqNsp.ToString("0.00"));
                        if (ivm.SelectedSeismLeistungskat.Id == 2)
                        {
                            paragraph4 = row.Cells[num].AddParagraph();
                            num++;
                            paragraph4.AddText(printingEinwirkung.Ergebnis.DeltaN.ToString("0.00"));
                            paragraph4 = row.Cells[num].AddParagraph();
                            num++;
                            paragraph4.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_deltaNeq.ToString("0.00"));
                        }
                    }
                }
                else
                {
                    paragraph4 = row.Cells[num].AddParagraph("-");
                    num++;
                    paragraph4 = row.Cells[num].AddParagraph("-");
                    num++;
                    paragraph4 = row.Cells[num].AddParagraph("-");
                    num++;
                    paragraph4 = row.Cells[num].AddParagraph("-");
                    num++;
                    paragraph4 = row.Cells[num].AddParagraph("-");
                    num++;
                    paragraph4 = row.Cells[num].AddParagraph("-");
                    num++;
                    paragraph4 = row.Cells[num].AddParagraph("-");
                    num++;
                }
            }

            // Third block: the geometric inputs (cone areas, edge distance, eccentricities) and,
            // with hefStrich, the primed hef, ccr and scr of each entry.
            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            num = 1;
            row = table.AddRow();
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph4 = row.Cells[num].AddParagraph();
                row.Cells[num].Borders.Bottom.Visible = true;
                num++;
                paragraph4.AddText(PrintLanguage["Gruppe"].ToString());
            }
            paragraph4 = row.Cells[num].AddParagraph();
            row.Cells[num].Borders.Bottom.Visible = true;
            num++;
            paragraph4.AddText("N");
            paragraph4.AddFormattedText("0", "hoch");
            paragraph4.AddFormattedText("Rk,c" + b, "tief");
            paragraph4.AddLineBreak();
            paragraph4.AddText("[" + PrintLanguage["kN"] + "]");
            paragraph4 = row.Cells[num].AddParagraph();
            row.Cells[num].Borders.Bottom.Visible = true;
            num++;
            paragraph4.AddText("A");
            paragraph4.AddFormattedText("sp,N" + b, "tief");
            paragraph4.AddLineBreak();
            paragraph4.AddText("[" + PrintLanguage["mm2"] + "]");
            paragraph4 = row.Cells[num].AddParagraph();
            row.Cells[num].Borders.Bottom.Visible = true;
            num++;
            paragraph4.AddText("A");
            paragraph4.AddFormattedText("0", "hoch");
            paragraph4.AddFormattedText("sp,N" + b, "tief");
            paragraph4.AddLineBreak();
            paragraph4.AddText("[" + PrintLanguage["mm2"] + "]");
            paragraph4 = row.Cells[num].AddParagraph();
            row.Cells[num].Borders.Bottom.Visible = true;
            num++;
            paragraph4.AddText("c");
            paragraph4.AddFormattedText("1" + b, "tief");
            paragraph4.AddLineBreak();
            paragraph4.AddText("[" + PrintLanguage["mm"] + "]");
            paragraph4 = row.Cells[num].AddParagraph();
            row.Cells[num].Borders.Bottom.Visible = true;
            num++;
            paragraph4.AddText("e");
            paragraph4.AddFormattedText("N,x" + b, "tief");
            paragraph4.AddLineBreak();
            paragraph4.AddText("[" + PrintLanguage["mm"] + "]");
            paragraph4 = row.Cells[num].AddParagraph();
            row.Cells[num].Borders.Bottom.Visible = true;
            num++;
            paragraph4.AddText("e");
            paragraph4.AddFormattedText("N,y" + b, "tief");
            paragraph4.AddLineBreak();
            paragraph4.AddText("[" + PrintLanguage["mm"] + "]");

            // flag4 starts false and is only read further down, in the dash branch for primed
            // columns.
            var flag4 = false;
            if (hefStrich)
            {
                paragraph4 = row.Cells[num].AddParagraph();
                row.Cells[num].Borders.Bottom.Visible = true;
                num++;
                paragraph4.AddText("h'");
                paragraph4.AddFormattedText("ef" + b, "tief");
                paragraph4.AddLineBreak();
                paragraph4.AddText("[" + PrintLanguage["mm"] + "]");
                paragraph4 = row.Cells[num].AddParagraph();
                row.Cells[num].Borders.Bottom.Visible = true;
                num++;
                paragraph4.AddText("c'");
                paragraph4.AddFormattedText("cr,N" + b, "tief");
                paragraph4.AddLineBreak();
                paragraph4.AddText("[" + PrintLanguage["mm"] + "]");
                paragraph4 = row.Cells[num].AddParagraph();
                row.Cells[num].Borders.Bottom.Visible = true;
                num++;
                paragraph4.AddText("s'");
                paragraph4.AddFormattedText("cr,N" + b, "tief");
                paragraph4.AddLineBreak();
                paragraph4.AddText("[" + PrintLanguage["mm"] + "]");
            }
            for (var j = 0; j < betonausbruch.Count(); j++)
            {
                num = 1;
                row = table.AddRow();
                if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
                {
                    paragraph4 = row.Cells[num].AddParagraph();
                    num++;
                    paragraph4.AddText((j + 1).ToString());
                }
                if (betonausbruch[j].FRd > 0)
                {
                    paragraph4 = row.Cells[num].AddParagraph();
                    num++;
                    // F0Rk uses format 0.0#, giving one or two decimals. The areas are rounded to
                    // one decimal and then printed without decimals. Example: 12345.67 becomes
                    // 12345.7 and prints as 12346.
                    paragraph4.AddText(betonausbruch[j].F0Rk.ToString("0.0#"));
                    paragraph4 = row.Cells[num].AddParagraph();
                    num++;
                    paragraph4.AddText(Math.Round(betonausbruch[j].AN, 1).ToString("0"));
                    paragraph4 = row.Cells[num].AddParagraph();
                    num++;
                    paragraph4.AddText(Math.Round(betonausbruch[j].A0N, 1).ToString("0"));
                    paragraph4 = row.Cells[num].AddParagraph();
                    num++;
                    paragraph4.AddText(betonausbruch[j].CMin.ToString("0.0"));
                    paragraph4 = row.Cells[num].AddParagraph();
                    num++;
                    paragraph4.AddText(betonausbruch[j].Dist_ex.ToString("0.0"));
                    paragraph4 = row.Cells[num].AddParagraph();
                    num++;
                    paragraph4.AddText(betonausbruch[j].Dist_ey.ToString("0.0"));
                    if (hefStrich)
                    {
                        paragraph4 = row.Cells[num].AddParagraph();
                        num++;
                        // The primed hef prints with at most one decimal (0.#); the primed ccr and
                        // scr always show one.
                        paragraph4.AddText(betonausbruch[j].HefStrich.ToString("0.#"));
                        paragraph4 = row.Cells[num].AddParagraph();
                        num++;
                        paragraph4.AddText(betonausbruch[j].CcrStrich.ToString("0.0"));
                        paragraph4 = row.Cells[num].AddParagraph();
                        num++;
                        paragraph4.AddText(betonausbruch[j].ScrStrich.ToString("0.0"));
                    }
                }
                else
                {
                    // Without resistance, CMin is still printed in its column; the other cells get
                    // dashes.
                    paragraph4 = row.Cells[num].AddParagraph("-");
                    num++;
                    paragraph4 = row.Cells[num].AddParagraph("-");
                    num++;
                    paragraph4 = row.Cells[num].AddParagraph("-");
                    num++;
                    paragraph4 = row.Cells[num].AddParagraph();
                    num++;
                    paragraph4.AddText(betonausbruch[j].CMin.ToString("0.0"));
                    paragraph4 = row.Cells[num].AddParagraph("-");
                    num++;
                    paragraph4 = row.Cells[num].AddParagraph("-");
                    num++;
                    if (hefStrich)
                    {
                        // With hefStrich, three more dashes fill the primed hef, ccr and scr
                        // columns.
                        paragraph4 = row.Cells[num].AddParagraph("-");
                        num++;
                        // flag4 is never set in this method, so no extra dash is added here.
                        if (flag4)
                        {
                            paragraph4 = row.Cells[num].AddParagraph("-");
                        }
                        paragraph4 = row.Cells[num].AddParagraph("-");
                        num++;
                        paragraph4 = row.Cells[num].AddParagraph("-");
                        num++;
                    }
                }
            }

            // Fourth block: one header row and one data row of values shared by all entries. No
            // spacer separates these two rows.
            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            num = 1;
            row = table.AddRow();
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph4 = row.Cells[num].AddParagraph();
                row.Cells[num].Borders.Bottom.Visible = true;
                num++;
                paragraph4.AddText(PrintLanguage["Gruppe"].ToString());
            }
            // The header uses the same first-entry N0RkspETA test as row 5. With an ETA value,
            // only the N0Rk,sp and ψC columns come before hef. Otherwise chemical anchors show
            // ψsus, τRk,ucr, ψC and d, other anchors NRk,p and ψC, and both then show k1 and fck.
            if (betonausbruch[0].N0RkspETA > 0)
            {
                paragraph4 = row.Cells[num].AddParagraph();
                row.Cells[num].Borders.Bottom.Visible = true;
                num++;
                paragraph4.AddText("N");
                paragraph4.AddFormattedText("0", "hoch");
                paragraph4.AddFormattedText("Rk,sp", "tief");
                paragraph4.AddLineBreak();
                paragraph4.AddText("[" + PrintLanguage["kN"] + "]");
                paragraph4 = row.Cells[num].AddParagraph();
                row.Cells[num].Borders.Bottom.Visible = true;
                num++;
                paragraph4.AddFormattedText("y", "symbol");
                paragraph4.AddFormattedText("C", "tief");
            }
            else
            {
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
                {
                    paragraph4 = row.Cells[num].AddParagraph();
                    row.Cells[num].Borders.Bottom.Visible = true;
                    num++;
                    paragraph4.AddFormattedText("y", "symbol");
                    paragraph4.AddFormattedText("sus" + b, "tief");
                    paragraph4 = row.Cells[num].AddParagraph();
                    row.Cells[num].Borders.Bottom.Visible = true;
                    num++;
                    paragraph4.AddFormattedText("t", "symbol");
                    paragraph4.AddFormattedText("Rk,ucr" + b, "tief");
                    paragraph4.AddLineBreak();
                    paragraph4.AddText("[" + PrintLanguage["Nmm2"] + "]");
                }
                else
                {
                    paragraph4 = row.Cells[num].AddParagraph();
                    row.Cells[num].Borders.Bottom.Visible = true;
                    num++;
                    paragraph4.AddText("N");
                    paragraph4.AddFormattedText("Rk,p", "tief");
                    paragraph4.AddLineBreak();
                    paragraph4.AddText("[" + PrintLanguage["kN"] + "]");
                }
                paragraph4 = row.Cells[num].AddParagraph();
                row.Cells[num].Borders.Bottom.Visible = true;
                num++;
                paragraph4.AddFormattedText("y", "symbol");
                paragraph4.AddFormattedText("C", "tief");
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
                {
                    paragraph4 = row.Cells[num].AddParagraph();
                    row.Cells[num].Borders.Bottom.Visible = true;
                    num++;
                    paragraph4.AddText("d");
                    paragraph4.AddLineBreak();
                    paragraph4.AddText("[" + PrintLanguage["mm"] + "]");
                }
                paragraph4 = row.Cells[num].AddParagraph();
                row.Cells[num].Borders.Bottom.Visible = true;
                num++;
                paragraph4.AddText("k");
                paragraph4.AddFormattedText("1" + b, "tief");
                paragraph4 = row.Cells[num].AddParagraph();
                row.Cells[num].Borders.Bottom.Visible = true;
                num++;
                paragraph4.AddText("f");
                paragraph4.AddFormattedText("ck" + b, "tief");
                paragraph4.AddLineBreak();
                paragraph4.AddText("[" + PrintLanguage["Nmm2"] + "]");
            }
            paragraph4 = row.Cells[num].AddParagraph();
            row.Cells[num].Borders.Bottom.Visible = true;
            num++;
            paragraph4.AddText("h");
            paragraph4.AddFormattedText("ef", "tief");
            paragraph4.AddLineBreak();
            paragraph4.AddText("[" + PrintLanguage["mm"] + "]");
            paragraph4 = row.Cells[num].AddParagraph();
            row.Cells[num].Borders.Bottom.Visible = true;
            num++;
            paragraph4.AddText("c");
            paragraph4.AddFormattedText("cr,sp", "tief");
            paragraph4.AddLineBreak();
            paragraph4.AddText("[" + PrintLanguage["mm"] + "]");
            paragraph4 = row.Cells[num].AddParagraph();
            row.Cells[num].Borders.Bottom.Visible = true;
            num++;
            paragraph4.AddText("s");
            paragraph4.AddFormattedText("cr,sp", "tief");
            paragraph4.AddLineBreak();
            paragraph4.AddText("[" + PrintLanguage["mm"] + "]");
            paragraph4 = row.Cells[num].AddParagraph();
            row.Cells[num].Borders.Bottom.Visible = true;
            num++;
            paragraph4.AddText("h");
            paragraph4.AddFormattedText("min" + b, "tief");
            paragraph4.AddLineBreak();
            paragraph4.AddText("[" + PrintLanguage["mm"] + "]");
            // Action type Id 3 adds a fatigue factor column; its subscript ends in n or ∞
            // following the fatigueBemI flag.
            if (printingEinwirkung.SelectedEinwirkung.Id == 3)
            {
                paragraph4 = row.Cells[num].AddParagraph();
                row.Cells[num].Borders.Bottom.Visible = true;
                num++;
                paragraph4.AddFormattedText("h", "symbol");
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
                {
                    paragraph4.AddFormattedText("k,c,N,fat,n" + b, "tief");
                }
                else
                {
                    paragraph4.AddFormattedText("k,c,N,fat,∞" + b, "tief");
                }
            }

            // This data row must add cells in the same order, and under the same conditions, as
            // the header row just above.
            num = 1;
            row = table.AddRow();
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph4 = row.Cells[num].AddParagraph();
                num++;
                // The group cell lists every entry number, or "1 - N" when there are more than
                // four entries. Example: 3 entries print "1, 2, 3", and 6 entries print "1 - 6".
                if (betonausbruch.Count() > 4)
                {
                    paragraph4.AddText("1 - " + betonausbruch.Count().ToString());
                }
                else
                {
                    for (var j = 0; j < betonausbruch.Count(); j++)
                    {
                        paragraph4.AddText((j + 1).ToString());
                        if (j < betonausbruch.Count() - 1)
                        {
                            paragraph4.AddText(", ");
                        }
                    }
                }
            }
            // The shared values come from printingEinwirkung.Ergebnis and the selected anchor; the
            // ETA value, ccr and scr are taken from the first entry only.
            if (betonausbruch[0].N0RkspETA > 0)
            {
                paragraph4 = row.Cells[num].AddParagraph();
                num++;
                paragraph4.AddText(betonausbruch[0].N0RkspETA.ToString("0.0#"));
                paragraph4 = row.Cells[num].AddParagraph();
                num++;
                paragraph4.AddText(printingEinwirkung.Ergebnis.PsiC.ToString("0.00"));
            }
            else
            {
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
                {
                    paragraph4 = row.Cells[num].AddParagraph();
                    num++;
                    paragraph4.AddText(printingEinwirkung.Ergebnis.PsiSus.ToString("0.00"));
                    paragraph4 = row.Cells[num].AddParagraph();
                    num++;
                    paragraph4.AddText(printingEinwirkung.Ergebnis.TauRkucr.ToString("0.0"));
                }
                else
                {
                    paragraph4 = row.Cells[num].AddParagraph();
                    num++;
                    paragraph4.AddText(printingEinwirkung.Ergebnis.N0Rkp.ToString("0.0"));
                }
                paragraph4 = row.Cells[num].AddParagraph();
                num++;
                paragraph4.AddText(printingEinwirkung.Ergebnis.PsiC.ToString("0.00"));
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
                {
                    paragraph4 = row.Cells[num].AddParagraph();
                    num++;
                    paragraph4.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_dA_Bohrloch.ToString("0.#"));
                }
                paragraph4 = row.Cells[num].AddParagraph();
                num++;
                paragraph4.AddText(printingEinwirkung.Ergebnis.K1.ToString("0.0"));
                paragraph4 = row.Cells[num].AddParagraph();
                num++;
                paragraph4.AddText(printingEinwirkung.Ergebnis.Fck.ToString("0.#"));
            }
            paragraph4 = row.Cells[num].AddParagraph();
            num++;
            // hef here is the anchor's selected value, not the primed value shown per entry in the
            // third block.
            paragraph4.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef.ToString("0.#"));

            paragraph4 = row.Cells[num].AddParagraph();
            num++;
            paragraph4.AddText(betonausbruch[0].Ccr.ToString("0.0"));
            paragraph4 = row.Cells[num].AddParagraph();
            num++;
            paragraph4.AddText(betonausbruch[0].Scr.ToString("0.0"));
            paragraph4 = row.Cells[num].AddParagraph();
            num++;
            paragraph4.AddText(printingEinwirkung.Ergebnis.Hmin.ToString("0.0"));
            if (printingEinwirkung.SelectedEinwirkung.Id == 3)
            {
                paragraph4 = row.Cells[num].AddParagraph();
                num++;
                // LastZyklus indexes Av_nfatN directly, so it has to lie inside that array, the
                // same index that chose the cycle text in the check row.
                paragraph4.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_nfatN[printingEinwirkung.Ergebnis.LastZyklus].ToString("0.000"));
            }

            // Print length choice Id 2 appends the area pictures, one per entry, after a 2 mm
            // spacer row.
            if (sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
            {
                row = table.AddRow();
                row.Height = "2mm";
                row.HeightRule = RowHeightRule.Exactly;

                row = table.AddRow();
                var startCol = 0; // zu Beginn der StartSpalte des ersten Bildes 
                var col = 0; // ermittelte Spalte
                for (var j = 0; j < betonausbruch.Count(); j++)
                {
                    // Each picture starts at an odd column and spans two. Entries 0 to 5 land at
                    // columns 1, 3, 5, 7, 9 and 11. Entry 6 would give 13, which exceeds 11, so a
                    // new row starts with startCol 6 and that picture goes back to column 1. Six
                    // pictures fit per row.
                    col = (j - startCol) * 2 + 1; //Hier wird die Spalte auf Basis der bisher eingetragenen Bilder geholt.
                    if (col > 11)
                    {
                        startCol = j; // aktuelle Spalte als neue Startspalte
                        row = table.AddRow();
                        col = (j - startCol) * 2 + 1; //neue Spalte auf Basis der neuen Startspalte
                    }
                    // MergeRight = 1 joins the start column with the next one, giving 2 × 15 mm =
                    // 30 mm, the width that widthInPoints uses below.
                    row.Cells[col].MergeRight = 1;
                    // Picture height in points is 132 by default, and 96 + 12 per dowel when there
                    // are more than three dowels. Example: 5 dowels give 156, and 10 dowels give
                    // 216.
                    var zHoehe = 132.0;
                    if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 3)
                    {
                        zHoehe = 96.0 + sharedMainWindow.mainViewModel.DuebelListe.Count() * 12;
                    }
                    row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
                    paragraph4 = row.Cells[col].AddParagraph();

                    // 30 mm is about 85.04 points; the picture is fitted into this width minus 20,
                    // about 65 points.
                    var widthInPoints = ((Unit)"30mm").Point;
                    // getPictureFlaeche receives the last-column width wd minus 20, the height
                    // zHoehe and this entry's PathFlaechen. BildInRenderDpi receives the
                    // paragraph's AddImage method and returns the Image that is sized below.
                    Image image2 =
                        BildInRenderDpi(paragraph4.AddImage, getPictureFlaeche(0, wd - 20, zHoehe, betonausbruch[j].PathFlaechen, false));
                    // Plate aspect ratio, from the dimension texts as width over height; plate Id
                    // 60000 forces a ratio of 1.
                    var myUnsererTopView = ivm.DimxText / ivm.DimyText;
                    if (ivm.SelectedAnkerPlatte.Id == 60000)
                    {
                        myUnsererTopView = 1;
                    }
                    // For plates with a positive Id other than 30000, a ratio above (widthInPoints
                    // − 20) / zHoehe fixes the width; otherwise the height is fixed, and the
                    // locked aspect ratio sets the other side. Example: a 200 × 100 plate has
                    // ratio 2, above 65.04 / 132 ≈ 0.49, so the width becomes about 65 points.
                    // Other plates keep the size BildInRenderDpi returned.
                    if (ivm.SelectedAnkerPlatte.Id != 30000 && ivm.SelectedAnkerPlatte.Id > 0)
                    {
                        if (myUnsererTopView > (widthInPoints - 20) / zHoehe)
                        {
                            image2.Width = widthInPoints - 20;
                        }
                        else
                        {
                            image2.Height = zHoehe;
                        }
                        image2.LockAspectRatio = true;
                    }
                }
            }
            // This is set last, once every row exists. KeepWith on spacerRow, the table's first
            // row, asks MigraDoc to keep it with the Rows.Count − 1 rows that follow, which is
            // every row of this table.
            spacerRow.KeepWith = table.Rows.Count - 1;
        }
    }
}
