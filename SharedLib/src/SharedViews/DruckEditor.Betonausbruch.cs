/*
 * Appends one MigraDoc table to the last section of the document with the Betonausbruch check: a
 * heading, formula rows, one result row per group, then the parameter blocks X, A and C, plus a
 * per-anchor flexible/rigid area block and an optional picture. Besides its arguments, the single
 * static method reads shared print state (printingEinwirkung, ivm, sharedMainWindow.mainViewModel,
 * PrintLanguage), which must be set before the call. The same conditions decide both the formula
 * terms and the header and value columns: SelectedEinwirkung Id, LineareVerteilung, hefStrich,
 * Kuerzererand and anchor count. Header and data rows only stay aligned if these are changed
 * together. Each block starts with a 2mm spacer row whose KeepWith is set once the block's rows
 * are counted, so the block is not split across pages.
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
        #region gemeinsame Prozeduren = static Teilroutinen

        /// <summary>
        /// Ausgabe Betonausbruch
        /// </summary>
        /// <param name="document"></param>
        /// <param name="betonausbruch"></param>
        /// <param name="hefStrich"></param>
        /// <param name="einzelduebel"></param>
        public static void print321_Betonausbruch(Document document, List<Betonausbruch> betonausbruch, bool hefStrich, bool einzelduebel)
        {

            // Usable width in points: the page width of the last section minus its left and right
            // margins. The table is added to that same section, and its last column is later sized
            // from this value so that the whole table spans exactly this width.
            Double width321 = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;

            // Suffix appended to the subscripts of the printed formulas and column headers. Id 1
            // gives ",eq" and Id 2 gives ",fi". Any other Id leaves it empty, so for example
            // "Rd,c" prints without an extra part. Several places below test for the empty string
            // to avoid printing stray overline or subscript pieces.
            String strichEQfi = "";
            if (printingEinwirkung.SelectedEinwirkung.Id == 1) strichEQfi = @",eq";
            if (printingEinwirkung.SelectedEinwirkung.Id == 2) strichEQfi = @",fi";
            // Flex/rigid subscript suffixes. They stay empty when the result uses a linear
            // distribution, so in that case the flex and rigid symbols in the formulas collapse to
            // the plain ones and the extra flex columns are not created.
            String strichflexrig = "";
            String strichrigid = "";
            if (!printingEinwirkung.Ergebnis.LineareVerteilung)
            {
                strichflexrig = ",flex";
                strichrigid = ",rig";
            }
            //Tabelle Seite 6.x
            Table tableb6 = document.LastSection.AddTable();
            // tableVisible is shared with the other print routines of this class. The header cells
            // below switch on their own bottom borders no matter what this flag says, so headers
            // are always underlined.
            tableb6.Borders.Visible = tableVisible;
            tableb6.TopPadding = new Unit(2);
            tableb6.BottomPadding = new Unit(2);
            Paragraph paragraph6b;
            // An 8pt font is set on the table format, so every cell inherits it unless a formatted
            // text style overrides it.
            tableb6.Format.Font.Size = 8;
            //Spalten
            tableb6.KeepTogether = true;
            // Column 0 is only a 1mm spacer. Every column counter below therefore starts at 1, and
            // the heading rows merge from cell 0 across the full width.
            Column columnb6 = tableb6.AddColumn();
            columnb6.Width = "1mm";
            columnb6.Format.Alignment = ParagraphAlignment.Left;
            // Twelve 15mm data columns with indices 1 to 12. The widest block is parameter X:
            // group, seven factors, then alpha and two deltas, for eleven columns at most. All
            // blocks therefore fit without reaching the last column.
            for (int i = 1; i <= 12; i++)
            {
                columnb6 = tableb6.AddColumn();
                columnb6.Width = "15mm";
                columnb6.Format.Alignment = ParagraphAlignment.Center;
            }
            // The last column is first given 181mm, which equals 1mm plus 12 × 15mm. Its point
            // value is then subtracted from the usable width, and the remainder becomes its real
            // width. Example: with 257mm usable, the last column gets 76mm and the 14 columns add
            // up to the page width. width33 is reused later for the picture width.
            columnb6 = tableb6.AddColumn();
            columnb6.Width = "181mm";
            Double width33 = width321 - columnb6.Width.Point;
            columnb6.Width = width33;
            //Überschrift                      
            Row rowb6 = tableb6.AddRow();
            // A fixed 2mm spacer row. HeightRule.Exactly stops it from growing to the font's line
            // height.
            rowb6.Height = "2mm";
            rowb6.HeightRule = RowHeightRule.Exactly;
            // Title row. Its reference is kept in rowb6Titel because its KeepWith can only be set
            // once all result rows have been added.
            rowb6 = tableb6.AddRow();
            Row rowb6Titel = rowb6;
            // MergeRight = 13 joins cell 0 with the 13 cells to its right, so the text spans all
            // 14 columns. The same value is used for every full-width formula row below.
            rowb6.Cells[0].MergeRight = 13;
            rowb6.Height = "8mm";
            rowb6.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            paragraph6b = rowb6.Cells[0].AddParagraph();
            paragraph6b.Format.Font.Bold = true;
            // Heading text is built from PrintLanguage lookups plus fixed clause numbers. Id 1
            // adds a reference to appendix C, Id 2 to appendix D, and any other Id only cites the
            // chapter.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph6b.AddText(PrintLanguage["Kegelfoermiger_Betonausbruch"] + " (" + PrintLanguage["EN1992_4_2018"] + ", " + PrintLanguage["Kapitel"] + " 7.2.1.4 & " + PrintLanguage["Anhang"] + " C)");
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                paragraph6b.AddText(PrintLanguage["Kegelfoermiger_Betonausbruch"] + " (" + PrintLanguage["EN1992_4_2018"] + ", " + PrintLanguage["Kapitel"] + " 7.2.1.4 & " + PrintLanguage["Anhang"] + " D)");
            }
            else
            {
                paragraph6b.AddText(PrintLanguage["Kegelfoermiger_Betonausbruch"] + " (" + PrintLanguage["EN1992_4_2018"] + ", " + PrintLanguage["Kapitel"] + " 7.2.1.4)");
            }
            // The non-linear case adds the Fachpublikationen reference, matching the extra
            // flex/rigid formula terms printed below.
            if (!printingEinwirkung.Ergebnis.LineareVerteilung)
            {
                paragraph6b.AddText(" + " + PrintLanguage["Fachpublikationen"]);
            }
            // Design check row: N_Ed ≤ N_Rd,c = N_Rk,c / γ. Greek letters are written as Latin
            // letters in the "symbol" style, subscripts use the "tief" style and superscripts the
            // "hoch" style, all named styles of the document.
            rowb6 = tableb6.AddRow();
            //Gleichung
            rowb6.Cells[0].MergeRight = 13;
            paragraph6b = rowb6.Cells[0].AddParagraph();
            paragraph6b.AddText("N");
            paragraph6b.AddFormattedText("Ed" + strichEQfi + strichflexrig, "tief");
            paragraph6b.AddText(" ≤ N");
            paragraph6b.AddFormattedText("Rd,c" + strichEQfi + strichflexrig, "tief");
            paragraph6b.AddText(" = N");
            paragraph6b.AddFormattedText("Rk,c" + strichEQfi + strichflexrig, "tief");
            paragraph6b.AddText(" / ");
            paragraph6b.AddFormattedText("g", "symbol");
            paragraph6b.AddFormattedText("M,c" + strichEQfi, "tief");
            // Non-linear only: the flexible resistance is printed as the rigid one times ψc, and
            // ψc as the minimum area ratio over the anchors i = 1..n. These are the quantities
            // listed per anchor in the flex area block further down.
            if (!printingEinwirkung.Ergebnis.LineareVerteilung)
            {
                paragraph6b.AddSpace(10);
                paragraph6b.AddText("N");
                paragraph6b.AddFormattedText("Rk,c" + strichEQfi + strichflexrig, "tief");
                paragraph6b.AddText(" = N");
                paragraph6b.AddFormattedText("Rk,c" + strichEQfi + strichrigid, "tief");
                paragraph6b.AddText(" · ");
                paragraph6b.AddFormattedText("y", "symbol");
                paragraph6b.AddFormattedText("c" + strichEQfi + strichflexrig, "tief");
                paragraph6b.AddSpace(10);
                paragraph6b.AddFormattedText("y", "symbol");
                paragraph6b.AddFormattedText("c" + strichEQfi + strichflexrig, "tief");
                paragraph6b.AddText(" = Min");
                paragraph6b.AddText(" { A");
                paragraph6b.AddFormattedText("i", "hoch");
                paragraph6b.AddFormattedText("c,N" + strichEQfi + strichflexrig, "tief");
                paragraph6b.AddText(" / A");
                paragraph6b.AddFormattedText("i", "hoch");
                paragraph6b.AddFormattedText("c,N" + strichEQfi + strichrigid, "tief");
                paragraph6b.AddText(" | i = 1..n }");
            }
            // Annahme-1: the rigid characteristic resistance as the base value times the ψ
            // factors. For Id 1 an alpha factor is appended, and for SeismLeistungskat Id 2 an
            // additional Min{1; δ ratio} term. The same two conditions add the alpha and delta
            // columns in parameter block X, so these places must change together.
            rowb6 = tableb6.AddRow();
            //Annahme-1
            rowb6.Cells[0].MergeRight = 13;
            paragraph6b = rowb6.Cells[0].AddParagraph();
            paragraph6b.AddText("N");
            paragraph6b.AddFormattedText("Rk,c" + strichEQfi + strichrigid, "tief");
            paragraph6b.AddText(" = N");
            paragraph6b.AddFormattedText("0", "hoch");
            paragraph6b.AddFormattedText("Rk,c" + strichEQfi, "tief");
            paragraph6b.AddText(" · ");
            paragraph6b.AddFormattedText("y", "symbol");
            paragraph6b.AddFormattedText("A,N" + strichEQfi, "tief");
            paragraph6b.AddText(" · ");
            paragraph6b.AddFormattedText("y", "symbol");
            paragraph6b.AddFormattedText("s,N" + strichEQfi, "tief");
            paragraph6b.AddText(" · ");
            paragraph6b.AddFormattedText("y", "symbol");
            paragraph6b.AddFormattedText("re,N" + strichEQfi, "tief");
            paragraph6b.AddText(" · ");
            paragraph6b.AddFormattedText("y", "symbol");
            paragraph6b.AddFormattedText("ec,N,x" + strichEQfi, "tief");
            paragraph6b.AddText(" · ");
            paragraph6b.AddFormattedText("y", "symbol");
            paragraph6b.AddFormattedText("ec,N,y" + strichEQfi, "tief");
            paragraph6b.AddText(" · ");
            paragraph6b.AddFormattedText("y", "symbol");
            paragraph6b.AddFormattedText("M,N" + strichEQfi, "tief");
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph6b.AddText(" · ");
                paragraph6b.AddFormattedText("a", "symbol");
                paragraph6b.AddFormattedText("eq,N,c", "tief");
                if (ivm.SelectedSeismLeistungskat.Id == 2)
                {
                    paragraph6b.AddText(" · Min{ 1 ; ");
                    paragraph6b.AddFormattedText("d", "symbol");
                    paragraph6b.AddFormattedText("N,req", "tief");
                    paragraph6b.AddText(" / ");
                    paragraph6b.AddFormattedText("d", "symbol");
                    paragraph6b.AddFormattedText("N,eq (DLS)", "tief");
                    paragraph6b.AddText(" }");
                }
            }
            // Annahme-2: the base resistance N0 with its root term, followed by ψA,N and the
            // conditional ψs,N and ψre,N formulas on the same line.
            rowb6 = tableb6.AddRow();
            //Annahme-2
            rowb6.Cells[0].MergeRight = 13;
            paragraph6b = rowb6.Cells[0].AddParagraph();
            paragraph6b.AddText("N");
            paragraph6b.AddFormattedText("0", "hoch");
            paragraph6b.AddFormattedText("Rk,c" + strichEQfi, "tief");
            paragraph6b.AddText(" = k");
            paragraph6b.AddFormattedText("1" + strichEQfi, "tief");
            paragraph6b.AddText(" · ");
            // The root sign is drawn in Tahoma. Combining overline characters in the "ueberstrich"
            // style are placed between the radicand's letters so that the bar runs over f, ck and,
            // if present, the suffix.
            Font fonteinwirkung6 = new Font("Tahoma");
            paragraph6b.AddFormattedText("√", fonteinwirkung6);
            paragraph6b.AddFormattedText("͞", "ueberstrich");
            paragraph6b.AddText("f");
            paragraph6b.AddFormattedText("͞", "ueberstrich");
            paragraph6b.AddFormattedText("ck", "tief");
            // The overline piece for the suffix is only added when a suffix exists; otherwise the
            // bar would overhang the empty subscript.
            if (strichEQfi != "")
            {
                paragraph6b.AddFormattedText("͞", "ueberstrich");
                paragraph6b.AddFormattedText(strichEQfi, "tief");
            }
            paragraph6b.AddText(" · ");
            // hefStrich switches the formulas to the primed quantities h'ef, c'cr,N and s'cr,N.
            // The same flag adds three primed columns in parameter block A.
            if (hefStrich)
            {
                paragraph6b.AddText("h'");
                paragraph6b.AddFormattedText("ef" + strichEQfi, "tief");
            }
            else
            {
                paragraph6b.AddText("h");
                paragraph6b.AddFormattedText("ef", "tief");
            }
            paragraph6b.AddFormattedText("1.5", "hoch");
            // Id 2 adds an extra hef/200 factor. For SelectedFws Id 4 it is printed with a 0.8
            // multiplier.
            if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                if (ivm.SelectedFws.Id == 4)
                {
                    paragraph6b.AddText(" · 0.8 h");
                }
                else
                {
                    paragraph6b.AddText(" · h");
                }
                paragraph6b.AddFormattedText("ef", "tief");
                paragraph6b.AddText(" / 200");
            }
            paragraph6b.AddSpace(10);
            paragraph6b.AddFormattedText("y", "symbol");
            paragraph6b.AddFormattedText("A,N" + strichEQfi, "tief");
            paragraph6b.AddText(" = A");
            paragraph6b.AddFormattedText("c,N" + strichEQfi, "tief");
            paragraph6b.AddText(" / A");
            paragraph6b.AddFormattedText("0", "hoch");
            paragraph6b.AddFormattedText("c,N" + strichEQfi, "tief");
            // Set to true as soon as any entry has CMin smaller than CcrStrich, and the break
            // stops at that first hit. Example: CMin 80 and CcrStrich 120 give true. The flag
            // chooses between the ψs,N formula and "= 1.0", and adds the c column in block A. The
            // comparison always uses CcrStrich, even when hefStrich is false.
            Boolean Kuerzererand = false;
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                if (betonausbruch[i].CMin < betonausbruch[i].CcrStrich)
                {
                    Kuerzererand = true;
                    break;
                }
            }
            if (Kuerzererand)
            {
                paragraph6b.AddSpace(10);
                paragraph6b.AddFormattedText("y", "symbol");
                paragraph6b.AddFormattedText("s,N" + strichEQfi, "tief");
                paragraph6b.AddText(" = 0.7 + 0.3 c");
                if (hefStrich)
                {
                    paragraph6b.AddText(" / c'");
                }
                else
                {
                    paragraph6b.AddText(" / c");
                }
                paragraph6b.AddFormattedText("cr,N" + strichEQfi, "tief");
                paragraph6b.AddText(" ≤ 1.0");
            }
            else
            {
                paragraph6b.AddSpace(10);
                paragraph6b.AddFormattedText("y", "symbol");
                paragraph6b.AddFormattedText("s,N" + strichEQfi, "tief");
                paragraph6b.AddText(" = 1.0");
            }
            // ψre,N is printed as 1.0 when SelectedFlaechenbewehrung Id is 0 or the selected hef
            // is at least 100. Otherwise the formula 0.5 + hef/200 ≤ 1.0 is shown, which for hef =
            // 80 gives 0.9.
            if (ivm.SelectedFlaechenbewehrung.Id == 0 || (sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef >= 100))
            {
                paragraph6b.AddSpace(10);
                paragraph6b.AddFormattedText("y", "symbol");
                paragraph6b.AddFormattedText("re,N" + strichEQfi, "tief");
                paragraph6b.AddText(" = 1.0");
            }
            else
            {
                paragraph6b.AddSpace(10);
                paragraph6b.AddFormattedText("y", "symbol");
                paragraph6b.AddFormattedText("re,N", "tief");
                paragraph6b.AddText(" = 0.5 + h");
                paragraph6b.AddFormattedText("ef", "tief");
                paragraph6b.AddText(" / 200 ≤ 1.0");
            }
            // Annahme-3: the eccentricity factor for x and y in one line, then the ψM,N case
            // chosen from the first entry.
            rowb6 = tableb6.AddRow();
            //Annahme-3
            rowb6.Cells[0].MergeRight = 13;
            paragraph6b = rowb6.Cells[0].AddParagraph();
            paragraph6b.AddFormattedText("y", "symbol");
            paragraph6b.AddFormattedText("ec,N,x(y)" + strichEQfi, "tief");
            paragraph6b.AddText(" = 1.0 / (1 + 2 e");
            paragraph6b.AddFormattedText("N,x(y)" + strichEQfi, "tief");
            if (hefStrich)
            {
                paragraph6b.AddText(" / s'");
            }
            else
            {
                paragraph6b.AddText(" / s");
            }
            paragraph6b.AddFormattedText("cr,N" + strichEQfi, "tief");
            paragraph6b.AddText(")");
            paragraph6b.AddText(" ≤ 1.0");
            // Psi_MN_Bedingung is read from the first entry only, so an empty list throws
            // ArgumentOutOfRangeException here. Cases 1 to 4 all print "= 1.0". Any other value,
            // including 0, prints the 2 − z / 1.5 hef ≥ 1.0 formula. Only the value 0 also adds
            // the C_Ed and z columns in parameter block C.
            int Psi_edge = betonausbruch[0].Psi_MN_Bedingung;
            switch (Psi_edge)
            {
                case 1:
                    {
                        paragraph6b.AddSpace(10);
                        paragraph6b.AddFormattedText("y", "symbol");
                        paragraph6b.AddFormattedText("M,N" + strichEQfi, "tief");
                        paragraph6b.AddText(" = 1.0");
                        break;
                    }
                case 2:
                    {
                        paragraph6b.AddSpace(10);
                        paragraph6b.AddFormattedText("y", "symbol");
                        paragraph6b.AddFormattedText("M,N" + strichEQfi, "tief");
                        paragraph6b.AddText(" = 1.0");
                        break;
                    }
                case 3:
                    {
                        paragraph6b.AddSpace(10);
                        paragraph6b.AddFormattedText("y", "symbol");
                        paragraph6b.AddFormattedText("M,N" + strichEQfi, "tief");
                        paragraph6b.AddText(" = 1.0");
                        break;
                    }
                case 4:
                    {
                        paragraph6b.AddSpace(10);
                        paragraph6b.AddFormattedText("y", "symbol");
                        paragraph6b.AddFormattedText("M,N" + strichEQfi, "tief");
                        paragraph6b.AddText(" = 1.0");
                        break;
                    }
                default:
                    {
                        paragraph6b.AddSpace(10);
                        paragraph6b.AddFormattedText("y", "symbol");
                        paragraph6b.AddFormattedText("M,N" + strichEQfi, "tief");
                        paragraph6b.AddText(" = 2 - z");
                        // The suffix is added as a subscript of z only when it is non-empty, so
                        // the linear, suffix-free case prints just "z".
                        if (strichEQfi != "")
                        {
                            paragraph6b.AddFormattedText(strichEQfi, "tief");
                        }
                        paragraph6b.AddText(" / 1.5 h");
                        paragraph6b.AddFormattedText("ef", "tief");
                        paragraph6b.AddText(" ≥ 1.0");
                        break;
                    }
            }
            //Ergebnisse Werte
            //Leerzeile
            rowb6 = tableb6.AddRow();
            rowb6.Height = "2mm";
            rowb6.HeightRule = RowHeightRule.Exactly;
            //Ergebnisse
            rowb6 = tableb6.AddRow();
            int spaltenzaehlerb6 = 1;
            //Gruppe
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
                spaltenzaehlerb6++;
                paragraph6b.AddText(PrintLanguage["Gruppe"].ToString());
                paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
                spaltenzaehlerb6++;
                paragraph6b.AddText(PrintLanguage["Anker_Nr"].ToString());
            }
            //Gleichung
            paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
            rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
            spaltenzaehlerb6++;
            paragraph6b.AddText("N");
            paragraph6b.AddFormattedText("Ed" + strichEQfi + strichflexrig, "tief");
            paragraph6b.AddText(" ");
            paragraph6b.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
            rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
            spaltenzaehlerb6++;
            paragraph6b.AddText("N");
            paragraph6b.AddFormattedText("Rd,c" + strichEQfi + strichflexrig, "tief");
            paragraph6b.AddText(" ");
            paragraph6b.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
            rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
            spaltenzaehlerb6++;
            paragraph6b.AddText("N");
            paragraph6b.AddFormattedText("Rk,c" + strichEQfi + strichflexrig, "tief");
            paragraph6b.AddText(" ");
            paragraph6b.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            // The rigid resistance and ψc columns exist only for a non-linear distribution,
            // matching the extra formula line above.
            if (!printingEinwirkung.Ergebnis.LineareVerteilung)
            {
                paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
                spaltenzaehlerb6++;
                paragraph6b.AddText("N");
                paragraph6b.AddFormattedText("Rk,c" + strichEQfi + strichrigid, "tief");
                paragraph6b.AddText(" ");
                paragraph6b.AddText("[" + PrintLanguage["kN"].ToString() + "]");
                paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
                spaltenzaehlerb6++;
                paragraph6b.AddFormattedText("y", "symbol");
                paragraph6b.AddFormattedText("c" + strichEQfi + strichflexrig, "tief");
            }
            paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
            rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
            spaltenzaehlerb6++;
            paragraph6b.AddFormattedText("g", "symbol");
            paragraph6b.AddFormattedText("M,c" + strichEQfi, "tief");
            paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
            rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
            spaltenzaehlerb6++;
            paragraph6b.AddFormattedText("b", "symbol");
            paragraph6b.AddFormattedText("N,c" + strichEQfi, "tief");
            //Duebelgruppen
            List<int> Textausgabe321 = new List<int>();
            List<Betonausbruch> betonausbruchListe321 = new List<Betonausbruch>();
            // When there is exactly one entry per anchor, each entry is moved to the index given
            // by the Id of its first anchor. Example: entries A, B, C with first-anchor Ids 2, 0,
            // 1 become B, C, A. Ids outside 0..n−1 make the indexer throw
            // ArgumentOutOfRangeException. A duplicate Id overwrites an earlier entry and leaves a
            // fresh Betonausbruch at the unused index. Only the local parameter is rebound, so the
            // caller's list is left as it was.
            if (betonausbruch.Count() == sharedMainWindow.mainViewModel.DuebelListe.Count())
            {
                for (int i = 0; i < betonausbruch.Count(); i++)
                {
                    betonausbruchListe321.Add(new Betonausbruch());
                }
                for (int i = 0; i < betonausbruch.Count(); i++)
                {
                    int id321 = betonausbruch[i].DuebelGruppe[0].Id;
                    betonausbruchListe321[id321] = betonausbruch[i];
                }
                betonausbruch = betonausbruchListe321;
            }
            // An entry whose StatusFd equals exactly 0 gets no row. The printed group number is
            // still i + 1, so the numbering keeps gaps; skipping the second entry prints 1, 3.
            for (int i = 0; i < betonausbruch.Count(); i++)//Schleife über verschiedene Duebelgruppen;
            {
                //statische Boltanalyse
                if (!betonausbruch[i].StatusFd.Equals(0))
                {
                    rowb6 = tableb6.AddRow();
                    spaltenzaehlerb6 = 1;
                    //Duebelnummer
                    if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
                    {
                        paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                        spaltenzaehlerb6++;
                        paragraph6b.AddText((i + 1).ToString());
                        paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                        spaltenzaehlerb6++;
                        // The anchor-number cell has three forms. A group with all anchors and
                        // more than four anchors prints "1 - n". Any other group with more than
                        // four anchors gets a superscript footnote marker. Smaller groups list
                        // their numbers.
                        if (betonausbruch[i].DuebelGruppe.Count().Equals(sharedMainWindow.mainViewModel.DuebelListe.Count()) && sharedMainWindow.mainViewModel.DuebelListe.Count() > 4)
                        {
                            paragraph6b.AddText("1 - " + sharedMainWindow.mainViewModel.DuebelListe.Count().ToString());
                        }
                        else if (betonausbruch[i].DuebelGruppe.Count() > 4)
                        {
                            // The marker is "(i+1))", for example "3)". The index is saved so the
                            // footnote row can list the anchors after the loop.
                            paragraph6b.AddFormattedText((i + 1).ToString() + ")", "hoch");
                            Textausgabe321.Add(i);
                        }
                        else
                        {
                            // Anchors are sorted by Id but their DuebelNummer is printed,
                            // comma-separated. Example: Ids 3 and 1 with numbers 4 and 2 print "2,
                            // 4".
                            var list321 = betonausbruch[i].DuebelGruppe.OrderBy(t => t.Id);
                            for (int j = 0; j < betonausbruch[i].DuebelGruppe.Count(); j++)
                            {
                                paragraph6b.AddText(list321.ElementAt(j).DuebelNummer.ToString());
                                if (j < betonausbruch[i].DuebelGruppe.Count() - 1)
                                {
                                    paragraph6b.AddText(", ");
                                }
                            }
                        }
                    }
                    //Gleichung
                    paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                    spaltenzaehlerb6++;
                    // The three forces are printed with two decimals, exactly as stored in the
                    // entry. The kN unit is only part of the header text.
                    paragraph6b.AddText(betonausbruch[i].FgEd.ToString("0.00"));
                    paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                    spaltenzaehlerb6++;
                    paragraph6b.AddText(betonausbruch[i].FRd.ToString("0.00"));
                    paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                    spaltenzaehlerb6++;
                    paragraph6b.AddText(betonausbruch[i].FRk.ToString("0.00"));
                    if (!printingEinwirkung.Ergebnis.LineareVerteilung)
                    {
                        paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                        spaltenzaehlerb6++;
                        paragraph6b.AddText(betonausbruch[i].FRkRigid.ToString("0.00"));
                        paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                        spaltenzaehlerb6++;
                        paragraph6b.AddText(betonausbruch[i].Psi_flex.ToString("0.00"));
                    }
                    paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                    spaltenzaehlerb6++;
                    // GammaMc comes from the shared result, so every group row shows the same
                    // value.
                    paragraph6b.AddText(printingEinwirkung.Ergebnis.GammaMc.ToString("0.00"));
                    paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                    spaltenzaehlerb6++;
                    // A "B" suffix on the style name marks the governing entry, the one whose
                    // StatusFd dEquals the overall governing MassgBetonausbruchGesamt status.
                    // Several entries with an equal status are all marked.
                    String hr321 = "";
                    if (dEquals(printingEinwirkung.Ergebnis.MassgBetonausbruchGesamt.StatusFd, betonausbruch[i].StatusFd))
                    {
                        hr321 = "B";
                    }
                    // The status is rounded to three decimals away from zero before the limit
                    // test, so the colour agrees with the printed "0.000" text. For example,
                    // 1.0004 rounds to 1.000 and stays black, while 1.0005 rounds to 1.001 and
                    // turns red.
                    if (Math.Round(betonausbruch[i].StatusFd, 3, MidpointRounding.AwayFromZero) > 1)
                    {
                        paragraph6b.AddFormattedText(betonausbruch[i].StatusFd.ToString("0.000"), "red" + hr321);
                    }
                    else
                    {
                        paragraph6b.AddFormattedText(betonausbruch[i].StatusFd.ToString("0.000"), "black" + hr321);
                    }
                }
            }
            //Textausgabe Seite 321,Zeile=
            if (Textausgabe321.Count() > 0)
            {
                // The footnote row merges cells 0 to 12 and leaves the last column unmerged. Each
                // footnote is its marker, the anchor label and the sorted anchor numbers,
                // separated from the next by a tab. The list is cleared afterwards.
                rowb6 = tableb6.AddRow();
                rowb6.Cells[0].MergeRight = 12;
                paragraph6b = rowb6.Cells[0].AddParagraph();
                for (int i = 0; i < Textausgabe321.Count(); i++)
                {
                    paragraph6b.AddFormattedText((Textausgabe321[i] + 1).ToString() + ") ", "hoch");
                    paragraph6b.AddText(PrintLanguage["Anker_Nr"] + " ");
                    var list321 = betonausbruch[Textausgabe321[i]].DuebelGruppe.OrderBy(t => t.Id);
                    for (int j = 0; j < betonausbruch[Textausgabe321[i]].DuebelGruppe.Count(); j++)
                    {
                        paragraph6b.AddText(list321.ElementAt(j).DuebelNummer.ToString());
                        if (j < betonausbruch[Textausgabe321[i]].DuebelGruppe.Count() - 1)
                        {
                            paragraph6b.AddText(", ");
                        }
                    }
                    paragraph6b.AddTab();
                }
                Textausgabe321.Clear();
            }
            // Keeps the title with every row after it that exists at this point. Rows.Count − 2
            // excludes the spacer at index 0 and the title at index 1. Example: 12 rows give
            // KeepWith 10, covering rows 2 to 11. The parameter blocks added later are outside
            // this count and may move to the next page.
            rowb6Titel.KeepWith = tableb6.Rows.Count - 2;
            //Leerzeile
            Row leerzeileX = tableb6.AddRow();
            leerzeileX.Height = "2mm";
            leerzeileX.HeightRule = RowHeightRule.Exactly;
            //Ergebnisse-Parameter-X
            spaltenzaehlerb6 = 1;
            rowb6 = tableb6.AddRow();
            // Zeilenanzahl starts at 1 for the header row and grows by one per printed data row.
            // Its final value becomes the spacer's KeepWith.
            int Zeilenanzahl = 1;
            // This block and the following ones have a group column only; anchor numbers are not
            // repeated.
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
                spaltenzaehlerb6++;
                paragraph6b.AddText(PrintLanguage["Gruppe"].ToString());
            }
            //Parameter-X
            paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
            rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
            spaltenzaehlerb6++;
            paragraph6b.AddText("N");
            paragraph6b.AddFormattedText("0", "hoch");
            paragraph6b.AddFormattedText("Rk,c" + strichEQfi, "tief");
            paragraph6b.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
            paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
            rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
            spaltenzaehlerb6++;
            paragraph6b.AddFormattedText("y", "symbol");
            paragraph6b.AddFormattedText("A,N" + strichEQfi, "tief");
            paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
            rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
            spaltenzaehlerb6++;
            paragraph6b.AddFormattedText("y", "symbol");
            paragraph6b.AddFormattedText("s,N" + strichEQfi, "tief");
            paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
            rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
            spaltenzaehlerb6++;
            paragraph6b.AddFormattedText("y", "symbol");
            paragraph6b.AddFormattedText("re,N" + strichEQfi, "tief");
            paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
            rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
            spaltenzaehlerb6++;
            paragraph6b.AddFormattedText("y", "symbol");
            paragraph6b.AddFormattedText("ec,N,x" + strichEQfi, "tief");
            paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
            rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
            spaltenzaehlerb6++;
            paragraph6b.AddFormattedText("y", "symbol");
            paragraph6b.AddFormattedText("ec,N,y" + strichEQfi, "tief");
            paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
            rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
            spaltenzaehlerb6++;
            paragraph6b.AddFormattedText("y", "symbol");
            paragraph6b.AddFormattedText("M,N" + strichEQfi, "tief");
            // The alpha and delta header cells follow the same conditions as the Annahme-1 formula
            // and the value row below.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
                spaltenzaehlerb6++;
                paragraph6b.AddFormattedText("a", "symbol");
                paragraph6b.AddFormattedText("eq,N,c", "tief");
                if (ivm.SelectedSeismLeistungskat.Id == 2)
                {
                    paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                    rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
                    spaltenzaehlerb6++;
                    paragraph6b.AddFormattedText("d", "symbol");
                    paragraph6b.AddFormattedText("N,req", "tief");
                    paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                    rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
                    spaltenzaehlerb6++;
                    paragraph6b.AddFormattedText("d", "symbol");
                    paragraph6b.AddFormattedText("N,eq" + "(DLS)", "tief");
                }
            }
            //Ergebnisse-Parmeter-Wert
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                //statische Boltanalyse
                if (!betonausbruch[i].StatusFd.Equals(0))
                {
                    spaltenzaehlerb6 = 1;
                    rowb6 = tableb6.AddRow();
                    Zeilenanzahl++;
                    if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
                    {
                        paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                        spaltenzaehlerb6++;
                        paragraph6b.AddText((i + 1).ToString());
                    }
                    paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                    spaltenzaehlerb6++;
                    paragraph6b.AddText(betonausbruch[i].F0Rk.ToString("0.00"));
                    paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                    spaltenzaehlerb6++;
                    paragraph6b.AddText(betonausbruch[i].Psi_A.ToString("0.00"));
                    paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                    spaltenzaehlerb6++;
                    paragraph6b.AddText(betonausbruch[i].Psi_s.ToString("0.00"));
                    paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                    spaltenzaehlerb6++;
                    paragraph6b.AddText(betonausbruch[i].Psi_re.ToString("0.00"));
                    paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                    spaltenzaehlerb6++;
                    paragraph6b.AddText(betonausbruch[i].Psi_ecx.ToString("0.00"));
                    paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                    spaltenzaehlerb6++;
                    paragraph6b.AddText(betonausbruch[i].Psi_ecy.ToString("0.00"));
                    paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                    spaltenzaehlerb6++;
                    paragraph6b.AddText(betonausbruch[i].Psi_MN.ToString("0.00"));
                    if (printingEinwirkung.SelectedEinwirkung.Id == 1)
                    {
                        paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                        spaltenzaehlerb6++;
                        // AlphaEqNc and DeltaN come from the shared result, and the last delta
                        // from the selected anchor. Only the ψ values before them differ between
                        // groups.
                        paragraph6b.AddText(printingEinwirkung.Ergebnis.AlphaEqNc.ToString("0.00"));
                        if (ivm.SelectedSeismLeistungskat.Id == 2)
                        {
                            paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                            spaltenzaehlerb6++;
                            paragraph6b.AddText(printingEinwirkung.Ergebnis.DeltaN.ToString("0.00"));
                            paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                            spaltenzaehlerb6++;
                            paragraph6b.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_deltaNeq.ToString("0.00"));
                        }
                    }
                }
            }
            // Keeps the spacer, the header and all of block X's rows together.
            leerzeileX.KeepWith = Zeilenanzahl;
            //Leerzeile
            Row leerzeileA = tableb6.AddRow();
            leerzeileA.Height = "2mm";
            leerzeileA.HeightRule = RowHeightRule.Exactly;
            //Ergebnisse-Parameter-A
            spaltenzaehlerb6 = 1;
            rowb6 = tableb6.AddRow();
            Zeilenanzahl = 1;
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
                spaltenzaehlerb6++;
                paragraph6b.AddText(PrintLanguage["Gruppe"].ToString());
            }
            //Parameter-A
            paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
            rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
            spaltenzaehlerb6++;
            paragraph6b.AddText("A");
            paragraph6b.AddFormattedText("c,N" + strichEQfi, "tief");
            paragraph6b.AddLineBreak();
            paragraph6b.AddText("[" + PrintLanguage["mm2"].ToString() + "]");
            paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
            rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
            spaltenzaehlerb6++;
            paragraph6b.AddText("A");
            paragraph6b.AddFormattedText("0", "hoch");
            paragraph6b.AddFormattedText("c,N" + strichEQfi, "tief");
            paragraph6b.AddLineBreak();
            paragraph6b.AddText("[" + PrintLanguage["mm2"].ToString() + "]");
            //abweichende Eingangsgrößen
            if (Kuerzererand)
            {
                paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
                spaltenzaehlerb6++;
                paragraph6b.AddText("c");
                paragraph6b.AddLineBreak();
                paragraph6b.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            }
            paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
            rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
            spaltenzaehlerb6++;
            paragraph6b.AddText("e");
            paragraph6b.AddFormattedText("N,x" + strichEQfi, "tief");
            paragraph6b.AddLineBreak();
            paragraph6b.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
            rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
            spaltenzaehlerb6++;
            paragraph6b.AddText("e");
            paragraph6b.AddFormattedText("N,y" + strichEQfi, "tief");
            paragraph6b.AddLineBreak();
            paragraph6b.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            // The primed columns h'ef, c'cr,N and s'cr,N follow hefStrich, like the primed symbols
            // in the formulas.
            if (hefStrich)
            {
                paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
                spaltenzaehlerb6++;
                paragraph6b.AddText("h'");
                paragraph6b.AddFormattedText("ef" + strichEQfi, "tief");
                paragraph6b.AddLineBreak();
                paragraph6b.AddText("[" + PrintLanguage["mm"].ToString() + "]");
                paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
                spaltenzaehlerb6++;
                paragraph6b.AddText("c'");
                paragraph6b.AddFormattedText("cr,N" + strichEQfi, "tief");
                paragraph6b.AddLineBreak();
                paragraph6b.AddText("[" + PrintLanguage["mm"].ToString() + "]");
                paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
                spaltenzaehlerb6++;
                paragraph6b.AddText("s'");
                paragraph6b.AddFormattedText("cr,N" + strichEQfi, "tief");
                paragraph6b.AddLineBreak();
                paragraph6b.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            }
            //Ergebnisse-Parmeter-A
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                //statische Boltanalyse
                if (!betonausbruch[i].StatusFd.Equals(0))
                {
                    spaltenzaehlerb6 = 1;
                    rowb6 = tableb6.AddRow();
                    Zeilenanzahl++;
                    if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
                    {
                        paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                        spaltenzaehlerb6++;
                        paragraph6b.AddText((i + 1).ToString());
                    }
                    paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                    spaltenzaehlerb6++;
                    // Areas are rounded to one decimal first and then formatted without decimals,
                    // so block A shows whole mm² values.
                    paragraph6b.AddText(Math.Round(betonausbruch[i].AN, 1).ToString("0"));
                    paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                    spaltenzaehlerb6++;
                    paragraph6b.AddText(Math.Round(betonausbruch[i].A0N, 1).ToString("0"));
                    if (Kuerzererand)
                    {
                        paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                        spaltenzaehlerb6++;
                        paragraph6b.AddText(betonausbruch[i].CMin.ToString("0.0"));
                    }
                    paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                    spaltenzaehlerb6++;
                    paragraph6b.AddText(betonausbruch[i].Dist_ex.ToString("0.0"));
                    paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                    spaltenzaehlerb6++;
                    paragraph6b.AddText(betonausbruch[i].Dist_ey.ToString("0.0"));
                    if (hefStrich)
                    {
                        paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                        spaltenzaehlerb6++;
                        // "0.#" drops a zero decimal, so 85.0 prints "85" and 85.5 prints "85.5".
                        paragraph6b.AddText(betonausbruch[i].HefStrich.ToString("0.#"));
                        paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                        spaltenzaehlerb6++;
                        paragraph6b.AddText(betonausbruch[i].CcrStrich.ToString("0.0"));
                        paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                        spaltenzaehlerb6++;
                        paragraph6b.AddText(betonausbruch[i].ScrStrich.ToString("0.0"));
                    }
                }

            }
            // Keeps the spacer, the header and all of block A's rows together.
            leerzeileA.KeepWith = Zeilenanzahl;
            // The per-anchor flexible/rigid area block exists only for a non-linear distribution.
            if (!printingEinwirkung.Ergebnis.LineareVerteilung)
            {
                //Leerzeile
                Row leerzeileFlex = tableb6.AddRow();
                leerzeileFlex.Height = "2mm";
                leerzeileFlex.HeightRule = RowHeightRule.Exactly;
                //Parameter-Aflex
                spaltenzaehlerb6 = 1;
                rowb6 = tableb6.AddRow();
                int Zeilenanzahl2 = 1;
                // Here the group column depends on the number of entries, not on the number of
                // anchors as in the other blocks.
                if (betonausbruch.Count() > 1)
                {
                    paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                    rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
                    spaltenzaehlerb6++;
                    paragraph6b.AddText(PrintLanguage["Gruppe"].ToString());
                }
                paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
                spaltenzaehlerb6++;
                paragraph6b.AddText(PrintLanguage["Anker_Nr"].ToString());
                paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
                spaltenzaehlerb6++;
                paragraph6b.AddText("A");
                paragraph6b.AddFormattedText("c,N" + strichEQfi + strichflexrig, "tief");
                paragraph6b.AddLineBreak();
                paragraph6b.AddText("[" + PrintLanguage["mm2"].ToString() + "]");
                paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
                spaltenzaehlerb6++;
                paragraph6b.AddText("A");
                paragraph6b.AddFormattedText("c,N" + strichEQfi + strichrigid, "tief");
                paragraph6b.AddLineBreak();
                paragraph6b.AddText("[" + PrintLanguage["mm2"].ToString() + "]");
                paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
                spaltenzaehlerb6++;
                // This cell uses the "Symbol" style name with a capital S, unlike the "symbol"
                // used everywhere else.
                paragraph6b.AddFormattedText("y", "Symbol");
                paragraph6b.AddFormattedText("c" + strichEQfi + strichflexrig, "tief");
                paragraph6b.AddLineBreak();
                // A first data row is added before the loop. Every matched flexible/rigid pair
                // then appends a new row, so after the loop one more row follows the last printed
                // pair, and it is counted in Zeilenanzahl2.
                rowb6 = tableb6.AddRow();
                Zeilenanzahl2++;
                for (int i = 0; i < betonausbruch.Count(); i++)
                {
                    //statische Boltanalyse
                    if (!betonausbruch[i].StatusFd.Equals(0))
                    {
                        spaltenzaehlerb6 = 1;
                        // The group number goes into the current row, which is the first row of
                        // that group's pairs.
                        if (betonausbruch.Count() > 1)
                        {
                            paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                            spaltenzaehlerb6++;
                            paragraph6b.AddText((i + 1).ToString());
                        }
                        // The column after the group cell is remembered so that each flexible path
                        // starts writing at the same column.
                        int spaltenflexänderung = spaltenzaehlerb6;
                        foreach (var item321 in betonausbruch[i].PathFlaechenFlexible)
                        {
                            spaltenzaehlerb6 = spaltenflexänderung;
                            paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                            spaltenzaehlerb6++;
                            paragraph6b.AddText(item321.Item2.DuebelNummer.ToString());
                            paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                            spaltenzaehlerb6++;
                            paragraph6b.AddText(Math.Round(item321.Item1.GetArea(), 1).ToString("0"));
                            // The rigid path for a flexible one is found by equal DuebelNummer.
                            // Only a match writes the rigid area and the ratio and moves on to a
                            // new row.
                            foreach (var item3211 in betonausbruch[i].PathFlaechenRigid)
                            {
                                if (item321.Item2.DuebelNummer == item3211.Item2.DuebelNummer)
                                {
                                    paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                                    spaltenzaehlerb6++;
                                    paragraph6b.AddText(Math.Round(item3211.Item1.GetArea(), 1).ToString("0"));
                                    paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                                    spaltenzaehlerb6++;
                                    // Prints the flexible-to-rigid area ratio, as in the ψc
                                    // formula. Example: 8000 / 10000 prints "0.80". If either area
                                    // is exactly 0, "-" is printed instead, so no division by zero
                                    // occurs.
                                    if (!item321.Item1.GetArea().Equals(0))
                                    {
                                        if (!item3211.Item1.GetArea().Equals(0))
                                        {
                                            paragraph6b.AddText((item321.Item1.GetArea() / item3211.Item1.GetArea()).ToString("0.00"));
                                        }
                                        else
                                        {
                                            paragraph6b.AddText("-");
                                        }
                                    }
                                    else
                                    {
                                        paragraph6b.AddText("-");
                                    }
                                    rowb6 = tableb6.AddRow();
                                    Zeilenanzahl2++;
                                }
                            }
                        }
                    }
                }
                // Keeps the spacer, the header and all area rows of the flex block together.
                leerzeileFlex.KeepWith = Zeilenanzahl2;
            }
            //Leerzeile
            Row leerzeileC = tableb6.AddRow();
            leerzeileC.Height = "2mm";
            leerzeileC.HeightRule = RowHeightRule.Exactly;
            //Ergebnisse-Parameter-C
            spaltenzaehlerb6 = 1;
            rowb6 = tableb6.AddRow();
            int Zeilenanzahl3 = 1;
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
                spaltenzaehlerb6++;
                paragraph6b.AddText(PrintLanguage["Gruppe"].ToString());
            }
            //Parameter-C
            paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
            rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
            spaltenzaehlerb6++;
            paragraph6b.AddText("k");
            paragraph6b.AddFormattedText("1" + strichEQfi, "tief");
            paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
            rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
            spaltenzaehlerb6++;
            paragraph6b.AddText("f");
            paragraph6b.AddFormattedText("ck" + strichEQfi, "tief");
            paragraph6b.AddLineBreak();
            paragraph6b.AddText("[" + PrintLanguage["Nmm2"].ToString() + "]");
            paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
            rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
            spaltenzaehlerb6++;
            paragraph6b.AddText("h");
            paragraph6b.AddFormattedText("ef", "tief");
            paragraph6b.AddLineBreak();
            paragraph6b.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
            rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
            spaltenzaehlerb6++;
            paragraph6b.AddText("c");
            paragraph6b.AddFormattedText("cr,N" + strichEQfi, "tief");
            paragraph6b.AddLineBreak();
            paragraph6b.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
            rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
            spaltenzaehlerb6++;
            paragraph6b.AddText("s");
            paragraph6b.AddFormattedText("cr,N" + strichEQfi, "tief");
            paragraph6b.AddLineBreak();
            paragraph6b.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            // The C_Ed and z columns appear only when the first entry's Psi_MN_Bedingung is
            // exactly 0. The ψM,N formula above is printed for 0 and also for values outside 1 to
            // 4.
            if (betonausbruch[0].Psi_MN_Bedingung == 0)
            {
                paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
                spaltenzaehlerb6++;
                paragraph6b.AddText("C");
                paragraph6b.AddFormattedText("Ed" + strichEQfi, "tief");
                paragraph6b.AddLineBreak();
                paragraph6b.AddText("[" + PrintLanguage["kN"].ToString() + "]");
                paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                rowb6.Cells[spaltenzaehlerb6].Borders.Bottom.Visible = true;
                spaltenzaehlerb6++;
                paragraph6b.AddText("z");
                paragraph6b.AddLineBreak();
                paragraph6b.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            }
            //Ergebnisse-Parmeter-Wert
            spaltenzaehlerb6 = 1;
            rowb6 = tableb6.AddRow();
            Zeilenanzahl3++;
            // The group cell lists every entry index, including entries skipped above for StatusFd
            // 0. More than four entries give "1 - n", otherwise a list such as "1, 2, 3".
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                spaltenzaehlerb6++;
                if (betonausbruch.Count() > 4)
                {
                    paragraph6b.AddText("1 - " + betonausbruch.Count().ToString());
                }
                else
                {
                    for (int i = 0; i < betonausbruch.Count(); i++)
                    {
                        paragraph6b.AddText((i + 1).ToString());
                        if (i < betonausbruch.Count() - 1)
                        {
                            paragraph6b.AddText(", ");
                        }
                    }
                }
            }
            paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
            spaltenzaehlerb6++;
            // k1 is printed with one decimal, and fck and hef with "0.#", for example 25.0 as
            // "25".
            paragraph6b.AddText(printingEinwirkung.Ergebnis.K1.ToString("0.0"));
            paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
            spaltenzaehlerb6++;
            paragraph6b.AddText(printingEinwirkung.Ergebnis.Fck.ToString("0.#"));
            paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
            spaltenzaehlerb6++;
            paragraph6b.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef.ToString("0.#"));
            paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
            spaltenzaehlerb6++;
            // ccr and scr are taken from the first entry only, since one value row stands for all
            // groups.
            paragraph6b.AddText(betonausbruch[0].Ccr.ToString("0.0"));
            paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
            spaltenzaehlerb6++;
            paragraph6b.AddText(betonausbruch[0].Scr.ToString("0.0"));
            if (betonausbruch[0].Psi_MN_Bedingung == 0)
            {
                paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                spaltenzaehlerb6++;
                paragraph6b.AddText(printingEinwirkung.Ergebnis.SummeDrucklast.ToString("0.00"));
                paragraph6b = rowb6.Cells[spaltenzaehlerb6].AddParagraph();
                spaltenzaehlerb6++;
                paragraph6b.AddText(printingEinwirkung.Ergebnis.DistanzZugDruckpunkt.ToString("0.0"));
            }
            // The picture is only added when SelectedLaengeAusdruck Id is 2. Its spacer row and
            // picture row both count towards Zeilenanzahl3, so the picture stays with block C.
            if (sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
            {
                //Leerzeile
                rowb6 = tableb6.AddRow();
                Zeilenanzahl3++;
                rowb6.Height = "2mm";
                rowb6.HeightRule = RowHeightRule.Exactly;
                //Bild Ausgabe
                rowb6 = tableb6.AddRow();
                Zeilenanzahl3++;
                // xr is the picture cell's column index. The MergeRight = 1 calls below widen it
                // over columns 1 and 2.
                int xr = 1;
                var PathGeometrieFlaeche = new List<System.Windows.Media.PathGeometry>();
                var PathGeometrieBlechFlaeche = new List<System.Windows.Media.PathGeometry>();
                var PathGeometrieBlechFlaecheRigid = new List<System.Windows.Media.PathGeometry>();
                // Both branches fill PathGeometrieFlaeche the same way. With several entries it
                // takes the last geometry of each entry with a non-zero status. With a single
                // entry it takes that entry's whole PathFlaechen list, the same list object rather
                // than a copy.
                if (einzelduebel)
                {
                    if (betonausbruch.Count() > 1)
                    {
                        for (int i = 0; i < betonausbruch.Count(); i++)
                        {
                            if (!betonausbruch[i].StatusFd.Equals(0))
                            {
                                PathGeometrieFlaeche.Add(betonausbruch[i].PathFlaechen.Last());
                            }
                        }
                    }
                    else
                    {
                        PathGeometrieFlaeche = betonausbruch[0].PathFlaechen;
                    }
                    rowb6.Cells[1].MergeRight = 1;
                }
                else
                {
                    if (betonausbruch.Count() > 1)
                    {
                        for (int i = 0; i < betonausbruch.Count(); i++)
                        {
                            if (!betonausbruch[i].StatusFd.Equals(0))
                            {
                                PathGeometrieFlaeche.Add(betonausbruch[i].PathFlaechen.Last());
                            }
                        }
                    }
                    else
                    {
                        PathGeometrieFlaeche = betonausbruch[0].PathFlaechen;
                    }
                    rowb6.Cells[1].MergeRight = 1;
                    // For SelectedEinwirkungAnker 2, the flexible and rigid geometries of every
                    // entry with a non-zero status are gathered into two separate lists, in entry
                    // order.
                    if (printingEinwirkung.SelectedEinwirkungAnker == 2)
                    {
                        for (int i = 0; i < betonausbruch.Count(); i++)
                        {
                            if (!betonausbruch[i].StatusFd.Equals(0))
                            {
                                for (int j = 0; j < betonausbruch[i].PathFlaechenFlexible.Count(); j++)
                                {
                                    PathGeometrieBlechFlaeche.Add(betonausbruch[i].PathFlaechenFlexible[j].Item1);
                                }
                            }
                        }
                        for (int i = 0; i < betonausbruch.Count(); i++)
                        {
                            if (!betonausbruch[i].StatusFd.Equals(0))
                            {
                                for (int j = 0; j < betonausbruch[i].PathFlaechenRigid.Count(); j++)
                                {
                                    PathGeometrieBlechFlaecheRigid.Add(betonausbruch[i].PathFlaechenRigid[j].Item1);
                                }
                            }
                        }
                    }
                }
                // Picture size: 132 for up to three anchors, otherwise 96 + 12 per anchor; 5
                // anchors give 156. At three anchors both rules give 132, so the size grows
                // without a jump.
                Double WidthBild = 132;
                if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 3)
                {
                    WidthBild = 96 + (sharedMainWindow.mainViewModel.DuebelListe.Count() * 12);
                }
                rowb6.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
                paragraph6b = rowb6.Cells[xr].AddParagraph();
                // Definition Abstandsflächen und Bildroutine
                Double width46 = Unit.Parse("30mm").Point;
                // The image bytes are handed to MigraDoc as an in-memory image source, so no
                // temporary file is written.
                MigraDocCore.DocumentObjectModel.Shapes.Image picture46 = BildInRenderDpi(paragraph6b.AddImage, getPictureFlaeche(0, width33 - 20, WidthBild, PathGeometrieFlaeche, true));
                // width46 is 30mm, about 85.04pt. The plate's aspect ratio DimxText/DimyText is
                // compared with (width46 − 20)/WidthBild, about 65.04/132 ≈ 0.49 for small groups.
                // A wider plate fixes the width at about 65pt, a taller one fixes the height at
                // WidthBild, and LockAspectRatio scales the other side. Example: a 300 × 200 plate
                // gives 1.5, which is above 0.49, so the width is fixed. Plate Id 60000 is treated
                // as ratio 1. Plate Id 30000 and Ids of 0 or less skip this sizing.
                Double picBemxy = ivm.DimxText / ivm.DimyText;
                if (ivm.SelectedAnkerPlatte.Id == 60000)
                {
                    picBemxy = 1;
                }
                if (!ivm.SelectedAnkerPlatte.Id.Equals(30000) && ivm.SelectedAnkerPlatte.Id > 0)
                {
                    if (picBemxy > (width46 - 20) / WidthBild)
                    {
                        picture46.Width = width46 - 20;
                    }
                    else
                    {
                        picture46.Height = WidthBild;
                    }
                    picture46.LockAspectRatio = true;
                }
            }
            // Keeps block C's spacer, header, value row and any picture rows on one page.
            leerzeileC.KeepWith = Zeilenanzahl3;
        }

        #endregion gemeinsame Prozeduren = static Teilroutinen
    }
}
