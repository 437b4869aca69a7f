/*
 * Appends the assembly-data block to the last section of a MigraDoc document as one six-column
 * table. The columns are a narrow spacer, then label, symbol, equals sign and value-with-unit
 * columns, and a wide last column for an installation picture. The values come from the selected
 * anchor on the shared main window's view model and from the selection state in ivm. All label
 * texts are looked up in PrintLanguage. The picture cell is merged down over the rows below it, so
 * the value rows are counted and padded with empty rows before the full-width notes and the
 * closing bold reminder are added.
 */
using System;
using System.Linq;
using System.Windows;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;

namespace SharedLib.SharedViews
{
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// Builds the whole table in one pass and returns nothing. It must run after the document
        /// has at least one section, since the table and every width come from LastSection. It
        /// reads static class members such as tableVisible, PrintLanguage, sharedMainWindow, ivm
        /// and tfixminRedAlleLF, so these must be set before printing.
        /// </summary>
        public static void print61_Montagedaten(MigraDocCore.DocumentObjectModel.Document document)
        {
            // Usable text width in points: page width minus the left and right margins. For
            // example, a 595 pt page with 57 pt margins on each side leaves 481 pt.
            double maxWidth = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;

            MigraDocCore.DocumentObjectModel.Tables.Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            // Font size 8 set on the table applies to every cell unless a paragraph overrides it,
            // as the footnote row further down does with 6 pt.
            table.Format.Font.Size = 8;

            MigraDocCore.DocumentObjectModel.Tables.Column Column1 = table.AddColumn();
            Column1.Width = "90mm";
            // 90 mm is the sum of the five fixed columns (2 + 50 + 10 + 8 + 20 mm), so restSpace
            // is exactly the width left for the picture column. The width is set to 90 mm only to
            // read that value in points before the column gets its real 2 mm. With 481 pt of text
            // width, restSpace is 481 − 255.1 ≈ 225.9 pt.
            var restSpace = maxWidth - Column1.Width.Point;
            // Column 0 stays an empty spacer; every row below writes only into cells 1 to 5.
            Column1.Width = "2mm";
            Column1.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;

            Column1 = table.AddColumn();
            Column1.Width = "50mm";
            Column1.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;

            Column1 = table.AddColumn();
            Column1.Width = "10mm";
            Column1.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;

            Column1 = table.AddColumn();
            Column1.Width = "8mm";
            Column1.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Center;

            Column1 = table.AddColumn();
            Column1.Width = "20mm";
            Column1.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;

            // The picture column takes the remaining width, so the table fills the text width
            // whatever the page format and margins are.
            Column1 = table.AddColumn(restSpace);
            Column1.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Center;

            // First value row. Besides the minimum component thickness, it holds the picture cell
            // that spans the rows below.
            Row row = table.AddRow();
            Paragraph par = row.Cells[1].AddParagraph();
            par.AddText(PrintLanguage["Mindestbauteildicke"].ToString());
            par = row.Cells[2].AddParagraph();
            par.AddText("h");
            // The symbol is written as its base letter plus its index in the style named tief; all
            // later symbol cells follow the same pattern.
            par.AddFormattedText("min", "tief");
            par = row.Cells[3].AddParagraph();
            par.AddText("=");
            par = row.Cells[4].AddParagraph();
            // Numbers are joined to strings with default formatting, so the decimal separator
            // follows the current culture.
            par.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_hmin + " " + PrintLanguage["mm"].ToString());
            // MergeDown = 10 makes the picture cell cover this row and the ten rows after it. This
            // is why the rest counter below starts at 10 and why empty rows are padded in before
            // the notes.
            row.Cells[5].MergeDown = 10;
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            par = row.Cells[5].AddParagraph();
            string strFileName;
            // The picture number starts from the anchor type ID. For types 81000 and 82000 the
            // head form ID is added, and any selected anchor rod ID is added on top. For example,
            // type 81000 with head form 3 and no rod gives 81003 and the file Montage_81003_0.png.
            int choice = ivm.SelectedAnchorType.AnkerID;

            if (choice == 81000 || choice == 82000) choice += ivm.SelectedKopfform.KopfformID;
            if (ivm.SelectedAnkerstange != null) choice += ivm.SelectedAnkerstange.AnkerstangeID;
            // The file suffix encodes the mounting case. With Montageart Id 0 the suffix is _0, or
            // _1 when a stand-off mounting item with ID above 0 is selected.
            if (ivm.SelectedMontageart.Id == 0)
            {
                strFileName = "../../Images/Montage/Montage_" + choice.ToString() + "_0.png";
                if (ivm.AbstandsmontageSelectedItem.ID > 0)
                {
                    strFileName = "../../Images/Montage/Montage_" + choice.ToString() + "_1.png";
                }
            }
            else
            {
                // For any other mounting kind, _2 is tried first and falls back to _0 when
                // checkImage reports no such picture. With stand-off mounting, _3 is tried and
                // falls back to _1. The fallback name is used as is.
                strFileName = "../../Images/Montage/Montage_" + choice.ToString() + "_2.png";
                if (!checkImage(strFileName))
                {
                    strFileName = "../../Images/Montage/Montage_" + choice.ToString() + "_0.png";
                }
                if (ivm.AbstandsmontageSelectedItem.ID > 0)
                {
                    strFileName = "../../Images/Montage/Montage_" + choice.ToString() + "_3.png";
                    if (!checkImage(strFileName))
                    {
                        strFileName = "../../Images/Montage/Montage_" + choice.ToString() + "_1.png";
                    }
                }
            }
            // The picture is embedded from memory, so the PDF does not depend on the file path
            // at render time.
            MigraDocCore.DocumentObjectModel.Shapes.Image image = par.AddImage(BildQuelle(LoadImage(strFileName)));
            // Width 250 is in points, MigraDoc's default unit. With the aspect ratio locked, the
            // height follows the picture's proportions.
            image.Width = 250;
            image.LockAspectRatio = true;
            // Counts how many of the ten rows under the merged picture cell are still unused;
            // every value row added below decrements it.
            int rest = 10;
            Row rowH = table.AddRow(); rest--;
            par = rowH.Cells[1].AddParagraph();
            par.AddText(PrintLanguage["Bohrlochdurchmesser"].ToString());
            par = rowH.Cells[2].AddParagraph();
            par.AddText("d");
            par.AddFormattedText("0", "tief");
            par = rowH.Cells[3].AddParagraph();
            par.AddText("=");
            par = rowH.Cells[4].AddParagraph();
            // When an alternative bore diameter is set, both values are shown as alternative / d0,
            // so 10 and 12 give "10 / 12 mm". Otherwise only d0 is shown.
            if (sharedMainWindow.mainViewModel.SelectedAnchor.Av_d0alt > 0)
                par.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_d0alt + " / " + sharedMainWindow.mainViewModel.SelectedAnchor.Av_d0.ToString() + " " + PrintLanguage["mm"].ToString());
            else
                par.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_d0 + " " + PrintLanguage["mm"].ToString());

            // Bore depth row; its symbol index and value depend on the sign of Av_h0 below.
            Row rowT = table.AddRow(); rest--;
            par = rowT.Cells[1].AddParagraph();
            par.AddText(PrintLanguage["Bohrlochtiefe"].ToString());
            par = rowT.Cells[2].AddParagraph();
            par.AddText("h");
            string strCell;
            // A negative h0 is treated as absent; the row then shows h1 with its own index
            // instead.
            if (sharedMainWindow.mainViewModel.SelectedAnchor.Av_h0 < 0)
            {
                par.AddFormattedText("1", "tief");
                strCell = sharedMainWindow.mainViewModel.SelectedAnchor.Av_h1.ToString();
            }
            else
            {
                par.AddFormattedText("0", "tief");
                strCell = sharedMainWindow.mainViewModel.SelectedAnchor.Av_h0.ToString();
            }

            par = rowT.Cells[3].AddParagraph();
            par.AddText("=");
            par = rowT.Cells[4].AddParagraph();
            par.AddText(strCell + " " + PrintLanguage["mm"].ToString());

            // The setting depth row appears only for these four anchor type IDs.
            if (ivm.SelectedAnchorType.AnkerID == 11000 || ivm.SelectedAnchorType.AnkerID == 21000 || ivm.SelectedAnchorType.AnkerID == 81000 || ivm.SelectedAnchorType.AnkerID == 82000)
            {
                Row rowHnom = table.AddRow(); rest--;
                par = rowHnom.Cells[1].AddParagraph();
                par.AddText(PrintLanguage["Setztiefe"].ToString());
                par = rowHnom.Cells[2].AddParagraph();
                par.AddText("h");
                par.AddFormattedText("nom", "tief");
                par = rowHnom.Cells[3].AddParagraph();
                par.AddText("=");
                par = rowHnom.Cells[4].AddParagraph();
                par.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_hnom + " " + PrintLanguage["mm"].ToString());
            }
            // The effective anchorage depth row is always added and always takes one of the ten
            // rows under the picture.
            Row rowHef = table.AddRow(); rest--;
            par = rowHef.Cells[1].AddParagraph();
            par.AddText(PrintLanguage["Verankerungstiefe"].ToString());
            par = rowHef.Cells[2].AddParagraph();
            par.AddText("h");
            par.AddFormattedText("ef", "tief");
            par = rowHef.Cells[3].AddParagraph();
            par.AddText("=");
            par = rowHef.Cells[4].AddParagraph();
            par.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef + " " + PrintLanguage["mm"].ToString());

            Row rowDf = table.AddRow(); rest--;
            par = rowDf.Cells[1].AddParagraph();
            par.AddText(PrintLanguage["Durchgangsloch_im_Anbauteil"].ToString());
            par = rowDf.Cells[2].AddParagraph();
            par.AddText("d");
            par.AddFormattedText("f", "tief");
            par = rowDf.Cells[3].AddParagraph();
            par.AddText("=");
            par = rowDf.Cells[4].AddParagraph();
            // Any action entry whose selected action has Id 1 sets earthquake. The loop does not
            // stop at the first match, so repeated entries change nothing. The flag is reused
            // later to drop diamond drilling from the drilling methods.
            bool earthquake = false;
            for (int i = 0; i < ivm.EinwirkungenListe.Count(); i++)
            {
                if (ivm.EinwirkungenListe[i].SelectedEinwirkung.Id == 1)
                {
                    earthquake = true;
                }
            }
            double df = sharedMainWindow.mainViewModel.SelectedAnchor.Av_df;
            // The seismic clearance hole replaces the normal one only when all three conditions
            // hold: an Id 1 action is present, the anchor has a positive Av_dfSeis, and
            // GapNotFilledChecked is set. Otherwise Av_df is printed.
            if (earthquake && sharedMainWindow.mainViewModel.SelectedAnchor.Av_dfSeis > 0 && ivm.GapNotFilledChecked)
            {
                df = sharedMainWindow.mainViewModel.SelectedAnchor.Av_dfSeis;
            }
            par.AddText(df + " " + PrintLanguage["mm"].ToString());

            // Anchors without a positive minimum fixture thickness get no row here. When
            // tfixminRedAlleLF is positive, the label gets a *) marker. A second row at 6 pt then
            // explains the marker and gives the reduced value under the symbol tfix,red.
            if (sharedMainWindow.mainViewModel.SelectedAnchor.Av_tfixmin > 0)
            {
                Row rowTfix = table.AddRow(); rest--;
                par = rowTfix.Cells[1].AddParagraph();
                par.AddText(PrintLanguage["Mindestanbauteildicke"].ToString());
                if (tfixminRedAlleLF > 0) par.AddText("*)");
                par = rowTfix.Cells[2].AddParagraph();
                par.AddText("t");
                par.AddFormattedText("fix,min", "tief");
                par = rowTfix.Cells[3].AddParagraph();
                par.AddText("=");
                par = rowTfix.Cells[4].AddParagraph();
                par.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_tfixmin + " " + PrintLanguage["mm"].ToString());
                if (tfixminRedAlleLF > 0)
                {
                    Row rowTfixMin = table.AddRow(); rest--;
                    par = rowTfixMin.Cells[1].AddParagraph();
                    par.AddText("*) " + PrintLanguage["tfixmin_kann_reduziert_werden"].ToString() + " " + PrintLanguage["Hinweise_beachten!"].ToString());
                    par.Format.Font.Size = 6;
                    par = rowTfixMin.Cells[2].AddParagraph();
                    par.AddText("t");
                    par.AddFormattedText("fix,red", "tief");
                    par = rowTfixMin.Cells[3].AddParagraph();
                    par.AddText("=");
                    par = rowTfixMin.Cells[4].AddParagraph();
                    par.AddText(tfixminRedAlleLF + " " + PrintLanguage["mm"].ToString());
                }
            }
            Row rowDimt = table.AddRow(); rest--;
            par = rowDimt.Cells[1].AddParagraph();
            par.AddText(PrintLanguage["erforderliche_Klemmstaerke"].ToString());
            par = rowDimt.Cells[2].AddParagraph();
            par.AddText("t");
            par.AddFormattedText("fix", "tief");
            par = rowDimt.Cells[3].AddParagraph();
            par.AddText("=");
            par = rowDimt.Cells[4].AddParagraph();
            // The required clamping thickness is the fixture thickness, plus the stand-off
            // distance e when stand-off mounting is chosen, plus Av_tvs when the gap is filled.
            // For example, 10 mm with e = 5 mm and tVS = 3 mm gives 18 mm. The indented rows after
            // it list those parts.
            double price = ivm.DimtText;
            if (ivm.AbstandsmontageSelectedItem.ID > 0) price += ivm.AbstandEText;
            if (ivm.GapFilled) price += sharedMainWindow.mainViewModel.SelectedAnchor.Av_tvs;
            par.AddText(price + " " + PrintLanguage["mm"].ToString());

            // Each part row is indented by five spaces with a leading dash, so it reads as a
            // sub-item of the clamping thickness above.
            if (ivm.AbstandsmontageSelectedItem.ID > 0)
            {
                Row rowE = table.AddRow(); rest--;
                par = rowE.Cells[1].AddParagraph();
                par.AddSpace(5);
                par.AddText("- " + PrintLanguage["Abstand_der_Zwischenschicht"].ToString());
                par = rowE.Cells[2].AddParagraph();
                par.AddText("e");
                par = rowE.Cells[3].AddParagraph();
                par.AddText("=");
                par = rowE.Cells[4].AddParagraph();
                par.AddText(ivm.AbstandEText + " " + PrintLanguage["mm"].ToString());
            }
            Row rowDick = table.AddRow(); rest--;
            par = rowDick.Cells[1].AddParagraph();
            par.AddSpace(5);
            par.AddText("- " + PrintLanguage["Anbauteildicke"].ToString());
            par = rowDick.Cells[2].AddParagraph();
            par.AddText("t");
            par = rowDick.Cells[3].AddParagraph();
            par.AddText("=");
            par = rowDick.Cells[4].AddParagraph();
            par.AddText(ivm.DimtText + " " + PrintLanguage["mm"].ToString());
            if (ivm.GapFilled)
            {
                // For anchor types other than 91000 and 93000 that are not chemical anchors, the
                // filling washer counts as an additional part and its row is always shown.
                // Otherwise it is listed as an exchanged washer, and only when Av_tvs is positive.
                if (ivm.SelectedAnchorType.AnkerID != 91000 && ivm.SelectedAnchorType.AnkerID != 93000 && !sharedMainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
                {
                    Row rowTvs = table.AddRow(); rest--;
                    par = rowTvs.Cells[1].AddParagraph();
                    par.AddSpace(5);
                    par.AddText("- " + PrintLanguage["zusaetzliche_Verfuellscheibe"].ToString());
                    par = rowTvs.Cells[2].AddParagraph();
                    par.AddText("t");
                    par.AddFormattedText("VS", "tief");
                    par = rowTvs.Cells[3].AddParagraph();
                    par.AddText("=");
                    par = rowTvs.Cells[4].AddParagraph();
                    par.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_tvs + " " + PrintLanguage["mm"].ToString());
                }
                else
                {
                    if (sharedMainWindow.mainViewModel.SelectedAnchor.Av_tvs > 0)
                    {
                        Row rowTvs = table.AddRow(); rest--;
                        par = rowTvs.Cells[1].AddParagraph();
                        par.AddSpace(5);
                        par.AddText("- " + PrintLanguage["ausgetauschte_Verfuellscheibe"].ToString());
                        par = rowTvs.Cells[2].AddParagraph();
                        par.AddText("t");
                        par.AddFormattedText("VS", "tief");
                        par = rowTvs.Cells[3].AddParagraph();
                        par.AddText("=");
                        par = rowTvs.Cells[4].AddParagraph();
                        par.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_tvs + " " + PrintLanguage["mm"].ToString());
                    }
                }
            }
            // Wrench size and installation torque rows appear only when the anchor gives a
            // positive value. Torque is printed in Nm; every other value in this table is in mm.
            if (sharedMainWindow.mainViewModel.SelectedAnchor.Av_SW > 0)
            {
                Row rowSW = table.AddRow(); rest--;
                par = rowSW.Cells[1].AddParagraph();
                par.AddText(PrintLanguage["Schluesselweite"].ToString());
                par = rowSW.Cells[2].AddParagraph();
                par.AddText("SW");
                par = rowSW.Cells[3].AddParagraph();
                par.AddText("=");
                par = rowSW.Cells[4].AddParagraph();
                par.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_SW + " " + PrintLanguage["mm"].ToString());
            }
            if (sharedMainWindow.mainViewModel.SelectedAnchor.Av_Tinst > 0)
            {
                Row rowTins = table.AddRow(); rest--;
                par = rowTins.Cells[1].AddParagraph();
                par.AddText(PrintLanguage["Montagedrehmoment"].ToString());
                par = rowTins.Cells[2].AddParagraph();
                par.AddText("T");
                par.AddFormattedText("inst", "tief");
                par = rowTins.Cells[3].AddParagraph();
                par.AddText("=");
                par = rowTins.Cells[4].AddParagraph();
                par.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_Tinst + " " + PrintLanguage["Nm"].ToString());
            }
            // Adds the unused rows so the picture's ten-row merge has rows to span. When ten or
            // more value rows were already added, rest is zero or less and nothing is added.
            for (int i = 0; i < rest; i++) table.AddRow();
            // At most one of three notes is printed, checked in this order: fire exposure for
            // screw anchors, the option to set the anchor deeper, and a component thinner than
            // Av_hminR. Each note is merged over cells 1 to 5 and sits below the picture area.
            if (sharedMainWindow.mainViewModel.SelectedAnchor.Type_Screw && sharedMainWindow.mainViewModel.BrandBtChecked)
            {
                Row row1 = table.AddRow();
                // MergeRight = 4 joins cell 1 with the four cells to its right, so the text runs
                // into the picture column.
                row1.Cells[1].MergeRight = 4;
                par = row1.Cells[1].AddParagraph();
                par.AddText(PrintLanguage["Unter_Brandbeanspruchung_ist_im_nassen_Beton_die_Setztiefe_im_Vergleich_mit_den_angegebenen_Werten_um_mindestens_30mm_zu_erhoehen."].ToString());
                par.AddText(" " + PrintLanguage["Dafuer_ist_das_Bohrloch_entsprechend_tiefer_zu_erstellen_und_die_Mindestbauteildicke_zu_kontrollieren."].ToString());
                par.AddText(" " + PrintLanguage["Die_Mindestbauteildicke_hmin_erhoeht_sich_um_diese_tiefer_gebohrte_Laenge."].ToString());
            }
            else if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_tieferSetzen && ivm.DickehText > sharedMainWindow.mainViewModel.SelectedAnchor.Av_hmin)
            {// zweite Bedingung verhindert die Anzeige wenn tiefer setzen grundsäzlich möglich ist aber noch nciht ausgewählt wurde
                // The extra sentence about the shaft reaching into the fixture is added only for
                // anchor type 91000.
                Row row1 = table.AddRow();
                row1.Cells[1].MergeRight = 4;
                par = row1.Cells[1].AddParagraph();
                par.AddText(PrintLanguage["Der_gewaehlte_Anker_kann_tiefer_gesetzt_werden_um_die_Klemmstaerke_zu_reduzieren."].ToString());
                if (ivm.SelectedAnchorType.AnkerID == 91000) par.AddText(" " + PrintLanguage["Der_Schaft_muß_jedoch_ueber_eine_Laenge_von_mindestens_05tfix_in_das_Anbauteil_hineinragen."].ToString());
                par.AddText(" " + PrintLanguage["Dafuer_ist_das_Bohrloch_entsprechend_tiefer_zu_erstellen_und_die_Mindestbauteildicke_zu_kontrollieren."].ToString());
                par.AddText(" " + PrintLanguage["Die_Mindestbauteildicke_hmin_erhoeht_sich_um_diese_tiefer_gebohrte_Laenge."].ToString());
            }
            else if (ivm.DickehText < sharedMainWindow.mainViewModel.SelectedAnchor.Av_hminR)
            {
                Row rowDicke = table.AddRow();
                rowDicke.Cells[1].MergeRight = 4;
                par = rowDicke.Cells[1].AddParagraph();
                par.AddText(PrintLanguage["Die_Rueckseite_des_Betonbauteils_darf_nach_dem_Bohren_nicht_beschaedigt_sein_und_ist_im_Fall_von_Durchbohrungen_mit_hochfestem_Moertel_zu_verschließen."].ToString());
            }
            row = table.AddRow();
            row.Cells[1].MergeRight = 4;
            par = row.Cells[1].AddParagraph();
            // The bookmark gives this paragraph a named target that other parts of the document
            // can link to.
            par.AddBookmark("Bohrverfahren");
            par.AddText(PrintLanguage["Die_Bemessung_ist_gueltig_fuer_folgende_Bohrverfahren"].ToString());
            par.AddLineBreak();
            // Bohrertyp 1 lists diamond drilling alone. Any other value always lists drilling with
            // subsequent cleaning. That line is preceded by vacuum drilling without cleaning when
            // Bohrertyp is 2 or the anchor's Av_Autobohrer exceeds Bohrertyp.
            if (sharedMainWindow.mainViewModel.Bohrertyp == 1)
            {
                par.AddText("- " + PrintLanguage["Diamantbohren"].ToString());
            }
            else
            {
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Av_Autobohrer > sharedMainWindow.mainViewModel.Bohrertyp || sharedMainWindow.mainViewModel.Bohrertyp == 2)
                {
                    par.AddSpace(10);
                    par.AddText("- " + PrintLanguage["Saugbohren_ohne_Reinigung"].ToString()); par.AddLineBreak();
                }
                par.AddSpace(10);
                par.AddText("- " + PrintLanguage["Bohren_mit_anschliessender_Reinigung_mit_Hammerbohrer_Druckluftbohrer_oder_Saugbohrer"].ToString());

                // Diamond drilling is added as a further method only when the anchor allows it,
                // the bore diameter is at least 12 mm and no earthquake action was found above.
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_Diamantbohren && sharedMainWindow.mainViewModel.SelectedAnchor.Av_d0 >= 12 && !earthquake)
                {
                    par.AddLineBreak(); par.AddSpace(10);
                    par.AddText("- " + PrintLanguage["Diamantbohren"].ToString());
                }
            }
            Row row2 = table.AddRow();
            row2.Cells[1].MergeRight = 4;
            par = row2.Cells[1].AddParagraph();
            // Cleaning method 0 permits compressed air or manual cleaning; any other value allows
            // compressed air only.
            if (sharedMainWindow.mainViewModel.SelectedAnchor.Av_ReingungsMethode == 0)
                par.AddText(PrintLanguage["Reinigung_mit_Druckluft_oder_manuelle_Reinigung_gemaeß_Montageanleitung"].ToString());
            else
                par.AddText(PrintLanguage["Reinigung_mit_Druckluft_gemaeß_Montageanleitung"].ToString());
            Row row3 = table.AddRow();
            row3.Cells[1].MergeRight = 4;
            par = row3.Cells[1].AddParagraph();
            par.AddText(PrintLanguage["Die_Montageanleitung_ist_zu_beachten!"].ToString());
            // Bold applies to this paragraph only, so it closes the block as its single emphasized
            // line.
            par.Format.Font.Bold = true;
        }
    }
}
