/*
 * Writes the concrete splitting check of a report into the last section of a MigraDoc document as
 * a single table, reading its inputs from the passed groups and from the shared static state
 * printingEinwirkung, ivm, sharedMainWindow and PrintLanguage. The load case id, the load
 * distribution flag and the hefStrich argument first pick the symbol suffixes and the formula
 * variants. The same flags then decide which columns appear in each header row and in the matching
 * data rows, so every header and its rows must test identical conditions. After the heading and
 * formula rows come a design-value table, a factor table, a geometry table and a table of
 * group-wide base values, then an area table for a non-linear distribution and a figure when the
 * print length id is 2. The KeepWith on the opening spacer row is set at the very end so that it
 * covers every row added before it.
 */
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using SharedLib.Backend;
using SharedLib.Models;
using SharedLib.SharedViews;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment;


namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaktionslogik für DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// Writes the concrete splitting check: a title, the governing formulas, then up to four
        /// value tables per anchor group, an optional split/rigid area table and optionally the
        /// failure-area figure. The list must hold at least one entry, since the first entry is
        /// read for group-wide values.
        /// </summary>
        public static void print351_Betonspalten(Document document, List<Betonausbruch> betonausbruch, bool hefStrich)
        {
            // The usable width is the page width minus the left and right margins. The last column
            // takes whatever is left after the others.
            double width = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;
            // Suffix for the design situation: ",eq" for earthquake, ",fi" for fire, or empty for
            // a static design. It is appended to every symbol subscript.
            string alphaEQN = "";       // Kennzeichnung Erdbebenbemessung
            // Only ids 1 and 2 change the suffix. Every other id leaves it empty and is printed as
            // the static case, which matches the three-way heading choice further down.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)           // 1 - Erdbeben
            {
                alphaEQN = ",eq";
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)       // 2 - Brand
            {
                alphaEQN = ",fi";
            }
            // The ",flex" and ",rig" suffixes only appear for a non-linear load distribution. In
            // that case Rk,sp is reduced by the ratio of the flexible area to the rigid area.
            string ortBereich = "";
            // Both suffixes are set together, so either both are empty or both carry a tag. The
            // header and data tables below test the same LineareVerteilung flag to add or drop
            // their flexible and rigid columns.
            string lastBereich = "";
            if (!printingEinwirkung.Ergebnis.LineareVerteilung)
            {
                ortBereich = ",flex";
                lastBereich = ",rig";
            }
            // Everything in this section goes into this one table. KeepTogether asks the renderer
            // to keep the table on one page, and the KeepWith set on the first spacer row at the
            // end backs this up row by row.
            Table table = document.LastSection.AddTable();
            // The grid follows the shared tableVisible flag. The header cells below turn on their
            // own bottom border, so column headings are underlined whatever that flag holds.
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            // The 8 pt size set here is inherited by every paragraph added to the table's cells.
            table.Format.Font.Size = 8;
            table.KeepTogether = true;
            // Column 0 is a 1 mm indent that no value is ever written to. Every header and data
            // row starts at col = 1, and full-width rows merge from this cell.
            Column column = table.AddColumn();
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;
            // Layout is one 1 mm indent column, twelve 15 mm value columns and one wide column.
            // MergeRight = 13 spans all fourteen.
            for (int i = 1; i <= 12; i++)
            {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }
            column = table.AddColumn();
            column.Width = "181mm";
            // The wide column is first set to 181 mm and then reduced to the usable width minus
            // 181 mm. For example, on A4 (595 pt) with 25 mm margins each side (about 70.9 pt),
            // the width is about 453 pt, and 453 minus 513 gives a negative width. The image width
            // further down is based on newWidth.
            double newWidth = width - column.Width.Point;
            column.Width = newWidth;
            // A fixed 2 mm spacer opens the section. HeightRule.Exactly stops the row from growing
            // to fit the 8 pt font of its empty cells.
            Row firstRow = table.AddRow();
            firstRow.Height = "2mm";
            firstRow.HeightRule = RowHeightRule.Exactly;
            // The heading row has one merged cell, 8 mm high, with its text centred vertically.
            // Bold is set on the paragraph before any text is added and applies to all of it.
            Row row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            row.Height = "8mm";
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            Paragraph cell = row.Cells[0].AddParagraph();
            cell.Format.Font.Bold = true;
            // The heading cites annex C for id 1 and annex D for id 2. Every other id cites the
            // chapter alone.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)           // 1 - Erdbeben
            {
                cell.AddText(PrintLanguage["Betonspalten_lang"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.1.7 & " + PrintLanguage["Anhang"].ToString() + " C)");
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)       // 2 - Brand
            {
                cell.AddText(PrintLanguage["Betonspalten_lang"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.1.7 & " + PrintLanguage["Anhang"].ToString() + " D)");
            }
            else
            {
                cell.AddText(PrintLanguage["Betonspalten_lang"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.1.7)");
            }
            // For a non-linear distribution the heading also refers to specialist publications,
            // matching the extra reduction formula that is printed only in that case.
            if (!printingEinwirkung.Ergebnis.LineareVerteilung)
            {
                cell.AddText(" + " + PrintLanguage["Fachpublikationen"].ToString());
            }
            // The first formula row holds the design check NEd ≤ NRd,sp = NRk,sp / gamma_M,sp. The
            // partial factor carries only the design-situation suffix, never the flex tag.
            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            cell = row.Cells[0].AddParagraph();
            cell.AddText("N");
            cell.AddFormattedText("Ed" + alphaEQN + ortBereich, "tief");
            cell.AddText(" ≤ N");
            cell.AddFormattedText("Rd,sp" + alphaEQN + ortBereich, "tief");
            cell.AddText(" = N");
            cell.AddFormattedText("Rk,sp" + alphaEQN + ortBereich, "tief");
            cell.AddText(" / ");
            cell.AddFormattedText("g", "symbol");
            cell.AddFormattedText("M,sp" + alphaEQN, "tief");
            // With a non-linear distribution the same row goes on with NRk,sp,flex = NRk,sp,rig ·
            // psi_sp,flex and defines psi_sp,flex as the smallest area ratio over all anchors i.
            // The per-anchor areas and ratios behind that minimum are listed in the area table
            // near the end.
            if (!printingEinwirkung.Ergebnis.LineareVerteilung)
            {
                // AddSpace(10) inserts ten spaces between formulas that share one paragraph. The
                // same spacing separates every formula pair below.
                cell.AddSpace(10);
                cell.AddText("N");
                cell.AddFormattedText("Rk,sp" + alphaEQN + ortBereich, "tief");
                cell.AddText(" = N");
                cell.AddFormattedText("Rk,sp" + alphaEQN + lastBereich, "tief");
                cell.AddText(" · ");
                cell.AddFormattedText("y", "symbol");
                cell.AddFormattedText("sp" + alphaEQN + ortBereich, "tief");
                cell.AddSpace(10);
                cell.AddFormattedText("y", "symbol");
                cell.AddFormattedText("sp" + alphaEQN + ortBereich, "tief");
                cell.AddText(" = Min");
                cell.AddText(" { A");
                cell.AddFormattedText("i", "hoch");
                cell.AddFormattedText("sp,N" + alphaEQN + ortBereich, "tief");
                cell.AddText(" / A");
                cell.AddFormattedText("i", "hoch");
                cell.AddFormattedText("sp,N" + alphaEQN + lastBereich, "tief");
                cell.AddText(" | i = 1..n }");
            }
            // The second formula row gives the characteristic resistance as N0Rk,sp times six psi
            // factors, with alpha_eq added for earthquake design. The factor order here is the
            // column order of the factor table further down, so both must change together.
            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            cell = row.Cells[0].AddParagraph();
            cell.AddText("N");
            cell.AddFormattedText("Rk,sp" + alphaEQN + lastBereich, "tief");
            cell.AddText(" = N");
            cell.AddFormattedText("0", "hoch");
            cell.AddFormattedText("Rk,sp" + alphaEQN, "tief");
            cell.AddText(" · ");
            cell.AddFormattedText("y", "symbol");
            cell.AddFormattedText("A,Nsp" + alphaEQN, "tief");
            cell.AddText(" · ");
            cell.AddFormattedText("y", "symbol");
            cell.AddFormattedText("s,Nsp" + alphaEQN, "tief");
            cell.AddText(" · ");
            cell.AddFormattedText("y", "symbol");
            cell.AddFormattedText("re,N" + alphaEQN, "tief");
            cell.AddText(" · ");
            cell.AddFormattedText("y", "symbol");
            cell.AddFormattedText("ec,Nsp,x" + alphaEQN, "tief");
            cell.AddText(" · ");
            cell.AddFormattedText("y", "symbol");
            cell.AddFormattedText("ec,Nsp,y" + alphaEQN, "tief");
            cell.AddText(" · ");
            cell.AddFormattedText("y", "symbol");
            cell.AddFormattedText("h,sp" + alphaEQN, "tief");
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)           // 1 - Erdbeben
            {
                cell.AddText(" · ");
                cell.AddFormattedText("a", "symbol");
                cell.AddFormattedText("eq,N,sp", "tief");
                // The Min{1; delta ratio} factor only appears for earthquake design with category
                // id 2. The factor table tests the same pair of conditions for its two delta
                // columns.
                if (ivm.SelectedSeismLeistungskat.Id == 2)               //2 - befestigungsbezogener Versuch
                {
                    cell.AddText(" · Min{ 1 ; ");
                    cell.AddFormattedText("d", "symbol");
                    cell.AddFormattedText("N,req", "tief");
                    cell.AddText(" / ");
                    cell.AddFormattedText("d", "symbol");
                    cell.AddFormattedText("N,eq (DLS)", "tief");
                    cell.AddText(" }");
                }
            }
            // The third formula row defines N0Rk,sp itself. Its branches are repeated in the
            // header and the data row of the base-value table at the end.
            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            cell = row.Cells[0].AddParagraph();
            // A positive splitting value from the approval is used directly, scaled by psi_C and,
            // where h'ef is used, by (h'ef/hef)^1.5. Otherwise N0Rk,sp is the lesser of pull-out
            // and concrete cone resistance. The same test on the first group drives the last
            // table, so both stay in step.
            if (betonausbruch[0].N0RkspETA > 0)
            {
                cell.AddText("N");
                cell.AddFormattedText("0", "hoch");
                cell.AddFormattedText("Rk,sp", "tief");
                cell.AddText(" = N");
                cell.AddFormattedText("0", "hoch");
                cell.AddFormattedText("Rk,sp", "tief");
                cell.AddText(" · ");
                cell.AddFormattedText("y", "symbol");
                cell.AddFormattedText("C", "tief");
                // With h'ef in use, the approval value is scaled by (h'ef / hef)^1.5. For example,
                // h'ef = 80 and hef = 100 give 0.8^1.5 ≈ 0.716.
                if (hefStrich)
                {
                    cell.AddText(" · (h\'");
                    cell.AddFormattedText("ef" + alphaEQN, "tief");
                    cell.AddText(" / h");
                    cell.AddFormattedText("ef", "tief");
                    cell.AddText(")");
                    cell.AddFormattedText(" 1.5", "hoch");
                }
                // The cell stays open because the psi_A formula is appended to the same paragraph
                // after the if/else.
                cell.AddSpace(10);
            }
            else
            {
                cell.AddText("N");
                cell.AddFormattedText("0", "hoch");
                cell.AddFormattedText("Rk,sp" + alphaEQN, "tief");
                // For a chemical anchor, N0Rk,sp is the lesser of the bond resistance N0Rk,p and
                // the cone resistance N0Rk,c, and both are written out. Other anchors print NRk,p
                // directly, scaled by psi_C.
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)      // Chemieanker
                {
                    cell.AddText(" = Min{N");
                    cell.AddFormattedText("0", "hoch");
                    cell.AddFormattedText("Rk,p" + alphaEQN, "tief");
                    cell.AddText(" , N");
                    cell.AddFormattedText("0", "hoch");
                    cell.AddFormattedText("Rk,c" + alphaEQN, "tief");
                    cell.AddText("}");
                    cell.AddSpace(10);
                    cell.AddText("N");
                    cell.AddFormattedText("0", "hoch");
                    cell.AddFormattedText("Rk,p" + alphaEQN, "tief");
                    cell.AddText(" = ");
                    cell.AddFormattedText("y", "symbol");
                    cell.AddFormattedText("sus" + alphaEQN, "tief");
                    cell.AddText(" · ");
                    cell.AddFormattedText("t", "symbol");
                    // The bond strength symbol follows the concrete state. Id 0 prints the cracked
                    // value and any other id prints the uncracked one.
                    if (ivm.SelectedBetonZustand.Id == 0)               //0 - gerissen
                    {
                        cell.AddFormattedText("Rk,cr" + alphaEQN, "tief");
                    }
                    else            // 1 - ungerissen
                    {
                        cell.AddFormattedText("Rk,ucr" + alphaEQN, "tief");
                    }
                    cell.AddText(" · ");
                    cell.AddFormattedText("y", "symbol");
                    cell.AddFormattedText("C", "tief");
                    cell.AddText(" · ");
                    cell.AddFormattedText("p", "symbol");
                    cell.AddText(" · ");
                    cell.AddText("d");
                    cell.AddText(" · ");
                    // The embedment depth in the bond formula is h'ef when hefStrich is set and
                    // hef otherwise. The cone formula below repeats the same choice with the same
                    // suffix rule.
                    if (hefStrich)
                    {
                        cell.AddText("h\'");
                        cell.AddFormattedText("ef" + alphaEQN, "tief");
                    }
                    else
                    {
                        cell.AddText("h");
                        cell.AddFormattedText("ef", "tief");
                    }
                    cell.AddFormattedText("1.5", "hoch");
                    cell.AddSpace(10);
                    cell.AddText("N");
                    cell.AddFormattedText("0", "hoch");
                    cell.AddFormattedText("Rk,c" + alphaEQN, "tief");
                    // The cone formula is printed as k1 · √fck · hef^1.5. The values of k1 and fck
                    // appear in the base-value table at the end.
                    cell.AddText(" = k");
                    cell.AddFormattedText("1" + alphaEQN, "tief");
                    cell.AddText(" · ");
                    // The root sign is drawn in Tahoma, presumably because the document's own font
                    // lacks it. The combining overline characters placed after it draw the bar
                    // over the radicand.
                    Font f = new Font("Tahoma");
                    // AddFormattedText with a Font object formats only this run, so only the root
                    // sign is set in Tahoma.
                    cell.AddFormattedText("√", f);
                    // A combining overline follows each character of the radicand, so the bar runs
                    // from the root sign over f and over ck.
                    cell.AddFormattedText("͞", "ueberstrich");
                    cell.AddText("f");
                    cell.AddFormattedText("͞", "ueberstrich");
                    cell.AddFormattedText("ck", "tief");
                    // In earthquake or fire design the bar is also extended over the suffix, so it
                    // covers the whole subscript ck,eq or ck,fi.
                    if (alphaEQN != "")
                    {
                        cell.AddFormattedText("͞", "ueberstrich");
                        cell.AddFormattedText(alphaEQN, "tief");
                    }
                    cell.AddText(" · ");
                    if (hefStrich)
                    {
                        cell.AddText("h\'");
                        cell.AddFormattedText("ef" + alphaEQN, "tief");
                    }
                    else
                    {
                        cell.AddText("h");
                        cell.AddFormattedText("ef", "tief");                       
                    }
                    cell.AddFormattedText("1.5", "hoch");
                    // For a chemical anchor, the formulas are long enough that psi_A and the lines
                    // after it go on a new row. For other anchors they continue on the same line.
                    row = table.AddRow();
                    row.Cells[0].MergeRight = 13;
                    cell = row.Cells[0].AddParagraph();
                }
                else            // kein Chemieanker
                {
                    // For non-chemical anchors the row prints N0Rk,sp = Min{NRk,p · psi_C,
                    // N0Rk,c}, with the optional h'ef scaling inside the first term. The cone
                    // formula then follows on the same line.
                    cell.AddText(" = Min{N");
                    cell.AddFormattedText("Rk,p" + alphaEQN, "tief");
                    cell.AddText(" · ");
                    cell.AddFormattedText("y", "symbol");
                    cell.AddFormattedText("C", "tief");
                    if (hefStrich)
                    {
                        cell.AddText(" · (h\'");
                        cell.AddFormattedText("ef" + alphaEQN, "tief");
                        cell.AddText(" / h");
                        cell.AddFormattedText("ef", "tief");
                        cell.AddText(")");
                        cell.AddFormattedText(" 1.5", "hoch");
                    }
                    cell.AddText(" , N");
                    cell.AddFormattedText("0", "hoch");
                    cell.AddFormattedText("Rk,c" + alphaEQN, "tief");
                    cell.AddText("}");
                    cell.AddSpace(10);
                    cell.AddText("N");
                    cell.AddFormattedText("0", "hoch");
                    cell.AddFormattedText("Rk,c" + alphaEQN, "tief");
                    cell.AddText(" = k");
                    cell.AddFormattedText("1" + alphaEQN, "tief");
                    cell.AddText(" · ");
                    // This is the same Tahoma root and overline construction as in the chemical
                    // branch. Both branches have to be changed together for the two report
                    // variants to stay alike.
                    Font f = new Font("Tahoma");
                    cell.AddFormattedText("√", f);
                    cell.AddFormattedText("͞", "ueberstrich");
                    cell.AddText("f");
                    cell.AddFormattedText("͞", "ueberstrich");
                    cell.AddFormattedText("ck", "tief");
                    if (alphaEQN != "")
                    {
                        cell.AddFormattedText("͞", "ueberstrich");
                        cell.AddFormattedText(alphaEQN, "tief");
                    }
                    cell.AddText(" · ");
                    if (hefStrich)
                    {
                        cell.AddText("h\'");
                        cell.AddFormattedText("ef" + alphaEQN, "tief");
                    }
                    else
                    {
                        cell.AddText("h");
                        cell.AddFormattedText("ef", "tief");
                    }
                    cell.AddFormattedText("1.5", "hoch");
                    cell.AddSpace(10);
                }
            }           
            // Whichever branch ran, cell now holds the open paragraph. That is the same row in the
            // approval and non-chemical cases and the fresh row in the chemical case, and psi_A =
            // Asp,N / A0sp,N is appended to it.
            cell.AddFormattedText("y", "symbol");
            cell.AddFormattedText("A,Nsp" + alphaEQN, "tief");
            cell.AddText(" = A");
            cell.AddFormattedText("sp,N" + alphaEQN, "tief");
            cell.AddText(" / A");
            cell.AddFormattedText("0", "hoch");
            cell.AddFormattedText("sp,N" + alphaEQN, "tief");
            bool MinKleiner = false;
            // Prints the reduced formula for psi_s,N if any group has an edge distance below c'cr.
            // Otherwise it prints 1.0. This is the primed value even when hefStrich is false.
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                if (betonausbruch[i].CMin < betonausbruch[i].CcrStrich)
                {
                    MinKleiner = true;
                    break;
                }
            }
            if (MinKleiner)                 // ys,N
            {
                cell.AddSpace(10);
                cell.AddFormattedText("y", "symbol");
                cell.AddFormattedText("s,Nsp" + alphaEQN, "tief");
                // A worked example of the printed formula: c = 100 mm and c_cr,sp = 200 mm give
                // 0.7 + 0.3 · 0.5 = 0.85. At c ≥ c_cr,sp the cap of 1.0 applies.
                cell.AddText(" = 0.7 + 0.3 c");
                // The prime on c in the denominator follows hefStrich. The subscript cr,sp and the
                // design-situation suffix are appended after either choice.
                if (hefStrich)
                {
                    cell.AddText(" / c'");
                }
                else
                {
                    cell.AddText(" / c");
                }
                cell.AddFormattedText("cr,sp" + alphaEQN, "tief");
                cell.AddText(" ≤ 1.0");
            }
            else
            {
                cell.AddSpace(10);
                cell.AddFormattedText("y", "symbol");
                cell.AddFormattedText("s,Nsp" + alphaEQN, "tief");
                cell.AddText(" = 1.0");
            }
            // The fourth formula row holds psi_re, psi_ec for both axes and psi_h,sp, separated by
            // AddSpace.
            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            cell = row.Cells[0].AddParagraph();
            // psi_re is printed as 1.0 when there is no surface reinforcement or when hef is at
            // least 100 mm. Otherwise it is 0.5 + hef/200; for example, hef = 80 gives 0.9.
            if (ivm.SelectedFlaechenbewehrung.Id == 0 || sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef >= 100)     // keine Flächenbewehrung
            {
                cell.AddFormattedText("y", "symbol");
                cell.AddFormattedText("re,Nsp", "tief");
                cell.AddText(" = 1.0");
            }
            else
            {
                cell.AddFormattedText("y", "symbol");
                cell.AddFormattedText("re,Nsp", "tief");
                cell.AddText(" = 0.5 + h");
                cell.AddFormattedText("ef", "tief");
                cell.AddText(" / 200 ≤ 1.0");
            }
            // The eccentricity factor is printed once for x and y together. For example, e = 50 mm
            // and s_cr,sp = 300 mm give 1 / (1 + 100/300) = 0.75.
            cell.AddSpace(10);
            cell.AddFormattedText("y", "symbol");
            cell.AddFormattedText("ec,Nsp,x(y)" + alphaEQN, "tief");
            cell.AddText(" = 1.0 / (1 + 2 e");
            cell.AddFormattedText("Nsp,x(y)" + alphaEQN, "tief");
            // As with psi_s, the prime on s follows hefStrich.
            if (hefStrich)
            {
                cell.AddText(" / s'");
            }
            else
            {
                cell.AddText(" / s");
            }
            cell.AddFormattedText("cr,sp" + alphaEQN, "tief");
            cell.AddText(")");
            cell.AddText(" ≤ 1.0");
            cell.AddSpace(10);
            cell.AddFormattedText("y", "symbol");
            cell.AddFormattedText("h,sp" + alphaEQN, "tief");
            // For these three anchor type ids, marked as headed studs, psi_h,sp is printed as 1.0.
            // All other types show the member-thickness formula, capped at 2.0.
            if (ivm.SelectedAnchorType.AnkerID == 21000 || ivm.SelectedAnchorType.AnkerID == 22000 || ivm.SelectedAnchorType.AnkerID == 23000)     // Kopfbolzen
            {
                cell.AddText(" = 1.0");
            }
            else
            {
                // For example, h = 200 mm and hmin = 100 mm give 2^(2/3) ≈ 1.59, below the cap of
                // 2.0. The middle bound is at least 1 and is built from hef and c1.
                cell.AddText(" = (h / h");
                cell.AddFormattedText("min" + alphaEQN, "tief");
                cell.AddText(")");
                cell.AddFormattedText(" 2/3", "hoch");
                cell.AddText(" ≤ Max{1 ; ((h");
                cell.AddFormattedText("ef", "tief");
                cell.AddText(" + 1.5c");
                cell.AddFormattedText("1", "tief");
                cell.AddText(") / h");
                cell.AddFormattedText("min", "tief");
                cell.AddText(")");
                cell.AddFormattedText(" 2/3", "hoch");
                cell.AddText("}");
                cell.AddText(" ≤ 2.0");
            }
            // This spacer separates the formulas from the first value table.
            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;
            // This is the header of the first value table, with design values and utilisation.
            row = table.AddRow();
            // col is the running column index shared by every header and data row. Each row resets
            // it to 1 and each cell adds one, so the order of the cells alone decides which header
            // a value falls under.
            int col = 1;
            // The group and anchor number columns only exist when there is more than one anchor.
            // The same condition must hold in the header and in every data row, or the columns
            // shift.
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                cell = row.Cells[col].AddParagraph();
                // Only header cells get a bottom border, which underlines the column headings.
                row.Cells[col].Borders.Bottom.Visible = true;
                col++;
                cell.AddText(PrintLanguage["Gruppe"].ToString());
                cell = row.Cells[col].AddParagraph();
                row.Cells[col].Borders.Bottom.Visible = true;
                col++;
                cell.AddText(PrintLanguage["Anker_Nr"].ToString());
            }
            // The action, design resistance and characteristic resistance columns each carry their
            // kN unit on the same line. The flex tag marks them as flexible-area values in the
            // non-linear case.
            cell = row.Cells[col].AddParagraph();
            row.Cells[col].Borders.Bottom.Visible = true;
            col++;
            cell.AddText("N");
            cell.AddFormattedText("Ed" + alphaEQN + ortBereich, "tief");
            cell.AddText(" ");
            // Unit labels come from PrintLanguage like all other texts, so they follow the chosen
            // print language.
            cell.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            cell = row.Cells[col].AddParagraph();
            row.Cells[col].Borders.Bottom.Visible = true;
            col++;
            cell.AddText("N");
            cell.AddFormattedText("Rd,sp" + alphaEQN + ortBereich, "tief");
            cell.AddText(" ");
            cell.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            cell = row.Cells[col].AddParagraph();
            row.Cells[col].Borders.Bottom.Visible = true;
            col++;
            cell.AddText("N");
            cell.AddFormattedText("Rk,sp" + alphaEQN + ortBereich, "tief");
            cell.AddText(" ");
            cell.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            // The non-linear case adds two headers, the rigid-area resistance and the reduction
            // factor. The data row fills these from FRkRigid and Psi_flex.
            if (!printingEinwirkung.Ergebnis.LineareVerteilung)
            {
                cell = row.Cells[col].AddParagraph();
                row.Cells[col].Borders.Bottom.Visible = true;
                col++;
                cell.AddText("N");
                cell.AddFormattedText("Rk,sp" + alphaEQN + lastBereich, "tief");
                cell.AddText(" ");
                cell.AddText("[" + PrintLanguage["kN"].ToString() + "]");
                cell = row.Cells[col].AddParagraph();
                row.Cells[col].Borders.Bottom.Visible = true;
                col++;
                cell.AddFormattedText("y", "symbol");
                cell.AddFormattedText("sp" + alphaEQN + ortBereich, "tief");
            }
            // The partial factor and the utilisation close the header. With at most nine value
            // columns here, col stays within the fourteen columns of the grid.
            cell = row.Cells[col].AddParagraph();
            row.Cells[col].Borders.Bottom.Visible = true;
            col++;
            cell.AddFormattedText("g", "symbol");
            cell.AddFormattedText("M,sp" + alphaEQN, "tief");
            cell = row.Cells[col].AddParagraph();
            row.Cells[col].Borders.Bottom.Visible = true;
            col++;
            // beta_N,sp is the utilisation column, filled from StatusFd in the data rows.
            cell.AddFormattedText("b", "symbol");
            cell.AddFormattedText("N,sp" + alphaEQN, "tief");
            // This list collects the row indices of groups whose anchor list is too long for their
            // cell. Those lists are printed as footnotes under the table.
            List<int> indexStatusFd1Mehr = new List<int>();
            List<Betonausbruch> betonausbruchSorted = new List<Betonausbruch>();
            // With fewer groups than anchors, the list keeps the order in which it was passed in.
            if (betonausbruch.Count() == sharedMainWindow.mainViewModel.DuebelListe.Count())
            {
                // The sorted list is filled with fresh placeholders first, so that each group can
                // be written straight to index j in the next loop.
                for (int i = 0; i < betonausbruch.Count(); i++)
                {
                    betonausbruchSorted.Add(new Betonausbruch());
                }
                for (int i = 0; i < betonausbruch.Count(); i++)
                {
                    // Reorders the groups by the Id of their first anchor, so row i of every table
                    // below belongs to the same group. This is only done when there is one group
                    // per anchor. The Id must then lie between 0 and Count - 1, and the Ids must
                    // all differ, or the lookup throws or leaves an empty default entry behind.
                    int j = betonausbruch[i].DuebelGruppe[0].Id;
                    // Each group is placed at the Id of its first anchor. For example, a group
                    // whose first anchor has Id 2 becomes the third row.
                    betonausbruchSorted[j] = betonausbruch[i];
                }
                // Only the local variable now points to the sorted list, and the caller's list
                // keeps its order. Every later loop, including the footnotes and the figure, uses
                // the sorted order.
                betonausbruch = betonausbruchSorted;
            }
            // One data row is written per group, in the same order as the later tables, so the
            // group number i + 1 means the same group everywhere.
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                row = table.AddRow();
                col = 1;
                if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
                {
                    cell = row.Cells[col].AddParagraph();
                    col++;
                    // The group number is the row position plus one, not a stored id.
                    cell.AddText((i + 1).ToString());
                    cell = row.Cells[col].AddParagraph();
                    col++;
                    // With more than four anchors, a group that holds every anchor is shown as the
                    // range "1 - n". Any other group with more than four anchors gets a
                    // superscript footnote mark, and its anchor numbers are listed below the
                    // table.
                    if (betonausbruch[i].DuebelGruppe.Count().Equals(sharedMainWindow.mainViewModel.DuebelListe.Count()) && sharedMainWindow.mainViewModel.DuebelListe.Count() > 4)
                    {
                        // For example, eight anchors that all sit in one group are printed as 1 -
                        // 8.
                        cell.AddText("1 - " + sharedMainWindow.mainViewModel.DuebelListe.Count().ToString());
                    }
                    else
                    {
                        // Groups of five or more anchors that are not the whole set get a mark
                        // instead of a list. Groups of four or fewer are listed in full.
                        if (betonausbruch[i].DuebelGruppe.Count() > 4)
                        {
                            cell.AddFormattedText((i + 1).ToString() + ")", "hoch");
                            indexStatusFd1Mehr.Add(i);
                        }
                        else
                        {
                            // Anchor numbers are listed in Id order. ElementAt re-runs the ordered
                            // query each time round, which is quadratic but only costs anything
                            // for groups of four or fewer.
                            var _duebelGruppe = betonausbruch[i].DuebelGruppe.OrderBy(t => t.Id);
                            for (int j = 0; j < betonausbruch[i].DuebelGruppe.Count(); j++)
                            {
                                cell.AddText(_duebelGruppe.ElementAt(j).DuebelNummer.ToString());
                                if (j < betonausbruch[i].DuebelGruppe.Count() - 1)
                                {
                                    cell.AddText(", ");
                                }
                            }
                        }
                    }
                }
                // Groups with FRd of zero or less get dashes. The number of dashes must match the
                // value columns that follow the group and anchor columns.
                if (betonausbruch[i].FRd > 0)
                {
                    cell = row.Cells[col].AddParagraph();
                    col++;
                    // Values in kN are printed with two decimals. The order of the cells must
                    // follow the header built above, including the two non-linear columns.
                    cell.AddText(betonausbruch[i].FgEd.ToString("0.00"));
                    cell = row.Cells[col].AddParagraph();
                    col++;
                    cell.AddText(betonausbruch[i].FRd.ToString("0.00"));
                    cell = row.Cells[col].AddParagraph();
                    col++;
                    cell.AddText(betonausbruch[i].FRk.ToString("0.00"));
                    if (!printingEinwirkung.Ergebnis.LineareVerteilung)
                    {
                        cell = row.Cells[col].AddParagraph();
                        col++;
                        // FRkRigid and Psi_flex fill the two columns that exist only for a
                        // non-linear distribution.
                        cell.AddText(betonausbruch[i].FRkRigid.ToString("0.00"));
                        cell = row.Cells[col].AddParagraph();
                        col++;
                        cell.AddText(betonausbruch[i].Psi_flex.ToString("0.00"));
                    }
                    cell = row.Cells[col].AddParagraph();
                    col++;
                    // The partial factor comes from the result, not from the group, so it is the
                    // same in every row.
                    cell.AddText(printingEinwirkung.Ergebnis.GammaMsp.ToString("0.00"));
                    cell = row.Cells[col].AddParagraph();
                    col++;

                    string sternBgX = "";
                    // The group whose utilisation equals the governing total is marked by
                    // appending "B" to the style name. This relies on "redB" and "blackB" styles
                    // existing in the document.
                    if (dEquals(printingEinwirkung.Ergebnis.MassgSpaltenGesamt.StatusFd, betonausbruch[i].StatusFd))
                    {
                        sternBgX = "B";
                    }

                    // Rounds to the same three decimals that are printed before comparing with 1.
                    // A status such as 1.0004 is shown as 1.000, so it must not turn red.
                    if (Math.Round(betonausbruch[i].StatusFd, 3, MidpointRounding.AwayFromZero) > 1)
                    {
                        cell.AddFormattedText(betonausbruch[i].StatusFd.ToString("0.000"), "red" + sternBgX);
                    }
                    else
                    {
                        cell.AddFormattedText(betonausbruch[i].StatusFd.ToString("0.000"), "black" + sternBgX);
                    }
                }
                else
                {
                    // There are always five dashes, but with a non-linear distribution the header
                    // has seven value columns, so the last two stay blank.
                    cell = row.Cells[col].AddParagraph("-");
                    col++;
                    cell = row.Cells[col].AddParagraph("-");
                    col++;
                    cell = row.Cells[col].AddParagraph("-");
                    col++;
                    cell = row.Cells[col].AddParagraph("-");
                    col++;
                    cell = row.Cells[col].AddParagraph("-");
                    col++;
                }
            }
            // The footnotes continue the superscript marks set above; each one lists every anchor
            // number of its group. The list is cleared after use.
            if (indexStatusFd1Mehr.Count() > 0)
            {
                row = table.AddRow();
                // Merges across 12 columns, not 13 as the other full-width rows do, so the last
                // wide column keeps its own cell.
                row.Cells[0].MergeRight = 12;
                // All footnotes go into a single paragraph in one merged cell.
                cell = row.Cells[0].AddParagraph();
                for (int i = 0; i < indexStatusFd1Mehr.Count(); i++)
                {
                    cell.AddFormattedText((indexStatusFd1Mehr[i] + 1).ToString() + ") ", "hoch");
                    cell.AddText(PrintLanguage["Anker_Nr"].ToString() + " ");
                    // Anchor numbers are listed in Id order, as they are for the short groups
                    // inside the table.
                    var _duebelGruppe = betonausbruch[indexStatusFd1Mehr[i]].DuebelGruppe.OrderBy(t => t.Id);
                    for (int j = 0; j < betonausbruch[indexStatusFd1Mehr[i]].DuebelGruppe.Count(); j++)
                    {
                        cell.AddText(_duebelGruppe.ElementAt(j).DuebelNummer.ToString());
                        if (j < betonausbruch[indexStatusFd1Mehr[i]].DuebelGruppe.Count() - 1)
                        {
                            cell.AddText(", ");
                        }
                    }
                    // A tab separates one footnote from the next within the shared paragraph.
                    cell.AddTab();
                }
                indexStatusFd1Mehr.Clear();
            }
            // This spacer is followed by the second table, which holds N0Rk,sp and the factors
            // that multiply it, in the order of the characteristic-resistance formula.
            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;
            col = 1;
            row = table.AddRow();
            // This table and the next two have only a group column and no anchor numbers. Their
            // group numbers line up with the first table because the list was sorted there.
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                cell = row.Cells[col].AddParagraph();
                row.Cells[col].Borders.Bottom.Visible = true;
                col++;
                cell.AddText(PrintLanguage["Gruppe"].ToString());
            }
            cell = row.Cells[col].AddParagraph();
            row.Cells[col].Borders.Bottom.Visible = true;
            col++;
            cell.AddText("N");
            cell.AddFormattedText("0", "hoch");
            cell.AddFormattedText("Rk,sp" + alphaEQN, "tief");
            cell.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
            cell = row.Cells[col].AddParagraph();
            row.Cells[col].Borders.Bottom.Visible = true;
            col++;
            cell.AddFormattedText("y", "symbol");
            cell.AddFormattedText("A,Nsp" + alphaEQN, "tief");
            cell = row.Cells[col].AddParagraph();
            row.Cells[col].Borders.Bottom.Visible = true;
            col++;
            cell.AddFormattedText("y", "symbol");
            cell.AddFormattedText("s,Nsp" + alphaEQN, "tief");
            cell = row.Cells[col].AddParagraph();
            row.Cells[col].Borders.Bottom.Visible = true;
            col++;
            cell.AddFormattedText("y", "symbol");
            cell.AddFormattedText("re,N" + alphaEQN, "tief");
            cell = row.Cells[col].AddParagraph();
            row.Cells[col].Borders.Bottom.Visible = true;
            col++;
            cell.AddFormattedText("y", "symbol");
            cell.AddFormattedText("ec,Nsp,x" + alphaEQN, "tief");
            cell = row.Cells[col].AddParagraph();
            row.Cells[col].Borders.Bottom.Visible = true;
            col++;
            cell.AddFormattedText("y", "symbol");
            cell.AddFormattedText("ec,Nsp,y" + alphaEQN, "tief");
            cell = row.Cells[col].AddParagraph();
            row.Cells[col].Borders.Bottom.Visible = true;
            col++;
            cell.AddFormattedText("y", "symbol");
            cell.AddFormattedText("h,sp" + alphaEQN, "tief");
            // The alpha_eq column is added for earthquake design only, and the data rows test the
            // same id.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)           // 1 - Erdbeben
            {
                cell = row.Cells[col].AddParagraph();
                row.Cells[col].Borders.Bottom.Visible = true;
                col++;
                cell.AddFormattedText("a", "symbol");
                cell.AddFormattedText("eq,N,sp", "tief");
                // The extra delta_N columns for test category 2 follow alpha_eq. In the data rows
                // below, they are written under the same two conditions.
                if (ivm.SelectedSeismLeistungskat.Id == 2)               //2 - befestigungsbezogener Versuch
                {
                    cell = row.Cells[col].AddParagraph();
                    row.Cells[col].Borders.Bottom.Visible = true;       
                    col++;
                    cell.AddFormattedText("d", "symbol");
                    cell.AddFormattedText("N,req", "tief");
                    cell = row.Cells[col].AddParagraph();
                    row.Cells[col].Borders.Bottom.Visible = true;
                    col++;
                    cell.AddFormattedText("d", "symbol");
                    cell.AddFormattedText("N,eq(DLS)", "tief");
                }
            }
            // In the data rows of the factor table, each group shows its own N0Rk,sp and psi
            // values. Alpha_eq and the delta values come from the result and the selected anchor
            // and repeat in every row.
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                col = 1;
                row = table.AddRow();
                if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
                {
                    cell = row.Cells[col].AddParagraph();
                    col++;
                    cell.AddText((i + 1).ToString());
                }
                // The same FRd test as in the first table chooses between values and dashes, so a
                // group shows dashes in every per-group table at once.
                if (betonausbruch[i].FRd > 0)
                {
                    cell = row.Cells[col].AddParagraph();
                    col++;
                    cell.AddText(betonausbruch[i].N0Rksp.ToString("0.00"));
                    cell = row.Cells[col].AddParagraph();
                    col++;
                    cell.AddText(betonausbruch[i].Psi_A.ToString("0.00"));
                    cell = row.Cells[col].AddParagraph();
                    col++;
                    cell.AddText(betonausbruch[i].Psi_s.ToString("0.00"));
                    cell = row.Cells[col].AddParagraph();
                    col++;
                    cell.AddText(betonausbruch[i].Psi_re.ToString("0.00"));
                    cell = row.Cells[col].AddParagraph();
                    col++;
                    cell.AddText(betonausbruch[i].Psi_ecx.ToString("0.00"));
                    cell = row.Cells[col].AddParagraph();
                    col++;
                    cell.AddText(betonausbruch[i].Psi_ecy.ToString("0.00"));
                    cell = row.Cells[col].AddParagraph();
                    col++;
                    cell.AddText(betonausbruch[i].Psi_hsp.ToString("0.00"));
                    if (printingEinwirkung.SelectedEinwirkung.Id == 1)           // 1 - Erdbeben
                    {
                        cell = row.Cells[col].AddParagraph();
                        col++;
                        // AlphaEqNsp comes from the result and is printed with two decimals for
                        // each group.
                        cell.AddText(printingEinwirkung.Ergebnis.AlphaEqNsp.ToString("0.00"));
                        if (ivm.SelectedSeismLeistungskat.Id == 2)               //2 - befestigungsbezogener Versuch
                        {
                            cell = row.Cells[col].AddParagraph();
                            col++;
                            // DeltaN comes from the result and Av_deltaNeq from the selected
                            // anchor. They fill the two category-2 columns in the order of their
                            // headers.
                            cell.AddText(printingEinwirkung.Ergebnis.DeltaN.ToString("0.00"));
                            cell = row.Cells[col].AddParagraph();
                            col++;
                            cell.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_deltaNeq.ToString("0.00"));
                        }
                    }
                }
                else
                {
                    // Seven dashes cover the seven factor columns that every variant of this
                    // header has.
                    cell = row.Cells[col].AddParagraph("-");
                    col++;
                    cell = row.Cells[col].AddParagraph("-");
                    col++;
                    cell = row.Cells[col].AddParagraph("-");
                    col++;
                    cell = row.Cells[col].AddParagraph("-");
                    col++;
                    cell = row.Cells[col].AddParagraph("-");
                    col++;
                    cell = row.Cells[col].AddParagraph("-");
                    col++;
                    cell = row.Cells[col].AddParagraph("-");
                    col++;
                }
            }
            // This spacer is followed by the third table, which holds the geometric inputs behind
            // the factors: N0Rk,c, the two areas, c1 and the eccentricities, plus h'ef, c'cr and
            // s'cr when hefStrich is set.
            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;
            col = 1;
            row = table.AddRow();
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                cell = row.Cells[col].AddParagraph();
                row.Cells[col].Borders.Bottom.Visible = true;
                col++;
                cell.AddText(PrintLanguage["Gruppe"].ToString());
            }
            cell = row.Cells[col].AddParagraph();
            row.Cells[col].Borders.Bottom.Visible = true;
            col++;
            cell.AddText("N");
            cell.AddFormattedText("0", "hoch");
            cell.AddFormattedText("Rk,c" + alphaEQN, "tief");
            // AddLineBreak puts the unit on a second line under the symbol. Every header of this
            // table and the next one does the same.
            cell.AddLineBreak();
            cell.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            cell = row.Cells[col].AddParagraph();
            row.Cells[col].Borders.Bottom.Visible = true;
            col++;
            cell.AddText("A");
            cell.AddFormattedText("sp,N" + alphaEQN, "tief");
            cell.AddLineBreak();
            cell.AddText("[" + PrintLanguage["mm2"].ToString() + "]");
            cell = row.Cells[col].AddParagraph();
            row.Cells[col].Borders.Bottom.Visible = true;
            col++;
            cell.AddText("A");
            cell.AddFormattedText("0", "hoch");
            cell.AddFormattedText("sp,N" + alphaEQN, "tief");
            cell.AddLineBreak();
            cell.AddText("[" + PrintLanguage["mm2"].ToString() + "]");
            cell = row.Cells[col].AddParagraph();
            row.Cells[col].Borders.Bottom.Visible = true;
            col++;
            cell.AddText("c");
            cell.AddFormattedText("1" + alphaEQN, "tief");
            cell.AddLineBreak();
            cell.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            cell = row.Cells[col].AddParagraph();
            row.Cells[col].Borders.Bottom.Visible = true;
            col++;
            cell.AddText("e");
            cell.AddFormattedText("N,x" + alphaEQN, "tief");
            cell.AddLineBreak();
            cell.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            cell = row.Cells[col].AddParagraph();
            row.Cells[col].Borders.Bottom.Visible = true;
            col++;
            cell.AddText("e");
            cell.AddFormattedText("N,y" + alphaEQN, "tief");
            cell.AddLineBreak();
            cell.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            // The three primed columns appear only with hefStrich, in the header and in the rows
            // alike.
            if (hefStrich)
            {
                cell = row.Cells[col].AddParagraph();
                row.Cells[col].Borders.Bottom.Visible = true;
                col++;
                cell.AddText("h'");
                cell.AddFormattedText("ef" + alphaEQN, "tief");
                cell.AddLineBreak();
                cell.AddText("[" + PrintLanguage["mm"].ToString() + "]");
                cell = row.Cells[col].AddParagraph();
                row.Cells[col].Borders.Bottom.Visible = true;
                col++;
                cell.AddText("c'");
                cell.AddFormattedText("cr,N" + alphaEQN, "tief");
                cell.AddLineBreak();
                cell.AddText("[" + PrintLanguage["mm"].ToString() + "]");
                cell = row.Cells[col].AddParagraph();
                row.Cells[col].Borders.Bottom.Visible = true;
                col++;
                cell.AddText("s'");
                cell.AddFormattedText("cr,N" + alphaEQN, "tief");
                cell.AddLineBreak();
                cell.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            }
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                col = 1;
                row = table.AddRow();
                if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
                {
                    cell = row.Cells[col].AddParagraph();
                    col++;
                    cell.AddText((i + 1).ToString());
                }
                if (betonausbruch[i].FRd > 0)
                {
                    cell = row.Cells[col].AddParagraph();
                    col++;
                    // The format 0.0# prints one or two decimals, for example 12.3 as 12.3 and
                    // 12.346 as 12.35.
                    cell.AddText(betonausbruch[i].F0Rk.ToString("0.0#"));
                    cell = row.Cells[col].AddParagraph();
                    col++;
                    // Areas are rounded to one decimal and then formatted without decimals. For
                    // example, 12345.67 becomes 12345.7 and is printed as 12346.
                    cell.AddText(Math.Round(betonausbruch[i].AN, 1).ToString("0"));
                    cell = row.Cells[col].AddParagraph();
                    col++;
                    cell.AddText(Math.Round(betonausbruch[i].A0N, 1).ToString("0"));
                    cell = row.Cells[col].AddParagraph();
                    col++;
                    // CMin is printed with one decimal. The same value decides above which psi_s
                    // formula is printed.
                    cell.AddText(betonausbruch[i].CMin.ToString("0.0"));
                    cell = row.Cells[col].AddParagraph();
                    col++;
                    cell.AddText(betonausbruch[i].Dist_ex.ToString("0.0"));
                    cell = row.Cells[col].AddParagraph();
                    col++;
                    cell.AddText(betonausbruch[i].Dist_ey.ToString("0.0"));
                    if (hefStrich)
                    {
                        cell = row.Cells[col].AddParagraph();
                        col++;
                        // The format 0.# prints h'ef with at most one decimal and drops a trailing
                        // zero.
                        cell.AddText(betonausbruch[i].HefStrich.ToString("0.#"));
                        cell = row.Cells[col].AddParagraph();
                        col++;
                        cell.AddText(betonausbruch[i].CcrStrich.ToString("0.0"));
                        cell = row.Cells[col].AddParagraph();
                        col++;
                        cell.AddText(betonausbruch[i].ScrStrich.ToString("0.0"));
                    }
                }
                else
                {
                    // Even without a design resistance, the group's edge distance CMin is printed
                    // in its column. The other cells get dashes, with three more when the primed
                    // columns exist.
                    cell = row.Cells[col].AddParagraph("-");
                    col++;
                    cell = row.Cells[col].AddParagraph("-");
                    col++;
                    cell = row.Cells[col].AddParagraph("-");
                    col++;
                    cell = row.Cells[col].AddParagraph();
                    cell.AddText(betonausbruch[i].CMin.ToString("0.0"));
                    col++;
                    cell = row.Cells[col].AddParagraph("-");
                    col++;
                    cell = row.Cells[col].AddParagraph("-");
                    col++;
                    if (hefStrich)
                    {
                        cell = row.Cells[col].AddParagraph("-");
                        col++;
                        cell = row.Cells[col].AddParagraph("-");
                        col++;
                        cell = row.Cells[col].AddParagraph("-");
                        col++;
                    }
                }
            }
            // This spacer is followed by the fourth table, which holds single values shared by all
            // groups.
            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;
            col = 1;
            row = table.AddRow();
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                cell = row.Cells[col].AddParagraph();
                row.Cells[col].Borders.Bottom.Visible = true;
                col++;
                cell.AddText(PrintLanguage["Gruppe"].ToString());
            }
            // The header branches repeat the tests of the N0Rk,sp formula row. The approval case
            // shows the approval value and psi_C. Otherwise the columns are the bond inputs for a
            // chemical anchor or NRk,p for other anchors, then psi_C, d for chemical anchors, k1
            // and fck.
            if (betonausbruch[0].N0RkspETA > 0)
            {
                cell = row.Cells[col].AddParagraph();
                row.Cells[col].Borders.Bottom.Visible = true;
                col++;
                cell.AddText("N");
                cell.AddFormattedText("0", "hoch");
                cell.AddFormattedText("Rk,sp", "tief");
                cell.AddLineBreak();
                cell.AddText("[" + PrintLanguage["kN"].ToString() + "]");
                cell = row.Cells[col].AddParagraph();
                row.Cells[col].Borders.Bottom.Visible = true;
                col++;
                cell.AddFormattedText("y", "symbol");
                cell.AddFormattedText("C", "tief");
            }
            else
            {
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)             // Chemieanker
                {
                    cell = row.Cells[col].AddParagraph();
                    row.Cells[col].Borders.Bottom.Visible = true;
                    col++;
                    cell.AddFormattedText("y", "symbol");
                    cell.AddFormattedText("sus" + alphaEQN, "tief");
                    cell = row.Cells[col].AddParagraph();
                    row.Cells[col].Borders.Bottom.Visible = true;
                    col++;
                    cell.AddFormattedText("t", "symbol");
                    cell.AddFormattedText("Rk,ucr" + alphaEQN, "tief");
                    cell.AddLineBreak();
                    cell.AddText("[" + PrintLanguage["Nmm2"].ToString() + "]");
                }
                else
                {
                    cell = row.Cells[col].AddParagraph();
                    row.Cells[col].Borders.Bottom.Visible = true;
                    col++;
                    cell.AddText("N");
                    cell.AddFormattedText("Rk,p", "tief");
                    cell.AddLineBreak();
                    cell.AddText("[" + PrintLanguage["kN"].ToString() + "]");
                }
                cell = row.Cells[col].AddParagraph();
                row.Cells[col].Borders.Bottom.Visible = true;
                col++;
                cell.AddFormattedText("y", "symbol");
                cell.AddFormattedText("C", "tief");
                // The d column exists only for chemical anchors, and the data row below writes it
                // under the same test.
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)       // Chemieanker
                {
                    cell = row.Cells[col].AddParagraph();
                    row.Cells[col].Borders.Bottom.Visible = true;
                    col++;
                    cell.AddText("d");
                    cell.AddLineBreak();
                    cell.AddText("[" + PrintLanguage["mm"].ToString() + "]");
                }
                cell = row.Cells[col].AddParagraph();
                row.Cells[col].Borders.Bottom.Visible = true;
                col++;
                cell.AddText("k");
                cell.AddFormattedText("1" + alphaEQN, "tief");
                cell = row.Cells[col].AddParagraph();
                row.Cells[col].Borders.Bottom.Visible = true;
                col++;
                cell.AddText("f");
                cell.AddFormattedText("ck" + alphaEQN, "tief");
                cell.AddLineBreak();
                cell.AddText("[" + PrintLanguage["Nmm2"].ToString() + "]");
            }
            // hef, ccr,sp, scr,sp and hmin close every variant of the header. The values printed
            // under them are unprimed even when hefStrich is set; the primed ones are in the
            // previous table.
            cell = row.Cells[col].AddParagraph();
            row.Cells[col].Borders.Bottom.Visible = true;
            col++;
            cell.AddText("h");
            cell.AddFormattedText("ef", "tief");
            cell.AddLineBreak();
            cell.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            cell = row.Cells[col].AddParagraph();
            row.Cells[col].Borders.Bottom.Visible = true;
            col++;
            cell.AddText("c");
            cell.AddFormattedText("cr,sp", "tief");
            cell.AddLineBreak();
            cell.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            cell = row.Cells[col].AddParagraph();
            row.Cells[col].Borders.Bottom.Visible = true;
            col++;
            cell.AddText("s");
            cell.AddFormattedText("cr,sp", "tief");
            cell.AddLineBreak();
            cell.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            cell = row.Cells[col].AddParagraph();
            row.Cells[col].Borders.Bottom.Visible = true;
            col++;
            cell.AddText("h");
            cell.AddFormattedText("min" + alphaEQN, "tief");
            cell.AddLineBreak();
            cell.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            // This row holds single values shared by all groups, taken from the first group and
            // from the result. Its first cell lists the group numbers, or the range "1 - n" when
            // there are more than four groups.
            col = 1;
            row = table.AddRow();
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                cell = row.Cells[col].AddParagraph();
                col++;
                // For example, six groups are printed as 1 - 6 and three as 1, 2, 3.
                if (betonausbruch.Count() > 4)
                {
                    cell.AddText("1 - " + betonausbruch.Count().ToString());
                }
                else
                {
                    for (int i = 0; i < betonausbruch.Count(); i++)
                    {
                        cell.AddText((i + 1).ToString());
                        if (i < betonausbruch.Count() - 1)
                        {
                            cell.AddText(", ");
                        }
                    }
                }
            }
            if (betonausbruch[0].N0RkspETA > 0)
            {
                cell = row.Cells[col].AddParagraph();
                col++;
                // The approval value, and ccr and scr further down, are read from the first group
                // only. The other values in this row come from the result or from the selected
                // anchor.
                cell.AddText(betonausbruch[0].N0RkspETA.ToString("0.0#"));
                cell = row.Cells[col].AddParagraph();
                col++;
                cell.AddText(printingEinwirkung.Ergebnis.PsiC.ToString("0.00"));
            }
            else
            {
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)             // Chemieanker
                {
                    cell = row.Cells[col].AddParagraph();
                    col++;
                    cell.AddText(printingEinwirkung.Ergebnis.PsiSus.ToString("0.00"));
                    cell = row.Cells[col].AddParagraph();
                    col++;
                    // TauRkucr fills the bond strength column with one decimal.
                    cell.AddText(printingEinwirkung.Ergebnis.TauRkucr.ToString("0.0"));
                }
                else
                {
                    cell = row.Cells[col].AddParagraph();
                    col++;
                    cell.AddText(printingEinwirkung.Ergebnis.N0Rkp.ToString("0.0"));
                }
                cell = row.Cells[col].AddParagraph();
                col++;
                cell.AddText(printingEinwirkung.Ergebnis.PsiC.ToString("0.00"));
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)       // Chemieanker
                {
                    cell = row.Cells[col].AddParagraph();
                    col++;
                    // The hole diameter from the selected anchor fills the d column, which exists
                    // only for chemical anchors, as in the header.
                    cell.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_dA_Bohrloch.ToString("0.#"));
                }
                cell = row.Cells[col].AddParagraph();
                col++;
                // k1 is printed with one decimal and fck with at most one.
                cell.AddText(printingEinwirkung.Ergebnis.K1.ToString("0.0"));
                cell = row.Cells[col].AddParagraph();
                col++;
                cell.AddText(printingEinwirkung.Ergebnis.Fck.ToString("0.#"));
            }
            cell = row.Cells[col].AddParagraph();
            col++;
            // The embedment depth printed here is the selected hef, never h'ef.
            cell.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef.ToString("0.#"));
            cell = row.Cells[col].AddParagraph();
            col++;
            cell.AddText(betonausbruch[0].Ccr.ToString("0.0"));
            cell = row.Cells[col].AddParagraph();
            col++;
            cell.AddText(betonausbruch[0].Scr.ToString("0.0"));
            cell = row.Cells[col].AddParagraph();
            col++;
            // Hmin comes from the result and is printed with one decimal.
            cell.AddText(printingEinwirkung.Ergebnis.Hmin.ToString("0.0"));
            // For a non-linear distribution an area table follows. It lists, per anchor, the
            // flexible and rigid splitting areas and their ratio, which are the inputs of
            // psi_sp,flex.
            if (!printingEinwirkung.Ergebnis.LineareVerteilung)
            {
                // The spacer is kept in its own variable because its KeepWith is set only after
                // the loop has counted the rows.
                Row rowSplit = table.AddRow();
                rowSplit.Height = "2mm";
                rowSplit.HeightRule = RowHeightRule.Exactly;
                col = 1;
                row = table.AddRow();
                int kwidx = 1;
                // Unlike the tables above, this table tests the number of groups rather than the
                // number of anchors when deciding on the group column.
                if (betonausbruch.Count() > 1)
                {
                    cell = row.Cells[col].AddParagraph();
                    row.Cells[col].Borders.Bottom.Visible = true;
                    col++;
                    cell.AddText(PrintLanguage["Gruppe"].ToString());
                }
                cell = row.Cells[col].AddParagraph();
                row.Cells[col].Borders.Bottom.Visible = true;
                col++;
                // Unlike the earlier tables, this one always has an anchor number column, since
                // each of its rows belongs to one anchor.
                cell.AddText(PrintLanguage["Anker_Nr"].ToString());
                cell = row.Cells[col].AddParagraph();
                row.Cells[col].Borders.Bottom.Visible = true;
                col++;
                cell.AddText("A");
                cell.AddFormattedText("sp,N" + alphaEQN + ortBereich, "tief");
                cell.AddLineBreak();
                cell.AddText("[" + PrintLanguage["mm2"].ToString() + "]");
                cell = row.Cells[col].AddParagraph();
                row.Cells[col].Borders.Bottom.Visible = true;
                col++;
                cell.AddText("A");
                cell.AddFormattedText("sp,N" + alphaEQN + lastBereich, "tief");
                cell.AddLineBreak();
                cell.AddText("[" + PrintLanguage["mm2"].ToString() + "]");
                cell = row.Cells[col].AddParagraph();
                row.Cells[col].Borders.Bottom.Visible = true;
                col++;
                // The style name "Symbol" is capitalised here, while every other cell uses
                // "symbol". How this renders depends on how the document's style names are
                // matched.
                cell.AddFormattedText("y", "Symbol");
                cell.AddFormattedText("sp" + alphaEQN + ortBereich, "tief");
                cell.AddLineBreak();
                // The first data row is created before the loop. Each matched anchor then fills
                // the current row and opens the next one.
                row = table.AddRow();
                kwidx++;
                for (int i = 0; i < betonausbruch.Count(); i++)
                {
                    // Groups with a status of zero or less are left out of the area table and the
                    // figure. The negated test also lets a NaN status through.
                    if (!(betonausbruch[i].StatusFd <= 0))
                    {
                        col = 1;
                        // The group number is written into the row that the group's first anchor
                        // also uses.
                        if (betonausbruch.Count() > 1)
                        {
                            cell = row.Cells[col].AddParagraph();
                            col++;
                            cell.AddText((i + 1).ToString());
                        }
                        // col2 remembers where the anchor cells start, so every anchor of the
                        // group begins in the same column, after the group number if there is one.
                        int col2 = col;
                        // Each flexible area is paired with the rigid area of the same anchor
                        // number. A flexible area with no rigid partner prints only its anchor
                        // number and area, and the row is then overwritten by the next anchor.
                        foreach (var (pathStr, duebel) in betonausbruch[i].PathFlaechenFlexible)
                        {
                            col = col2;
                            cell = row.Cells[col].AddParagraph();
                            col++;
                            cell.AddText(duebel.DuebelNummer.ToString());
                            cell = row.Cells[col].AddParagraph();
                            col++;
                            // The area is taken from the path geometry, rounded to one decimal and
                            // printed as a whole number.
                            cell.AddText(Math.Round(pathStr.GetArea(), 1).ToString("0"));
                            // Every rigid entry with the same anchor number is printed, each on
                            // its own row.
                            foreach (var (pathR, duebelR) in betonausbruch[i].PathFlaechenRigid)
                            {
                                if (duebel.DuebelNummer == duebelR.DuebelNummer)
                                {
                                    cell = row.Cells[col].AddParagraph();
                                    col++;
                                    cell.AddText(Math.Round(pathR.GetArea(), 1).ToString("0"));
                                    cell = row.Cells[col].AddParagraph();
                                    col++;
                                    // The ratio is only printed when both areas are non-zero. A
                                    // zero rigid area would give infinity, and a zero flexible
                                    // area would give a ratio of 0, which is meaningless here.
                                    if (!pathStr.GetArea().Equals(0) && !pathR.GetArea().Equals(0))
                                    {
                                        // For example, a flexible area of 30000 mm² and a rigid
                                        // area of 40000 mm² give 0.75.
                                        cell.AddText((pathStr.GetArea() / pathR.GetArea()).ToString("0.00"));
                                    }
                                    else
                                    {
                                        cell.AddText("-");
                                    }
                                    // A new row is started after each anchor that has a matching
                                    // rigid area. The last row added here stays empty.
                                    row = table.AddRow();
                                    kwidx++;
                                }
                            }
                        }
                    }
                }
                // The spacer row above the area table is kept with every row added after it. kwidx
                // counts the header row plus one for each anchor row written, so the table does
                // not start on one page and go on to the next.
                rowSplit.KeepWith = kwidx;
            }
            // The failure-area figure is added only when the print length setting has id 2.
            if (sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
            {
                row = table.AddRow();
                row.Height = "2mm";
                row.HeightRule = RowHeightRule.Exactly;
                row = table.AddRow();
                int n = 1;
                List<PathGeometry> l_PathStruct = new List<PathGeometry>();
                // With several groups, only the last failure area of each active group goes into
                // the figure. With a single group, all of its areas are drawn.
                if (betonausbruch.Count() > 1)
                {
                    for (int i = 0; i < betonausbruch.Count(); i++)
                    {
                        if (!(betonausbruch[i].StatusFd <= 0))
                        {
                            // Every active group must hold at least one area path, since Last()
                            // throws on an empty list.
                            l_PathStruct.Add(betonausbruch[i].PathFlaechen.Last());
                        }
                    }
                }
                else
                {
                    // Here the group's own list is used rather than a copy, so the figure receives
                    // all of its areas.
                    l_PathStruct = betonausbruch[0].PathFlaechen;
                }
                // Merging cell 1 with cell 2 joins two 15 mm columns into 30 mm, which is the
                // width2 used below to fit the image.
                row.Cells[1].MergeRight = 1;
                // The image height is 132 pt for up to three anchors, and 96 + 12 pt per anchor
                // beyond that. For example, 5 anchors give 96 + 60 = 156 pt.
                double h = 132;
                if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 3)
                {
                    h = 96 + sharedMainWindow.mainViewModel.DuebelListe.Count() * 12;
                }
                row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
                cell = row.Cells[n].AddParagraph();
                // width2 is 30 mm expressed in points, about 85 pt.
                double width2 = ((Unit)"30mm").Point;
                // The image is created through the cell's AddImage from the figure built for the
                // selected paths. Its displayed size is set afterwards.
                Image image = BildInRenderDpi(cell.AddImage, getPictureFlaeche(0, newWidth - 20, h, l_PathStruct, true));
                // picRatio is the plate's width-to-height ratio, which sets whether the image is
                // bounded by its width or its height. Plate id 60000 is treated as square.
                double picRatio = ivm.DimxText / ivm.DimyText;
                if (ivm.SelectedAnkerPlatte.Id == 60000)
                {
                    picRatio = 1;
                }
                // Sizing is only applied to plates with an id above 0 other than 30000. For those,
                // a ratio wider than the box (width2 − 20)/h fixes the width; otherwise the height
                // is fixed, and the aspect ratio is locked so the figure is not distorted.
                if (ivm.SelectedAnkerPlatte.Id != 30000 && ivm.SelectedAnkerPlatte.Id > 0)
                {
                    if (picRatio > (width2 - 20) / h)
                    {
                        image.Width = width2 - 20;
                    }
                    else
                    {
                        image.Height = h;
                    }
                    // LockAspectRatio keeps the other dimension in proportion to the one just set.
                    image.LockAspectRatio = true;
                }
            }
            // Keeps the whole block on one page by tying the first spacer row to all the rows
            // below it. This has to stay last so that the count includes every row added above.
            firstRow.KeepWith = table.Rows.Count - 1;
        }
    }
}
