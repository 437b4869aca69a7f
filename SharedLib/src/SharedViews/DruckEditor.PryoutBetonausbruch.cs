/*
 * Appends to a MigraDoc document one table for the concrete pry-out check with VRk,cp = k8 ·
 * NRk,c: a title, the governing formulas as text, per-group results, tables of base values and
 * geometry, and optionally a picture of the projected areas. The single static method takes the
 * per-group results from its list argument. Everything else comes from static members shared with
 * the print editor: the selected action and its result, the selected anchor, the input view model
 * ivm and the label lookup PrintLanguage. Those must be filled before it runs. The action id
 * steers most branches: ids 1 and 2 add a suffix to the indices and extra terms, and id 3 switches
 * to the fatigue layout. Rows are only ever appended, and each KeepWith count refers to rows added
 * before it is set, so the order of the blocks matters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Compression;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Xaml;
using Microsoft.Win32;
using System.Net.Sockets;
using System.Windows.Threading;
using SharedLib.Models;
using SharedLib.ViewModels;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.Rendering;
using PdfSharpCore.Charting;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;
using Document = MigraDocCore.DocumentObjectModel.Document;
using Section = MigraDocCore.DocumentObjectModel.Section;
using Font = MigraDocCore.DocumentObjectModel.Font;
using VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment;
using SharedLib.Backend;
using PdfSharpCore.Pdf.IO;

namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaktionslogik für DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// betonausbruch holds one result per anchor group and must not be empty, because the row
        /// of common base values reads element 0. hefStrich switches the formulas and columns to
        /// the primed h'ef, c'cr,N and s'cr,N values. rand and anteilBKB only change the output
        /// under action 3: rand picks the edge label when anteilBKB is 4, and anteilBKB 3 changes
        /// both the formula chosen and the bolding. The table is added to document.LastSection, so
        /// the document needs at least one section.
        /// </summary>
        public static void print43_PryoutBetonausbruch(Document document, List<Betonausbruch> betonausbruch, bool hefStrich, int rand = 0, int anteilBKB = 0)
        {
            // Usable width in points between the left and right margins. The last column is later
            // sized from it so that it fills whatever the fixed columns leave.
            double pageWidth = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;
            // Suffix appended to most subscripts in the formulas and headers. It stays empty for
            // any action other than 1 or 2, so those actions print bare indices.
            string csuff = "";
            if (printingEinwirkung.SelectedEinwirkung.Id == 1) //EQ
            {
                csuff = ",eq";
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2) //BR
            {
                csuff = ",fi";
            }

            // Every row below lives in this one table of 14 columns, index 0 to 13. That is why
            // full-width text rows merge 13 cells to the right of cell 0. tableVisible is shared
            // editor state, so border visibility follows the editor's setting, not this method.
            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            table.KeepTogether = true;
            // Column 0 is a 1 mm indent and columns 1 to 12 are 15 mm data columns. Every results
            // table writes from column 1 onward, so a results row can hold at most twelve values
            // before reaching the wide last column.
            Column column = table.AddColumn();
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;
            for (int i = 1; i <= 12; i++)
            {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }
            // The last column is first given 181 mm, which is the sum of the columns before it (1
            // + 12 · 15). Its width is then replaced by pageWidth minus that amount, so it takes
            // up the rest. Example: with 190 mm between the margins it ends up 9 mm wide.
            // ausgabeBreite is reused for the requested picture width near the end.
            column = table.AddColumn();
            column.Width = "181mm";
            double ausgabeBreite = pageWidth - column.Width.Point;
            column.Width = ausgabeBreite;

            Row row;
            Paragraph paragraph;

            // Fixed 2 mm gap before the title. Near the end its KeepWith ties it to the rows
            // below, but only when there are fewer than ten anchors.
            Row spacerRow = table.AddRow();
            spacerRow.Height = "2mm";
            spacerRow.HeightRule = RowHeightRule.Exactly;

            // The title spans the whole table width. Its reference text depends on the action: ids
            // 1 and 2 cite the same chapter with different annex letters, id 3 cites the
            // EOTA_TR061 label with a table number, and any other id cites the chapter alone.
            Row titleRow = table.AddRow();
            titleRow.Cells[0].MergeRight = 13; // 12 + 1
            titleRow.Height = "8mm";
            titleRow.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            paragraph = titleRow.Cells[0].AddParagraph();

            if (printingEinwirkung.SelectedEinwirkung.Id == 1) //EQ
            {
                paragraph.AddText(PrintLanguage["Betonausbruch_auf_der_lastabgewandten_Seite"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.2.4 & " + PrintLanguage["Anhang"].ToString() + " C)");
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2) //BR
            {
                paragraph.AddText(PrintLanguage["Betonausbruch_auf_der_lastabgewandten_Seite"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.2.4 & " + PrintLanguage["Anhang"].ToString() + " D)");
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 3) //Erm
            {
                // Under action 3 with anteilBKB 4 the title names the edge instead. rand 1 to 4
                // append cx+, cy+, cx- and cy- to the edge label. Any other rand value leaves the
                // bare edge label with no direction.
                if (anteilBKB == 4) // nur Kantenbruch
                {
                    string ausgabe = " " + PrintLanguage["Rand"].ToString();
                    switch (rand)
                    {
                        case 1: ausgabe += " cx+"; break;
                        case 2: ausgabe += " cy+"; break;
                        case 3: ausgabe += " cx-"; break;
                        case 4: ausgabe += " cy-"; break;
                        default: break;
                    }
                    paragraph.AddText(PrintLanguage["Betonkantenbruch"].ToString());
                    paragraph.AddFormattedText(" b", "symbol");
                    paragraph.AddFormattedText("V,cp", "tief");
                    paragraph.AddText(" (");
                    paragraph.AddFormattedText("a", "symbol");
                    // csuff is always empty in this branch because it only runs for action 3, so
                    // the subscript prints as a plain v.
                    paragraph.AddFormattedText("v" + csuff, "tief");
                    paragraph.AddText(" = 180°)");
                    paragraph.AddText(ausgabe + " (" + PrintLanguage["EOTA_TR061"].ToString() + " 2020, " + PrintLanguage["Tabelle"].ToString() + " 2.3)");
                }
                else
                    paragraph.AddText(PrintLanguage["Betonausbruch_auf_der_lastabgewandten_Seite"].ToString() + " (" + PrintLanguage["EOTA_TR061"].ToString() + " 2020, " + PrintLanguage["Tabelle"].ToString() + " 2.3)");
            }
            else
            {
                paragraph.AddText(PrintLanguage["Betonausbruch_auf_der_lastabgewandten_Seite"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.2.4)");
            }

            // Bold is a paragraph format set after all text has been added. It therefore covers
            // every run of the title, whichever branch produced it.
            paragraph.Format.Font.Bold = true;

            // First formula line. Each symbol is assembled from separate runs: plain text for base
            // letters, and runs in the styles 'symbol', 'tief' and 'hoch' for the other parts. The
            // styles are referenced by name here and defined elsewhere in the document setup.
            row = table.AddRow();
            row.Cells[0].MergeRight = 13; // 12 + 1
            paragraph = row.Cells[0].AddParagraph();
            if (printingEinwirkung.SelectedEinwirkung.Id == 3) //Erm
            {
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("V");
                paragraph.AddFormattedText("Ed,cp", "tief");
                paragraph.AddText(" ≤ ");
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("V");
                paragraph.AddFormattedText("Rd,cp,E,n", "tief");
                paragraph.AddSpace(10);
                // Fatigue layout. It first prints the cycle range chosen by Ergebnis.LastZyklus,
                // then either the short or the detailed design formula. LastZyklus values 0 to 8
                // map to fixed texts, and any other value prints no range. The same value is used
                // later as an index into Av_nfatV.
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI) // LAP127 - Fatigue analysis
                {
                    switch (printingEinwirkung.Ergebnis.LastZyklus)
                    {
                        case 8: paragraph.AddText("n > 1 000 000"); break;
                        case 7: paragraph.AddText("n ≤ 1 000 000"); break;
                        case 6: paragraph.AddText("n ≤ 300 000"); break;
                        case 5: paragraph.AddText("n ≤ 100 000"); break;
                        case 4: paragraph.AddText("n ≤ 30 000"); break;
                        case 3: paragraph.AddText("n ≤ 10 000"); break;
                        case 2: paragraph.AddText("n ≤ 3 000"); break;
                        case 1: paragraph.AddText("n ≤ 1 000"); break;
                        case 0: paragraph.AddText("n = 1"); break;
                        default: break;
                    }
                    // The short formula is used for pulsating load and also whenever anteilBKB is
                    // 3, whatever LoadTypeV says. LoadTypeV is compared as an exact,
                    // case-sensitive string. The same test later decides whether the main table
                    // gets the VElod header and data cells.
                    if (printingEinwirkung.LoadTypeV == "pulsating" || anteilBKB == 3)
                    {
                        // Berechnung DVrd,cp,e,n pulsierende Schwellbeanspruchung
                        row = table.AddRow();
                        row.Cells[0].MergeRight = 13; // 12 + 1
                        paragraph = row.Cells[0].AddParagraph();
                        paragraph.AddFormattedText("D", "symbol");
                        paragraph.AddText("V");
                        paragraph.AddFormattedText("Rd,cp,E,n", "tief");
                        paragraph.AddText(" = ");
                        paragraph.AddFormattedText("D", "symbol");
                        paragraph.AddText("V");
                        paragraph.AddFormattedText("Rd,cp,0,n", "tief");
                        paragraph.AddText(" · (1 - V");
                        paragraph.AddFormattedText("Elod,cp", "tief");
                        paragraph.AddText(" / ");
                        paragraph.AddText("V");
                        paragraph.AddFormattedText("Rd,cp", "tief");
                        paragraph.AddText(" ) ");
                    }
                    else
                    {
                        // ausführliche Berechnung DVrd,cp,e,n wechselnde Schwellbeanspruchung
                        row = table.AddRow();
                        row.Cells[0].MergeRight = 13; // 12 + 1
                        paragraph = row.Cells[0].AddParagraph();
                        paragraph.AddFormattedText("D", "symbol");
                        paragraph.AddText("V");
                        paragraph.AddFormattedText("Rd,cp,E,n", "tief");
                        paragraph.AddText(" = ");
                        // The root sign is a plain character set in Tahoma. Runs in style
                        // 'ueberstrich' are interleaved with every piece meant to sit under the
                        // root. The terms after ')²' carry none, so they print outside that
                        // marking.
                        paragraph.AddFormattedText("√", new Font("Tahoma"));
                        paragraph.AddFormattedText("͞", "ueberstrich");
                        paragraph.AddText("r²");
                        paragraph.AddFormattedText("͞", "ueberstrich");
                        paragraph.AddText(" - ");
                        paragraph.AddFormattedText("͞", "ueberstrich");
                        paragraph.AddText(" (");
                        paragraph.AddFormattedText("͞", "ueberstrich");
                        paragraph.AddText("V");
                        paragraph.AddFormattedText("͞", "ueberstrich");
                        paragraph.AddFormattedText("E", "tief");
                        paragraph.AddFormattedText("͞", "ueberstrich");
                        paragraph.AddFormattedText("lo", "tief");
                        paragraph.AddFormattedText("͞", "ueberstrich");
                        paragraph.AddFormattedText("d,", "tief");
                        paragraph.AddFormattedText("͞", "ueberstrich");
                        paragraph.AddFormattedText("cp", "tief");
                        paragraph.AddFormattedText("͞", "ueberstrich");
                        paragraph.AddText(" - ");
                        paragraph.AddFormattedText("͞", "ueberstrich");
                        paragraph.AddText("x");
                        paragraph.AddFormattedText("͞", "ueberstrich");
                        paragraph.AddFormattedText("0", "tief");
                        paragraph.AddFormattedText("͞", "ueberstrich");
                        paragraph.AddText(")²");
                        paragraph.AddText(" - x");
                        paragraph.AddFormattedText("0", "tief");
                        paragraph.AddText(" - V");
                        paragraph.AddFormattedText("Elod,cp", "tief");

                        // Helper definitions on one line, separated by fixed spaces: x0, r, the
                        // angle terms and ΔVfix, the last as 0.9 times the long-term resistance
                        // shown in the next row.
                        row = table.AddRow();
                        row.Cells[0].MergeRight = 13; // 12 + 1
                        paragraph = row.Cells[0].AddParagraph();
                        paragraph.AddText("x");
                        paragraph.AddFormattedText("0", "tief");
                        paragraph.AddText(" = r · sin ");
                        paragraph.AddFormattedText("d", "symbol");
                        paragraph.AddSpace(10);
                        paragraph.AddText("r = ");
                        paragraph.AddFormattedText("√", new Font("Tahoma"));
                        paragraph.AddFormattedText("͞", "ueberstrich");
                        paragraph.AddText("0,");
                        paragraph.AddFormattedText("͞", "ueberstrich");
                        paragraph.AddText("5");
                        paragraph.AddText(" · ");
                        paragraph.AddFormattedText("D", "symbol");
                        paragraph.AddText("V");
                        paragraph.AddFormattedText("Rd,cp,0,n", "tief");
                        paragraph.AddText(" / ");
                        paragraph.AddText("sin ");
                        paragraph.AddFormattedText("b", "symbol");
                        paragraph.AddSpace(10);
                        paragraph.AddFormattedText("b", "symbol");
                        paragraph.AddText(" = ");
                        paragraph.AddFormattedText("P", "symbol");
                        paragraph.AddText(" / 4 - ");
                        paragraph.AddFormattedText("d", "symbol");
                        paragraph.AddSpace(10);
                        paragraph.AddFormattedText("d", "symbol");
                        paragraph.AddText(" = arctan { (V");
                        paragraph.AddFormattedText("Rd,cp", "tief");
                        paragraph.AddText(" - ");
                        paragraph.AddFormattedText("D", "symbol");
                        paragraph.AddText("V");
                        paragraph.AddFormattedText("Rd,cp,0,n", "tief");
                        paragraph.AddText(") / ( V");
                        paragraph.AddFormattedText("Rd,cp", "tief");
                        paragraph.AddText(" - ");
                        paragraph.AddFormattedText("D", "symbol");
                        paragraph.AddText("V");
                        paragraph.AddFormattedText("fix", "tief");
                        paragraph.AddText(") }");
                        paragraph.AddSpace(10);
                        paragraph.AddFormattedText("D", "symbol");
                        paragraph.AddText("V");
                        paragraph.AddFormattedText("fix", "tief");
                        paragraph.AddText(" = 0,9 · ");
                        paragraph.AddFormattedText("D", "symbol");
                        paragraph.AddText("V");
                        paragraph.AddFormattedText("Rd,cp,0,∞", "tief");

                        // Long-term resistance ΔVRd,cp,0,∞, built from the infinite-cycle factor,
                        // VRk,cp and the fatigue partial factor. Its values appear in the
                        // intermediate-value table that follows the action 3 results.
                        row = table.AddRow();
                        row.Cells[0].MergeRight = 13; // 12 + 1
                        paragraph = row.Cells[0].AddParagraph();
                        paragraph.AddFormattedText("D", "symbol");
                        paragraph.AddText("V");
                        paragraph.AddFormattedText("Rd,cp,0,∞", "tief");
                        paragraph.AddText(" = ");
                        paragraph.AddFormattedText("h", "symbol");
                        paragraph.AddFormattedText("k,c,V,fat,∞", "tief");
                        paragraph.AddText(" · ");
                        paragraph.AddText("V");
                        paragraph.AddFormattedText("Rk,cp", "tief");
                        paragraph.AddText(" / ");
                        paragraph.AddFormattedText("g", "symbol");
                        paragraph.AddFormattedText("Mc,fat", "tief");
                    }
                    // Both fatigue variants end with this row defining ΔVRd,cp,0,n and VRd,cp,
                    // which is why it sits after the if/else rather than inside it.
                    row = table.AddRow();
                    row.Cells[0].MergeRight = 13; // 12 + 1
                    paragraph = row.Cells[0].AddParagraph();
                    paragraph.AddFormattedText("D", "symbol");
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("Rd,cp,0,n", "tief");
                    paragraph.AddText(" = ");
                    paragraph.AddFormattedText("h", "symbol");
                    paragraph.AddFormattedText("k,c,V,fat,n", "tief");
                    paragraph.AddText(" · ");
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("Rk,cp", "tief");
                    paragraph.AddText(" / ");
                    paragraph.AddFormattedText("g", "symbol");
                    paragraph.AddFormattedText("Mc,fat", "tief");
                    paragraph.AddSpace(10);
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("Rd,cp", "tief");
                    paragraph.AddText(" = ");
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("Rk,cp", "tief");
                    paragraph.AddText(" / ");
                    paragraph.AddFormattedText("g", "symbol");
                    paragraph.AddFormattedText("M,c", "tief");
                }
                else
                {
                    // Action 3 without the fatigue property prints one formula with the
                    // infinite-cycle factor instead of the cycle range and fatigue rows.
                    paragraph.AddFormattedText("D", "symbol");
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("Rd,cp,E,n", "tief");
                    paragraph.AddText(" = ");
                    paragraph.AddFormattedText("h", "symbol");
                    paragraph.AddFormattedText("k,c,V,fat,∞", "tief");
                    paragraph.AddText(" · ");
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("Rk,cp", "tief");
                    paragraph.AddText(" / ");
                    paragraph.AddFormattedText("g", "symbol");
                    paragraph.AddFormattedText("Mc,fat", "tief");
                }
            }
            else
            {
                // Every action other than 3 prints the standard check VEd ≤ VRd,cp = VRk,cp over
                // the M,c partial factor. csuff attaches ',eq' or ',fi' to each index for actions
                // 1 and 2.
                paragraph.AddText("V");
                paragraph.AddFormattedText("Ed" + csuff, "tief");
                paragraph.AddText(" ≤ V");
                paragraph.AddFormattedText("Rd,cp" + csuff, "tief");
                paragraph.AddText(" = V");
                paragraph.AddFormattedText("Rk,cp" + csuff, "tief");
                paragraph.AddText(" / ");
                paragraph.AddFormattedText("g", "symbol");
                paragraph.AddFormattedText("M,c" + csuff, "tief");
            }

            // The VRk,cp definition is appended to the same paragraph, so it shares the last
            // formula line of whichever branch ran above. Chemical anchors print Min{NRk,c ;
            // NRk,p}. When Ergebnis.Versagenstyp is 0, a note marks NRk,c as governing. Only the
            // chemical branch puts csuff on the k8 index.
            if (sharedMainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
            {
                paragraph.AddSpace(10);
                paragraph.AddText("V");
                paragraph.AddFormattedText("Rk,cp" + csuff, "tief");
                paragraph.AddText(" = k");
                paragraph.AddFormattedText("8" + csuff, "tief");
                paragraph.AddText(" · Min{ N");
                paragraph.AddFormattedText("Rk,c" + csuff, "tief");
                paragraph.AddText(" ; N");
                paragraph.AddFormattedText("Rk,p" + csuff, "tief");
                paragraph.AddText(" }");
                if (printingEinwirkung.Ergebnis.Versagenstyp == 0)
                {
                    paragraph.AddSpace(10);
                    paragraph.AddText(PrintLanguage["massgebend"].ToString() + ": N");
                    paragraph.AddFormattedText("Rk,c" + csuff, "tief");
                }
            }
            else
            {
                paragraph.AddSpace(10);
                paragraph.AddText("V");
                paragraph.AddFormattedText("Rk,cp" + csuff, "tief");
                paragraph.AddText(" = k");
                paragraph.AddFormattedText("8", "tief");
                paragraph.AddText(" · N");
                paragraph.AddFormattedText("Rk,c" + csuff, "tief");
            }

            // NRk,c as the product of its reference value and the A,N, s,N, re,N, ec,N and M,N
            // factors. Action 1 appends the gap and eq factors and, when
            // ivm.SelectedSeismLeistungskat.Id is 2, a Min{1 ; …} displacement term. The same two
            // conditions add the matching columns to the base-value table further down, so both
            // places have to change together.
            row = table.AddRow();
            row.Cells[0].MergeRight = 13; // 12 + 1
            paragraph = row.Cells[0].AddParagraph();

            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,c" + csuff, "tief");
            paragraph.AddText(" = N");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk,c" + csuff, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("A,N" + csuff, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("s,N" + csuff, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("re,N" + csuff, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("ec,N,x" + csuff, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("ec,N,y" + csuff, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("M,N" + csuff, "tief");
            if (printingEinwirkung.SelectedEinwirkung.Id == 1) //EQ
            {
                paragraph.AddText(" · ");
                paragraph.AddFormattedText("a", "symbol");
                paragraph.AddFormattedText("gap", "tief");
                paragraph.AddText(" · ");
                paragraph.AddFormattedText("a", "symbol");
                paragraph.AddFormattedText("eq,N,c", "tief");
                if (ivm.SelectedSeismLeistungskat.Id == 2)
                {
                    paragraph.AddText(" · Min{ 1 ; ");
                    paragraph.AddFormattedText("d", "symbol");
                    paragraph.AddFormattedText("V,req", "tief");
                    paragraph.AddText(" / ");
                    paragraph.AddFormattedText("d", "symbol");
                    paragraph.AddFormattedText("V,eq (DLS)", "tief");
                    paragraph.AddText(" }");
                }
            }

            // Reference value row: k1 · √fck · hef^1.5, followed on the same line by the
            // definitions of the A,N, s,N and re,N factors.
            row = table.AddRow();
            row.Cells[0].MergeRight = 13; // 12 + 1
            paragraph = row.Cells[0].AddParagraph();

            paragraph.AddText("N");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk,c" + csuff, "tief");
            paragraph.AddText(" = k");
            paragraph.AddFormattedText("1" + csuff, "tief");
            paragraph.AddText(" · ");
            Font fonttemp = new Font("Tahoma");
            paragraph.AddFormattedText("√", fonttemp);
            paragraph.AddFormattedText("͞", "ueberstrich");
            paragraph.AddText("f");
            paragraph.AddFormattedText("͞", "ueberstrich");
            paragraph.AddFormattedText("ck", "tief");
            // With an empty csuff the extra marker and subscript runs are skipped, so nothing is
            // appended after 'ck'.
            if (csuff != "")
            {
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddFormattedText(csuff, "tief");
            }
            paragraph.AddText(" · ");
            // hefStrich selects the primed embedment depth, and only the primed form carries
            // csuff. The exponent 1.5 is added after either choice.
            if (hefStrich)
            {
                paragraph.AddText("h'");
                paragraph.AddFormattedText("ef" + csuff, "tief");
            }
            else
            {
                paragraph.AddText("h");
                paragraph.AddFormattedText("ef", "tief");
            }
            paragraph.AddFormattedText("1.5", "hoch");
            // Action 2 appends a depth term to the reference value: ' · hef / 200', or ' · 0.8 hef
            // / 200' when ivm.SelectedFws.Id is 4.
            if (printingEinwirkung.SelectedEinwirkung.Id == 2) //BR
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
            paragraph.AddFormattedText("A,N" + csuff, "tief");
            paragraph.AddText(" = A");
            paragraph.AddFormattedText("c,N" + csuff, "tief");
            paragraph.AddText(" / A");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("c,N" + csuff, "tief");
            // edgeActive becomes true as soon as any group's CMin is below its CcrStrich. In that
            // case the s,N factor prints as the 0.7 + 0.3 c / ccr,N formula, and the geometry
            // table gains a c column. Otherwise the factor prints as 1.0 and the column is left
            // out. Example: one group with CMin 100 and CcrStrich 150 makes it true for the whole
            // table. An empty list leaves it false.
            bool edgeActive = false;
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                if (betonausbruch[i].CMin < betonausbruch[i].CcrStrich)
                {
                    edgeActive = true;
                    break;
                }
            }
            if (edgeActive)
            {
                paragraph.AddSpace(10);
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("s,N" + csuff, "tief");
                paragraph.AddText(" = 0.7 + 0.3 c");
                if (hefStrich)
                {
                    paragraph.AddText(" / c'");
                }
                else
                {
                    paragraph.AddText(" / c");
                }
                paragraph.AddFormattedText("cr,N" + csuff, "tief");
                paragraph.AddText(" ≤ 1.0");
            }
            else
            {
                paragraph.AddSpace(10);
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("s,N" + csuff, "tief");
                paragraph.AddText(" = 1.0");

            }
            // The re,N factor prints as a constant 1.0 when ivm.SelectedFlaechenbewehrung.Id is 0
            // or the selected hef is at least 100. Otherwise it prints the formula 0.5 + hef/200 ≤
            // 1.0, which for hef 80 gives 0.9. Only the constant form carries csuff.
            if (ivm.SelectedFlaechenbewehrung.Id == 0 || sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef >= 100)
            {
                paragraph.AddSpace(10);
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("re,N" + csuff, "tief");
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

            row = table.AddRow();
            row.Cells[0].MergeRight = 13; // 12 + 1
            paragraph = row.Cells[0].AddParagraph();

            // One eccentricity line serves both axes through the x(y) index, with the primed or
            // unprimed scr,N chosen by hefStrich. The M,N factor is fixed text 1.0 here, while the
            // base table below prints Psi_MN per group.
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("ec,N,x(y)" + csuff, "tief");
            paragraph.AddText(" = 1.0 / (1 + 2 e");
            paragraph.AddFormattedText("V,x(y)" + csuff, "tief");
            if (hefStrich)
            {
                paragraph.AddText(" / s'");
            }
            else
            {
                paragraph.AddText(" / s");
            }
            paragraph.AddFormattedText("cr,N" + csuff, "tief");
            paragraph.AddText(")");
            paragraph.AddText(" ≤ 1.0");

            paragraph.AddSpace(10);
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("M,N" + csuff, "tief");
            paragraph.AddText(" = 1.0");

            // listeGrupA collects indices of groups with more than four anchors (other than a
            // group holding every anchor). Their anchor cell gets a superscript marker, and a
            // footnote row lists the anchors. The list is shared by the action 3 table and the
            // main table and is cleared after each footnote row.
            List<int> listeGrupA = new List<int>();
            List<Betonausbruch> betonausbruchOrdered = new List<Betonausbruch>();
            // With exactly one result per anchor, the results are reordered so that entry k
            // belongs to the group whose first anchor has Id k. Group numbers printed below
            // therefore follow anchor Ids, not input order. This needs every DuebelGruppe to be
            // non-empty and the first Ids to be distinct values 0 to n-1. An Id out of range
            // throws, and a repeated Id leaves a blank Betonausbruch in its place. Example: first
            // Ids 2, 0, 1 give the order second, third, first entry. Only the local reference
            // changes; the caller's list keeps its order.
            if (betonausbruch.Count() == sharedMainWindow.mainViewModel.DuebelListe.Count()) // nicht bei Riss in Fuge, Ablageberechnungen
            {
                for (int i = 0; i < betonausbruch.Count(); i++)
                {
                    betonausbruchOrdered.Add(new Betonausbruch());
                }
                for (int i = 0; i < betonausbruch.Count(); i++)
                {
                    int index = betonausbruch[i].DuebelGruppe[0].Id;
                    betonausbruchOrdered[index] = betonausbruch[i];
                }
                betonausbruch = betonausbruchOrdered;
            }

            // 2 mm gap, then a header row. For actions other than 3 this same row, with columnNr
            // still 1, becomes the header of the main table further down.
            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            row = table.AddRow();
            int columnNr = 1;
            // Action 3 prints a separate table before the main one, with load, resistance and the
            // status value per group.
            if (printingEinwirkung.SelectedEinwirkung.Id == 3) //Erm
            {
                // Group and anchor-number columns appear only when there is more than one anchor.
                // The data rows test the same condition, so headers and cells stay aligned.
                if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
                {
                    paragraph = row.Cells[columnNr].AddParagraph();
                    row.Cells[columnNr].Borders.Bottom.Visible = true;
                    columnNr += 1;
                    paragraph.AddText(PrintLanguage["Gruppe"].ToString());

                    paragraph = row.Cells[columnNr].AddParagraph();
                    row.Cells[columnNr].Borders.Bottom.Visible = true;
                    columnNr += 1;
                    paragraph.AddText(PrintLanguage["Anker_Nr"].ToString());
                }
                paragraph = row.Cells[columnNr].AddParagraph();
                row.Cells[columnNr].Borders.Bottom.Visible = true;
                columnNr += 1;
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("V");
                paragraph.AddFormattedText("Ed,cp" + csuff, "tief");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");

                paragraph = row.Cells[columnNr].AddParagraph();
                row.Cells[columnNr].Borders.Bottom.Visible = true;
                columnNr += 1;
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("V");
                paragraph.AddFormattedText("Rd,cp,E,n" + csuff, "tief");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");

                paragraph = row.Cells[columnNr].AddParagraph();
                row.Cells[columnNr].Borders.Bottom.Visible = true;
                columnNr += 1;
                paragraph.AddFormattedText("b", "symbol");
                paragraph.AddFormattedText("V,cp" + csuff, "tief");

                // One row per group. The number i + 1 follows the order set by the reordering
                // above.
                for (int i = 0; i < betonausbruch.Count(); i++)
                {
                    row = table.AddRow();
                    columnNr = 1;
                    if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1) // Anzahl der Gruppen
                    {
                        paragraph = row.Cells[columnNr].AddParagraph();
                        columnNr += 1;
                        paragraph.AddText((i + 1).ToString());
                        paragraph = row.Cells[columnNr].AddParagraph();
                        columnNr += 1;
                        // Anchor label rules. A group holding every anchor, when there are more
                        // than four anchors, prints '1 - n'. Any other group with more than four
                        // anchors prints a superscript marker and is footnoted. Smaller groups
                        // list their anchor numbers sorted by Id. Example: a group of the anchors
                        // with Ids 3 and 1 prints the number of anchor Id 1, then that of Id 3.
                        if (betonausbruch[i].DuebelGruppe.Count() == sharedMainWindow.mainViewModel.DuebelListe.Count() && sharedMainWindow.mainViewModel.DuebelListe.Count() > 4)
                        {
                            paragraph.AddText("1 - " + sharedMainWindow.mainViewModel.DuebelListe.Count()); // alle Dübel
                        }
                        else if (betonausbruch[i].DuebelGruppe.Count() > 4)
                        {
                            paragraph.AddFormattedText((i + 1).ToString() + ")", "hoch");
                            listeGrupA.Add(i);
                        }
                        else
                        {
                            var ordered = betonausbruch[i].DuebelGruppe.OrderBy(t => t.Id);
                            for (int j = 0; j < betonausbruch[i].DuebelGruppe.Count(); j++)
                            {
                                paragraph.AddText(ordered.ElementAt(j).DuebelNummer.ToString());
                                if (j < betonausbruch[i].DuebelGruppe.Count() - 1)
                                {
                                    paragraph.AddText(", ");
                                }
                            }
                        }
                    }
                    paragraph = row.Cells[columnNr].AddParagraph();
                    columnNr += 1;
                    paragraph.AddText(betonausbruch[i].FgEd.ToString("0.00"));

                    paragraph = row.Cells[columnNr].AddParagraph();
                    columnNr += 1;
                    paragraph.AddText(betonausbruch[i].DFRdcEn.ToString("0.00"));

                    paragraph = row.Cells[columnNr].AddParagraph();
                    columnNr += 1;
                    // The style name is 'red' or 'black', with 'B' appended for governing rows, so
                    // the names used are red, black, redB and blackB. A row is governing when its
                    // NameMassgLF matches the overall governing result and its StatusFd equals
                    // StatusVdcp under dEquals. With anteilBKB 3, a match with
                    // VcpBetonkantenbruchGesamt.StatusFd also makes it bold.
                    String fett = "";
                    if (printingEinwirkung.Ergebnis.MassgPryoutBetonausbruchGesamt.NameMassgLF == betonausbruch[i].NameMassgLF && dEquals(printingEinwirkung.Ergebnis.StatusVdcp, betonausbruch[i].StatusFd))
                    {
                        fett = "B";
                    }
                    if (anteilBKB == 3)
                    {
                        if (dEquals(printingEinwirkung.Ergebnis.VcpBetonkantenbruchGesamt.StatusFd, betonausbruch[i].StatusFd))
                        {
                            fett = "B";
                        }
                    }
                    // The colour test rounds to three decimals away from zero, matching the
                    // printed precision. A status of 1.0004 prints as 1.000 in black, while 1.0006
                    // rounds to 1.001 and prints red.
                    if (Math.Round(betonausbruch[i].StatusFd, 3, MidpointRounding.AwayFromZero) > 1)
                    {
                        paragraph.AddFormattedText(betonausbruch[i].StatusFd.ToString("0.000"), "red" + fett);
                    }
                    else
                    {
                        paragraph.AddFormattedText(betonausbruch[i].StatusFd.ToString("0.000"), "black" + fett);
                    }
                }
                // Footnote row for the marked groups. Each entry prints the marker and then all
                // anchor numbers sorted by Id, with entries separated by tabs. Clearing the list
                // afterwards keeps these indices out of any later footnote.
                if (listeGrupA.Count() > 0)
                {
                    row = table.AddRow();
                    row.Cells[0].MergeRight = 12; // 11 + 1
                    paragraph = row.Cells[0].AddParagraph();
                    for (int i = 0; i < listeGrupA.Count(); i++)
                    {
                        paragraph.AddFormattedText((listeGrupA[i] + 1).ToString() + ") ", "hoch");
                        paragraph.AddText(PrintLanguage["Anker_Nr"].ToString() + " ");
                        var ordered = betonausbruch[listeGrupA[i]].DuebelGruppe.OrderBy(t => t.Id);
                        for (int j = 0; j < betonausbruch[listeGrupA[i]].DuebelGruppe.Count(); j++)
                        {
                            paragraph.AddText(ordered.ElementAt(j).DuebelNummer.ToString());
                            if (j < betonausbruch[listeGrupA[i]].DuebelGruppe.Count() - 1)
                            {
                                paragraph.AddText(", ");
                            }
                        }
                        paragraph.AddTab();
                    }
                    listeGrupA.Clear();
                }
                // KeepWith counts the rows that follow. The title is row 1 of a table with Count
                // rows, so Count - 2 covers every row added so far. It is reassigned after each
                // block as the table grows, and the last assignment is the one that takes effect.
                titleRow.KeepWith = table.Rows.Count - 2;

                // Alternating fatigue load, unless anteilBKB is 3, adds a table of the
                // intermediate values of the detailed formula, one row per group, matching the
                // helper terms printed in the formula rows.
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI && printingEinwirkung.LoadTypeV == "alternating" && anteilBKB != 3) // LAP127 - no ascertainment
                {
                    row = table.AddRow();
                    row.Height = "2mm";
                    row.HeightRule = RowHeightRule.Exactly;

                    row = table.AddRow();
                    columnNr = 1;
                    if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
                    {
                        paragraph = row.Cells[columnNr].AddParagraph();
                        row.Cells[columnNr].Borders.Bottom.Visible = true;
                        columnNr += 1;
                        paragraph.AddText(PrintLanguage["Gruppe"].ToString());
                    }
                    paragraph = row.Cells[columnNr].AddParagraph();
                    row.Cells[columnNr].Borders.Bottom.Visible = true;
                    columnNr += 1;
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("Elod,cp" + csuff, "tief");
                    paragraph.AddLineBreak();
                    paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
                    paragraph = row.Cells[columnNr].AddParagraph();
                    row.Cells[columnNr].Borders.Bottom.Visible = true;
                    columnNr += 1;
                    paragraph.AddText("x");
                    paragraph.AddFormattedText("0" + csuff, "tief");
                    paragraph = row.Cells[columnNr].AddParagraph();
                    row.Cells[columnNr].Borders.Bottom.Visible = true;
                    columnNr += 1;
                    paragraph.AddText("r");
                    paragraph = row.Cells[columnNr].AddParagraph();
                    row.Cells[columnNr].Borders.Bottom.Visible = true;
                    columnNr += 1;
                    paragraph.AddFormattedText("b", "symbol");
                    paragraph = row.Cells[columnNr].AddParagraph();
                    row.Cells[columnNr].Borders.Bottom.Visible = true;
                    columnNr += 1;
                    paragraph.AddFormattedText("d", "symbol");

                    paragraph = row.Cells[columnNr].AddParagraph();
                    row.Cells[columnNr].Borders.Bottom.Visible = true;
                    columnNr += 1;
                    paragraph.AddFormattedText("D", "symbol");
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("fix" + csuff, "tief");
                    paragraph.AddLineBreak();
                    paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
                    paragraph = row.Cells[columnNr].AddParagraph();
                    row.Cells[columnNr].Borders.Bottom.Visible = true;
                    columnNr += 1;
                    paragraph.AddFormattedText("D", "symbol");
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("Rd,cp,0,∞" + csuff, "tief");
                    paragraph.AddLineBreak();
                    paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
                    paragraph = row.Cells[columnNr].AddParagraph();
                    row.Cells[columnNr].Borders.Bottom.Visible = true;
                    columnNr += 1;
                    paragraph.AddFormattedText("h", "symbol");
                    paragraph.AddFormattedText("k,c,V,∞", "tief");

                    // Each row reads the group's stored intermediate values. The group column
                    // follows the same anchor-count condition as the header.
                    for (int i = 0; i < betonausbruch.Count(); i++)
                    {
                        row = table.AddRow();
                        columnNr = 1;
                        if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1) // Anzahl der Gruppen
                        {
                            paragraph = row.Cells[columnNr].AddParagraph();
                            columnNr += 1;
                            paragraph.AddText((i + 1).ToString());
                        }
                        paragraph = row.Cells[columnNr].AddParagraph();
                        columnNr += 1;
                        paragraph.AddText(betonausbruch[i].FgElod.ToString("0.00"));
                        paragraph = row.Cells[columnNr].AddParagraph();
                        columnNr += 1;
                        paragraph.AddText(betonausbruch[i].XNull.ToString("0.00"));
                        paragraph = row.Cells[columnNr].AddParagraph();
                        columnNr += 1;
                        paragraph.AddText(betonausbruch[i].DRadius.ToString("0.00"));
                        paragraph = row.Cells[columnNr].AddParagraph();
                        columnNr += 1;
                        paragraph.AddText(betonausbruch[i].DBeta.ToString("0.00"));
                        paragraph = row.Cells[columnNr].AddParagraph();
                        columnNr += 1;
                        paragraph.AddText(betonausbruch[i].DDelta.ToString("0.00"));
                        paragraph = row.Cells[columnNr].AddParagraph();
                        columnNr += 1;
                        paragraph.AddText(betonausbruch[i].DVfix.ToString("0.00"));
                        paragraph = row.Cells[columnNr].AddParagraph();
                        columnNr += 1;
                        paragraph.AddText(betonausbruch[i].DFRdc08.ToString("0.00"));
                        paragraph = row.Cells[columnNr].AddParagraph();
                        // The last column always reads element 8 of Av_nfatV, whatever LastZyklus
                        // is, and columnNr is not advanced after it because nothing follows in
                        // that row.
                        paragraph.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_nfatV[8].ToString("0.000"));
                    }
                    titleRow.KeepWith = table.Rows.Count - 2;
                }

                // Gap and a fresh header row for the main table under action 3. columnNr restarts
                // at 1, as it does for the other actions via the row added earlier.
                row = table.AddRow();
                row.Height = "2mm";
                row.HeightRule = RowHeightRule.Exactly;

                row = table.AddRow();
                columnNr = 1;
            }
            // Header of the main results table. Every header cell added under a condition has a
            // data cell added under the same condition, in the same order, in the loop below.
            // Changing only one side shifts all later values under the wrong headings.
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1) // Anzahl der Gruppen
            {
                paragraph = row.Cells[columnNr].AddParagraph();
                row.Cells[columnNr].Borders.Bottom.Visible = true;
                columnNr += 1;
                paragraph.AddText(PrintLanguage["Gruppe"].ToString());
                if (printingEinwirkung.SelectedEinwirkung.Id != 3) //Erm
                {
                    paragraph = row.Cells[columnNr].AddParagraph();
                    row.Cells[columnNr].Borders.Bottom.Visible = true;
                    columnNr += 1;
                    paragraph.AddText(PrintLanguage["Anker_Nr"].ToString());
                }
            }

            // Action 3 headers: an extra ΔVRd,cp,0,n column when the fatigue property is set, then
            // the factor column, whose index also depends on that property.
            if (printingEinwirkung.SelectedEinwirkung.Id == 3) //Erm
            {
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI) // LAP127 - Fatigue analysis (CD140) - Grunddaten
                {
                    paragraph = row.Cells[columnNr].AddParagraph();
                    row.Cells[columnNr].Borders.Bottom.Visible = true;
                    columnNr += 1;
                    paragraph.AddFormattedText("D", "symbol");
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("Rd,cp,0,n" + csuff, "tief");
                    paragraph.AddLineBreak();
                    paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
                }
                paragraph = row.Cells[columnNr].AddParagraph();
                row.Cells[columnNr].Borders.Bottom.Visible = true;
                columnNr += 1;
                paragraph.AddFormattedText("h", "symbol");
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI) // LAP127 - Fatigue analysis (CD140) - Multiplikationsfaktoren
                {
                    paragraph.AddFormattedText("k,c,V,fat,n", "tief");
                }
                else
                {
                    paragraph.AddFormattedText("k,c,V,fat,∞", "tief");
                }
            }
            else
            {
                paragraph = row.Cells[columnNr].AddParagraph();
                row.Cells[columnNr].Borders.Bottom.Visible = true;
                columnNr += 1;
                paragraph.AddText("V");
                paragraph.AddFormattedText("Ed" + csuff, "tief");
                paragraph.AddText(" ");
                paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");

                paragraph = row.Cells[columnNr].AddParagraph();
                row.Cells[columnNr].Borders.Bottom.Visible = true;
                columnNr += 1;
                paragraph.AddText("V");
                paragraph.AddFormattedText("Rd,cp" + csuff, "tief");
                paragraph.AddText(" ");
                paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            }
            // Under action 3 the unit goes on its own line via a line break. Other actions keep it
            // on the header line after a space.
            paragraph = row.Cells[columnNr].AddParagraph();
            row.Cells[columnNr].Borders.Bottom.Visible = true;
            columnNr += 1;
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rk,cp" + csuff, "tief");
            if (printingEinwirkung.SelectedEinwirkung.Id == 3) //Erm
            {
                paragraph.AddLineBreak();
            }
            else
            {
                paragraph.AddText(" ");
            }
            paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            // Action 3 adds the fatigue partial factor column. With the fatigue property it also
            // adds the VElod column, only under the pulsating or anteilBKB 3 test, and a VRd,cp
            // column.
            if (printingEinwirkung.SelectedEinwirkung.Id == 3) //Erm
            {
                paragraph = row.Cells[columnNr].AddParagraph();
                row.Cells[columnNr].Borders.Bottom.Visible = true;
                columnNr += 1;
                paragraph.AddFormattedText("g", "symbol");
                paragraph.AddFormattedText("Mc,fat" + csuff, "tief");

                // pulsating load
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI) // LAP127 - Fatigue analysis
                {
                    if (printingEinwirkung.LoadTypeV == "pulsating" || anteilBKB == 3)
                    {
                        paragraph = row.Cells[columnNr].AddParagraph();
                        row.Cells[columnNr].Borders.Bottom.Visible = true;
                        columnNr += 1;
                        paragraph.AddText("V");
                        paragraph.AddFormattedText("Elod,cp" + csuff, "tief");
                        paragraph.AddLineBreak();
                        paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
                    }

                    paragraph = row.Cells[columnNr].AddParagraph();
                    row.Cells[columnNr].Borders.Bottom.Visible = true;
                    columnNr += 1;
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("Rd,cp" + csuff, "tief");
                    paragraph.AddLineBreak();
                    paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
                }
            }
            // Shared tail of the header: k8, NRk,c and the M,c partial factor, plus the status
            // column for actions other than 3.
            paragraph = row.Cells[columnNr].AddParagraph();
            row.Cells[columnNr].Borders.Bottom.Visible = true;
            columnNr += 1;
            paragraph.AddText("k");
            paragraph.AddFormattedText("8", "tief");
            paragraph = row.Cells[columnNr].AddParagraph();
            row.Cells[columnNr].Borders.Bottom.Visible = true;
            columnNr += 1;
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,c" + csuff, "tief");
            if (printingEinwirkung.SelectedEinwirkung.Id == 3) //Erm
            {
                paragraph.AddLineBreak();
            }
            else
            {
                paragraph.AddText(" ");
            }
            paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            paragraph = row.Cells[columnNr].AddParagraph();
            row.Cells[columnNr].Borders.Bottom.Visible = true;
            columnNr += 1;
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("M,c" + csuff, "tief");

            if (printingEinwirkung.SelectedEinwirkung.Id != 3) //Erm
            {
                paragraph = row.Cells[columnNr].AddParagraph();
                row.Cells[columnNr].Borders.Bottom.Visible = true;
                columnNr += 1;
                paragraph.AddFormattedText("b", "symbol");
                paragraph.AddFormattedText("V,cp" + csuff, "tief");
            }

            // Data rows of the main table, one per group, with cells filled in the header's order.
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                row = table.AddRow();
                columnNr = 1;
                if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1) // Anzahl der Gruppen
                {
                    paragraph = row.Cells[columnNr].AddParagraph();
                    columnNr += 1;
                    paragraph.AddText((i + 1).ToString());
                    if (printingEinwirkung.SelectedEinwirkung.Id != 3) //Erm
                    {
                        paragraph = row.Cells[columnNr].AddParagraph();
                        columnNr += 1;
                        if (betonausbruch[i].DuebelGruppe.Count() == sharedMainWindow.mainViewModel.DuebelListe.Count() && sharedMainWindow.mainViewModel.DuebelListe.Count() > 4)
                        {
                            paragraph.AddText("1 - " + sharedMainWindow.mainViewModel.DuebelListe.Count()); // alle Dübel
                        }
                        else if (betonausbruch[i].DuebelGruppe.Count() > 4)
                        {
                            paragraph.AddFormattedText((i + 1).ToString() + ")", "hoch");
                            listeGrupA.Add(i);
                        }
                        else
                        {
                            var ordered = betonausbruch[i].DuebelGruppe.OrderBy(t => t.Id);
                            for (int j = 0; j < betonausbruch[i].DuebelGruppe.Count(); j++)
                            {
                                paragraph.AddText(ordered.ElementAt(j).DuebelNummer.ToString());
                                if (j < betonausbruch[i].DuebelGruppe.Count() - 1)
                                {
                                    paragraph.AddText(", ");
                                }
                            }
                        }
                    }
                }
                if (printingEinwirkung.SelectedEinwirkung.Id == 3) //Erm
                {
                    if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI) // LAP127 - Fatigue analysis CD140
                    {
                        paragraph = row.Cells[columnNr].AddParagraph();
                        columnNr += 1;
                        paragraph.AddText(betonausbruch[i].DFRdc0n.ToString("0.00"));
                    }
                    paragraph = row.Cells[columnNr].AddParagraph();
                    columnNr += 1;
                    // The factor comes from the anchor, indexed by LastZyklus, so the same value
                    // repeats on every row. A LastZyklus the collection has no entry for throws
                    // here.
                    paragraph.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_nfatV[printingEinwirkung.Ergebnis.LastZyklus].ToString("0.000"));
                }
                else
                {
                    paragraph = row.Cells[columnNr].AddParagraph();
                    columnNr += 1;
                    paragraph.AddText(betonausbruch[i].FgEd.ToString("0.00"));
                    paragraph = row.Cells[columnNr].AddParagraph();
                    columnNr += 1;
                    paragraph.AddText(betonausbruch[i].FRd.ToString("0.00"));
                }
                // VRk,cp is computed here rather than read from the results: the group's FRk times
                // the anchor's Av_k8. Example: FRk 20.00 and k8 2.0 print 40.00. FRk itself is
                // printed again under the NRk,c heading.
                double FRk = betonausbruch[i].FRk * sharedMainWindow.mainViewModel.SelectedAnchor.Av_k8;
                paragraph = row.Cells[columnNr].AddParagraph();
                columnNr += 1;
                paragraph.AddText(FRk.ToString("0.00"));
                if (printingEinwirkung.SelectedEinwirkung.Id == 3) //Erm
                {
                    // Ergebnis.GammaMcp comes from the overall result, so this column shows the
                    // same value on every row.
                    paragraph = row.Cells[columnNr].AddParagraph();
                    columnNr += 1;
                    paragraph.AddText(printingEinwirkung.Ergebnis.GammaMcp.ToString("0.00"));
                    // pulsating load
                    if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI) // LAP127 - Fatigue analysis
                    {
                        if (printingEinwirkung.LoadTypeV == "pulsating" || anteilBKB == 3)
                        {
                            paragraph = row.Cells[columnNr].AddParagraph();
                            columnNr += 1;
                            paragraph.AddText(betonausbruch[i].FgElod.ToString("0.00"));
                        }

                        paragraph = row.Cells[columnNr].AddParagraph();
                        columnNr += 1;
                        paragraph.AddText(betonausbruch[i].FRd.ToString("0.00"));
                    }
                }
                paragraph = row.Cells[columnNr].AddParagraph();
                columnNr += 1;
                // The k8 printed on every row is the anchor's Av_k8, the same factor multiplied
                // into VRk,cp above.
                paragraph.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_k8.ToString("0.00"));
                paragraph = row.Cells[columnNr].AddParagraph();
                columnNr += 1;
                paragraph.AddText(betonausbruch[i].FRk.ToString("0.00"));
                paragraph = row.Cells[columnNr].AddParagraph();
                columnNr += 1;
                paragraph.AddText(printingEinwirkung.Ergebnis.GammaMcp.ToString("0.00"));
                // Status for actions other than 3. It uses the same bold and colour rules as the
                // action 3 table, but without the anteilBKB 3 test.
                if (printingEinwirkung.SelectedEinwirkung.Id != 3) //Erm
                {
                    paragraph = row.Cells[columnNr].AddParagraph();
                    columnNr += 1;
                    String fett = "";
                    if (printingEinwirkung.Ergebnis.MassgPryoutBetonausbruchGesamt.NameMassgLF == betonausbruch[i].NameMassgLF && dEquals(printingEinwirkung.Ergebnis.StatusVdcp, betonausbruch[i].StatusFd))
                    {
                        fett = "B";
                    }
                    if (Math.Round(betonausbruch[i].StatusFd, 3, MidpointRounding.AwayFromZero) > 1)
                    {
                        paragraph.AddFormattedText(betonausbruch[i].StatusFd.ToString("0.000"), "red" + fett);
                    }
                    else
                    {
                        paragraph.AddFormattedText(betonausbruch[i].StatusFd.ToString("0.000"), "black" + fett);
                    }
                }
            }
            // Footnote for over-long anchor lists. Only actions other than 3 can have added
            // entries in the loop above, because the anchor-number cell is skipped under action 3.
            if (printingEinwirkung.SelectedEinwirkung.Id != 3) //Erm
            {
                if (listeGrupA.Count() > 0)
                {
                    row = table.AddRow();
                    row.Cells[0].MergeRight = 12; // 11 + 1
                    paragraph = row.Cells[0].AddParagraph();
                    for (int i = 0; i < listeGrupA.Count(); i++)
                    {
                        paragraph.AddFormattedText((listeGrupA[i] + 1).ToString() + ") ", "hoch");
                        paragraph.AddText(PrintLanguage["Anker_Nr"].ToString() + " ");
                        var ordered = betonausbruch[listeGrupA[i]].DuebelGruppe.OrderBy(t => t.Id);
                        for (int j = 0; j < betonausbruch[listeGrupA[i]].DuebelGruppe.Count(); j++)
                        {
                            paragraph.AddText(ordered.ElementAt(j).DuebelNummer.ToString());
                            if (j < betonausbruch[listeGrupA[i]].DuebelGruppe.Count() - 1)
                            {
                                paragraph.AddText(", ");
                            }
                        }
                        paragraph.AddTab();
                    }
                    listeGrupA.Clear();
                }
            }
            // Final KeepWith for the title, now spanning through the main table.
            titleRow.KeepWith = table.Rows.Count - 2;

            // Gap row for the base-value table. Its KeepWith is set to aktRow after the loop,
            // tying the gap to the header and all group rows that follow it.
            Row tempRow = table.AddRow();
            tempRow.Height = "2mm";
            tempRow.HeightRule = RowHeightRule.Exactly;

            // Grunddaten
            row = table.AddRow();
            // aktRow counts the header as 1 and adds one per group row. Example: three groups give
            // 4, so the gap row keeps four rows with it.
            int aktRow = 1;
            columnNr = 1;
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1) // Anzahl der Gruppen
            {
                paragraph = row.Cells[columnNr].AddParagraph();
                row.Cells[columnNr].Borders.Bottom.Visible = true;
                columnNr += 1;
                paragraph.AddText(PrintLanguage["Gruppe"].ToString());
            }
            paragraph = row.Cells[columnNr].AddParagraph();
            row.Cells[columnNr].Borders.Bottom.Visible = true;
            columnNr += 1;
            paragraph.AddText("N");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk,c" + csuff, "tief");
            paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");

            paragraph = row.Cells[columnNr].AddParagraph();
            row.Cells[columnNr].Borders.Bottom.Visible = true;
            columnNr += 1;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("A,N" + csuff, "tief");
            paragraph = row.Cells[columnNr].AddParagraph();
            row.Cells[columnNr].Borders.Bottom.Visible = true;
            columnNr += 1;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("s,N" + csuff, "tief");
            paragraph = row.Cells[columnNr].AddParagraph();
            row.Cells[columnNr].Borders.Bottom.Visible = true;
            columnNr += 1;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("re,N" + csuff, "tief");
            paragraph = row.Cells[columnNr].AddParagraph();
            row.Cells[columnNr].Borders.Bottom.Visible = true;
            columnNr += 1;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("ec,N,x" + csuff, "tief");
            paragraph = row.Cells[columnNr].AddParagraph();
            row.Cells[columnNr].Borders.Bottom.Visible = true;
            columnNr += 1;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("ec,N,y" + csuff, "tief");
            paragraph = row.Cells[columnNr].AddParagraph();
            row.Cells[columnNr].Borders.Bottom.Visible = true;
            columnNr += 1;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("M,N" + csuff, "tief");
            // Action 1 adds the gap and eq factor columns, whose values come from the overall
            // result and so repeat on every row. When the seismic category id is 2 it also adds
            // the two displacement columns. This mirrors the NRk,c formula text above.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1) //EQ
            {
                paragraph = row.Cells[columnNr].AddParagraph();
                row.Cells[columnNr].Borders.Bottom.Visible = true;
                columnNr += 1;
                paragraph.AddFormattedText("a", "symbol");
                paragraph.AddFormattedText("gap", "tief");
                paragraph = row.Cells[columnNr].AddParagraph();
                row.Cells[columnNr].Borders.Bottom.Visible = true;
                columnNr += 1;
                paragraph.AddFormattedText("a", "symbol");
                paragraph.AddFormattedText("eq,N,c", "tief");
                if (ivm.SelectedSeismLeistungskat.Id == 2)
                {
                    paragraph = row.Cells[columnNr].AddParagraph();
                    row.Cells[columnNr].Borders.Bottom.Visible = true;
                    columnNr += 1;
                    paragraph.AddFormattedText("d", "symbol");
                    paragraph.AddFormattedText("V,req", "tief");
                    paragraph = row.Cells[columnNr].AddParagraph();
                    row.Cells[columnNr].Borders.Bottom.Visible = true;
                    columnNr += 1;
                    paragraph.AddFormattedText("d", "symbol");
                    paragraph.AddFormattedText("V,eq(DLS)", "tief");
                }
            }
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                columnNr = 1;
                row = table.AddRow();
                aktRow += 1;

                if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1) // Anzahl der Gruppen
                {
                    paragraph = row.Cells[columnNr].AddParagraph();
                    columnNr += 1;
                    paragraph.AddText((i + 1).ToString());
                }
                paragraph = row.Cells[columnNr].AddParagraph();
                columnNr += 1;
                // Base values and factors print with two decimals, so a factor of 0.996 shows as
                // 1.00.
                paragraph.AddText(betonausbruch[i].F0Rk.ToString("0.00"));
                paragraph = row.Cells[columnNr].AddParagraph();
                columnNr += 1;
                paragraph.AddText(betonausbruch[i].Psi_A.ToString("0.00"));
                paragraph = row.Cells[columnNr].AddParagraph();
                columnNr += 1;
                paragraph.AddText(betonausbruch[i].Psi_s.ToString("0.00"));
                paragraph = row.Cells[columnNr].AddParagraph();
                columnNr += 1;
                paragraph.AddText(betonausbruch[i].Psi_re.ToString("0.00"));
                paragraph = row.Cells[columnNr].AddParagraph();
                columnNr += 1;
                paragraph.AddText(betonausbruch[i].Psi_ecx.ToString("0.00"));
                paragraph = row.Cells[columnNr].AddParagraph();
                columnNr += 1;
                paragraph.AddText(betonausbruch[i].Psi_ecy.ToString("0.00"));
                paragraph = row.Cells[columnNr].AddParagraph();
                columnNr += 1;
                paragraph.AddText(betonausbruch[i].Psi_MN.ToString("0.00"));
                if (printingEinwirkung.SelectedEinwirkung.Id == 1) //EQ
                {
                    paragraph = row.Cells[columnNr].AddParagraph();
                    columnNr += 1;
                    paragraph.AddText(printingEinwirkung.Ergebnis.AlphaGap.ToString("0.0"));
                    paragraph = row.Cells[columnNr].AddParagraph();
                    columnNr += 1;
                    paragraph.AddText(printingEinwirkung.Ergebnis.AlphaEqVcpc.ToString("0.00"));
                    if (ivm.SelectedSeismLeistungskat.Id == 2)
                    {
                        paragraph = row.Cells[columnNr].AddParagraph();
                        columnNr += 1;
                        paragraph.AddText(printingEinwirkung.Ergebnis.DeltaV.ToString("0.00"));
                        paragraph = row.Cells[columnNr].AddParagraph();
                        columnNr += 1;
                        paragraph.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_deltaVeq.ToString("0.00"));
                    }
                }
            }
            // Set only after the loop, because the number of rows is known only now.
            tempRow.KeepWith = aktRow;

            // Geometry table: projected areas, the edge distance when edgeActive is true,
            // eccentricities and, with hefStrich, the primed values. row2 is its leading gap and
            // gets the same KeepWith treatment.
            Row row2 = table.AddRow();
            row2.Height = "2mm";
            row2.HeightRule = RowHeightRule.Exactly;

            row = table.AddRow();
            aktRow = 1;
            columnNr = 1;
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1) // Anzahl der Gruppen
            {
                paragraph = row.Cells[columnNr].AddParagraph();
                row.Cells[columnNr].Borders.Bottom.Visible = true;
                columnNr += 1;
                paragraph.AddText(PrintLanguage["Gruppe"].ToString());
            }
            paragraph = row.Cells[columnNr].AddParagraph();
            row.Cells[columnNr].Borders.Bottom.Visible = true;
            columnNr += 1;
            paragraph.AddText("A");
            paragraph.AddFormattedText("c,N" + csuff, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm2"].ToString() + "]");
            paragraph = row.Cells[columnNr].AddParagraph();
            row.Cells[columnNr].Borders.Bottom.Visible = true;
            columnNr += 1;
            paragraph.AddText("A");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("c,N" + csuff, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm2"].ToString() + "]");
            if (edgeActive)
            {
                paragraph = row.Cells[columnNr].AddParagraph();
                row.Cells[columnNr].Borders.Bottom.Visible = true;
                columnNr += 1;
                paragraph.AddText("c");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            }
            paragraph = row.Cells[columnNr].AddParagraph();
            row.Cells[columnNr].Borders.Bottom.Visible = true;
            columnNr += 1;
            paragraph.AddText("e");
            paragraph.AddFormattedText("V,x" + csuff, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            paragraph = row.Cells[columnNr].AddParagraph();
            row.Cells[columnNr].Borders.Bottom.Visible = true;
            columnNr += 1;
            paragraph.AddText("e");
            paragraph.AddFormattedText("V,y" + csuff, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            if (hefStrich)
            {
                paragraph = row.Cells[columnNr].AddParagraph();
                row.Cells[columnNr].Borders.Bottom.Visible = true;
                columnNr += 1;
                paragraph.AddText("h'");
                paragraph.AddFormattedText("ef" + csuff, "tief");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
                paragraph = row.Cells[columnNr].AddParagraph();
                row.Cells[columnNr].Borders.Bottom.Visible = true;
                columnNr += 1;
                paragraph.AddText("c'");
                paragraph.AddFormattedText("cr,N" + csuff, "tief");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
                paragraph = row.Cells[columnNr].AddParagraph();
                row.Cells[columnNr].Borders.Bottom.Visible = true;
                columnNr += 1;
                paragraph.AddText("s'");
                paragraph.AddFormattedText("cr,N" + csuff, "tief");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            }
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                columnNr = 1;
                row = table.AddRow();
                aktRow += 1;

                if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1) // Anzahl der Gruppen
                {
                    paragraph = row.Cells[columnNr].AddParagraph();
                    columnNr += 1;
                    paragraph.AddText((i + 1).ToString());
                }
                paragraph = row.Cells[columnNr].AddParagraph();
                columnNr += 1;
                // Areas are first rounded to one decimal and then formatted without decimals.
                // 12345.46 becomes 12345.5 and prints as 12346, whereas formatting the raw value
                // directly would print 12345.
                paragraph.AddText(Math.Round(betonausbruch[i].AN, 1).ToString("0"));
                paragraph = row.Cells[columnNr].AddParagraph();
                columnNr += 1;
                paragraph.AddText(Math.Round(betonausbruch[i].A0N, 1).ToString("0"));
                if (edgeActive)
                {
                    paragraph = row.Cells[columnNr].AddParagraph();
                    columnNr += 1;
                    paragraph.AddText(betonausbruch[i].CMin.ToString("0.0"));
                }
                paragraph = row.Cells[columnNr].AddParagraph();
                columnNr += 1;
                paragraph.AddText(betonausbruch[i].Dist_ex.ToString("0.0"));
                paragraph = row.Cells[columnNr].AddParagraph();
                columnNr += 1;
                paragraph.AddText(betonausbruch[i].Dist_ey.ToString("0.0"));
                if (hefStrich)
                {
                    paragraph = row.Cells[columnNr].AddParagraph();
                    columnNr += 1;
                    // '0.#' drops a trailing zero: 125.0 prints 125, and 125.5 prints 125.5.
                    paragraph.AddText(betonausbruch[i].HefStrich.ToString("0.#"));
                    paragraph = row.Cells[columnNr].AddParagraph();
                    columnNr += 1;
                    paragraph.AddText(betonausbruch[i].CcrStrich.ToString("0.0"));
                    paragraph = row.Cells[columnNr].AddParagraph();
                    columnNr += 1;
                    paragraph.AddText(betonausbruch[i].ScrStrich.ToString("0.0"));
                }
            }
            row2.KeepWith = aktRow;

            // Last block: one header and a single data row of values common to all groups,
            // optionally followed by the picture. tempRow is reused as the gap row of this block.
            tempRow = table.AddRow();
            tempRow.Height = "2mm";
            tempRow.HeightRule = RowHeightRule.Exactly;

            // Grunddaten
            row = table.AddRow();
            aktRow = 1;
            columnNr = 1;
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1) // Anzahl der Gruppen
            {
                paragraph = row.Cells[columnNr].AddParagraph();
                row.Cells[columnNr].Borders.Bottom.Visible = true;
                columnNr += 1;
                paragraph.AddText(PrintLanguage["Gruppe"].ToString());
            }
            paragraph = row.Cells[columnNr].AddParagraph();
            row.Cells[columnNr].Borders.Bottom.Visible = true;
            columnNr += 1;
            paragraph.AddText("k");
            paragraph.AddFormattedText("1" + csuff, "tief");
            paragraph = row.Cells[columnNr].AddParagraph();
            row.Cells[columnNr].Borders.Bottom.Visible = true;
            columnNr += 1;
            paragraph.AddText("f");
            paragraph.AddFormattedText("ck" + csuff, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["Nmm2"].ToString() + "]");
            paragraph = row.Cells[columnNr].AddParagraph();
            row.Cells[columnNr].Borders.Bottom.Visible = true;
            columnNr += 1;
            paragraph.AddText("h");
            paragraph.AddFormattedText("ef", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            paragraph = row.Cells[columnNr].AddParagraph();
            row.Cells[columnNr].Borders.Bottom.Visible = true;
            columnNr += 1;
            paragraph.AddText("c");
            paragraph.AddFormattedText("cr,N" + csuff, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            paragraph = row.Cells[columnNr].AddParagraph();
            row.Cells[columnNr].Borders.Bottom.Visible = true;
            columnNr += 1;
            paragraph.AddText("s");
            paragraph.AddFormattedText("cr,N" + csuff, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            // columnNr restarts for the single data row, and aktRow counts it.
            columnNr = 1;
            row = table.AddRow();
            aktRow += 1;

            // The group cell names all groups at once: '1 - n' above four groups, otherwise the
            // numbers joined by commas, such as '1, 2, 3'.
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1) // Anzahl der Gruppen
            {
                paragraph = row.Cells[columnNr].AddParagraph();
                columnNr += 1;
                if (betonausbruch.Count() > 4)
                {
                    paragraph.AddText("1 - " + betonausbruch.Count());
                }
                else
                {
                    for (int i = 0; i < betonausbruch.Count(); i++)
                    {
                        paragraph.AddText((i + 1).ToString());
                        if (i < betonausbruch.Count() - 1)
                        {
                            paragraph.AddText(", ");
                        }
                    }
                }
            }
            paragraph = row.Cells[columnNr].AddParagraph();
            columnNr += 1;
            // k1 and fck come from the overall result, hef from the selected anchor, and ccr,N and
            // scr,N from the first group only. An empty result list makes betonausbruch[0] throw.
            paragraph.AddText(printingEinwirkung.Ergebnis.K1.ToString("0.0"));
            paragraph = row.Cells[columnNr].AddParagraph();
            columnNr += 1;
            paragraph.AddText(printingEinwirkung.Ergebnis.Fck.ToString("0.#"));
            paragraph = row.Cells[columnNr].AddParagraph();
            columnNr += 1;
            paragraph.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef.ToString("0.#"));
            paragraph = row.Cells[columnNr].AddParagraph();
            columnNr += 1;
            paragraph.AddText(betonausbruch[0].Ccr.ToString("0.0"));
            paragraph = row.Cells[columnNr].AddParagraph();
            columnNr += 1;
            paragraph.AddText(betonausbruch[0].Scr.ToString("0.0"));

            // With SelectedLaengeAusdruck.Id 2 a gap and a picture row follow. Both rows increment
            // aktRow, so tempRow's KeepWith includes them.
            if (sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
            {
                row = table.AddRow();
                aktRow += 1;
                row.Height = "2mm";
                row.HeightRule = RowHeightRule.Exactly;

                row = table.AddRow();
                aktRow += 1;
                int rowtemp = 1;

                // With several groups the picture uses the last path of each group. With one group
                // it uses that group's whole PathFlaechen list, the same list object rather than a
                // copy.
                List<PathGeometry> PathFlaechen = new List<PathGeometry>();

                if (betonausbruch.Count() > 1)
                {
                    for (int i = 0; i < betonausbruch.Count(); i++)
                    {
                        PathFlaechen.Add(betonausbruch[i].PathFlaechen.Last());
                    }
                }
                else
                {
                    PathFlaechen = betonausbruch[0].PathFlaechen;
                }

                // The image sits in cell 1, which is merged with cell 2. The picture is
                // rendered with the width of the wide column less 20 points.
                row.Cells[1].MergeRight = 1;

                // Picture height, also used as points for image.Height: 132 for up to three
                // anchors, otherwise 96 + 12 per anchor, which equals 132 at exactly three.
                // Example: five anchors give 156.
                double height = 132;
                if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 3)
                {
                    height = 96 + sharedMainWindow.mainViewModel.DuebelListe.Count() * 12;
                }

                row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
                paragraph = row.Cells[rowtemp].AddParagraph();

                // 30 mm converted to points is the width of cells 1 and 2 merged above, two 15 mm
                // columns. That gives about 85.04 points.
                var imageWidth = ((Unit)"30mm").Point;
                // The picture is requested ausgabeBreite - 20 wide and at the chosen height.
                // BildInRenderDpi receives the paragraph's AddImage method and returns the image
                // whose size is adjusted below.
                var image = BildInRenderDpi(paragraph.AddImage, getPictureFlaeche(0, ausgabeBreite - 20, height, PathFlaechen, true));

                // alpha is the ratio of the DimxText to the DimyText input. Plate Id 60000 forces
                // it to 1. With DimyText zero the double division yields infinity, or NaN when
                // both are zero, instead of throwing.
                var alpha = ivm.DimxText / ivm.DimyText;
                if (ivm.SelectedAnkerPlatte.Id == 60000) { alpha = 1; }

                // For plate Ids above 0 other than 30000 the picture is fitted into the merged
                // cell. If alpha exceeds (imageWidth - 20) / height, the width is capped;
                // otherwise the height is fixed. The aspect ratio is locked either way. Example:
                // with height 132 the threshold is about 65.04 / 132 ≈ 0.49, so alpha 1.5 caps the
                // width at about 65 points.
                if (ivm.SelectedAnkerPlatte.Id != 30000 && ivm.SelectedAnkerPlatte.Id > 0)
                {
                    if (alpha > (imageWidth - 20) / height)
                    {
                        image.Width = (imageWidth - 20);
                    }
                    else
                    {
                        image.Height = height;
                    }
                    image.LockAspectRatio = true;
                }
            }
            // tempRow keeps with the header, the data row and, when present, the gap and picture
            // rows.
            tempRow.KeepWith = aktRow;

            // Below ten anchors the opening gap is kept with every row except the last. With ten
            // or more anchors this KeepWith is not set.
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() < 10)
            {
                spacerRow.KeepWith = table.Rows.Count - 2;
            }
        }
    }
}
