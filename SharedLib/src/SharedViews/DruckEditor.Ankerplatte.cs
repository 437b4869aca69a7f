/*
 * Builds the anchor-plate chapter of a printed report by appending to the last section of a
 * MigraDoc document. A six-column layout table is used: the narrow left columns hold the anchor
 * coordinate list, then profile or load-point data, then through-hole data. The wide right column
 * holds a picture of the attached part, which spans those rows vertically. All input comes from
 * the shared view models `ivm` and `sharedMainWindow.mainViewModel`, with texts from
 * `PrintLanguage`. A running height estimate `oben` is reduced for each left-hand row and sizes
 * both the picture and the final row. `createHole` separately returns outline points of a round
 * hole or a slot centred at the origin.
 */
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using PdfSharpCore.Pdf;
using PdfSharpCore.Pdf.Annotations;
using PdfSharpCore.Pdf.Security;
using SharedLib.Backend;
using SharedLib.Models;
using SharedLib.Statics;
using SharedLib.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Point = System.Windows.Point; using MigraDocCore.DocumentObjectModel.Shapes;
using System.Security.Principal;

namespace SharedLib.SharedViews
{
    public partial class DruckEditor : Window
    {
        // Profile series Ids (Profilreihe.Id), named as the print texts name them.
        enum profilTypes
        {
            /// <summary>
            /// Only the values cast to int in the profile switch further down are used. Profile
            /// series Id 1000 has no entry here, because it takes its own load-point branch instead
            /// of the profile table.
            /// </summary>
            IPEo = 2000, HEA = 3000, HEB = 4000, HEM = 5000, HEMo = 6000, HEAA = 7000, HEAo = 8000, UNP = 9000, T = 10000, Z = 11000,
            L = 12000, LWinkel = 12100, X = 13000, RundStahl = 14000, VierkantStahl = 15000, RechteckStahl = 16000,
            DoppelflachStahl = 17000, Stahlrohr = 18000, Vierkantrohr = 19000, Rechteckrohr = 20000
        }

        /// <summary>
        /// Appends rows to `document.LastSection`, so the caller must already have added a section.
        /// It reads `ivm`, `sharedMainWindow` and `tableVisible` from shared state, which must be
        /// filled before printing.
        /// </summary>
        public static void print62_Ankerplatte(Document document)
        {
            // Usable text width in points: page width minus both side margins. For example, 210 mm
            // paper with 20 mm margins on each side gives 170 mm, about 481.9 pt.
            double senkrecht = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;

            // Einführungsseite
            Table sektion = document.LastSection.AddTable();
            sektion.Borders.Visible = tableVisible;
            sektion.TopPadding = 2;
            sektion.BottomPadding = 2;
            sektion.Format.Font.Size = 8;

            Column column = sektion.AddColumn();
            column.Width = "48mm";

            // The first column is briefly set to 48 mm only to compute this width. 48 mm equals
            // the sum of the five fixed columns (2 + 15 + 15 + 15 + 1), so the last column fills
            // exactly the rest of the line.
            double leftColumnWidth = senkrecht - column.Width.Point;

            // The real width of the first column, a small indent. It is set after
            // `leftColumnWidth` has been computed.
            column.Width = "2mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            column = sektion.AddColumn();
            column.Width = "15mm";
            column.Format.Alignment = ParagraphAlignment.Center;

            column = sektion.AddColumn();
            column.Width = "15mm";
            column.Format.Alignment = ParagraphAlignment.Center;


            column = sektion.AddColumn();
            column.Width = "15mm";
            column.Format.Alignment = ParagraphAlignment.Center;

            column = sektion.AddColumn();
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            // A plain double converts to a MigraDoc unit in points, matching how `leftColumnWidth`
            // was computed.
            column = sektion.AddColumn(leftColumnWidth);
            column.Format.Alignment = ParagraphAlignment.Center;

            // An exactly 2 mm spacer row at the top. The last statement of the method sets its
            // `KeepWith` so the whole chapter stays on one page with it.
            Row zeile = sektion.AddRow();
            zeile.Height = "2mm";
            zeile.HeightRule = RowHeightRule.Exactly;


            // Ankerkoordinaten

            Row zeile2 = sektion.AddRow();
            // The chapter heading spans cells 0 to 3, the whole left-hand block. Cell 5 of the
            // same row holds the plate dimensions.
            zeile2.Cells[0].MergeRight = 3;

            zeile2.Height = "8mm";
            zeile2.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;

            Paragraph paragraph = zeile2.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Ankerkoordinaten"].ToString());
            // The bookmark marks the chapter as a jump target.
            paragraph.AddBookmark("Ankerplatte");
            paragraph.Format.Font.Bold = true;

            // A nested two-column table inside the wide right cell prints the plate type label
            // next to its dimension line.
            Table tableChapter1 = zeile2.Cells[5].Elements.AddTable();
            tableChapter1.Borders.Visible = tableVisible;
            tableChapter1.Format.Font.Size = 8;

            column = tableChapter1.AddColumn();
            column.Width = "50mm";
            column.Format.Alignment = ParagraphAlignment.Right;

            column = tableChapter1.AddColumn();
            column.Width = "80mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            Row zeile1 = tableChapter1.AddRow();
            zeile1.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            paragraph = zeile1.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Ankerplatte"].ToString());
            paragraph.Format.Font.Bold = true;

            paragraph = zeile1.Cells[1].AddParagraph();
            // The plate Id chooses the dimension label. 20000 prints only `DimxText` and
            // thickness, 60000 prints the "da / di / t" label from x, y and thickness, and all
            // others print x / y / t. The "0.#" format keeps at most one decimal, so 150 prints
            // "150" and 12.5 prints "12.5".
            if (ivm.SelectedAnkerPlatte.Id == 20000)
            {
                paragraph.AddText("d / t = ");
                paragraph.AddText(ivm.DimxText.ToString("0.#") + " / " + ivm.DimtText.ToString("0.#") + " " + PrintLanguage["mm"]);
            }
            else if (ivm.SelectedAnkerPlatte.Id == 60000)
            {
                paragraph.AddText("da / di / t = ");
                paragraph.AddText(ivm.DimxText.ToString("0.#") + " / " + ivm.DimyText.ToString("0.#") + " / " + ivm.DimtText.ToString("0.#") + " " + PrintLanguage["mm"]);
            }
            else
            {
                paragraph.AddText("x / y / t = ");
                paragraph.AddText(ivm.DimxText.ToString("0.#") + " / " + ivm.DimyText.ToString("0.#") + " / " + ivm.DimtText.ToString("0.#") + " " + PrintLanguage["mm"]);
            }

            // Estimated vertical space in points left for the picture column: 255 by default, or
            // 306 when the paper format Id is 0. Each left-hand row added below subtracts its
            // estimated height.
            double oben = 255;
            if (sharedMainWindow.mainViewModel.SelectedPapierFormat.Id == 0)
            {
                oben = 306;
            }

            Row zeile3 = sektion.AddRow();
            paragraph = zeile3.Cells[1].AddParagraph();
            zeile3.Cells[1].Borders.Bottom.Visible = true;
            paragraph.AddText(PrintLanguage["Anker_Nr"].ToString());
            paragraph.AddLineBreak();
            // 12.75 pt is the estimated height of one standard text row. The same step is repeated
            // for every left row added later.
            oben -= 12.75;
            zeile3.Cells[2].Borders.Bottom.Visible = true;
            paragraph = zeile3.Cells[2].AddParagraph();
            paragraph.AddText("x");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"] + "]");
            zeile3.Cells[3].Borders.Bottom.Visible = true;
            paragraph = zeile3.Cells[3].AddParagraph();
            paragraph.AddText("y");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"] + "]");

            // `counter` makes the picture cell's `MergeDown` reach exactly the last left-hand row
            // before the spacer. Rows after this header are: one per anchor, one blank row, then
            // one profile row or three load-point rows (series 1000), plus one through-hole row
            // unless the plate is 30000. The counter values trace out as follows: profile 2000
            // with plate 10000 gives 3, series 1000 gives 5, plate 30000 with series 1000 gives 4,
            // plate 30000 otherwise gives 2. If a row is added or removed in those blocks, these
            // numbers must change too.
            int counter = 3;
            if (ivm.SelectedProfilreihe.Id == 1000 && ivm.SelectedAnkerPlatte.Id != 30000) { counter += 2; }
            if (ivm.SelectedAnkerPlatte.Id == 30000) { counter += ivm.SelectedProfilreihe.Id == 1000 ? 1 : -1; }
            // Example: 4 anchors, profile series 2000 and plate 10000 give `MergeDown` = 4 + 3 =
            // 7. The picture then spans the 4 anchor rows, the blank row, the profile row and the
            // through-hole row.
            zeile3.Cells[5].MergeDown = sharedMainWindow.mainViewModel.DuebelListe.Count() + counter;
            zeile3.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            paragraph = zeile3.Cells[5].AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            // The picture is requested for width `leftColumnWidth` − 30 and the height estimate
            // still left after the header row. The returned image is then adjusted below.
            Image image = BildInRenderDpi(paragraph.AddImage, getPictureAnbauteil(0, leftColumnWidth - 30, oben));

            // The plate's width-to-height ratio, used to decide which side limits the picture. For
            // Id 60000 it is forced to 1. If `DimyText` is 0, the ratio is infinite (width branch)
            // or NaN when both are 0 (height branch, since the comparison is false).
            double relationXY = ivm.DimxText / ivm.DimyText;
            if (ivm.SelectedAnkerPlatte.Id == 60000)
            {
                relationXY = 1;
            }

            // Plates with Id 30000, or with an Id of 0 or below, keep the size the image came back
            // with.
            if (ivm.SelectedAnkerPlatte.Id != 30000 && ivm.SelectedAnkerPlatte.Id > 0)
            {
                // Abfrage ob es zuerst auslaufen würde an der Breite oder an der Höhe
                if (relationXY > (leftColumnWidth - 30) / oben)
                {
                    image.Width = leftColumnWidth - 30;
                }

                else
                {
                    image.Height = 306;
                }

                // With the aspect ratio locked, only the one dimension set above is given and the
                // other one scales with it.
                image.LockAspectRatio = true;
            }

            // One row per anchor is added. The row count here must match the `DuebelListe.Count()`
            // part of the picture cell's `MergeDown`.
            for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
            {
                zeile3 = sektion.AddRow();
                oben -= 12.75;
                paragraph = zeile3.Cells[1].AddParagraph();
                paragraph.AddText((sharedMainWindow.mainViewModel.DuebelListe[i].DuebelNummer).ToString());
                paragraph = zeile3.Cells[2].AddParagraph();
                paragraph.AddText(sharedMainWindow.mainViewModel.DuebelListe[i].MyPosition.X.ToString("0.##"));
                paragraph = zeile3.Cells[3].AddParagraph();
                // The printed y value is the negated Z of the anchor position. For example, Z =
                // −50 gives "50". The "0.##" format keeps up to two decimals.
                double temp = -1 * sharedMainWindow.mainViewModel.DuebelListe[i].MyPosition.Z;
                paragraph.AddText(temp.ToString("0.##"));
            }

            // An empty row after the anchor list. It is counted in the picture cell's `MergeDown`.
            zeile3 = sektion.AddRow();
            oben -= 12.75;

            // Any profile series other than 1000 prints a profile block as a nested table inside
            // one merged row. Series 1000 prints only the load-point coordinates.
            if (ivm.SelectedProfilreihe.Id != 1000)
            {
                zeile3 = sektion.AddRow();
                zeile3.Cells[0].MergeRight = 3;
                zeile3.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
                // The nested table's columns (22 + 5 + 4 + 14 = 45 mm) fit into the merged left
                // block of 47 mm.
                tableChapter1 = zeile3.Cells[0].Elements.AddTable();
                tableChapter1.Borders.Visible = tableVisible;
                tableChapter1.TopPadding = 2;
                tableChapter1.BottomPadding = 2;
                tableChapter1.Format.Font.Size = 8;

                column = tableChapter1.AddColumn();
                column.Width = "22mm";
                column.Format.Alignment = ParagraphAlignment.Left;

                column = tableChapter1.AddColumn();
                column.Width = "5mm";
                column.Format.Alignment = ParagraphAlignment.Left;

                column = tableChapter1.AddColumn();
                column.Width = "4mm";
                column.Format.Alignment = ParagraphAlignment.Left;

                column = tableChapter1.AddColumn();
                column.Width = "14mm";
                column.Format.Alignment = ParagraphAlignment.Left;

                Row rowT = tableChapter1.AddRow();
                rowT.Height = "8mm";
                // 22.6 pt approximates the 8 mm row height (8 mm ≈ 22.68 pt).
                oben -= 22.6;
                rowT.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
                paragraph = rowT.Cells[0].AddParagraph();
                // Several profile series share one print text. A series Id not listed here leaves
                // the label empty, but it is still bolded below.
                switch (ivm.SelectedProfilreihe.Id)
                {
                    case (int)profilTypes.IPEo:
                    case (int)profilTypes.HEA:
                    case (int)profilTypes.HEB:
                    case (int)profilTypes.HEM:
                        paragraph.AddText(PrintLanguage["I_Profile"].ToString());
                        break;
                    case (int)profilTypes.HEMo:
                    case (int)profilTypes.HEAA:
                    case (int)profilTypes.HEAo:
                        paragraph.AddText(PrintLanguage["H_Profile"].ToString());
                        break;
                    case (int)profilTypes.UNP:
                        paragraph.AddText(PrintLanguage["U_Profile"].ToString());
                        break;
                    case (int)profilTypes.T:
                        paragraph.AddText(PrintLanguage["T_Profile"].ToString());
                        break;
                    case (int)profilTypes.Z:
                        paragraph.AddText(PrintLanguage["Z_Profile"].ToString());
                        break;
                    case (int)profilTypes.L:
                        paragraph.AddText(PrintLanguage["L_Profile"].ToString());
                        break;
                    case (int)profilTypes.LWinkel:
                        paragraph.AddText(PrintLanguage["Winkelprofil"].ToString());
                        break;
                    case (int)profilTypes.X:
                        paragraph.AddText(PrintLanguage["X_Profile"].ToString());
                        break;
                    case (int)profilTypes.RundStahl:
                        paragraph.AddText(PrintLanguage["Rundstahl"].ToString());
                        break;
                    case (int)profilTypes.VierkantStahl:
                        paragraph.AddText(PrintLanguage["Vierkantstahl"].ToString());
                        break;
                    case (int)profilTypes.RechteckStahl:
                        paragraph.AddText(PrintLanguage["Rechteckstahl"].ToString());
                        break;
                    case (int)profilTypes.DoppelflachStahl:
                        paragraph.AddText(PrintLanguage["Doppelflachstahl"].ToString());
                        break;
                    case (int)profilTypes.Stahlrohr:
                        paragraph.AddText(PrintLanguage["Stahlrohr"].ToString());
                        break;
                    case (int)profilTypes.Vierkantrohr:
                        paragraph.AddText(PrintLanguage["Vierkantrohr"].ToString());
                        break;
                    case (int)profilTypes.Rechteckrohr:
                        paragraph.AddText(PrintLanguage["Rechteckrohr"].ToString());
                        break;
                       

                }
                paragraph.Format.Font.Bold = true;

                rowT.Cells[1].MergeRight = 2;
                rowT.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
                paragraph = rowT.Cells[1].AddParagraph();
                // For a user-defined profile the word "benutzerdefiniert" is printed instead of a
                // catalogue designation. The dimension rows below then take the `UserProfil…`
                // values.
                if (ivm.ProfilUserChecked)
                {
                    paragraph.AddText(PrintLanguage["benutzerdefiniert"].ToString());
                }
                else
                {
                    paragraph.AddText(ivm.SelectedProfildimension.Bezeichnung.ToString());
                }

                rowT = tableChapter1.AddRow();
                oben -= 12.75;
                paragraph = rowT.Cells[0].AddParagraph();
                paragraph.AddText(PrintLanguage["Hoehe"].ToString());
                paragraph = rowT.Cells[1].AddParagraph();
                paragraph.AddText("h");
                paragraph = rowT.Cells[2].AddParagraph();
                paragraph.AddText("=");
                paragraph = rowT.Cells[3].AddParagraph();
                if (ivm.ProfilUserChecked)
                {
                    paragraph.AddText(ivm.UserProfilhoehe.ToString() + " " + PrintLanguage["mm"]);
                }
                else
                {
                    paragraph.AddText(ivm.SelectedProfildimension.Hoehe.ToString() + " " + PrintLanguage["mm"]);
                }

                rowT = tableChapter1.AddRow();
                oben -= 12.75;
                paragraph = rowT.Cells[0].AddParagraph();
                paragraph.AddText(PrintLanguage["Breite"].ToString());
                paragraph = rowT.Cells[1].AddParagraph();
                paragraph.AddText("b");
                paragraph = rowT.Cells[2].AddParagraph();
                paragraph.AddText("=");
                paragraph = rowT.Cells[3].AddParagraph();
                if (ivm.ProfilUserChecked)
                {
                    paragraph.AddText(ivm.UserProfilbreite.ToString() + " " + PrintLanguage["mm"]);
                }

                else
                {
                    paragraph.AddText(ivm.SelectedProfildimension.Breite.ToString() + " " + PrintLanguage["mm"]);
                }

                // The row appears when either the user value or the catalogue value is positive.
                // The printed number still follows `ProfilUserChecked`, so it comes from only one
                // of them.
                if (Math.Max(ivm.UserProfilStegdicke, ivm.SelectedProfildimension.Stegdicke) > 0)
                {
                    rowT = tableChapter1.AddRow();
                    oben -= 12.75;
                    paragraph = rowT.Cells[0].AddParagraph();
                    paragraph.AddText(PrintLanguage["Stegdicke"].ToString());
                    paragraph = rowT.Cells[1].AddParagraph();
                    paragraph.AddText("t");
                    paragraph = rowT.Cells[2].AddParagraph();
                    paragraph.AddText("=");
                    paragraph = rowT.Cells[3].AddParagraph();
                    if (ivm.ProfilUserChecked)
                    {
                        paragraph.AddText(ivm.UserProfilStegdicke.ToString() + " " + PrintLanguage["mm"]);
                    }

                    else
                    {
                        paragraph.AddText(ivm.SelectedProfildimension.Stegdicke.ToString() + " " + PrintLanguage["mm"]);
                    }
                }

                if (Math.Max(ivm.UserProfilFlanschdicke, ivm.SelectedProfildimension.Flanschdicke) > 0)
                {
                    rowT = tableChapter1.AddRow();
                    oben -= 12.75; paragraph = rowT.Cells[0].AddParagraph();
                    paragraph.AddText(PrintLanguage["Flanschdicke"].ToString());
                    paragraph = rowT.Cells[1].AddParagraph();
                    paragraph.AddText("t");
                    // The index letter uses the document style named "tief", which must exist in
                    // the document's styles.
                    paragraph.AddFormattedText("f", "tief");
                    paragraph = rowT.Cells[2].AddParagraph();
                    paragraph.AddText("=");
                    paragraph = rowT.Cells[3].AddParagraph();
                    if (ivm.ProfilUserChecked)
                    {
                        paragraph.AddText(ivm.UserProfilFlanschdicke.ToString() + " " + PrintLanguage["mm"]);
                    }

                    else
                    {
                        paragraph.AddText(ivm.SelectedProfildimension.Flanschdicke.ToString() + " " + PrintLanguage["mm"]);
                    }
                }

                rowT = tableChapter1.AddRow();
                oben -= 12.75; paragraph = rowT.Cells[0].AddParagraph();
                paragraph.AddText(PrintLanguage["Drehwinkel"].ToString());
                paragraph = rowT.Cells[1].AddParagraph();
                // In the Symbol font the letter "j" renders as the Greek phi, used as the
                // rotation-angle sign.
                paragraph.AddFormattedText("j", "Symbol");
                paragraph = rowT.Cells[2].AddParagraph();
                paragraph.AddText("=");
                paragraph = rowT.Cells[3].AddParagraph();
                paragraph.AddText(ivm.WinkelProfilUser.ToString() + "°");

                // A row with 3 pt font acts as a small gap before the load-point rows. It still
                // subtracts a full 12.75 pt from the estimate.
                rowT = tableChapter1.AddRow();
                rowT.Format.Font.Size = 3;
                paragraph = rowT.Cells[0].AddParagraph();
                oben -= 12.75;

                rowT = tableChapter1.AddRow();
                oben -= 12.75;
                // The "Lastangriff" label spans this row and the next one, which together hold e_x
                // and e_y.
                rowT.Cells[0].MergeDown = 1;
                paragraph = rowT.Cells[0].AddParagraph();
                paragraph.AddText(PrintLanguage["Lastangriff"].ToString() + " [" + PrintLanguage["mm"] + "]");
                paragraph = rowT.Cells[1].AddParagraph();
                paragraph.AddText("e");
                paragraph.AddFormattedText("x", "tief");
                paragraph = rowT.Cells[2].AddParagraph();
                paragraph.AddText("=");
                paragraph = rowT.Cells[3].AddParagraph();
                paragraph.AddText(ivm.ExzentricXText.ToString("0.##"));

                rowT = tableChapter1.AddRow();
                oben -= 12.75;
                paragraph = rowT.Cells[1].AddParagraph();
                paragraph.AddText("e");
                paragraph.AddFormattedText("y", "tief");
                paragraph = rowT.Cells[2].AddParagraph();
                paragraph.AddText("=");
                paragraph = rowT.Cells[3].AddParagraph();
                paragraph.AddText(ivm.ExzentricYText.ToString("0.##"));
            }

            else if (ivm.SelectedProfilreihe.Id == 1000)
            {
                zeile3 = sektion.AddRow();
                zeile3.Cells[0].MergeRight = 3;
                zeile3.Height = "8mm";
                oben -= 22.6;
                zeile3.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
                paragraph = zeile3.Cells[0].AddParagraph();
                paragraph.AddText(PrintLanguage["Koordinaten_Lastangriffspunkt"].ToString());
                paragraph.Format.Font.Bold = true;
                zeile3 = sektion.AddRow();
                // The two-line header row (symbol plus unit) is estimated like an 8 mm row.
                oben -= 22.6;
                paragraph = zeile3.Cells[1].AddParagraph();
                zeile3.Cells[1].Borders.Bottom.Visible = true;
                paragraph.AddText("e");
                paragraph.AddLineBreak();
                zeile3.Cells[2].Borders.Bottom.Visible = true;
                paragraph = zeile3.Cells[2].AddParagraph();
                paragraph.AddText("x");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["mm"] + "]");
                zeile3.Cells[3].Borders.Bottom.Visible = true;
                paragraph = zeile3.Cells[3].AddParagraph();
                paragraph.AddText("y");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["mm"] + "]");
                zeile3 = sektion.AddRow();
                oben -= 12.75;
                paragraph = zeile3.Cells[2].AddParagraph();
                paragraph.AddText(ivm.ExzentricXText.ToString("0.##"));
                paragraph = zeile3.Cells[3].AddParagraph();
                paragraph.AddText(ivm.ExzentricYText.ToString("0.##"));
            }

            // Plate Id 30000 skips the through-hole data and all ring-gap notes. This is why its
            // `counter` cases are two lower.
            if (ivm.SelectedAnkerPlatte.Id != 30000)
            {
                zeile3 = sektion.AddRow();
                zeile3.Cells[0].MergeRight = 3;
                zeile3.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
                tableChapter1 = zeile3.Cells[0].Elements.AddTable();
                tableChapter1.Borders.Visible = tableVisible;
                tableChapter1.TopPadding = 2;
                tableChapter1.BottomPadding = 2;
                tableChapter1.Format.Font.Size = 8;

                column = tableChapter1.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Left;

                column = tableChapter1.AddColumn();
                column.Width = "8mm";
                column.Format.Alignment = ParagraphAlignment.Center;

                column = tableChapter1.AddColumn();
                column.Width = "20mm";
                column.Format.Alignment = ParagraphAlignment.Left;

                Row rowT = tableChapter1.AddRow();
                rowT.Cells[0].MergeRight = 2;
                rowT.Height = "8mm";
                rowT.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
                paragraph = rowT.Cells[0].AddParagraph();
                paragraph.AddText(PrintLanguage["Durchgangsloch_im_Anbauteil"].ToString());
                paragraph.Format.Font.Bold = true;

                rowT = tableChapter1.AddRow();
                paragraph = rowT.Cells[0].AddParagraph();
                paragraph.AddText("d");
                paragraph.AddFormattedText("f", "tief");
                paragraph = rowT.Cells[1].AddParagraph();
                paragraph.AddText("=");
                paragraph = rowT.Cells[2].AddParagraph();

                // Zuerst versuchen wir herauszufinden, ob ein seismischer Lastfall angewählt ist
                bool seismik = false;
                for (int i = 0; i < ivm.EinwirkungenListe.Count(); i++)
                {
                    if (ivm.EinwirkungenListe[i].SelectedEinwirkung.Id == 1)
                    {
                        seismik = true;
                    }
                }

                // The anchor's standard through-hole diameter is used unless three conditions all
                // hold: a seismic case exists, the anchor has a positive seismic value, and
                // `GapNotFilledChecked` is set. For example, with `Av_df` 14 and `Av_dfSeis` 12,
                // only that combination prints 12 mm.
                double av_df = sharedMainWindow.mainViewModel.SelectedAnchor.Av_df;
                if (seismik == true && sharedMainWindow.mainViewModel.SelectedAnchor.Av_dfSeis > 0 && ivm.GapNotFilledChecked)
                {
                    av_df = sharedMainWindow.mainViewModel.SelectedAnchor.Av_dfSeis;
                }

                paragraph.AddText(av_df.ToString() + " " + PrintLanguage["mm"]);

                // A second "gewählt" row appears only when the user chose a diameter and it
                // differs from the value printed above.
                if (ivm.DfUserChecked && sharedMainWindow.mainViewModel.DurchmesserRundloch != av_df)
                {
                    rowT = tableChapter1.AddRow();
                    paragraph = rowT.Cells[0].AddParagraph();
                    paragraph.AddText("d");
                    paragraph.AddFormattedText("f", "tief");
                    paragraph.AddFormattedText("," + PrintLanguage["gewaehlt"], "tief");
                    paragraph = rowT.Cells[1].AddParagraph();
                    paragraph.AddText("=");
                    paragraph = rowT.Cells[2].AddParagraph();
                    paragraph.AddText(sharedMainWindow.mainViewModel.DurchmesserRundloch.ToString() + " " + PrintLanguage["mm"]);
                }

                // The slot length row is tied to the visibility of the slot input box. The
                // "gewählt" index is added only for a user-chosen length.
                if (sharedMainWindow.mainViewModel.LanglochTbVisible == System.Windows.Visibility.Visible)
                {
                    rowT = tableChapter1.AddRow();
                    paragraph = rowT.Cells[0].AddParagraph();
                    paragraph.AddText("d");
                    paragraph.AddFormattedText("fL", "tief");
                    if (ivm.DflUserChecked)
                    {
                        paragraph.AddFormattedText("," + PrintLanguage["gewaehlt"], "tief");
                    }

                    paragraph = rowT.Cells[1].AddParagraph();
                    paragraph.AddText("=");
                    paragraph = rowT.Cells[2].AddParagraph();
                    paragraph.AddText(sharedMainWindow.mainViewModel.LaengeLangloch.ToString() + " " + PrintLanguage["mm"]);
                }

                rowT = tableChapter1.AddRow();
                rowT.Cells[0].MergeRight = 2;
                paragraph = rowT.Cells[0].AddParagraph();
                paragraph.AddText(PrintLanguage["Ringspalt"].ToString() + ": ");
                // For a filled gap with a visible slot, a note is appended when the slot part is
                // not filled.
                if (ivm.GapFilled)
                {
                    paragraph.AddText(PrintLanguage["verfuellt"].ToString());
                    if (sharedMainWindow.mainViewModel.LanglochTbVisible == System.Windows.Visibility.Visible && !ivm.GapLLfilled)
                    {
                        paragraph.AddText(" (" + PrintLanguage["LL_unverfuellt"] + ")");
                    }
                }
                else
                {
                    paragraph.AddText(PrintLanguage["nicht_verfuellt"].ToString());
                }
                // At this point `oben` holds the start height minus all estimated left-row
                // heights. Example: start 306, 4 anchors, profile block with both thickness rows
                // gives 306 − 12.75 − 51 − 12.75 − 22.6 − 8 × 12.75 = 104.9 pt.
                zeile3.Height = oben; // So wird der Inhalt des Kastens oben ausgerichtet …
                // An exactly 2 mm spacer separates the boxed block from the full-width note rows.
                zeile3 = sektion.AddRow();
                zeile3.Height = "2mm";
                zeile3.HeightRule = RowHeightRule.Exactly;

                // Texte unverschieblich machen (zusammen halten)
                zeile3 = sektion.AddRow();
                // Notes span all six columns, including under the picture.
                zeile3.Cells[0].MergeRight = 5;
                paragraph = zeile3.Cells[0].AddParagraph();
                // A user hole larger than the anchor's limit gives the two-part warning. Otherwise
                // an unfilled gap gives the shorter notice. If neither applies, the row stays
                // empty.
                if (sharedMainWindow.mainViewModel.DurchmesserRundloch > av_df)
                {
                    paragraph.AddText(PrintLanguage["Der_gewaehlte_Durchmesser_df_des_Durchgangslochs_im_Anbauteil_entspricht_nicht_den_Vorgaben_in_der_Bewertung."].ToString() + " ");
                    paragraph.AddText(PrintLanguage["Ein_Metallblech_welches_das_Loch_vollstaendig_abdeckt_und_mindestens_die_uebliche_Auflageflaeche_der_Uscheibe_auf_dem_Anbauteil_hat_soll_zusaetzlich_verwendet_werden…"].ToString());
                }
                else if (!ivm.GapFilled)
                {
                    paragraph.AddText(PrintLanguage["Entspricht_der_Durchmesser_df_der_Durchgangsloecher_im_Anbauteil_nicht_den_Vorgaben_in_der_Bewertung"].ToString());
                }

                // Fill instructions are added only for a filled gap on a non-rebar anchor. Three
                // groups follow: chemical anchors, anchor type 93000, and all others.
                if (!sharedMainWindow.mainViewModel.SelectedAnchor.Type_Rebar && ivm.GapFilled)
                {
                    zeile3 = sektion.AddRow();
                    zeile3.Cells[0].MergeRight = 5;
                    paragraph = zeile3.Cells[0].AddParagraph();
                    if (sharedMainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor == true)
                    {
                        // Installation type Id 0 combines the note on mortar pressed out while
                        // screwing in with the alternative filling-washer note. Other types print
                        // only the filling-washer text.
                        if (ivm.SelectedMontageart.Id == 0)
                        {
                            paragraph.AddText(PrintLanguage["Der_Ringspalt_wird_direkt_beim_Eindrehen_der_Ankerstange_durch_austretenden_Moertel_vollstaendig_verfuellt."].ToString() + " " + PrintLanguage["Alternativ_kann_ein_verfuellter_Ringspalt_mit_einer_Verfuellscheibe_hergestellt_werden..."]);
                        }
                        else
                        {
                            paragraph.AddText(PrintLanguage["Ein_verfuellter_Ringspalt_kann_mit_einer_Verfuellscheibe_hergestellt_werden_die_dann_anstatt..."].ToString());
                        }

                        paragraph.AddText(" " + PrintLanguage["Zur_Verfuellung_ist_ein_hochfester_Moertel_mit_Druckfestigkeit_40_zu_verwenden."].ToString() + ".");
                    }
                    else if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID == 93000)
                    {
                        if (ivm.SelectedMontageart.Id == 0)
                        {
                            paragraph.AddText(PrintLanguage["Der_Ringspalt_wird_direkt_beim_Eindrehen_der_Ankerstange_durch_austretenden_Moertel_vollstaendig_verfuellt."].ToString());
                        }

                        else
                        {
                            paragraph.AddText(PrintLanguage["Der_Ringspalt_zwischen_Ankerstange_und_Anbauteil_muss_durch_die_Bohrung_in_der_Kegelpfanne_vollstaendig_mit_VMZ_verfuellt_werden…"].ToString());
                        }
                    }
                    else
                    {
                        // The washer text depends on thread size: 24 and above uses the variant
                        // with the "6mm" key, smaller threads use the other variant.
                        if (sharedMainWindow.mainViewModel.SelectedAnchor.Av_MGewinde >= 24)
                        {
                            paragraph.AddText(PrintLanguage["Ein_verfuellter_Ringspalt_kann_mit_einer_Verfuellscheibe_hergestellt_werden_die_zusaetzlich_6mm"].ToString());
                        }
                        else
                        {
                            paragraph.AddText(PrintLanguage["Ein_verfuellter_Ringspalt_kann_mit_einer_Verfuellscheibe_hergestellt_werden_die_zusaetzlich..."].ToString());
                        }

                        // Anchor type 31000 with `firma` 0 gets the strength-50 mortar text.
                        // Everything else gets strength 40, and `firma` 0 appends the extra
                        // bracket text.
                        if (ivm.SelectedAnchorType.AnkerID == 31000 && AppStatics.firma == 0)
                        {
                            paragraph.AddText(" " + PrintLanguage["Zur_Verfuellung_ist_ein_hochfester_Moertel_mit_Druckfestigkeit_50_zu_verwenden."].ToString() + " " + PrintLanguage["(VMZ_VMH_oder_VMUplus)"]);
                        }
                        else
                        {
                            paragraph.AddText(" " + PrintLanguage["Zur_Verfuellung_ist_ein_hochfester_Moertel_mit_Druckfestigkeit_40_zu_verwenden."].ToString());
                            if (AppStatics.firma == 0)
                            {
                                paragraph.AddText(" " + PrintLanguage["(VMZ_VMH_oder_VMUplus)"]);
                            }
                        }
                    }

                    // When the slot gap is also filled, the extra slot note follows on the same
                    // paragraph.
                    if (sharedMainWindow.mainViewModel.LanglochTbVisible == System.Windows.Visibility.Visible && ivm.GapLLfilled)
                    {
                        paragraph.AddText(" " + PrintLanguage["ttRingspalt7"]);
                    }

                    // For stand-off installation types with an ID above 1, a line break and a note
                    // on later gap filling are appended.
                    if (ivm.AbstandsmontageSelectedItem.ID > 1)
                    {
                        paragraph.AddLineBreak();
                        paragraph.AddText(" " + PrintLanguage["Bei_dieser_Art_der_Abstandsmontage_ist_eine_nachtraegliche_Verfuellung_des_Ringspaltes_nur_unter_erhoehtem_Montageaufwand_moeglich."]);
                    }
                }
            }

            // Texte unverschieblich machen (zusammen halten)
            zeile.KeepWith = sektion.Rows.Count - 1;
        }

        // Diese Funktion erstellt die Punkte einer Ellipse oder einer Stadion

        public static List<Point2D> createHole(double holeX, double holeY, double sectorAnzahl)
        {
            // Variablen

            List<Point2D> ellipsenListe = new List<Point2D>();
            // The points start at the top (0, r) and advance by `dx` degrees per step. Because
            // `dx` is negative, x turns negative first, so the outline runs from the top towards
            // the left.
            double xKoordinate;
            double yKoordinate;

            // Was braucht die Ellipse zu genau einer 360° Umdrehung?

            double dx = -360 / sectorAnzahl;

            //Wir brauchen die sectorAnzahl/4 Startpunkte, SectorAnzahl/2 Punkte in der Mitte und nochmal sectorAnzahl/4 für das Ende
            int krümmungsAnfang = (int)Math.Round(sectorAnzahl / 4);
            // Default `Math.Round` rounds halves to even. With `sectorAnzahl` 30 this gives 8, 15
            // and 22, so the quarter splits are uneven when `sectorAnzahl` is not a multiple of 4.
            // With 36 they are 9, 18 and 27.
            int krümmungsMitte = (int)Math.Round(sectorAnzahl / 2);
            int krümmungsEnde = (int)Math.Round(sectorAnzahl / 4 * 3);

            // `holeXYDiff` is the length of the straight sides of a slot. `halbKrümmung` is the
            // radius of its end arcs, half the shorter dimension.
            double holeXYDiff;
            double halbKrümmung;

            // Ist es ein Kreisloch oder ein Langloch?
            if (holeX.Equals(holeY))
            {
                // Kreisloch, also zwei gleich große Werte
                halbKrümmung = holeX / 2;
                // One point per sector of the full circle. `-360 / sectorAnzahl` divides as double
                // because `sectorAnzahl` is a double.
                for (int i = 0; i < sectorAnzahl; i++)
                {
                    yKoordinate = halbKrümmung * Math.Cos(Math.PI / 180 * (dx) * i);
                    xKoordinate = halbKrümmung * Math.Sin(Math.PI / 180 * (dx) * i);

                    ellipsenListe.Add(new Point2D(xKoordinate, yKoordinate));
                }
            }
            else if (holeX > holeY) // Ist die x-Achse größer als die y-Achse?
            {
                halbKrümmung = holeY / 2;
                holeXYDiff = holeX - holeY;

                // The first half of the angles (0° to just before −180°) forms the left arc,
                // shifted left by half the straight length. Example: holeX 30, holeY 18, 36
                // sectors gives radius 9 and shift 6, so point 0 is (−6, 9).
                for (int i = 0; i < krümmungsMitte; i++)
                {
                    yKoordinate = halbKrümmung * Math.Cos(Math.PI / 180 * (dx) * i);
                    xKoordinate = (halbKrümmung * Math.Sin(Math.PI / 180 * (dx) * i)) - (holeXYDiff / 2);

                    ellipsenListe.Add(new Point2D(xKoordinate, yKoordinate));
                }
                // The second half forms the right arc, shifted right. Point 18 at −180° is (6,
                // −9). The jumps between points 17 and 18 and between 35 and 0 are the straight
                // edges.
                for (int i = krümmungsMitte; i < sectorAnzahl; i++)
                {
                    yKoordinate = halbKrümmung * Math.Cos(Math.PI / 180 * (dx) * i);
                    xKoordinate = (halbKrümmung * Math.Sin(Math.PI / 180 * (dx) * i)) + (holeXYDiff / 2);

                    ellipsenListe.Add(new Point2D(xKoordinate, yKoordinate));
                }
            }
            else // Wenn y größer ist als x
            {
                // For a vertical slot the radius comes from the narrower x size, and the straight
                // length runs along y.
                halbKrümmung = holeX / 2;
                holeXYDiff = holeY - holeX;

                // The first quarter of the angles (top, turning left) belongs to the upper arc,
                // shifted up by half the straight length.
                for (int i = 0; i < krümmungsAnfang; i++)
                {
                    yKoordinate = (halbKrümmung * Math.Cos(Math.PI / 180 * (dx) * i)) + (holeXYDiff / 2);
                    xKoordinate = halbKrümmung * Math.Sin(Math.PI / 180 * (dx) * i);

                    ellipsenListe.Add(new Point2D(xKoordinate, yKoordinate));
                }
                // The middle half of the angles covers the bottom, shifted down, forming the lower
                // arc.
                for (int i = krümmungsAnfang; i < krümmungsEnde; i++)
                {
                    yKoordinate = (halbKrümmung * Math.Cos(Math.PI / 180 * (dx) * i)) - (holeXYDiff / 2);
                    xKoordinate = halbKrümmung * Math.Sin(Math.PI / 180 * (dx) * i);

                    ellipsenListe.Add(new Point2D(xKoordinate, yKoordinate));
                }
                // The last quarter closes the upper arc on the right side, shifted up again.
                for (int i = krümmungsEnde; i < sectorAnzahl; i++)
                {
                    yKoordinate = (halbKrümmung * Math.Cos(Math.PI / 180 * (dx) * i)) + (holeXYDiff / 2);
                    xKoordinate = halbKrümmung * Math.Sin(Math.PI / 180 * (dx) * i);

                    ellipsenListe.Add(new Point2D(xKoordinate, yKoordinate));
                }
            }

            // The list holds exactly `sectorAnzahl` points, or fewer if it is not a whole number.
            // It is not closed: the last point does not repeat the first.
            return ellipsenListe;
        }
    }
}
