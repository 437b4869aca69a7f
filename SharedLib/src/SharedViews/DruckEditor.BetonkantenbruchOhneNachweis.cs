/*
 * Appends to the document's last section a table stating that no concrete edge failure check is
 * needed. The table has a 1 mm spacer column, twelve 15 mm columns and a last column that takes
 * the rest of the usable width, followed by a 2 mm empty row, a bold heading row and a reason row.
 * The heading depends on the selected action's Id and, for Id 3, on the rand and anteilBKB
 * arguments. The reason text depends on the edge count in the main window's input view model. The
 * static members tableVisible, printingEinwirkung, PrintLanguage and sharedMainWindow must be set
 * before the call.
 */
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;
using PdfSharpCore.Pdf.IO;
using SharedLib.Backend;
using System.Windows;
using System.Windows.Controls;
using VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment;

namespace SharedLib.SharedViews
{
    public partial class DruckEditor : Window
    {
        public static void print45_Betonkantenbruch_ohneNachweis(Document document, int rand = 0, int anteilBKB = 5)
        {
            // Usable width in points: the page width minus the left and right margins.
            double PageWidth = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;

            Table inputTable1 = document.LastSection.AddTable();
            inputTable1.Borders.Visible = tableVisible;
            inputTable1.TopPadding = 2;
            inputTable1.BottomPadding = 2;
            inputTable1.Format.Font.Size = 8;
            // Keeps the whole table on one page instead of splitting it.
            inputTable1.KeepTogether = true;

            Column column = inputTable1.AddColumn();
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            for (int i = 1; i <= 12; i++)
            {
                column = inputTable1.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }

            column = inputTable1.AddColumn();
            // 181 mm is the sum of the fixed columns (1 + 12 × 15 mm). It is set here only so its
            // point value can be read on the next line.
            column.Width = "181mm";

            double width = PageWidth - column.Width.Point;
            // The last column gets the usable width minus 181 mm. For example, 297 mm usable width
            // leaves 116 mm for this column.
            column.Width = width;

            // Leerzeile
            Row emptyRow = inputTable1.AddRow();
            emptyRow.Height = "2mm";
            // Exactly keeps the spacer at 2 mm even if content would make it taller.
            emptyRow.HeightRule = RowHeightRule.Exactly;
            Row row = inputTable1.AddRow();
            // MergeRight 13 spans the first cell across all 14 columns, so the heading uses the
            // full table width.
            row.Cells[0].MergeRight = 13;
            row.Height = "8mm";
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            Paragraph cell = row.Cells[0].AddParagraph();
            // Ids 1 and 2 differ only in the cited annex. Id 3 builds a symbolic heading, and any
            // other Id cites the chapter alone.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                cell.AddText(PrintLanguage["Betonkantenbruch"] + " (" + PrintLanguage["EN1992_4_2018"] + ", " + PrintLanguage["Kapitel"] + " 7.2.2.5 & " + PrintLanguage["Anhang"] + " C)");
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                cell.AddText(PrintLanguage["Betonkantenbruch"] + " (" + PrintLanguage["EN1992_4_2018"] + ", " + PrintLanguage["Kapitel"] + " 7.2.2.5 & " + PrintLanguage["Anhang"] + " D)");
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 3)
            {
                // The edge suffix is built first but appended only after the heading text. If rand
                // is outside 1–4, only the translated edge word with a leading space is appended.
                string cxText = " " + PrintLanguage["Rand"];
                switch (rand)
                {
                    case 1: // Druckrand rechts
                        cxText += " cx+";
                        break;
                    case 2: // Hinterer Rand
                        cxText += " cy+";
                        break;
                    case 3: // Druckrand links
                        cxText += " cx-";
                        break;
                    case 4: // Vorderer Rand
                        cxText += " cy-";
                        break;
                    default:
                        break;
                }
                // Cases 0/2, 1/3 and 4 write the same translated word, letters in the "symbol"
                // style, a "tief" subscript and an angle condition. The default value 5, like any
                // other unlisted value, falls through to the EOTA table reference.
                switch (anteilBKB)
                {
                    case 0: // BKBgzx
                    case 2: //BKBgzx_VKBEdgeV
                        cell.AddText(PrintLanguage["Betonkantenbruch"].ToString());
                        cell.AddFormattedText(" b", "symbol");
                        cell.AddFormattedText("V,c+", "tief");
                        cell.AddText(" (0° ≤ ");
                        cell.AddFormattedText("a", "symbol");
                        cell.AddFormattedText("v", "tief");
                        cell.AddText(" ≤ 90°)");
                        break;
                    case 1: // BKBezx
                    case 3: // BKBezx_VKBEdgeZ
                        cell.AddText(PrintLanguage["Betonkantenbruch"].ToString());
                        cell.AddFormattedText(" b", "symbol");
                        cell.AddFormattedText("V,c-", "tief");
                        cell.AddText(" (");
                        cell.AddFormattedText("a", "symbol");
                        cell.AddFormattedText("v", "tief");
                        cell.AddText(" = 90°)");
                        break;
                    case 4: // BKByz
                        cell.AddText(PrintLanguage["Betonkantenbruch"].ToString());
                        cell.AddFormattedText(" b", "symbol");
                        cell.AddFormattedText("V,cp", "tief");
                        cell.AddText(" (");
                        cell.AddFormattedText("a", "symbol");
                        cell.AddFormattedText("v", "tief");
                        cell.AddText(" = 180°)");
                        break;
                    default:
                        cell.AddText(PrintLanguage["Betonkantenbruch"] + " (" + PrintLanguage["EOTA_TR061"] + " 2020, " + PrintLanguage["Tabelle"] + " 2.3)");
                        break;
                }
                cell.AddText(cxText);
            }
            else
            {
                cell.AddText(PrintLanguage["Betonkantenbruch"] + " (" + PrintLanguage["EN1992_4_2018"] + ", " + PrintLanguage["Kapitel"] + " 7.2.2.5)");
            }
            cell.Format.Font.Bold = true;

            row = inputTable1.AddRow();
            row.Cells[0].MergeRight = 13;
            cell = row.Cells[0].AddParagraph();
            // With no edges, the reason row cites the edge distance limit. Otherwise it states
            // that no shear acts towards or along a concrete edge.
            if (sharedMainWindow.mainViewModel.InputViewModel.AnzahlRaender == 0)
            {
                cell.AddText(PrintLanguage["Es_ist_kein_Nachweis_erforderlich."] + " " + PrintLanguage["Der_Randabstand_betraegt_in_alle_Richtungen_max10hef60d"]);
            }
            else
            {
                cell.AddText(PrintLanguage["Es_ist_kein_Nachweis_erforderlich."] + " " + PrintLanguage["Keine_Querkraft_wirkt_in_Richtung_Betonrand_oder_randparallel."]);
            }
            // Rows.Count − 1 is 2 here, so the spacer row stays with both following rows and is
            // never left alone at the foot of a page. It must be set after every row has been
            // added.
            emptyRow.KeepWith = inputTable1.Rows.Count - 1;
        }
    }
}
