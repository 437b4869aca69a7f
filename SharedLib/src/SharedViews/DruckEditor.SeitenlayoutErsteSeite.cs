/*
 * Builds the MigraDoc page layout and opening headings for the printed report. Each of the two
 * layout builders adds a new section sized for A4 or Letter, depending on the selected paper
 * format. Each also stores a page-height compensation value on the shared view model. It then
 * fills the section's header with a logo/title table and a project-details table, and its footer
 * with a page number. The seitenNr field is shared by both builders, so only the section built
 * while it equals the requested start number restarts page numbering. print0_Uebersicht and
 * print1_ErsteSeite write headings and bookmarks into the last section, then hand off to the
 * numbered print helpers.
 */
namespace SharedLib.SharedViews
{
    using System;
    using System.Printing;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Media;
    using System.Windows.Markup;
    using MigraDocCore.Rendering;
    using MigraDocCore.DocumentObjectModel.Tables;
    using MigraDocCore.DocumentObjectModel.Shapes;
    using MigraDocCore.DocumentObjectModel;
    using SharedLib.Backend;
    using Newtonsoft.Json.Linq;
    using SharedLib.Statics;
    using Table = MigraDocCore.DocumentObjectModel.Tables.Table;
    using Paragraph = MigraDocCore.DocumentObjectModel.Paragraph;
    using Section = MigraDocCore.DocumentObjectModel.Section;
    using Border = MigraDocCore.DocumentObjectModel.Border;
    using Colors = MigraDocCore.DocumentObjectModel.Colors;
    using VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment;

    /// <summary>
    /// Interaction logic for DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// Appends a section for the per-load-case pages. Its primary header holds the logo/title
        /// table, then a copy of the project-details table extended by a product row. The same
        /// details table without that row goes into the first-page header. The footer shows the
        /// page number, and the first-page footer is a copy of the primary one.
        /// </summary>
        private static void definiereSeitenlayout(Document document)
        {
            Section section = document.AddSection();

            // A paper format id of 0 selects A4. Any other id selects US Letter. The compensation
            // value written to the shared view model differs per format (178 for A4, 160 for
            // Letter) and stays set after this call.
            if (sharedMainWindow.mainViewModel.SelectedPapierFormat.Id == 0)
            {
                section.PageSetup.PageFormat = PageFormat.A4;
                section.PageSetup.PageWidth = "210mm";
                section.PageSetup.PageHeight = "297mm";
                sharedMainWindow.mainViewModel.HoehePrintAusgleich = 178;
            }

            else
            {
                section.PageSetup.PageFormat = PageFormat.Letter;
                section.PageSetup.PageWidth = "215.9mm";
                section.PageSetup.PageHeight = "279.4mm";
                sharedMainWindow.mainViewModel.HoehePrintAusgleich = 160;
            }

            // The 5.5 cm top margin is where body text starts. Header tables begin 8 mm from the
            // top edge, so the header stack must fit in the space between.
            section.PageSetup.LeftMargin = "15mm";
            section.PageSetup.RightMargin = "8mm";
            section.PageSetup.TopMargin = "5.5cm";
            section.PageSetup.BottomMargin = "1cm";
            section.PageSetup.HeaderDistance = "8mm";
            section.PageSetup.FooterDistance = "5mm";
            // Usable width in points: A4 gives 210 − 15 − 8 = 187 mm ≈ 530 pt, Letter gives 215.9
            // − 23 = 192.9 mm ≈ 547 pt. All column widths below are derived from this value.
            var pageWidth = section.PageSetup.PageWidth.Point - section.PageSetup.LeftMargin.Point - section.PageSetup.RightMargin.Point;

            section.PageSetup.OddAndEvenPagesHeaderFooter = false;
            section.PageSetup.DifferentFirstPageHeaderFooter = false;

            //Primärer Header
            Table table = new Table();
            // tableVisible is a shared flag that turns table gridlines on or off for every table
            // in the layout.
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            Column column = table.AddColumn();
            column.Format.Alignment = ParagraphAlignment.Left;
            column.Width = "55mm";
            // The first column is briefly set to 55 mm only to compute the middle width, then
            // narrowed to 25 mm. With the 30 mm third column, the total is 25 + (width − 55) + 30
            // = width, so the row fills the page exactly. On A4 the middle column is 187 − 55 =
            // 132 mm.
            var restwidth = pageWidth - column.Width.Point;
            column.Width = "25mm";
            column = table.AddColumn(restwidth);
            column.Format.Alignment = ParagraphAlignment.Center;
            column = table.AddColumn("30mm");
            column.Format.Alignment = ParagraphAlignment.Right;
            // This is the fallback logo for any firma value other than 1 to 4, including 0.
            string file = "../../Images/Logos/SELRANEX_Logo_ohneText.png";
            if (AppStatics.firma == 1)
            {
                file = "../../Images/Logos/Logo_Eltano_gross.png";
            }
            else if (AppStatics.firma == 2)
            {
                file = "../../Images/Logos/Logo_Torsavio_gross.png";
            }
            else if (AppStatics.firma == 3)
            {
                file = "../../Images/Logos/Logo_Brivedex_gross.png";
            }
            else if (AppStatics.firma == 4)
            {
                file = "../../Images/Logos/Logo_Dalnono_gross.png";
            }

            Row row = table.AddRow();
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;

            Paragraph paragraph = row.Cells[0].AddParagraph();
            // The logo is embedded from memory so the document does not depend on the file
            // path when rendered. The path is relative, so it resolves against the working
            // directory.
            var image = paragraph.AddImage(BildQuelle(LoadImage(file)));
            // The logo is fixed at 2.5 cm wide. With the aspect ratio locked, its height follows
            // the image's proportions.
            image.Width = "2.5cm";
            image.LockAspectRatio = true;

            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText(sharedMainWindow.mainViewModel.AppTitleFirma + " " + sharedMainWindow.mainViewModel.TxtInstallVersion);
            // Internal builds append the localized "intern" marker after the title and version.
            if (AppStatics.intern) { paragraph.AddText(" " + PrintLanguage["intern"].ToString()); }
            paragraph.Format.Font.Bold = true;

            paragraph = row.Cells[2].AddParagraph();
            // Both the link target and the visible text come from the company-specific language
            // table, so they can differ.
            paragraph.AddHyperlink(PrintLanguageFirma["LinkFirmaInternet"].ToString(), HyperlinkType.Web).AddText(PrintLanguageFirma["FirmaInternet"].ToString());

            paragraph.Format.Font.Bold = true;

            row = table.AddRow();
            row.Height = "2mm";
            // MergeRight = 2 makes the first cell span all three columns, giving a full-width
            // separator row.
            row.Cells[0].MergeRight = 2;
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            paragraph = row.Cells[0].AddParagraph();
            // The separator is the top border of an empty paragraph. A 2 pt font keeps that
            // paragraph's line height small, so the row stays close to its 2 mm height.
            paragraph.Format.Borders.Top = new Border() { Width = 0.25, Color = Colors.Black };
            paragraph.Format.Font.Size = 2;

            HeaderFooter header = section.Headers.Primary;
            // content of header
            header.Add(table);


            table = new Table();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;


            column = table.AddColumn();
            column.Format.Alignment = ParagraphAlignment.Left;
            column.Width = "70mm";
            // Same width trick as above: 70 mm is the sum of the three fixed columns (30 + 20 +
            // 20). The middle column therefore gets width − 70, which is 117 mm on A4, and all
            // four columns add up to the usable width.
            restwidth = pageWidth - column.Width.Point;
            column.Width = "30mm";
            column = table.AddColumn(restwidth);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn("20mm");
            column.Format.Alignment = ParagraphAlignment.Right;
            column = table.AddColumn("20mm");
            column.Format.Alignment = ParagraphAlignment.Right;

            Row row0 = table.AddRow();

            paragraph = row0.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Bearbeiter"].ToString());
            paragraph = row0.Cells[1].AddParagraph();
            paragraph.AddText(sharedMainWindow.mainViewModel.IngBuero);
            // The comma appears only when both office and editor are non-empty. For example,
            // office "A" with an empty editor prints just "A".
            if (sharedMainWindow.mainViewModel.IngBuero != "" && sharedMainWindow.mainViewModel.Bearbeiter != "")
            {
                paragraph.AddText(", ");
            }
            paragraph.AddText(sharedMainWindow.mainViewModel.Bearbeiter);
            // Phone and e-mail go in parentheses. When both are present they are joined by " | ",
            // otherwise only the non-empty one is shown. If both are empty, nothing is added.
            if (sharedMainWindow.mainViewModel.Telefon != "" && sharedMainWindow.mainViewModel.Email != "")
            {
                paragraph.AddText(" (" + sharedMainWindow.mainViewModel.Telefon + " | " + sharedMainWindow.mainViewModel.Email + ")");
            }
            else if (sharedMainWindow.mainViewModel.Telefon != "")
            {
                paragraph.AddText(" (" + sharedMainWindow.mainViewModel.Telefon + ")");
            }
            else if (sharedMainWindow.mainViewModel.Email != "")
            {
                paragraph.AddText(" (" + sharedMainWindow.mainViewModel.Email + ")");
            }

            Row row1 = table.AddRow();

            paragraph = row1.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Projekt"].ToString() + ":");
            paragraph = row1.Cells[1].AddParagraph();
            paragraph.AddText(sharedMainWindow.mainViewModel.Bauvorhaben);
            paragraph = row1.Cells[2].AddParagraph();
            paragraph.AddText(PrintLanguage["Projektnummer"].ToString());
            paragraph = row1.Cells[3].AddParagraph();
            paragraph.AddText(sharedMainWindow.mainViewModel.Projektnr);

            Row row2 = table.AddRow();

            paragraph = row2.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Position"].ToString());
            paragraph = row2.Cells[1].AddParagraph();
            paragraph.AddText(sharedMainWindow.mainViewModel.Position);
            paragraph = row2.Cells[2].AddParagraph();
            paragraph.AddText(PrintLanguage["Datum"].ToString());
            paragraph = row2.Cells[3].AddParagraph();
            paragraph.AddText(sharedMainWindow.mainViewModel.SelectedDate);

            Row row3 = table.AddRow();

            paragraph = row3.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Bemerkung"].ToString());
            paragraph = row3.Cells[1].AddParagraph();

            // The remark cell spans columns 1 to 3, so the remark gets the full width to the right
            // of its label.
            row3.Cells[1].MergeRight = 2;
            // When printing updates is not allowed, a fixed bilingual warning replaces the user's
            // remark.
            if (!AppStatics.allow_UpdatePrint)
            {
                paragraph.AddText("Ungetestete Programmversion: nicht geeignet für Bemessungen / Untested program version: is not suitable for design");
            }
            else
            {
                paragraph.AddText(sharedMainWindow.mainViewModel.Bemerkung);
            }

            // The closing separator spans all four columns. Its 5 mm height is taller than the 2
            // mm used in the overview layout.
            Row row4 = table.AddRow();
            row4.Height = "5mm";
            row4.Cells[0].MergeRight = 3;
            paragraph = row4.Cells[0].AddParagraph();
            paragraph.Format.Borders.Top = new Border() { Width = 0.25, Color = Colors.Black };
            paragraph.Format.Font.Size = 2;

            // The details table without a product row is placed in the first-page header.
            section.Headers.FirstPage.Add(table);

            Table table2 = new MigraDocCore.DocumentObjectModel.Tables.Table();
            // Cloning creates a separate table, so the product row added next does not end up in
            // the table already placed in the first-page header.
            table2 = table.Clone();

            Row row5 = table2.AddRow();
            row5.Cells[0].MergeRight = 3;
            string focusProduct = printProduktname();
            paragraph = row5.Cells[0].AddParagraph();
            paragraph.AddText(focusProduct);
            // Anchors with variable anchorage depth get " h", then "ef" in the "tief" style, then
            // the depth value and the localized "mm" unit.
            if(sharedMainWindow.mainViewModel.SelectedAnchor.Property_variableAnchorageDepth)
            {
                paragraph.AddText(" h");
                paragraph.AddFormattedText("ef", "tief");
                paragraph.AddText(" = ");
                paragraph.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef.ToString());
                paragraph.AddText(PrintLanguage["mm"].ToString());
            }
          
            paragraph.Format.Font.Bold = true;
            // The primary header now stacks the logo/title table above the cloned details table,
            // which ends with the bold product line.
            header.Add(table2);

            // FOOTER
            table = new Table();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            // The footer has a single column spanning the full usable width.
            column = table.AddColumn(pageWidth);
            column.Format.Alignment = ParagraphAlignment.Center;

            // Only a section built while seitenNr equals the requested start number gets
            // StartingNumber. Incrementing seitenNr afterwards means later sections continue the
            // count instead of restarting. For example, with a requested start of 5 and seitenNr
            // at 5, this section starts at 5, seitenNr becomes 6, and the next section skips this
            // branch.
            if (seitenNr == sharedMainWindow.mainViewModel.Seitennummer)
            {
                section.PageSetup.StartingNumber = sharedMainWindow.mainViewModel.Seitennummer;
                seitenNr++;
            }

            Row row9 = table.AddRow();
            row9.Height = "2mm";
            row9.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            paragraph = row9.Cells[0].AddParagraph();
            // In the footer the separator uses a bottom border, so the line sits above the page
            // text.
            paragraph.Format.Borders.Bottom = new Border() { Width = 0.25, Color = Colors.Black };
            paragraph.Format.Font.Size = 2;


            Row row6 = table.AddRow();
            row6.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            paragraph = row6.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Seite"].ToString() + " ");
            // The "page / total" form is used only when numbering starts at 1. With any other
            // start, only the current page number is printed.
            if (sharedMainWindow.mainViewModel.Seitennummer != 1)
            {
                paragraph.AddPageField();
            }
            else
            {
                paragraph.AddPageField();
                paragraph.AddText(" / ");
                paragraph.AddNumPagesField();
            }

            // content of footer
            section.Footers.Primary.Add(table);
            // The first-page footer is a copy of the finished primary footer, so both show the
            // same content.
            section.Footers.FirstPage = section.Footers.Primary.Clone();


        }
        /// <summary>
        /// Builds the section used for the overview of all load cases. It mirrors
        /// definiereSeitenlayout, with three differences: the compensation values are 183 and 165,
        /// the top margin is 5 cm, and the details table goes straight into the primary header with
        /// no product row and no first-page header.
        /// </summary>
        private static void definiereUbersicht(Document document)
        {

            Section section = document.AddSection();

            if (sharedMainWindow.mainViewModel.SelectedPapierFormat.Id == 0)
            {
                section.PageSetup.PageFormat = PageFormat.A4;
                section.PageSetup.PageWidth = "210mm";
                section.PageSetup.PageHeight = "297mm";
                // These compensation values are larger than those in definiereSeitenlayout,
                // matching the 0.5 cm smaller top margin set below.
                sharedMainWindow.mainViewModel.HoehePrintAusgleich = 183;
            }

            else
            {
                section.PageSetup.PageFormat = PageFormat.Letter;
                section.PageSetup.PageWidth = "215.9mm";
                section.PageSetup.PageHeight = "279.4mm";
                sharedMainWindow.mainViewModel.HoehePrintAusgleich = 165;
            }

            section.PageSetup.LeftMargin = "15mm";
            section.PageSetup.RightMargin = "8mm";
            // The top margin is 5 cm here instead of 5.5 cm, because the header stack has no
            // product row.
            section.PageSetup.TopMargin = "5cm";
            section.PageSetup.BottomMargin = "1cm";
            section.PageSetup.HeaderDistance = "8mm";
            section.PageSetup.FooterDistance = "5mm";
            var pageWidth = section.PageSetup.PageWidth.Point - section.PageSetup.LeftMargin.Point - section.PageSetup.RightMargin.Point;

            section.PageSetup.OddAndEvenPagesHeaderFooter = false;
            section.PageSetup.DifferentFirstPageHeaderFooter = false;

            //Primärer Header
            Table table = new Table();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            Column column = table.AddColumn();
            column.Format.Alignment = ParagraphAlignment.Left;
            column.Width = "55mm";
            // Middle column width is usable width − 55 mm. The first column then becomes 25 mm and
            // the third is 30 mm, so the widths sum to the usable width.
            var restwidth = pageWidth - column.Width.Point;
            column.Width = "25mm";
            column = table.AddColumn(restwidth);
            column.Format.Alignment = ParagraphAlignment.Center;
            column = table.AddColumn("30mm");
            column.Format.Alignment = ParagraphAlignment.Right;

            Row row = table.AddRow();
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;

            Paragraph paragraph = row.Cells[0].AddParagraph();
            string file = "../../Images/Logos/SELRANEX_Logo_ohneText.png";
            if (AppStatics.firma == 1)
            {
                file = "../../Images/Logos/Logo_Eltano_gross.png";
            }
            else if (AppStatics.firma == 2)
            {
                file = "../../Images/Logos/Logo_Torsavio_gross.png";
            }
            else if (AppStatics.firma == 3)
            {
                file = "../../Images/Logos/Logo_Brivedex_gross.png";
            }
            else if (AppStatics.firma == 4)
            {
                file = "../../Images/Logos/Logo_Dalnono_gross.png";
            }
            var image = paragraph.AddImage(BildQuelle(LoadImage(file)));
            image.Width = "2.5cm";
            image.LockAspectRatio = true;

            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText(sharedMainWindow.mainViewModel.AppTitleFirma + " " + sharedMainWindow.mainViewModel.TxtInstallVersion);
            if (AppStatics.intern) { paragraph.AddText(" " + PrintLanguage["intern"].ToString()); }
            paragraph.Format.Font.Bold = true;

            paragraph = row.Cells[2].AddParagraph();
            paragraph.AddHyperlink(PrintLanguageFirma["LinkFirmaInternet"].ToString(), HyperlinkType.Web).AddText(PrintLanguageFirma["FirmaInternet"].ToString());

            paragraph.Format.Font.Bold = true;

            row = table.AddRow();
            row.Height = "2mm";
            row.Cells[0].MergeRight = 2;
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.Borders.Top = new Border() { Width = 0.25, Color = Colors.Black };
            paragraph.Format.Font.Size = 2;

            HeaderFooter header = section.Headers.Primary;
            // content of header
            header.Add(table);


            table = new Table();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;


            column = table.AddColumn();
            column.Format.Alignment = ParagraphAlignment.Left;
            column.Width = "70mm";
            // Middle column width is usable width − 70 mm, which balances the 30, 20 and 20 mm
            // fixed columns.
            restwidth = pageWidth - column.Width.Point;
            column.Width = "30mm";
            column = table.AddColumn(restwidth);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn("20mm");
            column.Format.Alignment = ParagraphAlignment.Right;
            column = table.AddColumn("20mm");
            column.Format.Alignment = ParagraphAlignment.Right;

            Row row0 = table.AddRow();

            paragraph = row0.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Bearbeiter"].ToString());
            paragraph = row0.Cells[1].AddParagraph();
            paragraph.AddText(sharedMainWindow.mainViewModel.IngBuero);
            if (sharedMainWindow.mainViewModel.IngBuero != "" && sharedMainWindow.mainViewModel.Bearbeiter != "")
            {
                paragraph.AddText(", ");
            }
            paragraph.AddText(sharedMainWindow.mainViewModel.Bearbeiter);
            if (sharedMainWindow.mainViewModel.Telefon != "" && sharedMainWindow.mainViewModel.Email != "")
            {
                paragraph.AddText(" (" + sharedMainWindow.mainViewModel.Telefon + " | " + sharedMainWindow.mainViewModel.Email + ")");
            }
            else if (sharedMainWindow.mainViewModel.Telefon != "")
            {
                paragraph.AddText(" (" + sharedMainWindow.mainViewModel.Telefon + ")");
            }
            else if (sharedMainWindow.mainViewModel.Email != "")
            {
                paragraph.AddText(" (" + sharedMainWindow.mainViewModel.Email + ")");
            }

            Row row1 = table.AddRow();

            paragraph = row1.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Projekt"].ToString() + ":");
            paragraph = row1.Cells[1].AddParagraph();
            paragraph.AddText(sharedMainWindow.mainViewModel.Bauvorhaben);
            paragraph = row1.Cells[2].AddParagraph();
            paragraph.AddText(PrintLanguage["Projektnummer"].ToString());
            paragraph = row1.Cells[3].AddParagraph();
            paragraph.AddText(sharedMainWindow.mainViewModel.Projektnr);

            Row row2 = table.AddRow();

            paragraph = row2.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Position"].ToString());
            paragraph = row2.Cells[1].AddParagraph();
            paragraph.AddText(sharedMainWindow.mainViewModel.Position);
            paragraph = row2.Cells[2].AddParagraph();
            paragraph.AddText(PrintLanguage["Datum"].ToString());
            paragraph = row2.Cells[3].AddParagraph();
            paragraph.AddText(sharedMainWindow.mainViewModel.SelectedDate);

            Row row3 = table.AddRow();

            paragraph = row3.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Bemerkung"].ToString());
            paragraph = row3.Cells[1].AddParagraph();

            row3.Cells[1].MergeRight = 2;
            // Without update-print permission, the fixed bilingual warning is printed instead of
            // the remark.
            if (!AppStatics.allow_UpdatePrint)
            {
                paragraph.AddText("Ungetestete Programmversion: nicht geeignet für Bemessungen / Untested program version: is not suitable for design");
            }
            else
            {
                paragraph.AddText(sharedMainWindow.mainViewModel.Bemerkung);
            }

            Row row4 = table.AddRow();
            row4.Height = "2mm";
            row4.Cells[0].MergeRight = 3;
            paragraph = row4.Cells[0].AddParagraph();
            paragraph.Format.Borders.Top = new Border() { Width = 0.25, Color = Colors.Black };
            paragraph.Format.Font.Size = 2;

            // Every page of this section gets the logo/title table followed by this details table
            // in its header.
            header.Add(table);

            // FOOTER
            table = new Table();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            column = table.AddColumn(pageWidth);
            column.Format.Alignment = ParagraphAlignment.Center;

            // This uses the same shared seitenNr check as the per-load-case layout. Whichever
            // builder runs first while seitenNr matches sets the starting number.
            if (seitenNr == sharedMainWindow.mainViewModel.Seitennummer)
            {
                section.PageSetup.StartingNumber = sharedMainWindow.mainViewModel.Seitennummer;
                seitenNr++;
            }
            Row row9 = table.AddRow();
            row9.Height = "2mm";
            row9.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            paragraph = row9.Cells[0].AddParagraph();
            paragraph.Format.Borders.Bottom = new Border() { Width = 0.25, Color = Colors.Black };
            paragraph.Format.Font.Size = 2;


            Row row6 = table.AddRow();
            row6.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            paragraph = row6.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Seite"].ToString() + " ");
            // Only a start number of 1 shows "page / total". Any other start shows the page number
            // alone.
            if (sharedMainWindow.mainViewModel.Seitennummer != 1)
            {
                paragraph.AddPageField();
            }
            else
            {
                paragraph.AddPageField();
                paragraph.AddText(" / ");
                paragraph.AddNumPagesField();
            }

            // content of footer
            section.Footers.Primary.Add(table);
            // The first-page footer is made a copy of the primary footer.
            section.Footers.FirstPage = section.Footers.Primary.Clone();


        }

        /// <summary>
        /// Writes the overview content into the document's last section, so the section from
        /// definiereUbersicht must be added beforehand for its layout to apply.
        /// </summary>
        public static void print0_Uebersicht(Document document)
        {

            // The Heading1 title doubles as the bookmark name. The input values, the picture and
            // the load-case list then follow in that order under the input-values heading.
            Paragraph paragraph = document.LastSection.AddParagraph(PrintLanguage["Uebersicht_aller_Lastfaelle"].ToString(), "Heading1");
            paragraph.AddBookmark(PrintLanguage["Uebersicht_aller_Lastfaelle"].ToString());

            document.LastSection.AddParagraph(PrintLanguage["Eingabewerte"].ToString(), "Heading2");
            print01_EingabeWerte(document);
            print02_Bild(document);
            print03_Lastfaelle(document);

        }

        /// <summary>
        /// Writes one load case into the document's last section, which is normally the one from
        /// definiereSeitenlayout. It reads the case name and result from printingEinwirkung, which
        /// must be set before the call.
        /// </summary>
        public static void print1_ErsteSeite(Document document)
        {


            // The heading and bookmark both combine the localized "Lastfall" label with the
            // combination name. The heading keeps a trailing space, the bookmark does not.
            Paragraph paragraph = document.LastSection.AddParagraph(PrintLanguage["Lastfall"].ToString() + " "
                       + printingEinwirkung.KombiName + " ", "Heading1");
            paragraph.AddBookmark(PrintLanguage["Lastfall"].ToString() + " " + printingEinwirkung.KombiName);

            document.LastSection.AddParagraph(PrintLanguage["Eingabewerte"].ToString(), "Heading2");
            print11_EingabeWerte(document);
            print12_Einwirkungen(document);
            print13_Produkt(document);
            // A result whose calculation method type is "B" is printed by print14_Ergebnis_BemB.
            // Every other type, including an empty one, goes to print14_Ergebnis.
            if (printingEinwirkung.Ergebnis.CalcMethTyp == "B")
            {
                print14_Ergebnis_BemB(document);
            }
            else
            {
                print14_Ergebnis(document);
            }
        }
    }
}
