/*
 * Builds two print tables in a MigraDoc Document: one for the steel-failure interaction check and
 * one for the other failure modes. Each is appended to the document's last section, so the order
 * of calls sets their order in the output. Both methods read the static printingEinwirkung. Its
 * SelectedEinwirkung.Id picks the heading reference, the subscript suffix and the exponent shown,
 * and its Ergebnis supplies the utilization values. Labels come from PrintLanguage and borders
 * from tableVisible, and each table's first row is told to keep with all later rows.
 */
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;
using PdfSharpCore.Pdf.IO;
using SharedLib.Backend;
using SharedLib.Models;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Point = System.Windows.Point;
using VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment;

namespace SharedLib.SharedViews;

/// <summary>
/// Interaction logic for DruckEditor.xaml
/// </summary>
public partial class DruckEditor
{

    /// <summary>
    /// Appends the steel-failure interaction table. It holds a merged heading, a merged formula
    /// row, a 2mm spacer, and a header row and value row for one anchor. When there is more than
    /// one anchor, it adds a nested table with each anchor's values in blocks of at most
    /// MaxAnkerinTabelle columns.
    /// </summary>
    public static void print51_InteraktionStahlversagen(Document document)
    {
        // Usable text width in points: the last section's page width minus both side margins. The
        // column widths below are fitted to it.
        double width = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point; // 180

        // einfügen von versagensart 1 und 2 in interatktion SeismischeLasten als tabellen

        string eqfi = "";
        // The suffix is appended to every load subscript in this table. Id 1 turns "N,s" into
        // "N,s,eq", Id 2 into "N,s,fi", and any other Id leaves it as "N,s".
        if (printingEinwirkung.SelectedEinwirkung.Id == 1)
        {
            eqfi = ",eq";
        }
        else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
        {
            eqfi = ",fi";
        }

        //tabelle erstellen
        Table tabelleInteraktionStahlversagen = document.LastSection.AddTable();
        // Cell borders follow the shared tableVisible flag; the bottom borders switched on per
        // cell further down show in either case.
        tabelleInteraktionStahlversagen.Borders.Visible = tableVisible;
        tabelleInteraktionStahlversagen.TopPadding = 2;
        tabelleInteraktionStahlversagen.BottomPadding = 2;
        tabelleInteraktionStahlversagen.Format.Font.Size = 8;

        //TABELLLE Interaktion Stahlversagen
        // Zeile 1
        Column column1 = tabelleInteraktionStahlversagen.AddColumn();
        // column1.Width serves as a unit converter: assigning a millimetre string and reading
        // .Point gives points. The 181mm is the lead column plus twelve 15mm columns (1 + 12 ×
        // 15), and spalteFreisrom gets what remains of the text width for the final column.
        column1.Width = "181mm"; // inkl. 1mm
        double spalteFreisrom = width - column1.Width.Point;
        // Same trick to get 15mm in points for spaltenBreite, which later sizes the per-anchor
        // blocks; only the next assignment sets the lead column's real width.
        column1.Width = "15mm";
        double spaltenBreite = column1.Width.Point;
        column1.Width = "1mm";
        column1.Format.Alignment = ParagraphAlignment.Left;
        // 12 Spalte
        for (int n = 0; n < 12; n++)
        {
            // Twelve centered 15mm columns hold the header and result cells.
            column1 = tabelleInteraktionStahlversagen.AddColumn();
            column1.Width = "15mm";
            column1.Format.Alignment = ParagraphAlignment.Center;
        }

        // The rest column takes spalteFreisrom, giving 14 columns in total: the 1mm lead column,
        // twelve 15mm columns and this one.
        column1 = tabelleInteraktionStahlversagen.AddColumn(spalteFreisrom); // freier Rest

        // === Zeile 1 PARMETERBOX ===
        Row parameterboxRow = tabelleInteraktionStahlversagen.AddRow();
        // MergeRight counts the cells added to the right, so 13 makes cell 0 span all 14 columns.
        parameterboxRow.Cells[0].MergeRight = 13; // 13 Zellen zusammen mergen
        // After the last row is added, this row's KeepWith is set to Rows.Count − 1. KeepWith
        // counts the rows that follow, and this is row 0, so the whole table, nested breakdown
        // included, is kept together with the heading.
        parameterboxRow.Height = "8mm";
        parameterboxRow.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
        Paragraph cell1Tab1Zeile1P = parameterboxRow.Cells[0].AddParagraph();
        // The heading's reference depends on the Id. Ids 1 and 2 cite annex C or D of the same
        // chapter, Id 3 cites a table of a different document, and any other Id cites the chapter
        // alone.
        if (printingEinwirkung.SelectedEinwirkung.Id == 1)
        {
            cell1Tab1Zeile1P.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"] + " (" + PrintLanguage["EN1992_4_2018"] + ", " + PrintLanguage["Kapitel"] + " 7.2.3.1 & " + PrintLanguage["Anhang"] + " C)");
        }
        else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
        {
            cell1Tab1Zeile1P.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"] + " (" + PrintLanguage["EN1992_4_2018"] + ", " + PrintLanguage["Kapitel"] + " 7.2.3.1 & " + PrintLanguage["Anhang"] + " D)");
        }
        else if (printingEinwirkung.SelectedEinwirkung.Id == 3)
        {
            cell1Tab1Zeile1P.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"] + " (" + PrintLanguage["EOTA_TR061"] + " 2020, " + PrintLanguage["Tabelle"] + " 2.5)");
        }
        else
        {
            cell1Tab1Zeile1P.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"] + " (" + PrintLanguage["EN1992_4_2018"] + ", " + PrintLanguage["Kapitel"] + " 7.2.3.1)");
        }
        cell1Tab1Zeile1P.Format.Font.Bold = true;

        // === Zeile 2===
        Row parameterboxRow2 = tabelleInteraktionStahlversagen.AddRow();
        parameterboxRow2.Cells[0].MergeRight = 13;
        Paragraph r2 = parameterboxRow2.Cells[0].AddParagraph();
        // The formula is assembled from short runs with the named styles "symbol", "tief", "hoch"
        // and "symbolhoch". The style on each run, not the letter itself, decides how it prints,
        // for example as a subscript or superscript.
        r2.AddFormattedText("b", "symbol");
        r2.AddFormattedText("N,s" + eqfi, "tief");
        // The exponent follows the Id. Id 1 prints k15, Id 3 prints a symbol-styled "a" with "sn",
        // and every other Id prints a symbol-styled "a" alone. The same choice is repeated for the
        // shear term and in the header row, so all three must be changed together.
        if (printingEinwirkung.SelectedEinwirkung.Id == 1)
        {
            r2.AddFormattedText("k15", "hoch");
        }
        else if (printingEinwirkung.SelectedEinwirkung.Id == 3)
        {
            r2.AddFormattedText("a", "symbolhoch");
            r2.AddFormattedText("sn", "hoch");
        }
        else
        {
            r2.AddFormattedText("a", "symbolhoch");
        }

        r2.AddText(" + ");
        r2.AddFormattedText("b", "symbol");
        r2.AddFormattedText("V,s" + eqfi, "tief");
        if (printingEinwirkung.SelectedEinwirkung.Id == 1)
        {
            r2.AddFormattedText("k15", "hoch");
        }
        else if (printingEinwirkung.SelectedEinwirkung.Id == 3)
        {
            r2.AddFormattedText("a", "symbolhoch");
            r2.AddFormattedText("sn", "hoch");
        }
        else
        {
            r2.AddFormattedText("a", "symbolhoch");
        }

        r2.AddText(" ≤ 1");


        // Ten spaces separate the interaction condition from the definitions of its two terms on
        // the same line.
        r2.AddSpace(10);

        r2.AddFormattedText("b", "symbol");
        r2.AddFormattedText("N,s" + eqfi, "tief");
        r2.AddText(" = ");
        // For Id 3, the load terms get a symbol-styled prefix. The resistance becomes a
        // parenthesized product with a factor, using subscript "Rd,s,E,n" instead of "Rd,s".
        if (printingEinwirkung.SelectedEinwirkung.Id == 3)
        {
            r2.AddFormattedText("D", "symbol");
        }
        r2.AddText("N");
        r2.AddFormattedText("Ed" + eqfi, "tief");
        r2.AddText(" / ");
        if (printingEinwirkung.SelectedEinwirkung.Id == 3)
        {
            r2.AddText(" (");
            r2.AddFormattedText("y", "symbol");
            r2.AddFormattedText("FN", "tief");
            r2.AddText(" · ");
            r2.AddFormattedText("D", "symbol");
        }
        r2.AddText("N");
        if (printingEinwirkung.SelectedEinwirkung.Id == 3)
        {
            r2.AddFormattedText("Rd,s,E,n" + eqfi, "tief");
            r2.AddText(")");
        }
        else
        {
            r2.AddFormattedText("Rd,s" + eqfi, "tief");
        }

        r2.AddSpace(10);

        r2.AddFormattedText("b", "symbol");
        r2.AddFormattedText("V,s" + eqfi, "tief");
        r2.AddText(" = ");
        if (printingEinwirkung.SelectedEinwirkung.Id == 3)
        {
            r2.AddFormattedText("D", "symbol");
        }
        r2.AddText("V");
        r2.AddFormattedText("Ed" + eqfi, "tief");
        r2.AddText(" / ");
        if (printingEinwirkung.SelectedEinwirkung.Id == 3)
        {
            r2.AddText(" (");
            r2.AddFormattedText("y", "symbol");
            r2.AddFormattedText("FV", "tief");
            r2.AddText(" · ");
            r2.AddFormattedText("D", "symbol");
        }
        r2.AddText("V");
        if (printingEinwirkung.SelectedEinwirkung.Id == 3)
        {
            r2.AddFormattedText("Rd,s,E,n" + eqfi, "tief");
            r2.AddText(")");
        }
        else
        {
            r2.AddFormattedText("Rd,s" + eqfi, "tief");
        }


        // === LEERZEILE ===
        Row leerRow = tabelleInteraktionStahlversagen.AddRow();
        // Exactly fixes the spacer at 2mm. Under the default rule the height is only a minimum, so
        // the row could grow taller.
        leerRow.Height = "2mm";
        leerRow.HeightRule = RowHeightRule.Exactly;

        // === Zeile 2 Ergebnissbox start ===
        int tabpos = 1;
        // tabpos starts at 1 to skip the 1mm lead column and is incremented after each cell, so
        // the four header cells land in columns 1 to 4.
        Row rowErgebnis1 = tabelleInteraktionStahlversagen.AddRow();
        Paragraph cell2Zeile1 = rowErgebnis1.Cells[tabpos].AddParagraph();
        // Only the bottom border of each header cell is switched on, which underlines the header.
        rowErgebnis1.Cells[tabpos].Borders.Bottom.Visible = true;
        tabpos++;
        cell2Zeile1.AddFormattedText("b", "symbol");
        cell2Zeile1.AddFormattedText("N,s" + eqfi, "tief");//Eurocode
        Paragraph cell2Zeile2 = rowErgebnis1.Cells[tabpos].AddParagraph();
        rowErgebnis1.Cells[tabpos].Borders.Bottom.Visible = true;
        tabpos++;
        cell2Zeile2.AddFormattedText("b", "symbol");
        cell2Zeile2.AddFormattedText("V,s" + eqfi, "tief");//Eurocode
        Paragraph cell2Zeile3 = rowErgebnis1.Cells[tabpos].AddParagraph();
        rowErgebnis1.Cells[tabpos].Borders.Bottom.Visible = true;
        tabpos++;
        // Header of the exponent column; it has to match the superscript chosen in the formula row
        // for the same Id.
        if (printingEinwirkung.SelectedEinwirkung.Id == 1)
        {
            cell2Zeile3.AddText("k");
            cell2Zeile3.AddFormattedText("15", "tief");
        }
        else if (printingEinwirkung.SelectedEinwirkung.Id == 3)
        {
            cell2Zeile3.AddFormattedText("a", "symbol");
            cell2Zeile3.AddFormattedText("sn", "tief");
        }
        else
        {
            cell2Zeile3.AddFormattedText("a", "symbol");
        }

        Paragraph cell2Zeile4 = rowErgebnis1.Cells[tabpos].AddParagraph();
        rowErgebnis1.Cells[tabpos].Borders.Bottom.Visible = true;
        tabpos++;
        cell2Zeile4.AddFormattedText("b", "symbol");
        cell2Zeile4.AddFormattedText("N,V,s" + eqfi, "tief");

        // === Zeile 3 Ergebnissbox ===
        tabpos = 1;

        // The value row reuses columns 1 to 4, so its order must match the header order above.
        Row rowErg = tabelleInteraktionStahlversagen.AddRow();
        Paragraph cell2Zeile3a = rowErg.Cells[tabpos].AddParagraph();
        tabpos++;
        // All three per-anchor values are read at index MassgDuebelNrIs, so this row shows one
        // anchor's axial and shear terms and its exponent (one decimal).
        cell2Zeile3a.AddText(printingEinwirkung.Ergebnis.StatusNdsi[printingEinwirkung.Ergebnis.MassgDuebelNrIs].ToString("0.000"));
        Paragraph cell2Zeile3b = rowErg.Cells[tabpos].AddParagraph();
        tabpos++;
        cell2Zeile3b.AddText(printingEinwirkung.Ergebnis.StatusVdsi[printingEinwirkung.Ergebnis.MassgDuebelNrIs].ToString("0.000"));
        Paragraph cell2Zeile3c = rowErg.Cells[tabpos].AddParagraph();
        tabpos++;
        cell2Zeile3c.AddText(printingEinwirkung.Ergebnis.AlphaIdsi[printingEinwirkung.Ergebnis.MassgDuebelNrIs].ToString("0.0"));
        Paragraph cell2Zeile3d = rowErg.Cells[tabpos].AddParagraph();
        tabpos++;
        // StatusIds is compared after rounding to three places, the precision it is printed with.
        // For example, 1.0004 rounds to 1.000 and gets "blackB", while 1.0006 rounds to 1.001 and
        // gets "redB".
        if (Math.Round(printingEinwirkung.Ergebnis.StatusIds, 3, MidpointRounding.AwayFromZero) > 1)
        {
            cell2Zeile3d.AddFormattedText(printingEinwirkung.Ergebnis.StatusIds.ToString("0.000"), "redB");
        }
        else
        {
            cell2Zeile3d.AddFormattedText(printingEinwirkung.Ergebnis.StatusIds.ToString("0.000"), "blackB");
        }

        //range Eigenschraffe-Staffelung
        ObservableCollection<Duebel> StaffelDuebelListe = new();
        for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
        {
            if (printingEinwirkung.Ergebnis.StatusNdsi[i] > 0 && printingEinwirkung.Ergebnis.StatusVdsi[i] > 0)
            {
                StaffelDuebelListe.Add(sharedMainWindow.mainViewModel.DuebelListe[i]);
            }
        }
        // The per-anchor breakdown is added only when there is more than one anchor; with a single
        // anchor the value row above already shows its figures.
        if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
        {
            // TABELLLE Interaktion Stahlversagen modale Schraffe an Dübel
            Row row = tabelleInteraktionStahlversagen.AddRow();
            // A row whose single cell spans all 14 columns hosts a nested table, so the breakdown
            // can use its own column layout.
            row.Cells[0].MergeRight = 13;
            Table tabelledeXrXnL = row.Cells[0].Elements.AddTable();
            // One column per block is reserved for the row labels. With 180mm of text width and
            // 15mm columns, 180 / 15 = 12, minus 1 gives 11 anchors per block.
            int MaxAnkerinTabelle = (int)(width / spaltenBreite) - 1; // 12: 124 mit u. 15: 93 mit u.
            // Number of blocks, rounded up: 25 anchors at 11 per block give ceil(25 / 11) = 3.
            int tabellenrows = (int)Math.Ceiling((double)sharedMainWindow.mainViewModel.DuebelListe.Count() / MaxAnkerinTabelle);

            tabelledeXrXnL.Borders.Visible = tableVisible;
            tabelledeXrXnL.TopPadding = 2;
            tabelledeXrXnL.BottomPadding = 2;
            tabelledeXrXnL.Format.Font.Size = 8;
            // The loop bound is inclusive, so it adds one column more than the anchors shown. With
            // 11 per block that makes 12 columns of 15mm, the first holding the labels.
            for (int i = 0; i <= Math.Min(sharedMainWindow.mainViewModel.DuebelListe.Count(), MaxAnkerinTabelle); i++)
            {
                Column column = tabelledeXrXnL.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }
            // anzahl is the number of anchors in the current block. It starts at the block size,
            // or at the anchor count if that is smaller.
            int anzahl = Math.Min(sharedMainWindow.mainViewModel.DuebelListe.Count(), MaxAnkerinTabelle);
            for (int i = 0; i < tabellenrows; i++)
            {
                //überschrift
                row = tabelledeXrXnL.AddRow();
                // A 2mm spacer precedes every block, the first included.
                row.Height = "2mm";
                row.HeightRule = RowHeightRule.Exactly;
                tabpos = 0;
                row = tabelledeXrXnL.AddRow();
                // tabpos 0 is the nested table's label column; anchor numbers follow in columns 1
                // to anzahl.
                Paragraph AnkerReiheAt1 = row.Cells[tabpos].AddParagraph();
                row.Cells[tabpos].Borders.Bottom.Visible = true;
                tabpos++;
                AnkerReiheAt1.AddText(PrintLanguage["Anker_Nr"].ToString());

                for (int pos = 1; pos <= anzahl; pos++)
                {
                    Paragraph AnkerReiheAt2 = row.Cells[tabpos].AddParagraph();
                    row.Cells[tabpos].Borders.Bottom.Visible = true;
                    tabpos++;
                    // Block i lists list positions from i × MaxAnkerinTabelle up to i ×
                    // MaxAnkerinTabelle + anzahl − 1. With 11 per block, block 1 shows positions
                    // 11 to 21.
                    AnkerReiheAt2.AddText(sharedMainWindow.mainViewModel.DuebelListe[(i * MaxAnkerinTabelle) + pos - 1].DuebelNummer.ToString());
                }
                //Nd
                row = tabelledeXrXnL.AddRow();

                tabpos = 0;
                Paragraph AnkerReiheAt1N = row.Cells[tabpos].AddParagraph();
                tabpos++;
                AnkerReiheAt1N.AddFormattedText("b", "Symbol");
                AnkerReiheAt1N.AddFormattedText("N,s" + eqfi, "tief");

                for (int pos = 0; pos < anzahl; pos++)
                {
                    // The result arrays are indexed by the element's Id plus the block offset i ×
                    // MaxAnkerinTabelle.
                    int index = sharedMainWindow.mainViewModel.DuebelListe[pos].Id;
                    Paragraph AnkerReiheAt2N = row.Cells[tabpos].AddParagraph();
                    tabpos++;
                    // Values of zero or below print as "-" instead of a number.
                    if (printingEinwirkung.Ergebnis.StatusNdsi[(i * MaxAnkerinTabelle) + index] > 0)
                    {
                        AnkerReiheAt2N.AddText(printingEinwirkung.Ergebnis.StatusNdsi[(i * MaxAnkerinTabelle) + index].ToString("0.000"));
                    }
                    else
                    {
                        AnkerReiheAt2N.AddText("-");
                    }
                }
                //Vd
                row = tabelledeXrXnL.AddRow();

                tabpos = 0;
                Paragraph AnkerReiheAt1V = row.Cells[tabpos].AddParagraph();
                tabpos++;
                AnkerReiheAt1V.AddFormattedText("b", "Symbol");
                AnkerReiheAt1V.AddFormattedText("V,s" + eqfi, "tief");

                for (int pos = 0; pos < anzahl; pos++)
                {
                    int index = sharedMainWindow.mainViewModel.DuebelListe[pos].Id;
                    Paragraph AnkerReiheAt2V = row.Cells[tabpos].AddParagraph();
                    tabpos++;
                    if (printingEinwirkung.Ergebnis.StatusVdsi[(i * MaxAnkerinTabelle) + index] > 0)
                    {
                        AnkerReiheAt2V.AddText(printingEinwirkung.Ergebnis.StatusVdsi[(i * MaxAnkerinTabelle) + index].ToString("0.000"));
                    }
                    else
                    {
                        AnkerReiheAt2V.AddText("-");
                    }
                }
                //idsi

                row = tabelledeXrXnL.AddRow();

                tabpos = 0;
                Paragraph AnkerReiheAt1idsi = row.Cells[tabpos].AddParagraph();
                tabpos++;
                AnkerReiheAt1idsi.AddFormattedText("b", "Symbol");
                AnkerReiheAt1idsi.AddFormattedText("N/V,s" + eqfi, "tief");

                for (int pos = 0; pos < anzahl; pos++)
                {
                    int index = sharedMainWindow.mainViewModel.DuebelListe[pos].Id;
                    Paragraph AnkerReiheAt2idsi = row.Cells[tabpos].AddParagraph();
                    tabpos++;
                    if (printingEinwirkung.Ergebnis.StatusIdsi[(i * MaxAnkerinTabelle) + index] > 0)
                    {
                        AnkerReiheAt2idsi.AddText(printingEinwirkung.Ergebnis.StatusIdsi[(i * MaxAnkerinTabelle) + index].ToString("0.000"));
                        // A value that dEquals finds equal to the overall StatusIds is printed
                        // bold. If several anchors match, each of them is bold.
                        if (dEquals(printingEinwirkung.Ergebnis.StatusIdsi[(i * MaxAnkerinTabelle) + index], printingEinwirkung.Ergebnis.StatusIds))
                        {
                            AnkerReiheAt2idsi.Format.Font.Bold = true;
                        }
                    }
                    else
                    {
                        AnkerReiheAt2idsi.AddText("-");
                    }
                }
                // Anchors left for the next block, capped at the block size. With 25 anchors and
                // 11 per block, this gives min(14, 11) = 11 after block 0 and min(3, 11) = 3 after
                // block 1. After the last block it can turn negative, but the loop stops there.
                anzahl = Math.Min(sharedMainWindow.mainViewModel.DuebelListe.Count() - ((i * MaxAnkerinTabelle) + MaxAnkerinTabelle), MaxAnkerinTabelle); //anzahl Dübel in tabelle
            }
        }
        // fortsetzung
        parameterboxRow.KeepWith = tabelleInteraktionStahlversagen.Rows.Count - 1;


    }
    /// <summary>
    /// Appends the table for failure modes other than steel failure. It holds a spacer, a merged
    /// heading, a merged formula row, another spacer, a header row and one value row. The layout of
    /// the last two depends on the Id and on which of StatusIdc1 and StatusIdc2 is smaller.
    /// </summary>
    public static void print52_InteraktionBetonversagen(Document document)
    {
        // Usable text width in points, computed as in the steel-failure table.
        double width = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point; // 180

        string eqfi = "";
        if (printingEinwirkung.SelectedEinwirkung.Id == 1)
        {
            eqfi = ",eq";
        }
        else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
        {
            eqfi = ",fi";
        }

        // neue tabelle
        Table tabelleInteraktionBetonversagen = document.LastSection.AddTable();
        tabelleInteraktionBetonversagen.Borders.Visible = tableVisible;
        tabelleInteraktionBetonversagen.TopPadding = 2;
        tabelleInteraktionBetonversagen.BottomPadding = 2;
        tabelleInteraktionBetonversagen.Format.Font.Size = 8;
        // Zeile 1
        Column column1 = tabelleInteraktionBetonversagen.AddColumn();
        // Width conversion as in the steel table. 186mm is the fixed layout: 1mm lead, five 15mm,
        // one 5mm and seven 15mm columns (1 + 75 + 5 + 105). spalteFreisrom is what remains for
        // the last column.
        column1.Width = "186mm"; // inkl. 1mm
        double spalteFreisrom = width - column1.Width.Point;
        column1.Width = "1mm";
        column1.Format.Alignment = ParagraphAlignment.Left;

        // 5 Spalte
        for (int n = 0; n < 5; n++)
        {
            column1 = tabelleInteraktionBetonversagen.AddColumn();
            column1.Width = "15mm";
            column1.Format.Alignment = ParagraphAlignment.Center;
        }
        column1 = tabelleInteraktionBetonversagen.AddColumn();
        // A 5mm column separates the first five 15mm columns from the next seven. The result cells
        // use at most columns 1 to 4, so they fall in the first group.
        column1.Width = "5mm";
        column1.Format.Alignment = ParagraphAlignment.Center;
        // 7 Spalte
        for (int n = 0; n < 7; n++)
        {
            column1 = tabelleInteraktionBetonversagen.AddColumn();
            column1.Width = "15mm";
            column1.Format.Alignment = ParagraphAlignment.Center;
        }
        // The rest column brings the total to 15 columns, which is why the merged rows below use
        // MergeRight 14.
        column1 = tabelleInteraktionBetonversagen.AddColumn(spalteFreisrom); // freier Rest

        // Abstand1_Zeile
        Row AbstandZeile1 = tabelleInteraktionBetonversagen.AddRow();
        // This spacer is row 0. After the last row is added, its KeepWith is set to Rows.Count −
        // 1, which ties every later row to it so the spacer and the table stay together.
        AbstandZeile1.Height = "2mm";
        AbstandZeile1.HeightRule = RowHeightRule.Exactly;

        // === Zeile 1 ===
        Row parameterboxRow = tabelleInteraktionBetonversagen.AddRow();
        parameterboxRow.Cells[0].MergeRight = 14; // 14 Zellen zusammen mergen
        parameterboxRow.Height = "8mm";
        parameterboxRow.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
        Paragraph BetonversagenZeile1 = parameterboxRow.Cells[0].AddParagraph();
        if (printingEinwirkung.SelectedEinwirkung.Id == 1)
        {
            BetonversagenZeile1.AddText(PrintLanguage["Andere_Versagensarten_als_Stahlbruch"] + " (" + PrintLanguage["EN1992_4_2018"] + ", " + PrintLanguage["Kapitel"] + " 7.2.3.1 & " + PrintLanguage["Anhang"] + " C)");
        }
        else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
        {
            BetonversagenZeile1.AddText(PrintLanguage["Andere_Versagensarten_als_Stahlbruch"] + " (" + PrintLanguage["EN1992_4_2018"] + ", " + PrintLanguage["Kapitel"] + " 7.2.3.1 & " + PrintLanguage["Anhang"] + " D)");
        }
        else if (printingEinwirkung.SelectedEinwirkung.Id == 3)
        {
            // For Id 3 the heading depends on AnzahlRaender. A positive count selects the text
            // about failure at a concrete edge; zero or less selects the text without edge
            // influence.
            if (sharedMainWindow.mainViewModel.InputViewModel.AnzahlRaender > 0)
            {
                BetonversagenZeile1.AddText(PrintLanguage["Betonversagen_an_einem_Betonrand"] + " (" + PrintLanguage["EOTA_TR061"] + " 2020, " + PrintLanguage["Tabelle"] + " 2.5)");
            }
            else
            {
                BetonversagenZeile1.AddText(PrintLanguage["Betonversagen_ohne_Einfluss_eines_Betonrandes"] + " (" + PrintLanguage["EOTA_TR061"] + " 2020, " + PrintLanguage["Tabelle"] + " 2.5)");
            }
        }
        else
        {
            BetonversagenZeile1.AddText(PrintLanguage["Andere_Versagensarten_als_Stahlbruch"] + " (" + PrintLanguage["EN1992_4_2018"] + ", " + PrintLanguage["Kapitel"] + " 7.2.3.1)");
        }
        BetonversagenZeile1.Format.Font.Bold = true;

        // === Zeile 2===
        Row parameterboxRow2 = tabelleInteraktionBetonversagen.AddRow();
        parameterboxRow2.Cells[0].MergeRight = 14;
        Paragraph r2 = parameterboxRow2.Cells[0].AddParagraph();
        // Two forms of the condition are printed. If Id is 1 or StatusIdc1 is below StatusIdc2,
        // the terms carry an exponent and the limit is ≤ 1. Otherwise the plain sum is shown
        // against 1.2.
        if (printingEinwirkung.SelectedEinwirkung.Id == 1 || printingEinwirkung.Ergebnis.StatusIdc1 < printingEinwirkung.Ergebnis.StatusIdc2)
        {
            r2.AddFormattedText("b", "symbol");
            r2.AddFormattedText("N" + eqfi, "tief");
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                r2.AddFormattedText("k15", "hoch");
            }
            else
            {
                r2.AddFormattedText("a", "symbolhoch");
            }
            r2.AddText(" + ");
            r2.AddFormattedText("b", "symbol");
            r2.AddFormattedText("V" + eqfi, "tief");
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                r2.AddFormattedText("k15", "hoch");
            }
            else
            {
                r2.AddFormattedText("a", "symbolhoch");
            }
            r2.AddText(" ≤ 1");
        }
        else
        {
            r2.AddFormattedText("b", "symbol");
            r2.AddFormattedText("N" + eqfi, "tief");
            r2.AddText(" + ");
            r2.AddFormattedText("b", "symbol");
            r2.AddFormattedText("V" + eqfi, "tief");
            r2.AddText(" ≤ 1.2");
        }

        // The definitions after the gap carry the same suffix. With Id 2, for example, the axial
        // term reads N with "Ed,fi" over N with "Rd,i,fi".
        r2.AddSpace(10);
        r2.AddFormattedText("b", "symbol");
        r2.AddFormattedText("N" + eqfi, "tief");
        r2.AddText(" = N");
        r2.AddFormattedText("Ed" + eqfi, "tief");
        r2.AddText(" / ");
        r2.AddText("N");
        r2.AddFormattedText("Rd,i" + eqfi, "tief");
        r2.AddSpace(10);
        r2.AddFormattedText("b", "symbol");
        r2.AddFormattedText("V" + eqfi, "tief");
        r2.AddText(" = V");
        r2.AddFormattedText("Ed" + eqfi, "tief");
        r2.AddText(" / ");
        r2.AddText("V");
        r2.AddFormattedText("Rd,i" + eqfi, "tief");

        // === LEERZEILE ===
        Row leerRow = tabelleInteraktionBetonversagen.AddRow();
        leerRow.Height = "2mm";
        leerRow.HeightRule = RowHeightRule.Exactly;

        // === Zeile 2 ===
        int tabpos = 1;
        Row rowErgebnis = tabelleInteraktionBetonversagen.AddRow();
        Paragraph cell2Zeile1 = rowErgebnis.Cells[tabpos].AddParagraph();
        rowErgebnis.Cells[tabpos].Borders.Bottom.Visible = true;
        tabpos++;
        cell2Zeile1.AddFormattedText("b", "symbol");
        cell2Zeile1.AddFormattedText("N" + eqfi, "tief");
        Paragraph cell2Zeile2 = rowErgebnis.Cells[tabpos].AddParagraph();
        rowErgebnis.Cells[tabpos].Borders.Bottom.Visible = true;
        tabpos++;
        cell2Zeile2.AddFormattedText("b", "symbol");
        cell2Zeile2.AddFormattedText("V" + eqfi, "tief");
        // The header follows the same three cases as the value row further down, so both must
        // change together. Id 1 adds a k15 column and the StatusIdc1 < StatusIdc2 case adds an "a"
        // column. The remaining case has no exponent column and puts the result header in column
        // 3.
        if (printingEinwirkung.SelectedEinwirkung.Id == 1)
        {
            Paragraph cell2Zeile3 = rowErgebnis.Cells[tabpos].AddParagraph();
            rowErgebnis.Cells[tabpos].Borders.Bottom.Visible = true;
            tabpos++;
            cell2Zeile3.AddText("k");
            cell2Zeile3.AddFormattedText("15", "tief");
            Paragraph cell2Zeile4 = rowErgebnis.Cells[tabpos].AddParagraph();
            rowErgebnis.Cells[tabpos].Borders.Bottom.Visible = true;
            tabpos++;
            cell2Zeile4.AddFormattedText("b", "symbol");
            cell2Zeile4.AddFormattedText("N/V" + eqfi, "tief");
        }
        else if (printingEinwirkung.Ergebnis.StatusIdc1 < printingEinwirkung.Ergebnis.StatusIdc2)
        {
            Paragraph cell2Zeile3 = rowErgebnis.Cells[tabpos].AddParagraph();
            rowErgebnis.Cells[tabpos].Borders.Bottom.Visible = true;
            tabpos++;
            cell2Zeile3.AddFormattedText("a", "symbol");
            Paragraph cell2Zeile4 = rowErgebnis.Cells[tabpos].AddParagraph();
            rowErgebnis.Cells[tabpos].Borders.Bottom.Visible = true;
            tabpos++;
            cell2Zeile4.AddFormattedText("b", "symbol");
            cell2Zeile4.AddFormattedText("N/V" + eqfi, "tief");
        }
        else
        {
            Paragraph cell2Zeile3 = rowErgebnis.Cells[tabpos].AddParagraph();
            rowErgebnis.Cells[tabpos].Borders.Bottom.Visible = true;
            tabpos++;
            cell2Zeile3.AddFormattedText("b", "symbol");
            cell2Zeile3.AddFormattedText("N/V" + eqfi, "tief");
        }

        // idc1 is the largest of the three axial utilizations and idc2 the larger of the two shear
        // ones. For example, StatusNdc 0.4, StatusNdp 0.6 and StatusNdsp 0.5 give idc1 = 0.6.
        double idc1 = Math.Max(Math.Max(printingEinwirkung.Ergebnis.StatusNdc, printingEinwirkung.Ergebnis.StatusNdp), printingEinwirkung.Ergebnis.StatusNdsp);
        double idc2 = Math.Max(printingEinwirkung.Ergebnis.StatusVdc, printingEinwirkung.Ergebnis.StatusVdcp);
        tabpos = 1;
        // === Zeile 3 ===
        Row rowErg = tabelleInteraktionBetonversagen.AddRow();
        Paragraph cell3Zeile1 = rowErg.Cells[tabpos].AddParagraph();
        tabpos++;
        cell3Zeile1.AddText(idc1.ToString("0.000"));
        Paragraph cell3Zeile2 = rowErg.Cells[tabpos].AddParagraph();
        tabpos++;
        cell3Zeile2.AddText(idc2.ToString("0.000"));
        if (printingEinwirkung.SelectedEinwirkung.Id == 1)
        {
            Paragraph cell3Zeile3 = rowErg.Cells[tabpos].AddParagraph();
            tabpos++;
            // Exponent value printed for Id 1; the next branch prints 1.5 instead.
            cell3Zeile3.AddText(1.0.ToString("0.0"));
            Paragraph cell3Zeile4 = rowErg.Cells[tabpos].AddParagraph();
            tabpos++;
            // As in the steel table, the result gets "redB" only when it still exceeds 1 after
            // rounding to the three printed decimals.
            if (Math.Round(printingEinwirkung.Ergebnis.StatusIdc, 3, MidpointRounding.AwayFromZero) > 1)
            {
                cell3Zeile4.AddFormattedText(printingEinwirkung.Ergebnis.StatusIdc.ToString("0.000"), "redB");
            }
            else
            {
                cell3Zeile4.AddFormattedText(printingEinwirkung.Ergebnis.StatusIdc.ToString("0.000"), "blackB");
            }
        }
        else if (printingEinwirkung.Ergebnis.StatusIdc1 < printingEinwirkung.Ergebnis.StatusIdc2)
        {
            Paragraph cell3Zeile3 = rowErg.Cells[tabpos].AddParagraph();
            tabpos++;
            cell3Zeile3.AddText(1.5.ToString("0.0"));
            Paragraph cell3Zeile4 = rowErg.Cells[tabpos].AddParagraph();
            tabpos++;
            if (Math.Round(printingEinwirkung.Ergebnis.StatusIdc, 3, MidpointRounding.AwayFromZero) > 1)
            {
                cell3Zeile4.AddFormattedText(printingEinwirkung.Ergebnis.StatusIdc.ToString("0.000"), "redB");
            }
            else
            {
                cell3Zeile4.AddFormattedText(printingEinwirkung.Ergebnis.StatusIdc.ToString("0.000"), "blackB");
            }
        }
        else
        {
            // With no exponent column the result goes into column 3, under the header written by
            // the matching branch above.
            Paragraph cell3Zeile4 = rowErg.Cells[tabpos].AddParagraph();
            tabpos++;
            if (Math.Round(printingEinwirkung.Ergebnis.StatusIdc, 3, MidpointRounding.AwayFromZero) > 1)
            {
                cell3Zeile4.AddFormattedText(printingEinwirkung.Ergebnis.StatusIdc.ToString("0.000"), "redB");
            }
            else
            {
                cell3Zeile4.AddFormattedText(printingEinwirkung.Ergebnis.StatusIdc.ToString("0.000"), "blackB");
            }
        }

        // fortsetzung
        AbstandZeile1.KeepWith = tabelleInteraktionBetonversagen.Rows.Count - 1;
    }

}
