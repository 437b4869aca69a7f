/*
 * Appends to the document's last section a table stating that no concrete splitting verification
 * is needed, and why. It reads shared static state (the current load case in printingEinwirkung,
 * the PrintLanguage text lookup, the main view model and tableVisible), so that state must be set
 * before this method is called. The load-case Id picks both the heading's normative reference and
 * the index suffix on the characteristic edge distance. The result row depends on the splitting
 * condition, the number of edges and the anchor group size.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Markup;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using SharedLib.Models;
using SharedLib.Backend;

namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaktionslogik für DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        public static void print353_Betonspalten_ohneNachweis(Document document)
        {
            double pageWidth = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;
            string Bruchlastart = "";
            // Load case 1 gives the suffix ",eq" and load case 2 gives ",fi". Any other Id leaves
            // the suffix empty, so the label reads plain "cr,sp".
            if(printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                Bruchlastart = ",eq";
            } else if(printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                Bruchlastart = ",fi";
            }
            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            table.KeepTogether = true;

            // The layout has 14 columns: a 1mm indent column, then twelve 15mm columns.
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
            // The first thirteen columns total 181mm, so the last column gets the rest of the
            // usable width and the table spans exactly pageWidth. For example, a usable width of
            // 190mm leaves 9mm for this column.
            double rest_size = pageWidth - column.Width.Point;
            column.Width = rest_size;

            // A fixed 2mm spacer row placed above the heading.
            Row row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            row = table.AddRow();
            // MergeRight = 13 makes the cell span all 14 columns.
            row.Cells[0].MergeRight = 13;
            row.Height = "8mm";
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            Paragraph pSpalten = row.Cells[0].AddParagraph();
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                pSpalten.AddText(PrintLanguage["Betonspalten_lang"] + " (" + PrintLanguage["EN1992_4_2018"] + ", " + PrintLanguage["Kapitel"] + " 7.2.1.7 & " + PrintLanguage["Anhang"] + " C)");
            } else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                pSpalten.AddText(PrintLanguage["Betonspalten_lang"] + " (" + PrintLanguage["EN1992_4_2018"] + ", " + PrintLanguage["Kapitel"] + " 7.2.1.7 & " + PrintLanguage["Anhang"] + " D)");
            } else if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                {
                // For load case 3, the fatigue flag of the selected anchor decides between the two
                // EOTA TR061 references.
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
                {
                    pSpalten.AddText(PrintLanguage["Betonspalten_lang"] + " (" + PrintLanguage["EOTA_TR061"] + " 2020, " + PrintLanguage["Tabelle"] + " 2.2)");
                } else
				{
                    pSpalten.AddText(PrintLanguage["Betonspalten_lang"] + " (" + PrintLanguage["EOTA_TR061"] + " 2020, " + PrintLanguage["Kapitel"] + " 2.3)");
                }
                } else
                {
                pSpalten.AddText(PrintLanguage["Betonspalten_lang"] + " (" + PrintLanguage["EN1992_4_2018"] + ", " + PrintLanguage["Kapitel"] + " 7.2.1.7)");
            } 
            pSpalten.Format.Font.Bold = true;

            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            // Ergebnis
            Paragraph pErgebnis = row.Cells[0].AddParagraph();
            // Condition 1 means the edge distances are large enough. Condition 2 means splitting
            // reinforcement is present. For any other value, the paragraph stays empty.
            if (printingEinwirkung.Ergebnis.MassgSpaltenGesamt.Spalten_Bedingung == 1) {
                if(sharedMainWindow.mainViewModel.InputViewModel.AnzahlRaender == 0)
                {
                    pErgebnis.AddText(PrintLanguage["Es_ist_kein_Nachweis_erforderlich."] + " " + PrintLanguage["Der_Randabstand_betraegt_in_alle_Richtungen_max10hef60d"]); 
                } else
                {
                    // A single anchor is compared against c_cr,sp. A group is compared against 1.2
                    // times that value. The same choice is made again for the symbol on the next
                    // line.
                    if (printingEinwirkung.Ergebnis.MassgSpaltenGesamt.DuebelGruppe.Count() == 1)
                    {
                        pErgebnis.AddText(PrintLanguage["Es_ist_kein_Nachweis_erforderlich."] + " " + PrintLanguage["Der_Randabstand_betraegt_in_alle_Richtungen_ccrsp"]);
                    }
                    else
                    {
                        pErgebnis.AddText(PrintLanguage["Es_ist_kein_Nachweis_erforderlich."] + " " + PrintLanguage["Der_Randabstand_betraegt_in_alle_Richtungen_12ccrsp"]);
                    }
                    pErgebnis.AddLineBreak();
                    if (printingEinwirkung.Ergebnis.MassgSpaltenGesamt.DuebelGruppe.Count() == 1)
                    {
                        pErgebnis.AddText("c");
                    } else
                    {
                        pErgebnis.AddText("1,2 c");
                    }
                    // "cr,sp" plus the load-case suffix is written with the style "tief". In load
                    // case 1, the line reads "c cr,sp,eq = 123.45 mm".
                    pErgebnis.AddFormattedText("cr,sp" + Bruchlastart, "tief");
                    pErgebnis.AddText(" = " + printingEinwirkung.Ergebnis.CcrspText.ToString("0.00") + " mm");
                }

            } else if (printingEinwirkung.Ergebnis.MassgSpaltenGesamt.Spalten_Bedingung == 2)
            {
                pErgebnis.AddText(PrintLanguage["Es_ist_kein_Nachweis_erforderlich."] + " " + PrintLanguage["Es_ist_eine_Bewehrung_gegen_Spalten_gemäß_EN1992-4_Kapitel_7.2.1.7_vorhanden."]);
            }
            // The spacer row is tied to every row after it, so the block is not split across
            // pages. With three rows, KeepWith is 2.
            table.Rows[0].KeepWith = table.Rows.Count - 1;
        }
    }
}
