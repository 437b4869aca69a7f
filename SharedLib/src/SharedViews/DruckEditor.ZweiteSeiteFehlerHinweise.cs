/*
 * Appends the second part of a MigraDoc report to the document's last section. It adds a page
 * break, a section of anchor forces, and a section of utilisation checks. The subsections in the
 * utilisation section depend on the result's CalcMethTyp, on which force kinds are present, and on
 * the selected Einwirkung Id. Last come an error table, added only when FehlerListe has entries,
 * and a hints table, which is always added. Every method reads shared static state (PrintLanguage,
 * printingEinwirkung, sharedMainWindow, tableVisible, flagFehler), so printingEinwirkung must be
 * set before print2_ZweiteSeite runs.
 */
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using Newtonsoft.Json;
using SharedLib.Backend;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Markup;

namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaction logic for DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window, IComponentConnector
    {
        /// <summary>
        /// Every call appends to document.LastSection, so the order of calls below is the order of
        /// the printed content. Any new subsection has to be inserted at the matching point.
        /// </summary>
        public static void print2_ZweiteSeite(Document document)
        {
            // The page break makes this part start on a new page, after whatever the previous part
            // left in the section.
            document.LastSection.AddPageBreak();

            // The heading text doubles as the bookmark name, and the Heading2 style puts each
            // heading in the PDF outline.
            document.LastSection.AddParagraph(PrintLanguage["Duebelschnittkraefte"].ToString(), "Heading2").AddBookmark(PrintLanguage["Duebelschnittkraefte"].ToString());
            // The title combines the same heading text with the load combination name, giving a
            // line such as "<heading>: <Lastfall> <KombiName>".
            document.LastSection.AddParagraph(PrintLanguage["Duebelschnittkraefte"].ToString() + ": " + PrintLanguage["Lastfall"].ToString() + " " + printingEinwirkung.KombiName, "ersterTitel");
            // Einwirkung Id 3 selects the _Dyna variant of every table in this method. Other Ids
            // use the standard variant.
            if (printingEinwirkung.SelectedEinwirkung.Id == 3)
            {
                print212_Schnittkraefte_Dyna(document, 0);
            }
            else
            {
                print211_Schnittkraefte(document);
            }

            document.LastSection.AddParagraph(PrintLanguage["Auslastungen"].ToString(), "Heading2").AddBookmark(PrintLanguage["Auslastungen"].ToString());
            // CalcMethTyp "B" goes to the else branch, which prints one combined overview and an
            // unconditional redundancy check. Any other type prints separate tension, shear and
            // interaction subsections.
            if (printingEinwirkung.Ergebnis.CalcMethTyp != "B")
            {
                // Each subsection is printed only when the result holds that kind of force, so a
                // shear-only case has no tension heading or table.
                if (printingEinwirkung.Ergebnis.ZugkraefteVorhanden)
                {
                    // The heading's reference depends on the Id: 1 gives chapter C.5, 2 gives D.4,
                    // 3 gives TR061 table 2.2, and any other Id gives table 7.1. The shear and
                    // interaction headings below follow the same pattern, with 2.3/7.2 and 2.5/7.3
                    // as their table numbers.
                    if (printingEinwirkung.SelectedEinwirkung.Id == 1)
                    {
                        document.LastSection.AddParagraph(PrintLanguage["Erforderliche_Nachweise_bei_Zugbeanspruchung"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " C.5)", "Heading3");
                    }
                    else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
                    {
                        document.LastSection.AddParagraph(PrintLanguage["Erforderliche_Nachweise_bei_Zugbeanspruchung"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " D.4)", "Heading3");
                    }
                    else if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                    {
                        document.LastSection.AddParagraph(PrintLanguage["Erforderliche_Nachweise_bei_Zugbeanspruchung"].ToString() + " (" + PrintLanguage["EOTA_TR061"].ToString() + " 2020, " + PrintLanguage["Tabelle"].ToString() + " 2.2)", "Heading3");
                    }
                    else
                    {
                        document.LastSection.AddParagraph(PrintLanguage["Erforderliche_Nachweise_bei_Zugbeanspruchung"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Tabelle"].ToString() + " 7.1)", "Heading3");
                    }
                    if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                    {
                        print222_OverviewTension_Dyna(document);
                    }
                    else
                    {
                        print221_OverviewTension(document);
                    }
                }
                // The shear subsection is checked on its own, so it still appears when no tension
                // forces are present.
                if (printingEinwirkung.Ergebnis.QuerkraefteVorhanden)
                {
                    if (printingEinwirkung.SelectedEinwirkung.Id == 1)
                    {
                        document.LastSection.AddParagraph(PrintLanguage["Erforderliche_Nachweise_bei_Querbeanspruchung"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " C.5)", "Heading3");
                    }
                    else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
                    {

                        document.LastSection.AddParagraph(PrintLanguage["Erforderliche_Nachweise_bei_Querbeanspruchung"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " D.4)", "Heading3");
                    }
                    else if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                    {

                        document.LastSection.AddParagraph(PrintLanguage["Erforderliche_Nachweise_bei_Querbeanspruchung"].ToString() + " (" + PrintLanguage["EOTA_TR061"].ToString() + " 2020, " + PrintLanguage["Tabelle"].ToString() + " 2.3)", "Heading3");
                    }
                    else
                    {
                        document.LastSection.AddParagraph(PrintLanguage["Erforderliche_Nachweise_bei_Querbeanspruchung"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Tabelle"].ToString() + " 7.2)", "Heading3");
                    }
                    if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                    {
                        print232_OverviewShear_Dyna(document);
                    }
                    else
                    {
                        print231_OverviewShear(document);
                    }
                }
                // The interaction subsection needs both flags, so it only appears after both the
                // tension and shear subsections have been printed.
                if (printingEinwirkung.Ergebnis.ZugkraefteVorhanden && printingEinwirkung.Ergebnis.QuerkraefteVorhanden)
                {
                    if (printingEinwirkung.SelectedEinwirkung.Id == 1)
                    {
                        document.LastSection.AddParagraph(PrintLanguage["Erforderliche_Nachweise_bei_Zug_Querbeanspruchung"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " C.5)", "Heading3");
                    }
                    else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
                    {
                        document.LastSection.AddParagraph(PrintLanguage["Erforderliche_Nachweise_bei_Zug_Querbeanspruchung"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " D.4)", "Heading3");
                    }
                    else if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                    {
                        document.LastSection.AddParagraph(PrintLanguage["Erforderliche_Nachweise_bei_Zug_Querbeanspruchung"].ToString() + " (" + PrintLanguage["EOTA_TR061"].ToString() + " 2020, " + PrintLanguage["Tabelle"].ToString() + " 2.5)", "Heading3");
                    }
                    else
                    {
                        document.LastSection.AddParagraph(PrintLanguage["Erforderliche_Nachweise_bei_Zug_Querbeanspruchung"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Tabelle"].ToString() + " 7.3)", "Heading3");
                    }
                    if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                    {
                        print242_OverviewInteractionDyna(document);
                    }
                    else
                    {
                        print241_OverviewInteraction(document);
                    }
                }

                // Outside method B, the redundancy check is printed only when
                // SelectedBemessungsverfahren has Id 2. Inside method B, it is always printed.
                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id == 2)
                {
                    document.LastSection.AddParagraph(PrintLanguage["Nachweis_des_Grenzwertes_fuer_redundante_nichttragende_Systeme"].ToString() + " (CEN/TR 17079:2018, " + PrintLanguage["Kapitel"].ToString() + " 4.5)", "Heading3");
                    print26_OverviewRedundant(document);
                }
            }
            else
            {
                if (printingEinwirkung.SelectedEinwirkung.Id == 2)
                {
                    document.LastSection.AddParagraph(PrintLanguage["Erforderliche_Nachweise_des_Bemessungsverfahrens_B"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " G.2)", "Heading3");
                }
                else
                {
                    document.LastSection.AddParagraph(PrintLanguage["Erforderliche_Nachweise_des_Bemessungsverfahrens_B"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " G.2)", "Heading3");
                }
                // Method B replaces the three direction-specific overviews with this single
                // all-directions table.
                print25_OverviewAllDirections(document);
                document.LastSection.AddParagraph(PrintLanguage["Nachweis_des_Grenzwertes_fuer_redundante_nichttragende_Systeme"].ToString() + " (CEN/TR 17079:2018, " + PrintLanguage["Kapitel"].ToString() + " 4.5)", "Heading3");
                print26_OverviewRedundant(document);
            }

            // The error table is skipped entirely when FehlerListe is empty. The hints table below
            // is printed even when HinweisListe is empty, and then it contains only its title.
            if (sharedMainWindow.mainViewModel.FehlerListe.Count() > 0)
            {
                print27_Errors(document);
            }
            print28_Hints(document);
        }

        public static void print27_Errors(Document document)
        {
            // The usable width is the page width minus both margins, in points. For example, a 600
            // pt page with 50 pt margins gives one 500 pt column that spans the text area.
            double mylen1 = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;
            Table table1 = document.LastSection.AddTable();
            // tableVisible controls whether the borders are drawn, and this table shares it with
            // the hints table.
            table1.Borders.Visible = tableVisible;
            table1.TopPadding = 2;
            table1.BottomPadding = 2;
            table1.Format.Font.Size = 8;

            table1.AddColumn(mylen1).Format.Alignment = ParagraphAlignment.Left;
            // The first row is an empty spacer with a fixed 4 mm height. HeightRule Exactly stops
            // it from growing or shrinking.
            Row row1 = table1.AddRow();
            row1.Height = "4mm";
            row1.HeightRule = RowHeightRule.Exactly;

            Row row2 = table1.AddRow();
            Paragraph paragraph = row2.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Die_Randbedingungen_sind_nicht_eingehalten!"].ToString());
            // The bookmark name includes the counter, which is then incremented, so each error
            // table gets its own name. A counter of 2 gives "Fehler2", and the next call gives
            // "Fehler3".
            paragraph.AddBookmark("Fehler" + flagFehler.ToString());
            flagFehler++;

            // The red colour and bold weight are set only on this title paragraph, not on the
            // error texts that follow.
            paragraph.Format.Font.Color = Colors.Red;
            paragraph.Format.Font.Bold = true;
            // row2 now refers to a third row, and every error text goes into its single cell as a
            // separate paragraph. The table therefore always has exactly three rows.
            row2 = table1.AddRow();

            for (int i = 0; i < sharedMainWindow.mainViewModel.FehlerListe.Count(); i++)
            {
                paragraph = row2.Cells[0].AddParagraph();
                paragraph.AddText(sharedMainWindow.mainViewModel.FehlerListe[i].UebersetzungTextDruck);
                // The line break after each entry adds a blank line between consecutive messages.
                paragraph.AddLineBreak();
            }
            // Rows.Count - 1 is 2 here, so the spacer is kept on the same page as the title and
            // body rows and the table is not split across pages.
            row1.KeepWith = table1.Rows.Count - 1;
        }
        /// <summary>
        /// Uses the same three-row layout as print27_Errors: a 4 mm spacer, a bold title row, and
        /// one body row that holds one paragraph per hint.
        /// </summary>
        public static void print28_Hints(Document document)
        {
            double mylen1 = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;
            Table table1 = document.LastSection.AddTable();
            table1.Borders.Visible = tableVisible;
            table1.TopPadding = 2;
            table1.BottomPadding = 2;
            table1.Format.Font.Size = 8;
            table1.AddColumn(mylen1).Format.Alignment = ParagraphAlignment.Left;
            Row row1 = table1.AddRow();
            row1.Height = "4mm";
            row1.HeightRule = RowHeightRule.Exactly;

            Row row2 = table1.AddRow();
            Paragraph paragraph = row2.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Hinweise"].ToString());
            // Unlike the error bookmark, this name is fixed and has no counter.
            paragraph.AddBookmark("Hinweise");
            paragraph.Format.Font.Bold = true;
            row2 = table1.AddRow();

            for (int i = 0; i < sharedMainWindow.mainViewModel.HinweisListe.Count(); i++)
            {
                paragraph = row2.Cells[0].AddParagraph();
                // Sonderfälle schreiben den mittleren Text tiefer (_ z.b. Q_cNa, Q_Rk etc)

                if (sharedMainWindow.mainViewModel.HinweisListe[i].UebersetzungTextDruck.Contains("[tief]"))
                {
                    // The three variables start as copies of the same text and are cut below into
                    // the text before, inside and after the marker.
                    string first = sharedMainWindow.mainViewModel.HinweisListe[i].UebersetzungTextDruck;
                    string second = sharedMainWindow.mainViewModel.HinweisListe[i].UebersetzungTextDruck;
                    string third = sharedMainWindow.mainViewModel.HinweisListe[i].UebersetzungTextDruck;
                    // Only the first pair of markers is handled, and any later marker pairs stay
                    // in the text unchanged. If "[/tief]" is missing, index2 is -1 and the
                    // Substring call below throws.
                    int index1 = first.IndexOf("[tief]", 0);
                    int index2 = first.IndexOf("[/tief]", 0);
                    first = first.Substring(0, index1);
                    // 6 and 7 are the lengths of "[tief]" and "[/tief]". For "Q[tief]Rk[/tief]
                    // ok", index1 is 1 and index2 is 9, which gives "Q", Substring(7, 2) = "Rk",
                    // and Substring(16) = " ok".
                    second = second.Substring(index1 + 6, index2 - index1 - 6);
                    third = third.Substring(index2 + 7);

                    paragraph.AddText(first);
                    // Only the middle part uses the document style "tief", so that style must be
                    // defined in the document.
                    paragraph.AddFormattedText(second, "tief");
                    paragraph.AddText(third);
                }
                else
                {
                    // Hints without the marker are printed as plain text unchanged.
                    paragraph.AddText(sharedMainWindow.mainViewModel.HinweisListe[i].UebersetzungTextDruck);
                }
                paragraph.AddLineBreak();
            }
            // As in the error table, the spacer is kept with the title and body rows on one page.
            row1.KeepWith = table1.Rows.Count - 1;
        }
    }
}
