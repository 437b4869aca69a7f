/*
 * Appends to the last section of a MigraDoc document one table that prints the combined pull-out
 * and concrete cone failure check. It holds a heading, the formula lines, per-group tables of
 * results, factors and geometry, an area table for non-linear distribution, one row of shared
 * parameters and, for one print length, a picture of the areas. All text comes from the
 * Herausziehen list passed in plus the partial class's shared static state (printingEinwirkung,
 * ivm, sharedMainWindow, PrintLanguage, tableVisible), which must be set before the call. Suffixes
 * chosen once at the start are appended to the subscripts, and most optional formula terms are
 * mirrored by an optional table column under the same condition. Rows are added strictly top to
 * bottom, and the first row is finally told to keep with all the others.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using SharedLib.Backend;
using SharedLib.Models;

namespace SharedLib.SharedViews
{
    public partial class DruckEditor
    {
        // ============================================================
        // 3.3 Kombiniertes Herausziehen- und Betonausbruchversagen
        // ============================================================
        public static void print33_Kombiversagen(Document document, List<Herausziehen> betonausbruch, bool hefStrich)
        {
            // Usable width in points between the left and right margins of the section the table
            // goes into; the last column is sized from it below.
            var tableWidth = document.LastSection.PageSetup.PageWidth.Point -
                             document.LastSection.PageSetup.LeftMargin.Point -
                             document.LastSection.PageSetup.RightMargin.Point;

            // Subscript suffix for the selected action: Id 1 gives ",eq", Id 2 gives ",fi", and
            // any other Id leaves it empty, so every label built with it then prints without a
            // suffix. The same two Ids also pick the annex in the heading and the extra "a" terms
            // further down.
            var addition = string.Empty;
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                addition = ",eq";
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                addition = ",fi";
            }

            // Only when the result is not a linear distribution are two label suffixes set, io for
            // flexible and io2 for rigid values; with linear distribution both stay empty and the
            // flexible/rigid columns, formula parts and area table are left out.
            var io = "";
            var io2 = "";
            if (!printingEinwirkung.Ergebnis.LineareVerteilung)
            {
                io = ",flex";
                io2 = ",rig";
            }

            Table table = document.LastSection.AddTable();
            // Border visibility follows the shared tableVisible flag; header cells below still
            // switch on their own bottom border one by one.
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            table.KeepTogether = true;

            // Column 0 is a 1 mm indent, which is why every cell write in the tables below starts
            // at column 1.
            var column = table.AddColumn();
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            // Twelve equal 15 mm columns hold the tabular values; the widest table below, the
            // shared-parameter table, fills columns 1 to 12 when there is more than one anchor.
            for (var i = 1; i <= 12; i++)
            {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }

            // The last column first gets 181 mm, which equals the 1 mm indent plus 12 × 15 mm, so
            // subtracting it from the usable width leaves what remains for this column. Example: a
            // usable width of 257 mm gives the last column 76 mm. restWidth is reused later to
            // size the picture.
            column = table.AddColumn();
            column.Width = "181mm";
            var restWidth = tableWidth - column.Width.Point;
            column.Width = restWidth;

            // A 2 mm spacer row with exact height; it is kept as firstRow so its KeepWith can be
            // set once every row exists.
            var firstRow = table.AddRow();
            firstRow.Height = "2mm";
            firstRow.HeightRule = RowHeightRule.Exactly;

            var rowc = table.AddRow();
            // MergeRight = 13 joins cell 0 with all 13 following cells, so the heading and each
            // formula line span the full table width.
            rowc.Cells[0].MergeRight = 13;
            rowc.Height = "8mm";
            rowc.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            var schwerpunkt_zentrisch = rowc.Cells[0].AddParagraph();
            schwerpunkt_zentrisch.Format.Font.Bold = true;
            // Action Id 1 appends " C)" after the annex text, Id 2 appends " D)", any other action
            // cites only the chapter; a non-linear distribution then adds a reference to the
            // publications text.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                schwerpunkt_zentrisch.AddText(PrintLanguage["Kombiniertes_Versagen_durch_Herausziehen_und_Betonausbruch"] + " (" + PrintLanguage["EN1992_4_2018"] + ", " +
                                              PrintLanguage["Kapitel"] + " 7.2.1.6 & " + PrintLanguage["Anhang"] + " C)");
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                schwerpunkt_zentrisch.AddText(PrintLanguage["Kombiniertes_Versagen_durch_Herausziehen_und_Betonausbruch"] + " (" + PrintLanguage["EN1992_4_2018"] + ", " +
                                              PrintLanguage["Kapitel"] + " 7.2.1.6 & " + PrintLanguage["Anhang"] + " D)");
            }
            else
            {
                schwerpunkt_zentrisch.AddText(PrintLanguage["Kombiniertes_Versagen_durch_Herausziehen_und_Betonausbruch"] + " (" + PrintLanguage["EN1992_4_2018"] + ", " +
                                              PrintLanguage["Kapitel"] + " 7.2.1.6)");
            }
            if (!printingEinwirkung.Ergebnis.LineareVerteilung)
            {
                schwerpunkt_zentrisch.AddText(" + " + PrintLanguage["Fachpublikationen"]);
            }

            rowc = table.AddRow();
            rowc.Cells[0].MergeRight = 13;
            // First formula line: design load against design resistance, the resistance being the
            // characteristic value over a partial factor. With non-linear distribution it goes on
            // with the flexible value as rigid value times a factor, and that factor as the
            // minimum over anchors i of the flexible-to-rigid area ratio that the area table
            // prints per anchor.
            var NedShow_SeisSLS = rowc.Cells[0].AddParagraph();
            NedShow_SeisSLS.AddText("N");
            // Subscripts use the style named "tief", superscripts the style "hoch" and the formula
            // letters the style "symbol" throughout.
            NedShow_SeisSLS.AddFormattedText("Ed" + addition + io, "tief");
            NedShow_SeisSLS.AddText(" ≤ N");
            NedShow_SeisSLS.AddFormattedText("Rd,p" + addition + io, "tief");
            NedShow_SeisSLS.AddText(" = N");
            NedShow_SeisSLS.AddFormattedText("Rk,p" + addition + io, "tief");
            NedShow_SeisSLS.AddText(" / ");
            NedShow_SeisSLS.AddFormattedText("g", "symbol");
            NedShow_SeisSLS.AddFormattedText("M,p" + addition, "tief");
            if (!printingEinwirkung.Ergebnis.LineareVerteilung)
            {
                NedShow_SeisSLS.AddSpace(10);
                NedShow_SeisSLS.AddText("N");
                NedShow_SeisSLS.AddFormattedText("Rk,p" + addition + io, "tief");
                NedShow_SeisSLS.AddText(" = N");
                NedShow_SeisSLS.AddFormattedText("Rk,p" + addition + io2, "tief");
                NedShow_SeisSLS.AddText(" · ");
                NedShow_SeisSLS.AddFormattedText("y", "symbol");
                NedShow_SeisSLS.AddFormattedText("p" + addition + io, "tief");
                NedShow_SeisSLS.AddSpace(10);
                NedShow_SeisSLS.AddFormattedText("y", "symbol");
                NedShow_SeisSLS.AddFormattedText("p" + addition + io, "tief");
                NedShow_SeisSLS.AddText(" = Min");
                NedShow_SeisSLS.AddText(" { A");
                NedShow_SeisSLS.AddFormattedText("i", "hoch");
                NedShow_SeisSLS.AddFormattedText("p,N" + addition + io, "tief");
                NedShow_SeisSLS.AddText(" / A");
                NedShow_SeisSLS.AddFormattedText("i", "hoch");
                NedShow_SeisSLS.AddFormattedText("p,N" + addition + io2, "tief");
                NedShow_SeisSLS.AddText(" | i = 1..n }");
            }

            rowc = table.AddRow();
            rowc.Cells[0].MergeRight = 13;
            // Second line expands the rigid characteristic resistance as a basic value times six
            // factors; the second table below prints the same factors in the same order.
            var NRkpedShow_SeisSLS = rowc.Cells[0].AddParagraph();
            NRkpedShow_SeisSLS.AddText("N");
            NRkpedShow_SeisSLS.AddFormattedText("Rk,p" + addition + io2, "tief");
            NRkpedShow_SeisSLS.AddText(" = N");
            NRkpedShow_SeisSLS.AddFormattedText("0", "hoch");
            NRkpedShow_SeisSLS.AddFormattedText("Rk,p" + addition, "tief");
            NRkpedShow_SeisSLS.AddText(" · ");
            NRkpedShow_SeisSLS.AddFormattedText("y", "symbol");
            NRkpedShow_SeisSLS.AddFormattedText("A,Np" + addition, "tief");
            NRkpedShow_SeisSLS.AddText(" · ");
            NRkpedShow_SeisSLS.AddFormattedText("y", "symbol");
            NRkpedShow_SeisSLS.AddFormattedText("g,Np" + addition, "tief");
            NRkpedShow_SeisSLS.AddText(" · ");
            NRkpedShow_SeisSLS.AddFormattedText("y", "symbol");
            NRkpedShow_SeisSLS.AddFormattedText("s,Np" + addition, "tief");
            NRkpedShow_SeisSLS.AddText(" · ");
            NRkpedShow_SeisSLS.AddFormattedText("y", "symbol");
            NRkpedShow_SeisSLS.AddFormattedText("re,N" + addition, "tief");
            NRkpedShow_SeisSLS.AddText(" · ");
            NRkpedShow_SeisSLS.AddFormattedText("y", "symbol");
            NRkpedShow_SeisSLS.AddFormattedText("ec,Np,x" + addition, "tief");
            NRkpedShow_SeisSLS.AddText(" · ");
            NRkpedShow_SeisSLS.AddFormattedText("y", "symbol");
            NRkpedShow_SeisSLS.AddFormattedText("ec,Np,y" + addition, "tief");
            // For action Id 1 an extra "a" factor is printed, and for seismic category Id 2 also a
            // Min{1; ratio} term; the second table adds columns under exactly these two
            // conditions, so both places must change together.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                NRkpedShow_SeisSLS.AddText(" · ");
                NRkpedShow_SeisSLS.AddFormattedText("a", "symbol");
                NRkpedShow_SeisSLS.AddFormattedText("eq,N,p", "tief");
                if (ivm.SelectedSeismLeistungskat.Id == 2)
                {
                    NRkpedShow_SeisSLS.AddText(" · Min{ 1 ; ");
                    NRkpedShow_SeisSLS.AddFormattedText("d", "symbol");
                    NRkpedShow_SeisSLS.AddFormattedText("N,req", "tief");
                    NRkpedShow_SeisSLS.AddText(" / ");
                    NRkpedShow_SeisSLS.AddFormattedText("d", "symbol");
                    NRkpedShow_SeisSLS.AddFormattedText("N,eq (DLS)", "tief");
                    NRkpedShow_SeisSLS.AddText(" }");
                }

            }

            rowc = table.AddRow();
            rowc.Cells[0].MergeRight = 13;
            // Third line: basic resistance from the sustained-load factor, the bond strength, the
            // factor with subscript C, the "p" symbol, d and the embedment depth, followed by the
            // sustained-load factor capped at 1.0 and the area factor as the ratio of projected to
            // reference area.
            var NRkpShow_SeisSLS = rowc.Cells[0].AddParagraph();
            NRkpShow_SeisSLS.AddText("N");
            NRkpShow_SeisSLS.AddFormattedText("0", "hoch");
            NRkpShow_SeisSLS.AddFormattedText("Rk,p" + addition, "tief");
            NRkpShow_SeisSLS.AddText(" = ");
            NRkpShow_SeisSLS.AddFormattedText("y", "symbol");
            NRkpShow_SeisSLS.AddFormattedText("sus" + addition, "tief");
            NRkpShow_SeisSLS.AddText(" · ");
            NRkpShow_SeisSLS.AddFormattedText("t", "symbol");
            // Concrete state Id 0 labels the bond strength "cr", any other Id "ucr"; the same test
            // is repeated in the next formula line.
            if (ivm.SelectedBetonZustand.Id == 0)
            {
                NRkpShow_SeisSLS.AddFormattedText("Rk,cr" + addition, "tief");
            }
            else
            {
                NRkpShow_SeisSLS.AddFormattedText("Rk,ucr" + addition, "tief");
            }
            NRkpShow_SeisSLS.AddText(" · ");
            NRkpShow_SeisSLS.AddFormattedText("y", "symbol");
            NRkpShow_SeisSLS.AddFormattedText("C", "tief");
            NRkpShow_SeisSLS.AddText(" · ");
            NRkpShow_SeisSLS.AddFormattedText("p", "symbol");
            NRkpShow_SeisSLS.AddText(" · ");
            NRkpShow_SeisSLS.AddText("d");
            NRkpShow_SeisSLS.AddText(" · ");
            // With hefStrich the primed embedment depth is shown and carries the action suffix;
            // the unprimed depth is printed without it.
            if (hefStrich)
            {
                NRkpShow_SeisSLS.AddText("h'");
                NRkpShow_SeisSLS.AddFormattedText("ef" + addition, "tief");
            }
            else
            {
                NRkpShow_SeisSLS.AddText("h");
                NRkpShow_SeisSLS.AddFormattedText("ef", "tief");
            }

            NRkpShow_SeisSLS.AddSpace(10);
            NRkpShow_SeisSLS.AddFormattedText("y", "symbol");
            NRkpShow_SeisSLS.AddFormattedText("sus" + addition, "tief");
            NRkpShow_SeisSLS.AddText(" = ");
            NRkpShow_SeisSLS.AddFormattedText("y", "symbol");
            NRkpShow_SeisSLS.AddFormattedText("0", "hoch");
            NRkpShow_SeisSLS.AddFormattedText("sus" + addition, "tief");
            NRkpShow_SeisSLS.AddText(" + 1 - ");
            NRkpShow_SeisSLS.AddFormattedText("a", "symbol");
            NRkpShow_SeisSLS.AddFormattedText("sus" + addition, "tief");
            NRkpShow_SeisSLS.AddText(" ≤ 1.0");
            NRkpShow_SeisSLS.AddSpace(10);
            NRkpShow_SeisSLS.AddFormattedText("y", "symbol");
            NRkpShow_SeisSLS.AddFormattedText("A,Np" + addition, "tief");
            NRkpShow_SeisSLS.AddText(" = A");
            NRkpShow_SeisSLS.AddFormattedText("p,N" + addition, "tief");
            NRkpShow_SeisSLS.AddText(" / A");
            NRkpShow_SeisSLS.AddFormattedText("0", "hoch");
            NRkpShow_SeisSLS.AddFormattedText("p,N" + addition, "tief");

            rowc = table.AddRow();
            rowc.Cells[0].MergeRight = 13;
            // Fourth line: the group factor, reduced from its basic value by the 0.5 power of
            // spacing over critical spacing and bounded below by 1.0, then the basic group factor
            // built from the square root of n.
            var whatever1 = rowc.Cells[0].AddParagraph();
            whatever1.AddFormattedText("y", "symbol");
            whatever1.AddFormattedText("g,Np" + addition, "tief");
            whatever1.AddText(" = ");
            whatever1.AddFormattedText("y", "symbol");
            whatever1.AddFormattedText("0", "hoch");
            whatever1.AddFormattedText("g,Np" + addition, "tief");
            whatever1.AddText(" - (s");
            whatever1.AddText(" / s");
            whatever1.AddFormattedText("cr,Np" + addition, "tief");
            whatever1.AddText(")");
            whatever1.AddFormattedText("0.5", "hoch");
            whatever1.AddText(" · (");
            whatever1.AddFormattedText("y", "symbol");
            whatever1.AddFormattedText("0", "hoch");
            whatever1.AddFormattedText("g,Np" + addition, "tief");
            whatever1.AddText(" - 1) ≥ 1.0");
            whatever1.AddSpace(10);
            whatever1.AddFormattedText("y", "symbol");
            whatever1.AddFormattedText("0", "hoch");
            whatever1.AddFormattedText("g,Np" + addition, "tief");
            whatever1.AddText(" = ");
            // The root sign is drawn in Tahoma, and each root sign is followed by a combining
            // overline character in the "ueberstrich" style.
            Font TahomaWurzel = new Font("Tahoma");
            whatever1.AddFormattedText("√", TahomaWurzel);
            whatever1.AddFormattedText("͞", "ueberstrich");
            whatever1.AddText("n");
            whatever1.AddText(" - (");
            whatever1.AddFormattedText("√", TahomaWurzel);
            whatever1.AddFormattedText("͞", "ueberstrich");
            whatever1.AddText("n");
            whatever1.AddText(" - 1) · (");
            whatever1.AddFormattedText("t", "symbol");
            if (ivm.SelectedBetonZustand.Id == 0)
            {
                whatever1.AddFormattedText("Rk,cr" + addition, "tief");
            }
            else
            {
                whatever1.AddFormattedText("Rk,ucr" + addition, "tief");
            }
            whatever1.AddText(" · ");
            whatever1.AddFormattedText("y", "symbol");
            whatever1.AddFormattedText("C", "tief");
            // For action Id 1 the denominator also holds the "a" factor with subscript eq, wrapped
            // in its own parentheses; any other action gets only the bond strength there.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                whatever1.AddText(" / (");
                whatever1.AddFormattedText("t", "symbol");
                whatever1.AddFormattedText("Rk,c" + addition, "tief");
                whatever1.AddText(" · ");
                whatever1.AddFormattedText("a", "symbol");
                whatever1.AddFormattedText("eq", "tief");
                whatever1.AddText(")");
            }
            else
            {
                whatever1.AddText(" / ");
                whatever1.AddFormattedText("t", "symbol");
                whatever1.AddFormattedText("Rk,c" + addition, "tief");
                whatever1.AddText(")");
            }
            whatever1.AddFormattedText("1.5", "hoch");
            whatever1.AddText(" ≥ 1.0");
            // The value 0,85 for that factor is printed as fixed text, and only for action Id 1.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                whatever1.AddSpace(10);
                whatever1.AddFormattedText("a", "symbol");
                whatever1.AddFormattedText("eq", "tief");
                whatever1.AddText(" = 0,85");
            }

            // cMinCr becomes true as soon as any group's CMin is below its CcrStrich, and the loop
            // stops at the first such group. It switches both the edge-factor formula and the
            // extra c column of the geometry table. With an empty list it stays false.
            var cMinCr = false;
            for (var i = 0; i < betonausbruch.Count(); i++)
            {
                if (betonausbruch[i].CMin < betonausbruch[i].CcrStrich)
                {
                    cMinCr = true;
                    break;
                }
            }

            // Fifth line: bond strength from k3, the "p" symbol, d and the root of embedment depth
            // times fck, followed by the edge, reinforcement and eccentricity factors.
            rowc = table.AddRow();
            rowc.Cells[0].MergeRight = 13;
            var NRkpShow2_SeisSLS = rowc.Cells[0].AddParagraph();
            NRkpShow2_SeisSLS.AddFormattedText("t", "symbol");
            NRkpShow2_SeisSLS.AddFormattedText("Rk,c" + addition, "tief");
            NRkpShow2_SeisSLS.AddText(" = k");
            NRkpShow2_SeisSLS.AddFormattedText("3", "tief");
            NRkpShow2_SeisSLS.AddText(" / (");
            NRkpShow2_SeisSLS.AddFormattedText("p", "symbol");
            NRkpShow2_SeisSLS.AddText(" · d) · ");
            // Each piece under the root is followed by its own combining overline in the
            // "ueberstrich" style, so the bar runs over the whole radicand, including the action
            // suffix when one is set.
            NRkpShow2_SeisSLS.AddFormattedText("√", TahomaWurzel);
            NRkpShow2_SeisSLS.AddFormattedText("͞", "ueberstrich");
            if (hefStrich)
            {
                NRkpShow2_SeisSLS.AddText("h'");
                NRkpShow2_SeisSLS.AddFormattedText("͞", "ueberstrich");
                NRkpShow2_SeisSLS.AddFormattedText("ef", "tief");
                if (addition != "")
                {
                    NRkpShow2_SeisSLS.AddFormattedText("͞", "ueberstrich");
                    NRkpShow2_SeisSLS.AddFormattedText(addition, "tief");
                }
            }
            else
            {
                NRkpShow2_SeisSLS.AddText("h");
                NRkpShow2_SeisSLS.AddFormattedText("͞", "ueberstrich");
                NRkpShow2_SeisSLS.AddFormattedText("ef", "tief");
            }
            NRkpShow2_SeisSLS.AddFormattedText("͞", "ueberstrich");
            NRkpShow2_SeisSLS.AddText(" · ");
            NRkpShow2_SeisSLS.AddFormattedText("͞", "ueberstrich");
            NRkpShow2_SeisSLS.AddText("f");
            NRkpShow2_SeisSLS.AddFormattedText("͞", "ueberstrich");
            NRkpShow2_SeisSLS.AddFormattedText("ck", "tief");
            if (addition != "")
            {
                NRkpShow2_SeisSLS.AddFormattedText("͞", "ueberstrich");
                NRkpShow2_SeisSLS.AddFormattedText(addition, "tief");
            }

            NRkpShow2_SeisSLS.AddSpace(10);
            // With cMinCr the edge factor is printed as 0.7 + 0.3 c / c_cr (primed when
            // hefStrich), capped at 1.0; otherwise simply as 1.0. Example: c = 60 and c_cr = 120
            // give 0.7 + 0.15 = 0.85.
            if (cMinCr)
            {
                NRkpShow2_SeisSLS.AddFormattedText("y", "symbol");
                NRkpShow2_SeisSLS.AddFormattedText("s,Np" + addition, "tief");
                NRkpShow2_SeisSLS.AddText(" = 0.7 + 0.3 c");
                if (hefStrich)
                {
                    NRkpShow2_SeisSLS.AddText(" / c'");
                }
                else
                {
                    NRkpShow2_SeisSLS.AddText(" / c");
                }
                NRkpShow2_SeisSLS.AddFormattedText("cr,Np" + addition, "tief");
                NRkpShow2_SeisSLS.AddText(" ≤ 1.0");
            }
            else
            {
                NRkpShow2_SeisSLS.AddFormattedText("y", "symbol");
                NRkpShow2_SeisSLS.AddFormattedText("s,Np" + addition, "tief");
                NRkpShow2_SeisSLS.AddText(" = 1.0");
            }

            // The reinforcement factor prints as 1.0 when Flaechenbewehrung has Id 0 or the
            // selected embedment depth is at least 100; otherwise its formula 0.5 + hef / 200 is
            // shown, e.g. hef = 80 gives 0.9. Only in that second branch is a new full-width row
            // opened, so the eccentricity factor lands on its own line.
            if (ivm.SelectedFlaechenbewehrung.Id == 0 || sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef >= 100)
            {
                NRkpShow2_SeisSLS.AddSpace(10);
                NRkpShow2_SeisSLS.AddFormattedText("y", "symbol");
                NRkpShow2_SeisSLS.AddFormattedText("re,N" + addition, "tief");
                NRkpShow2_SeisSLS.AddText(" = 1.0");
                NRkpShow2_SeisSLS.AddSpace(10);
            }
            else
            {
                NRkpShow2_SeisSLS.AddSpace(10);
                NRkpShow2_SeisSLS.AddFormattedText("y", "symbol");
                NRkpShow2_SeisSLS.AddFormattedText("re,N", "tief");
                NRkpShow2_SeisSLS.AddText(" = 0.5 + h");
                NRkpShow2_SeisSLS.AddFormattedText("ef", "tief");
                NRkpShow2_SeisSLS.AddText(" / 200 ≤ 1.0");

                rowc = table.AddRow();
                rowc.Cells[0].MergeRight = 13;
                NRkpShow2_SeisSLS = rowc.Cells[0].AddParagraph();
            }

            // Eccentricity factor for both directions at once, written with x(y); the primed
            // critical spacing is shown when hefStrich. Example: e = 30 and s_cr = 240 give 1 / (1
            // + 0.25) = 0.8.
            NRkpShow2_SeisSLS.AddFormattedText("y", "symbol");
            NRkpShow2_SeisSLS.AddFormattedText("ec,Np,x(y)" + addition, "tief");
            NRkpShow2_SeisSLS.AddText(" = 1.0 / (1 + 2 e");
            NRkpShow2_SeisSLS.AddFormattedText("Np,x(y)" + addition, "tief");
            if (hefStrich)
            {
                NRkpShow2_SeisSLS.AddText(" / s'");
            }
            else
            {
                NRkpShow2_SeisSLS.AddText(" / s");
            }
            NRkpShow2_SeisSLS.AddFormattedText("cr,Np" + addition, "tief");
            NRkpShow2_SeisSLS.AddText(")");
            NRkpShow2_SeisSLS.AddText(" ≤ 1.0");

            // Spacer rows of exactly 2 mm separate the formula block and each of the following
            // tables.
            var row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            // currentCol walks left to right through a row; every header and value row resets it
            // to 1 and advances it once per written cell, so header and value cells line up only
            // while both use the same conditions.
            var currentCol = 1;
            var rowXYZ = table.AddRow();
            Paragraph text;
            // Group and anchor-number columns appear only when more than one anchor exists; the
            // value rows test the same count.
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                text = rowXYZ.Cells[currentCol].AddParagraph();
                rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
                currentCol += 1;
                text.AddText(PrintLanguage["Gruppe"].ToString());
                text = rowXYZ.Cells[currentCol].AddParagraph();
                rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
                currentCol += 1;
                text.AddText(PrintLanguage["Anker_Nr"].ToString());
            }
            text = rowXYZ.Cells[currentCol].AddParagraph();
            rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
            currentCol += 1;
            text.AddText("N");
            text.AddFormattedText("Ed" + addition + io, "tief");
            text.AddText(" ");
            text.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            text = rowXYZ.Cells[currentCol].AddParagraph();
            rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
            currentCol += 1;
            text.AddText("N");
            text.AddFormattedText("Rd,p" + addition + io, "tief");
            text.AddText(" ");
            text.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            text = rowXYZ.Cells[currentCol].AddParagraph();
            rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
            currentCol += 1;
            text.AddText("N");
            text.AddFormattedText("Rk,p" + addition + io, "tief");
            text.AddText(" ");
            text.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            // Rigid resistance and flexible factor columns exist only for non-linear distribution,
            // matching the value rows.
            if (!printingEinwirkung.Ergebnis.LineareVerteilung)
            {
                text = rowXYZ.Cells[currentCol].AddParagraph();
                rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
                currentCol += 1;
                text.AddText("N");
                text.AddFormattedText("Rk,p" + addition + io2, "tief");
                text.AddText(" ");
                text.AddText("[" + PrintLanguage["kN"].ToString() + "]");
                text = rowXYZ.Cells[currentCol].AddParagraph();
                rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
                currentCol += 1;
                text.AddFormattedText("y", "symbol");
                text.AddFormattedText("p" + addition + io, "tief");
            }
            text = rowXYZ.Cells[currentCol].AddParagraph();
            rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
            currentCol += 1;
            text.AddFormattedText("g", "symbol");
            text.AddFormattedText("M,p" + addition, "tief");
            text = rowXYZ.Cells[currentCol].AddParagraph();
            rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
            currentCol += 1;
            text.AddFormattedText("b", "symbol");
            text.AddFormattedText("N,p" + addition, "tief");

            // savedIndizes collects rows whose anchor list is too long for a cell; they get a
            // marker in the table and the full list in a note row after it.
            var savedIndizes = new List<int>();

            var savedBetonausbruch = new List<Herausziehen>();

            // When there is one result per anchor, the list is reordered so each result lands at
            // the index given by the Id of the first anchor in its group. The Ids must be distinct
            // and lie in 0..n-1: an Id out of range throws, and a repeated Id overwrites an entry
            // and leaves an empty Herausziehen at another index. All tables from here on use the
            // reordered list, including the group numbers i + 1.
            if (betonausbruch.Count() == sharedMainWindow.mainViewModel.DuebelListe.Count())
            {
                for (var i = 0; i < betonausbruch.Count(); i++)
                {
                    savedBetonausbruch.Add(new Herausziehen());
                }
                for (var i = 0; i < betonausbruch.Count(); i++)
                {
                    var k = betonausbruch[i].DuebelGruppe[0].Id;
                    savedBetonausbruch[k] = betonausbruch[i];
                }
                betonausbruch = savedBetonausbruch;
            }

            // One row per group with its number, anchor numbers, load, resistances, partial factor
            // and utilisation.
            for (var i = 0; i < betonausbruch.Count(); i++)
            {
                rowXYZ = table.AddRow();
                currentCol = 1;
                if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
                {
                    text = rowXYZ.Cells[currentCol].AddParagraph();
                    currentCol += 1;
                    text.AddText((i + 1).ToString());
                    text = rowXYZ.Cells[currentCol].AddParagraph();
                    currentCol += 1;
                    // A group holding all anchors prints the range "1 - n" when there are more
                    // than four; any other group of more than four gets the superscript marker i +
                    // 1 and is listed in the note row; smaller groups list their anchor numbers
                    // sorted by Id. Example: anchors numbered 3 and 1 with Ids 2 and 0 print "1,
                    // 3".
                    if (betonausbruch[i].DuebelGruppe.Count().Equals(sharedMainWindow.mainViewModel.DuebelListe.Count()) && sharedMainWindow.mainViewModel.DuebelListe.Count() > 4)
                    {
                        text.AddText("1 - " + sharedMainWindow.mainViewModel.DuebelListe.Count());
                    }
                    else if (betonausbruch[i].DuebelGruppe.Count() > 4)
                    {
                        text.AddFormattedText((i + 1) + ")", "hoch");
                        savedIndizes.Add(i);
                    }
                    else
                    {
                        var tmpDuebelSorted = betonausbruch[i].DuebelGruppe.OrderBy(t => t.Id);
                        for (var j = 0; j < betonausbruch[i].DuebelGruppe.Count(); j++)
                        {
                            text.AddText(tmpDuebelSorted.ElementAt(j).DuebelNummer.ToString());
                            if (j < betonausbruch[i].DuebelGruppe.Count() - 1)
                            {
                                text.AddText(", ");
                            }
                        }
                    }
                }
                text = rowXYZ.Cells[currentCol].AddParagraph();
                currentCol += 1;
                // Load and resistances are printed with two decimals; ToString here uses the
                // current culture's decimal separator.
                text.AddText(betonausbruch[i].FEd.ToString("0.00"));
                text = rowXYZ.Cells[currentCol].AddParagraph();
                currentCol += 1;
                text.AddText(betonausbruch[i].FRd.ToString("0.00"));
                text = rowXYZ.Cells[currentCol].AddParagraph();
                currentCol += 1;
                text.AddText(betonausbruch[i].FRk.ToString("0.00"));
                if (!printingEinwirkung.Ergebnis.LineareVerteilung)
                {
                    text = rowXYZ.Cells[currentCol].AddParagraph();
                    currentCol += 1;
                    text.AddText(betonausbruch[i].FRkRigid.ToString("0.00"));
                    text = rowXYZ.Cells[currentCol].AddParagraph();
                    currentCol += 1;
                    text.AddText(betonausbruch[i].Psi_flex.ToString("0.00"));
                }
                text = rowXYZ.Cells[currentCol].AddParagraph();
                currentCol += 1;
                // The partial factor comes from the overall result, so every group row shows the
                // same value.
                text.AddText(printingEinwirkung.Ergebnis.GammaMp.ToString("0.00"));
                text = rowXYZ.Cells[currentCol].AddParagraph();
                currentCol += 1;
                // When this group's utilisation equals that of the governing combination, as
                // judged by dEquals, the style name gets the suffix "B", picking the style variant
                // for the governing value.
                var blinkStringNRkcp = "";
                if (dEquals(printingEinwirkung.Ergebnis.MassgKombBetonausbruchGesamt.StatusFd, betonausbruch[i].StatusFd))
                {
                    blinkStringNRkcp = "B";
                }
                // Red is chosen when the utilisation rounded away from zero to three decimals
                // exceeds 1, so 1.0004 prints black and 1.0006 red; the value itself is printed
                // with three decimals either way.
                if (Math.Round(betonausbruch[i].StatusFd, 3, MidpointRounding.AwayFromZero) > 1)
                {
                    text.AddFormattedText(betonausbruch[i].StatusFd.ToString("0.000"), "red" + blinkStringNRkcp);
                }
                else
                {
                    text.AddFormattedText(betonausbruch[i].StatusFd.ToString("0.000"), "black" + blinkStringNRkcp);
                }
            }

            // Note row spanning columns 0 to 12: for each saved row its marker and the anchor
            // numbers sorted by Id, the entries separated by tabs.
            if (savedIndizes.Count() > 0)
            {
                rowXYZ = table.AddRow();
                rowXYZ.Cells[0].MergeRight = 12;
                text = rowXYZ.Cells[0].AddParagraph();
                for (var i = 0; i < savedIndizes.Count(); i++)
                {
                    text.AddFormattedText((savedIndizes[i] + 1) + ") ", "hoch");
                    text.AddText(PrintLanguage["Anker_Nr"] + " ");
                    var tmpDuebelSorted = betonausbruch[savedIndizes[i]].DuebelGruppe.OrderBy(t => t.Id);
                    for (var j = 0; j < betonausbruch[savedIndizes[i]].DuebelGruppe.Count(); j++)
                    {
                        text.AddText(tmpDuebelSorted.ElementAt(j).DuebelNummer.ToString());
                        if (j < betonausbruch[savedIndizes[i]].DuebelGruppe.Count() - 1)
                        {
                            text.AddText(", ");
                        }
                    }
                    text.AddTab();
                }
                // The list is emptied after the note row; it is not read again in this method.
                savedIndizes.Clear();
            }

            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            // Second table: basic resistance and reduction factors per group, in the order of the
            // second formula line.
            currentCol = 1;
            rowXYZ = table.AddRow();
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                text = rowXYZ.Cells[currentCol].AddParagraph();
                rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
                currentCol += 1;
                text.AddText(PrintLanguage["Gruppe"].ToString());
            }
            text = rowXYZ.Cells[currentCol].AddParagraph();
            rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
            currentCol += 1;
            text.AddText("N");
            text.AddFormattedText("0", "hoch");
            text.AddFormattedText("Rk,p" + addition, "tief");
            text.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
            text = rowXYZ.Cells[currentCol].AddParagraph();
            rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
            currentCol += 1;
            text.AddFormattedText("y", "symbol");
            text.AddFormattedText("A,Np" + addition, "tief");
            text = rowXYZ.Cells[currentCol].AddParagraph();
            rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
            currentCol += 1;
            text.AddFormattedText("y", "symbol");
            text.AddFormattedText("g,Np" + addition, "tief");
            text = rowXYZ.Cells[currentCol].AddParagraph();
            rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
            currentCol += 1;
            text.AddFormattedText("y", "symbol");
            text.AddFormattedText("s,Np" + addition, "tief");
            text = rowXYZ.Cells[currentCol].AddParagraph();
            rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
            currentCol += 1;
            text.AddFormattedText("y", "symbol");
            text.AddFormattedText("re,N" + addition, "tief");
            text = rowXYZ.Cells[currentCol].AddParagraph();
            rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
            currentCol += 1;
            text.AddFormattedText("y", "symbol");
            text.AddFormattedText("ec,Np,x" + addition, "tief");
            text = rowXYZ.Cells[currentCol].AddParagraph();
            rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
            currentCol += 1;
            text.AddFormattedText("y", "symbol");
            text.AddFormattedText("ec,Np,y" + addition, "tief");
            // Extra columns for action Id 1 and seismic category Id 2, mirrored in the value rows
            // below.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                text = rowXYZ.Cells[currentCol].AddParagraph();
                rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
                currentCol += 1;
                text.AddFormattedText("a", "symbol");
                text.AddFormattedText("eq,N,p", "tief");
                if (ivm.SelectedSeismLeistungskat.Id == 2)
                {
                    text = rowXYZ.Cells[currentCol].AddParagraph();
                    rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
                    currentCol += 1;
                    text.AddFormattedText("d", "symbol");
                    text.AddFormattedText("N,req", "tief");
                    text = rowXYZ.Cells[currentCol].AddParagraph();
                    rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
                    currentCol += 1;
                    text.AddFormattedText("d", "symbol");
                    text.AddFormattedText("N,eq(DLS)", "tief");
                }
            }
            // Value rows of the second table; the group number is the position in the reordered
            // list, so it matches the first table.
            for (var i = 0; i < betonausbruch.Count(); i++)
            {
                currentCol = 1;
                rowXYZ = table.AddRow();
                if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
                {
                    text = rowXYZ.Cells[currentCol].AddParagraph();
                    currentCol += 1;
                    text.AddText((i + 1).ToString());
                }
                text = rowXYZ.Cells[currentCol].AddParagraph();
                currentCol += 1;
                text.AddText(betonausbruch[i].F0Rkp.ToString("0.00"));
                text = rowXYZ.Cells[currentCol].AddParagraph();
                currentCol += 1;
                text.AddText(betonausbruch[i].Psi_A.ToString("0.00"));
                text = rowXYZ.Cells[currentCol].AddParagraph();
                currentCol += 1;
                text.AddText(betonausbruch[i].Psi_gN.ToString("0.00"));
                text = rowXYZ.Cells[currentCol].AddParagraph();
                currentCol += 1;
                text.AddText(betonausbruch[i].Psi_s.ToString("0.00"));
                text = rowXYZ.Cells[currentCol].AddParagraph();
                currentCol += 1;
                text.AddText(betonausbruch[i].Psi_re.ToString("0.00"));
                text = rowXYZ.Cells[currentCol].AddParagraph();
                currentCol += 1;
                text.AddText(betonausbruch[i].Psi_ecx.ToString("0.00"));
                text = rowXYZ.Cells[currentCol].AddParagraph();
                currentCol += 1;
                text.AddText(betonausbruch[i].Psi_ecy.ToString("0.00"));
                if (printingEinwirkung.SelectedEinwirkung.Id == 1)
                {
                    text = rowXYZ.Cells[currentCol].AddParagraph();
                    currentCol += 1;
                    // These values come from the overall result or the selected anchor, so each
                    // group row repeats them.
                    text.AddText(printingEinwirkung.Ergebnis.AlphaEqNp.ToString("0.00"));
                    if (ivm.SelectedSeismLeistungskat.Id == 2)
                    {
                        text = rowXYZ.Cells[currentCol].AddParagraph();
                        currentCol += 1;
                        text.AddText(printingEinwirkung.Ergebnis.DeltaN.ToString("0.00"));
                        text = rowXYZ.Cells[currentCol].AddParagraph();
                        currentCol += 1;
                        text.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_deltaNeq.ToString("0.00"));
                    }
                }
            }

            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            // Third table: geometry per group; the c column appears only with cMinCr and the three
            // primed columns only with hefStrich.
            currentCol = 1;
            rowXYZ = table.AddRow();
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                text = rowXYZ.Cells[currentCol].AddParagraph();
                rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
                currentCol += 1;
                text.AddText(PrintLanguage["Gruppe"].ToString());
            }
            text = rowXYZ.Cells[currentCol].AddParagraph();
            rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
            currentCol += 1;
            text.AddText("A");
            text.AddFormattedText("p,N" + addition, "tief");
            text.AddLineBreak();
            text.AddText("[" + PrintLanguage["mm2"].ToString() + "]");
            text = rowXYZ.Cells[currentCol].AddParagraph();
            rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
            currentCol += 1;
            text.AddText("A");
            text.AddFormattedText("0", "hoch");
            text.AddFormattedText("p,N" + addition, "tief");
            text.AddLineBreak();
            text.AddText("[" + PrintLanguage["mm2"].ToString() + "]");
            text = rowXYZ.Cells[currentCol].AddParagraph();
            rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
            currentCol += 1;
            text.AddFormattedText("t", "symbol");
            text.AddFormattedText("Rk,c" + addition, "tief");
            text.AddLineBreak();
            text.AddText("[" + PrintLanguage["Nmm2"].ToString() + "]");
            text = rowXYZ.Cells[currentCol].AddParagraph();
            rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
            currentCol += 1;
            text.AddFormattedText("y", "symbol");
            text.AddFormattedText("0", "hoch");
            text.AddFormattedText("g,Np" + addition, "tief");
            text = rowXYZ.Cells[currentCol].AddParagraph();
            rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
            currentCol += 1;
            text.AddText("s");
            text.AddLineBreak();
            text.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            if (cMinCr)
            {
                text = rowXYZ.Cells[currentCol].AddParagraph();
                rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
                currentCol += 1;
                text.AddText("c");
                text.AddLineBreak();
                text.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            }
            text = rowXYZ.Cells[currentCol].AddParagraph();
            rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
            currentCol += 1;
            text.AddText("e");
            text.AddFormattedText("Np,x" + addition, "tief");
            text.AddLineBreak();
            text.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            text = rowXYZ.Cells[currentCol].AddParagraph();
            rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
            currentCol += 1;
            text.AddText("e");
            text.AddFormattedText("Np,y" + addition, "tief");
            text.AddLineBreak();
            text.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            if (hefStrich)
            {
                text = rowXYZ.Cells[currentCol].AddParagraph();
                rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
                currentCol += 1;
                text.AddText("h'");
                text.AddFormattedText("ef" + addition, "tief");
                text.AddLineBreak();
                text.AddText("[" + PrintLanguage["mm"].ToString() + "]");
                text = rowXYZ.Cells[currentCol].AddParagraph();
                rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
                currentCol += 1;
                text.AddText("c'");
                text.AddFormattedText("cr,Np" + addition, "tief");
                text.AddLineBreak();
                text.AddText("[" + PrintLanguage["mm"].ToString() + "]");
                text = rowXYZ.Cells[currentCol].AddParagraph();
                rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
                currentCol += 1;
                text.AddText("s'");
                text.AddFormattedText("cr,Np" + addition, "tief");
                text.AddLineBreak();
                text.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            }
            // Geometry rows; SMittel is printed as the spacing s, and CMin only when cMinCr.
            for (var i = 0; i < betonausbruch.Count(); i++)
            {
                currentCol = 1;
                rowXYZ = table.AddRow();
                if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
                {
                    text = rowXYZ.Cells[currentCol].AddParagraph();
                    currentCol += 1;
                    text.AddText((i + 1).ToString());
                }
                text = rowXYZ.Cells[currentCol].AddParagraph();
                currentCol += 1;
                // Areas are rounded to one decimal and then formatted without decimals, e.g.
                // 1234.56 becomes 1234.6 and prints as 1235.
                text.AddText(Math.Round(betonausbruch[i].AN, 1).ToString("0"));
                text = rowXYZ.Cells[currentCol].AddParagraph();
                currentCol += 1;
                text.AddText(Math.Round(betonausbruch[i].A0N, 1).ToString("0"));
                text = rowXYZ.Cells[currentCol].AddParagraph();
                currentCol += 1;
                text.AddText(betonausbruch[i].Tau_rkc.ToString("0.0"));
                text = rowXYZ.Cells[currentCol].AddParagraph();
                currentCol += 1;
                text.AddText(betonausbruch[i].Psi_0gN.ToString("0.00"));
                text = rowXYZ.Cells[currentCol].AddParagraph();
                currentCol += 1;
                text.AddText(betonausbruch[i].SMittel.ToString("0.0"));
                if (cMinCr)
                {
                    text = rowXYZ.Cells[currentCol].AddParagraph();
                    currentCol += 1;
                    text.AddText(betonausbruch[i].CMin.ToString("0.0"));
                }
                text = rowXYZ.Cells[currentCol].AddParagraph();
                currentCol += 1;
                text.AddText(betonausbruch[i].Dist_ex.ToString("0.0"));
                text = rowXYZ.Cells[currentCol].AddParagraph();
                currentCol += 1;
                text.AddText(betonausbruch[i].Dist_ey.ToString("0.0"));
                if (hefStrich)
                {
                    text = rowXYZ.Cells[currentCol].AddParagraph();
                    currentCol += 1;
                    // "0.#" drops a trailing zero: 85.0 prints as 85, 85.5 as 85.5.
                    text.AddText(betonausbruch[i].HefStrich.ToString("0.#"));
                    text = rowXYZ.Cells[currentCol].AddParagraph();
                    currentCol += 1;
                    text.AddText(betonausbruch[i].CcrStrich.ToString("0.0"));
                    text = rowXYZ.Cells[currentCol].AddParagraph();
                    currentCol += 1;
                    text.AddText(betonausbruch[i].ScrStrich.ToString("0.0"));
                }
            }

            // Area table for non-linear distribution: per anchor the flexible and rigid projected
            // areas and their ratio.
            if (!printingEinwirkung.Ergebnis.LineareVerteilung)
            {
                var rowZF = table.AddRow();
                rowZF.Height = "2mm";
                rowZF.HeightRule = RowHeightRule.Exactly;

                currentCol = 1;
                rowXYZ = table.AddRow();
                // i counts the rows the spacer row rowZF must stay with: it is set to 2 for the
                // header and the first data row, and each matched anchor adds one.
                var i = 1;
                // This header tests the number of groups, not the number of anchors as the other
                // tables do; the data rows below use the same group count.
                if (betonausbruch.Count() > 1)
                {
                    text = rowXYZ.Cells[currentCol].AddParagraph();
                    rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
                    currentCol += 1;
                    text.AddText(PrintLanguage["Gruppe"].ToString());
                }
                text = rowXYZ.Cells[currentCol].AddParagraph();
                rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
                currentCol += 1;
                text.AddText(PrintLanguage["Anker_Nr"].ToString());
                text = rowXYZ.Cells[currentCol].AddParagraph();
                rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
                currentCol += 1;
                text.AddText("A");
                text.AddFormattedText("p,N" + addition + io, "tief");
                text.AddLineBreak();
                text.AddText("[" + PrintLanguage["mm2"].ToString() + "]");
                text = rowXYZ.Cells[currentCol].AddParagraph();
                rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
                currentCol += 1;
                text.AddText("A");
                text.AddFormattedText("p,N" + addition + io2, "tief");
                text.AddLineBreak();
                text.AddText("[" + PrintLanguage["mm2"].ToString() + "]");
                text = rowXYZ.Cells[currentCol].AddParagraph();
                rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
                currentCol += 1;
                text.AddFormattedText("y", "Symbol");
                text.AddFormattedText("p" + addition + io, "tief");
                text.AddLineBreak();
                // The first data row is opened here; the loop fills it and opens each following
                // one.
                rowXYZ = table.AddRow();

                i = 2;
                for (var ind = 0; ind < betonausbruch.Count(); ind++)
                {
                    // Groups with a utilisation of exactly 0 are skipped and add no rows.
                    if (!betonausbruch[ind].StatusFd.Equals(0))
                    {
                        currentCol = 1;
                        if (betonausbruch.Count() > 1)
                        {
                            // The group number is written once into the current row; further
                            // anchors of the same group go into new rows below it without a
                            // number.
                            text = rowXYZ.Cells[currentCol].AddParagraph();
                            currentCol += 1;
                            text.AddText((ind + 1).ToString());
                        }

                        var paragraphCol = currentCol;

                        foreach (var item in betonausbruch[ind].PathFlaechenFlexible)
                        {
                            var PGeo = item.Item1;
                            var item2 = item.Item2;

                            // Each flexible area restarts at the column after the group number,
                            // since a new row was opened after the previous anchor.
                            currentCol = paragraphCol;

                            text = rowXYZ.Cells[currentCol].AddParagraph();
                            currentCol += 1;
                            text.AddText(item2.DuebelNummer.ToString());

                            text = rowXYZ.Cells[currentCol].AddParagraph();
                            currentCol += 1;
                            text.AddText(Math.Round(PGeo.GetArea(), 1).ToString("0"));

                            // The rigid area is found by matching DuebelNummer. An anchor with no
                            // matching rigid entry opens no new row, so the next anchor's values
                            // are added as further paragraphs in the same cells.
                            foreach (var item3 in betonausbruch[ind].PathFlaechenRigid)
                            {
                                var PGeoR = item3.Item1;
                                var item4 = item3.Item2;

                                if (item2.DuebelNummer == item4.DuebelNummer)
                                {
                                    text = rowXYZ.Cells[currentCol].AddParagraph();
                                    currentCol += 1;
                                    text.AddText(Math.Round(PGeoR.GetArea(), 1).ToString("0"));

                                    text = rowXYZ.Cells[currentCol].AddParagraph();
                                    currentCol += 1;
                                    // Ratio of flexible to rigid area with two decimals; "-" is
                                    // printed when either area is zero, so no division by zero
                                    // occurs. Example: 9000 / 12000 prints 0.75.
                                    if (!PGeo.GetArea().Equals(0))
                                    {
                                        if (!PGeoR.GetArea().Equals(0))
                                        {
                                            text.AddText((PGeo.GetArea() / PGeoR.GetArea()).ToString("0.00"));
                                        }
                                        else
                                        {
                                            text.AddText("-");
                                        }
                                    }
                                    else
                                    {
                                        text.AddText("-");
                                    }

                                    // A new row is opened after every matched anchor, so the table
                                    // ends with one empty row.
                                    rowXYZ = table.AddRow();
                                    i += 1;
                                }
                            }
                        }
                    }
                }

                // KeepWith = i keeps the spacer row on the same page as the header and the data
                // rows counted in i.
                rowZF.KeepWith = i;
            }

            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            // Last table: one row of values shared by all groups, taken from the overall result
            // and the selected anchor.
            currentCol = 1;
            rowXYZ = table.AddRow();
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                text = rowXYZ.Cells[currentCol].AddParagraph();
                rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
                currentCol += 1;
                text.AddText(PrintLanguage["Gruppe"].ToString());
            }
            text = rowXYZ.Cells[currentCol].AddParagraph();
            rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
            currentCol += 1;
            text.AddFormattedText("y", "symbol");
            text.AddFormattedText("sus" + addition, "tief");
            text = rowXYZ.Cells[currentCol].AddParagraph();
            rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
            currentCol += 1;
            text.AddFormattedText("y", "symbol");
            text.AddFormattedText("0", "hoch");
            text.AddFormattedText("sus" + addition, "tief");
            text = rowXYZ.Cells[currentCol].AddParagraph();
            rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
            currentCol += 1;
            text.AddFormattedText("t", "symbol");
            text.AddFormattedText("Rk,cr" + addition, "tief");
            text.AddLineBreak();
            text.AddText("[" + PrintLanguage["Nmm2"].ToString() + "]");
            text = rowXYZ.Cells[currentCol].AddParagraph();
            rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
            currentCol += 1;
            text.AddFormattedText("t", "symbol");
            text.AddFormattedText("Rk,ucr" + addition, "tief");
            text.AddLineBreak();
            text.AddText("[" + PrintLanguage["Nmm2"].ToString() + "]");
            text = rowXYZ.Cells[currentCol].AddParagraph();
            rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
            currentCol += 1;
            text.AddText("k");
            text.AddFormattedText("3", "tief");
            text = rowXYZ.Cells[currentCol].AddParagraph();
            rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
            currentCol += 1;
            text.AddText("f");
            text.AddFormattedText("ck" + addition, "tief");
            text.AddLineBreak();
            text.AddText("[" + PrintLanguage["Nmm2"].ToString() + "]");
            text = rowXYZ.Cells[currentCol].AddParagraph();
            rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
            currentCol += 1;
            text.AddFormattedText("y", "symbol");
            text.AddFormattedText("C", "tief");
            text = rowXYZ.Cells[currentCol].AddParagraph();
            rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
            currentCol += 1;
            text.AddText("d");
            text.AddLineBreak();
            text.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            text = rowXYZ.Cells[currentCol].AddParagraph();
            rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
            currentCol += 1;
            text.AddText("h");
            text.AddFormattedText("ef", "tief");
            text.AddLineBreak();
            text.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            text = rowXYZ.Cells[currentCol].AddParagraph();
            rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
            currentCol += 1;
            text.AddText("c");
            text.AddFormattedText("cr,Np" + addition, "tief");
            text.AddLineBreak();
            text.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            text = rowXYZ.Cells[currentCol].AddParagraph();
            rowXYZ.Cells[currentCol].Borders.Bottom.Visible = true;
            currentCol += 1;
            text.AddText("s");
            text.AddFormattedText("cr,Np" + addition, "tief");
            text.AddLineBreak();
            text.AddText("[" + PrintLanguage["mm"].ToString() + "]");

            currentCol = 1;
            rowXYZ = table.AddRow();
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                text = rowXYZ.Cells[currentCol].AddParagraph();
                currentCol += 1;
                // The group column lists all group numbers, as "1 - n" for more than four groups,
                // e.g. three groups print "1, 2, 3".
                if (betonausbruch.Count() > 4)
                {
                    text.AddText("1 - " + betonausbruch.Count());
                }
                else
                {
                    for (var i = 0; i < betonausbruch.Count(); i++)
                    {
                        text.AddText((i + 1).ToString());
                        if (i < betonausbruch.Count() - 1)
                        {
                            text.AddText(", ");
                        }
                    }
                }
            }

            text = rowXYZ.Cells[currentCol].AddParagraph();
            currentCol += 1;
            text.AddText(printingEinwirkung.Ergebnis.PsiSus.ToString("0.00"));
            text = rowXYZ.Cells[currentCol].AddParagraph();
            currentCol += 1;
            // The basic sustained-load factor is looked up in the anchor's Av_psi0sus by the
            // selected temperature range.
            text.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_psi0sus[sharedMainWindow.mainViewModel.SelectedTempBereich].ToString("0.00"));
            text = rowXYZ.Cells[currentCol].AddParagraph();
            currentCol += 1;
            // Both bond strengths are printed whatever the concrete state, unlike the formulas
            // above that show only one.
            text.AddText(printingEinwirkung.Ergebnis.TauRkcr.ToString("0.0"));
            text = rowXYZ.Cells[currentCol].AddParagraph();
            currentCol += 1;
            text.AddText(printingEinwirkung.Ergebnis.TauRkucr.ToString("0.0"));
            text = rowXYZ.Cells[currentCol].AddParagraph();
            currentCol += 1;
            text.AddText(printingEinwirkung.Ergebnis.K3.ToString("0.0"));
            text = rowXYZ.Cells[currentCol].AddParagraph();
            currentCol += 1;
            text.AddText(printingEinwirkung.Ergebnis.Fck.ToString("0.#"));
            text = rowXYZ.Cells[currentCol].AddParagraph();
            currentCol += 1;
            text.AddText(printingEinwirkung.Ergebnis.PsiC.ToString("0.00"));
            text = rowXYZ.Cells[currentCol].AddParagraph();
            currentCol += 1;
            // Drill hole diameter and embedment depth come from the selected anchor, so the
            // unprimed depth is printed here even when hefStrich is set.
            text.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_dA_Bohrloch.ToString("0.#"));
            text = rowXYZ.Cells[currentCol].AddParagraph();
            currentCol += 1;
            text.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef.ToString("0.#"));
            text = rowXYZ.Cells[currentCol].AddParagraph();
            currentCol += 1;
            text.AddText(printingEinwirkung.Ergebnis.CcrNp.ToString("0.0"));
            text = rowXYZ.Cells[currentCol].AddParagraph();
            currentCol += 1;
            text.AddText(printingEinwirkung.Ergebnis.ScrNp.ToString("0.0"));

            // Only for print length Id 2 is a picture of the areas added below the tables.
            if (sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
            {
                row = table.AddRow();
                row.Height = "2mm";
                row.HeightRule = RowHeightRule.Exactly;

                rowXYZ = table.AddRow();
                var i = 1;

                // The areas are WPF PathGeometry objects handed on to the picture method.
                var alleFlaechen = new List<System.Windows.Media.PathGeometry>();
                // With several groups the last area of each group whose utilisation is not at most
                // 0 is drawn, which also lets NaN through; with a single group its whole area list
                // is used as is. That branch needs at least one group.
                if (betonausbruch.Count() > 1)
                {
                    for (var ii = 0; ii < betonausbruch.Count(); ii++)
                    {
                        if (!(betonausbruch[ii].StatusFd <= 0))
                        {
                            alleFlaechen.Add(betonausbruch[ii].PathFlaechen.Last());
                        }
                    }
                }
                else
                {
                    alleFlaechen = betonausbruch[0].PathFlaechen;
                }

                // Cell 1 is merged with cell 2 to hold the picture.
                rowXYZ.Cells[1].MergeRight = 1;
                // Maximum picture height in points: 132, or 96 + 12 per anchor when there are more
                // than three anchors, e.g. 5 anchors give 156.
                var maxPgrHeight = 132.0;
                if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 3)
                {
                    maxPgrHeight = 96.0 + sharedMainWindow.mainViewModel.DuebelListe.Count() * 12.0;
                }
                rowXYZ.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
                // The picture goes into a paragraph of the merged cell 1.
                text = rowXYZ.Cells[i].AddParagraph();

                // 30 mm in points, about 85; with 20 subtracted it gives the width limit used
                // below.
                var pictureMaxWidth = Unit.FromMillimeter(30).Point;
                // The picture is rendered into memory and embedded from it, so no temporary file
                // is needed. The target width is the last column's width minus 20.
                var shape = BildInRenderDpi(text.AddImage, getPictureFlaeche(0, restWidth - 20, maxPgrHeight, alleFlaechen, true));
                // Width-to-height ratio of the plate from its text dimensions; plate Id 60000 is
                // treated as square.
                var seitenVerhaeltnis = ivm.DimxText / ivm.DimyText;
                if (ivm.SelectedAnkerPlatte.Id == 60000)
                {
                    seitenVerhaeltnis = 1;
                }
                // For plates other than Id 30000 and with Id above 0, the shape is limited by
                // width when its ratio exceeds the box ratio, else by height, and its aspect ratio
                // is locked. Example: with height 132 the box ratio is about 65 / 132 ≈ 0.49, so a
                // square plate gets width 65 pt.
                if (ivm.SelectedAnkerPlatte.Id != 30000 && ivm.SelectedAnkerPlatte.Id > 0)
                {
                    if (seitenVerhaeltnis > (pictureMaxWidth - 20) / maxPgrHeight)
                    {
                        shape.Width = pictureMaxWidth - 20;
                    }
                    else
                    {
                        shape.Height = maxPgrHeight;
                    }
                    shape.LockAspectRatio = true;
                }
            }

            // Set last, once every row exists: the first spacer row keeps with all following rows,
            // that is the whole table.
            firstRow.KeepWith = table.Rows.Count - 1;
        }
    }
}
