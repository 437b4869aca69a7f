/*
 * Builds the input-values table of a MigraDoc print report and appends it to the document's last
 * section. The table has two columns, a label on the left and the chosen settings on the right,
 * with one row per topic. Each row reads the selection ids of the input view model `ivm`, the main
 * view model and the load case held in `printingEinwirkung`, maps them to keys, and looks those
 * keys up in `PrintLanguage` so the text comes out in the print language. These static members
 * must be set before the call. At the end the finished table's height is measured and subtracted
 * from the main view model's `HoehePrintAusgleich`, so other print code sees how much page space
 * this table used.
 */
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.DocumentObjectModel;
using SharedLib.Backend;
using SharedLib.ViewModels;
using System.Windows;

namespace SharedLib.SharedViews
{
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// Writes the whole table in one pass; rows appear in the order they are added, so moving a
        /// block moves that row in the printout.
        /// </summary>
        public static void print11_EingabeWerte(Document document)
        {
            // The usable width is the page width minus both margins, in points. For example, 595
            // pt minus two 56 pt margins gives 483 pt for the table.
            double tablewidth = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;
            Table table = document.LastSection.AddTable();
            // `tableVisible` is a shared static flag, so every table that reads it shows or hides
            // its borders the same way.
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2.0;
            table.BottomPadding = 2.0;
            table.Format.Font.Size = 8.0;
            // This tag is the key passed to `getDocumentObjectsHeight` at the end, which measures
            // this table; both strings must stay the same.
            table.Comment = "Eingabe";
            Column column = table.AddColumn();
            column.Width = "40mm";
            // The second column takes whatever width the first leaves. With 483 pt usable and 40
            // mm (about 113.4 pt) in the first column, the second gets about 369.6 pt.
            double W3 = tablewidth - column.Width.Point;

            Column column2;
            column2 = table.AddColumn(W3);

            string lastfallText;
            // When `AuswahlDruckLastfaelle` is 1, the printed load case is always marked as
            // governing without checking `maxLF`.
            if (sharedMainWindow.mainViewModel.AuswahlDruckLastfaelle == 1)
            {
                lastfallText = $"{printingEinwirkung.KombiName} ({PrintLanguage["massgebend"].ToString()})";
            }
            else if (maxLF >= 0)
            {
                // A non-negative `maxLF` indexes `EinwirkungenListe`, and the case is governing
                // only when its Id matches that entry. For example, with `maxLF` = 2 and the
                // printed case's Id equal to `EinwirkungenListe[2].Id`, the text ends in
                // "massgebend". A negative `maxLF` falls to the else branch and marks the case as
                // not governing.
                if (printingEinwirkung.Id == ivm.EinwirkungenListe[maxLF].Id)
                {
                    lastfallText = $"{printingEinwirkung.KombiName} ({PrintLanguage["massgebend"].ToString()})";
                }
                else
                {
                    lastfallText = $"{printingEinwirkung.KombiName} ({PrintLanguage["nicht_massgebend"].ToString()})";
                }
            }
            else
            {
                lastfallText = $"{printingEinwirkung.KombiName} ({PrintLanguage["nicht_massgebend"].ToString()})";
            }

            Row row = table.AddRow();

            // The first row is the table header: a bold title on the left and the load case text
            // on the right.
            Paragraph paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Eingabewerte"].ToString()); //Eingabewerte
            paragraph.Format.Font.Bold = true;
            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText($"{PrintLanguage["Lastfall"].ToString()} {lastfallText}");    //Lastfall

            //Zeile Verankerungsgrund
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText($"{PrintLanguage["Verankerungsgrund"].ToString()}:");

            //Beton mit oder ohne Fasern
            var betonArt = "Normalbeton_ohneFasern";
            // Only fibre id 1 selects the "with fibres" key. Any other id keeps the default key
            // for concrete without fibres.
            if (ivm.SelectedFasern.Id == 1)
            {
                betonArt = "Normalbeton_mitFasern";
            }
            //Rissart: gerissen/ungerissen
            var betonRiss = "gerissen";
            // Only state id 1 prints "ungerissen", and every other id prints "gerissen". The
            // split-reinforcement block further down tests the same state for id 0.
            if (ivm.SelectedBetonZustand.Id == 1)
            {
                betonRiss = "ungerissen";
            }

            paragraph = row.Cells[1].AddParagraph();
            // Both texts end in "; " because the strength text is appended to the same paragraph
            // right after them.
            paragraph.AddText($"{PrintLanguage[betonArt].ToString()}; ");
            paragraph.AddText($"{PrintLanguage[betonRiss].ToString()}; ");

            double betonFckWert = 0;
            double betonFckCubeWert = 0;
            // Maps the strength-class id to the pair of values printed after the class name as fck
            // and fck,cube, in N/mm². Id 9 has no case, so it reaches `default`, which prints the
            // user's fck from `FckTextboxText` in place of the class values.
            switch (ivm.SelectedBetonfestigkeit.Id)
            {
                case 0:
                    betonFckWert = 12.0;
                    betonFckCubeWert = 15.0;
                    break;
                case 1:
                    betonFckWert = 16.0;
                    betonFckCubeWert = 20.0;
                    break;
                case 2:
                    betonFckWert = 20.0;
                    betonFckCubeWert = 25.0;
                    break;
                case 3:
                    betonFckWert = 25.0;
                    betonFckCubeWert = 30.0;
                    break;
                case 4:
                    betonFckWert = 30.0;
                    betonFckCubeWert = 37.0;
                    break;
                case 5:
                    betonFckWert = 35.0;
                    betonFckCubeWert = 45.0;
                    break;
                case 6:
                    betonFckWert = 40.0;
                    betonFckCubeWert = 50.0;
                    break;
                case 7:
                    betonFckWert = 45.0;
                    betonFckCubeWert = 55.0;
                    break;
                case 8:
                    betonFckWert = 50.0;
                    betonFckCubeWert = 60.0;
                    break;
                case 10:
                    betonFckWert = 55.0;
                    betonFckCubeWert = 67.0;
                    break;
                case 11:
                    betonFckWert = 60.0;
                    betonFckCubeWert = 75.0;
                    break;
                case 12:
                    betonFckWert = 70.0;
                    betonFckCubeWert = 85.0;
                    break;
                case 13:
                    betonFckWert = 80.0;
                    betonFckCubeWert = 95.0;
                    break;
                case 14:
                    betonFckWert = 90.0;
                    betonFckCubeWert = 105.0;
                    break;
                default:
                    paragraph.AddText("f");
                    paragraph.AddFormattedText("ck", "tief");
                    paragraph.AddText(" = ");
                    paragraph.AddText(ivm.FckTextboxText.ToString());
                    paragraph.AddText(" " + PrintLanguage["Nmm2"].ToString());
                    break;
            }
            // Id 9 already printed its user fck in `default`, so the class name with its fck and
            // fck,cube values is written only for other ids. For id 4, for example, the text reads
            // "<NamensKuerzel> (fck = 30 N/mm², fck,cube = 37 N/mm²)".
            if (ivm.SelectedBetonfestigkeit.Id != 9) //! Nutzerdefinierter fck=.. Wert
            {
                paragraph.AddText($"{ivm.SelectedBetonfestigkeit.NamensKuerzel} (");
                paragraph.AddText("f");
                paragraph.AddFormattedText("ck", "tief");
                paragraph.AddText($" = {betonFckWert.ToString()} {PrintLanguage["Nmm2"].ToString()}");
                paragraph.AddText(", ");
                paragraph.AddText("f");
                paragraph.AddFormattedText("ck,cube", "tief");
                paragraph.AddText($" = {betonFckCubeWert.ToString()} {PrintLanguage["Nmm2"].ToString()}");
                paragraph.AddText(")");
            }
            paragraph.AddLineBreak();
            // For the load case with `SelectedEinwirkung.Id` 2, the temperature range and the
            // service life are left out of this row.
            if (printingEinwirkung.SelectedEinwirkung.Id != 2)
            {
                // The temperature range is printed only for chemical anchors, for rebar, or for
                // the anchor types with AnkerID 91000, 92000 or 93000.
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor || sharedMainWindow.mainViewModel.SelectedAnchor.Type_Rebar ||
                    (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID == 91000 ||
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID == 92000 ||
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID == 93000))
                {

                    paragraph.AddText($"{PrintLanguage["Lang_KurzTemp"].ToString()} ");
                    //Temperaturbereich
                    double tmpLTemp = sharedMainWindow.mainViewModel.SelectedAnchor.Av_LTemp[sharedMainWindow.mainViewModel.SelectedTempBereich];
                    // `SelectedTempBereich` indexes both arrays, so both must hold at least that
                    // many entries. With 50 and 80 at that index the output reads "50/80°C | ".
                    double tmpKTemp = sharedMainWindow.mainViewModel.SelectedAnchor.Av_KTemp[sharedMainWindow.mainViewModel.SelectedTempBereich];
                    paragraph.AddText(tmpLTemp.ToString() + "/" + tmpKTemp.ToString());

                    paragraph.AddText($"°C");
                    paragraph.AddText($" | ");
                }

                //Nutzungsdauer
                double nutzungsDauer = 50;
                // Service life is 50 years unless the 100-year button is checked; no other value
                // can be printed.
                if (ivm.Jahre100ButtonChecked) { nutzungsDauer = 100; }
                paragraph.AddText($"{PrintLanguage["Nutzungsdauer"].ToString()} {nutzungsDauer.ToString()} {PrintLanguage["Jahre"].ToString()}");
            }
            //Zeile Bewehrung
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText($"{PrintLanguage["Bewehrung"].ToString()}:");

            //Flaechenbewehrung                
            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText($"{PrintLanguage["Flaechenbewehrung"].ToString()}: ");
            //Flaechenbewehrung
            betonArt = "normale_oder_ohne_Bewehrung";
            // Any surface reinforcement id other than 0 prints as dense reinforcement.
            if (ivm.SelectedFlaechenbewehrung.Id != 0)
            {
                betonArt = "dichte_Bewehrung";
            }
            paragraph.AddText($"{PrintLanguage[betonArt].ToString()}");
            //Randbewehrung
            if (ivm.SelectedRandbewehrung.Id == 0)
            {
                paragraph.AddText($" | {PrintLanguage["Randbewehrung"].ToString()}: ");
                paragraph.AddText($"{PrintLanguage["ohne_Randbewehrung"].ToString()}");
            }
            else if (ivm.SelectedRandbewehrung.Id == 1)
            {
                paragraph.AddText($" | {PrintLanguage["Randbewehrung"].ToString()}: ");
                paragraph.AddText($"{PrintLanguage["mit_Randbewehrung_12mm"].ToString()}");
            }
            else
            {
                paragraph.AddLineBreak();
                paragraph.AddText($"{PrintLanguage["Randbewehrung"].ToString()}: ");
                paragraph.AddText($"{PrintLanguage["mit_Rand_und_Rueckhaengebewehrung"].ToString()} | ");
                paragraph.AddText($"{PrintLanguage["Betondeckung"].ToString()}: {ivm.BetondeckungText} {PrintLanguage["mm"].ToString()}");
            }
            //Zeile Spaltbewehrung
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0 && printingEinwirkung.Ergebnis.CalcMethTyp != "B")
            {
                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedSpaltbewehrung.Id == 0)
                {
                    paragraph.AddLineBreak();
                    paragraph.AddText($"{PrintLanguage["Bewehrung_gegen_Spalten"].ToString()}");
                }
                else if (sharedMainWindow.mainViewModel.InputViewModel.SelectedSpaltbewehrung.Id == 1)
                {
                    paragraph.AddLineBreak();
                    paragraph.AddText($"{PrintLanguage["keine_Bewehrung_gegen_Spalten"].ToString()}");
                }
            }
            //Zeile Ankerplatte
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText($"{PrintLanguage["Ankerplatte"].ToString()}: ");

            paragraph = row.Cells[1].AddParagraph();
            //Ankerplatte
            if (ivm.SelectedAnkerPlatte.Id == 30000)//keine Ankerplatte
            {
                paragraph.AddText($"{PrintLanguage["ohne_Ankerplatte"].ToString()}");
            }
            else if (ivm.SelectedAnkerPlatte.Id == 20000)
            {
                paragraph.AddText($"d / t = ");
                // The "0.#" format drops a trailing zero. For example, 12 prints as "12" and 12.5
                // as "12.5".
                paragraph.AddText($"{ivm.DimxText.ToString("0.#")} / {ivm.DimtText.ToString("0.#")} {PrintLanguage["mm"].ToString()}");
            }
            else if (ivm.SelectedAnkerPlatte.Id == 60000)
            {
                paragraph.AddText($"da / di / t = ");
                paragraph.AddText($"{ivm.DimxText.ToString("0.#")} / {ivm.DimyText.ToString("0.#")} / {ivm.DimtText.ToString("0.#")} {PrintLanguage["mm"].ToString()}");
            }
            else
            {
                paragraph.AddText($"x / y / t = ");
                paragraph.AddText($"{ivm.DimxText.ToString("0.#")} / {ivm.DimyText.ToString("0.#")} / {ivm.DimtText.ToString("0.#")} {PrintLanguage["mm"].ToString()}");
            }
            //Ankerplattenstahl und fyk
            if (ivm.SelectedAnkerPlatte.Id != 30000)
            {
                if (ivm.SelectedTypAnbauteil.Id == 1)   //Anbauteil ist Kunststoff oder Holz
                {
                    paragraph.AddText($" | {PrintLanguage["Anbauteil_nicht_aus_Metall"].ToString()}");
                }

                //wenn nicht Anbauteil nicht aus Metall
                else
                {
                    // Steel id 10 is the user-defined material, so its name, yield strength and
                    // modulus come from the user fields of the view model. Other ids read them
                    // from the selected steel grade.
                    if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAPStahlsorte.Id == 10)
                    {
                        paragraph.AddText($" | {sharedMainWindow.mainViewModel.InputViewModel.MaterialName}");
                    }
                    else
                    {
                        paragraph.AddText($" | {sharedMainWindow.mainViewModel.InputViewModel.SelectedAPStahlsorte.Name.ToString()}");
                    }
                    paragraph.AddText(" (f");
                    paragraph.AddFormattedText("yk", "tief");
                    paragraph.AddText(" = ");

                    if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAPStahlsorte.Id == 10)  //Users Material
                    {
                        paragraph.AddText(ivm.UserStreckgrenze.ToString("0.#"));
                        paragraph.AddText(" " + PrintLanguage["Nmm2"].ToString() + ", E = ");
                        paragraph.AddText(ivm.UserEModul.ToString("0.#"));
                    }
                    else
                    {
                        paragraph.AddText(ivm.SelectedAPStahlsorte.Streckgrenze.ToString("0.#"));
                        paragraph.AddText(" " + PrintLanguage["Nmm2"].ToString() + ", E = ");
                        paragraph.AddText(ivm.SelectedAPStahlsorte.EModul.ToString("0.#"));
                    }

                    paragraph.AddText(" " + PrintLanguage["Nmm2"].ToString() + " )");

                    paragraph.AddText(" | ");
                    paragraph.AddFormattedText("g", "symbol");
                    paragraph.AddFormattedText("M", "tief");
                    paragraph.AddText(" = ");
                    // "0.0#" always shows one decimal and at most two. For example, 1.1 prints as
                    // "1.1" and 1.125 as "1.13".
                    paragraph.AddText(ivm.GammaMText.ToString("0.0#"));

                    paragraph.AddText(" | f");
                    paragraph.AddFormattedText("yd", "tief");
                    paragraph.AddText(" = f");
                    paragraph.AddFormattedText("yk", "tief");
                    paragraph.AddText(" / ");
                    paragraph.AddFormattedText("g", "symbol");
                    paragraph.AddFormattedText("M", "tief");
                    paragraph.AddText(" = ");
                    // The fyd = fyk / γM formula is only text here. The number printed is the
                    // `Fyd` already stored in the load case result, not a value worked out from
                    // the figures just written.
                    paragraph.AddText(printingEinwirkung.Ergebnis.Fyd.ToString("0.0"));
                    paragraph.AddText(" " + PrintLanguage["Nmm2"].ToString());
                }
            }

            //Zeile Profil
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText($"{PrintLanguage["Profil"].ToString()}: ");

            paragraph = row.Cells[1].AddParagraph();
            switch (ivm.SelectedProfilreihe.Id)
            {
                case 1000:
                    betonArt = "ohneProfil";
                    break;
                case 2000:
                case 3000:
                case 4000:
                case 5000:
                    betonArt = "I_Profile";
                    break;
                case 6000:
                case 7000:
                case 8000:
                    betonArt = "H_Profile";
                    break;
                case 9000:
                    betonArt = "U_Profile";
                    break;
                case 10000:
                    betonArt = "T_Profile";
                    break;
                case 11000:
                    betonArt = "Z_Profile";
                    break;
                case 12000:
                    betonArt = "L_Profile";
                    break;
                case 12100:
                    betonArt = "Winkelprofil";
                    break;
                case 13000:
                    betonArt = "X_Profile";
                    break;
                case 14000:
                    betonArt = "Rundstahl";
                    break;
                case 15000:
                    betonArt = "Vierkantstahl";
                    break;
                case 16000:
                    betonArt = "Rechteckstahl";
                    break;
                case 17000:
                    betonArt = "Doppelflachstahl";
                    break;
                case 18000:
                    betonArt = "Stahlrohr";
                    break;
                case 19000:
                    betonArt = "Vierkantrohr";
                    break;
                case 20000:
                    betonArt = "Rechteckrohr";
                    break;
                default:
                    betonArt = "";
                    break;
            }
            if (betonArt != "")
            {
                paragraph.AddText($"{PrintLanguage[betonArt].ToString()}");
                // Series 1000 means no profile, so no " | " separator is added after it and the
                // dimension block below is skipped by the > 1000 test.
                if (ivm.SelectedProfilreihe.Id != 1000)
                {
                    paragraph.AddText($" | ");
                }
            }

            if (ivm.SelectedProfilreihe.Id > 1000)   //Wenn Profil verwendet wird
            {
                // Each label and each value is written only for a dimension greater than zero, and
                // both lists are filtered the same way so labels and values stay in step. For
                // example, with h = 200, b = 100, web 0 and flange 8 the text reads "h / b / t f =
                // 200 / 100 / 8 mm", with the web term left out. If the height is zero, the label
                // text starts with " / b" and has no leading " | ".
                if (ivm.ProfilUserChecked)  //Wenn User Profil berechnet wird
                {
                    paragraph.AddText($"{PrintLanguage["benutzerdefinierte_Profildimensionen"].ToString()}");
                    if (ivm.UserProfilhoehe > 0) { paragraph.AddText($" | h "); }
                    if (ivm.UserProfilbreite > 0) { paragraph.AddText($" / b "); }
                    if (ivm.UserProfilStegdicke > 0) { paragraph.AddText($" / t "); }
                    if (ivm.UserProfilFlanschdicke > 0) { paragraph.AddText($" / t "); paragraph.AddFormattedText("f", "tief"); }
                    paragraph.AddText($" = ");
                    if (ivm.UserProfilhoehe > 0) { paragraph.AddText($"{ivm.UserProfilhoehe.ToString("0.#")}"); }
                    if (ivm.UserProfilbreite > 0) { paragraph.AddText($" / {ivm.UserProfilbreite.ToString("0.#")}"); }
                    if (ivm.UserProfilStegdicke > 0) { paragraph.AddText($" / {ivm.UserProfilStegdicke.ToString("0.#")}"); }
                    if (ivm.UserProfilFlanschdicke > 0) { paragraph.AddText($" / {ivm.UserProfilFlanschdicke.ToString("0.#")}"); }
                    paragraph.AddText($" {PrintLanguage["mm"].ToString()}");
                }
                else
                {
                    // For catalogue profiles the same filtered scheme is used, with the
                    // designation and the dimensions taken from `SelectedProfildimension`.
                    paragraph.AddText($"{ivm.SelectedProfildimension.Bezeichnung.ToString()}");
                    if (ivm.SelectedProfildimension.Hoehe > 0) { paragraph.AddText($" | h "); }
                    if (ivm.SelectedProfildimension.Breite > 0) { paragraph.AddText($" / b "); }
                    if (ivm.SelectedProfildimension.Stegdicke > 0) { paragraph.AddText($" / t "); }
                    if (ivm.SelectedProfildimension.Flanschdicke > 0) { paragraph.AddText($" / t "); paragraph.AddFormattedText("f", "tief"); }
                    paragraph.AddText($" = ");
                    if (ivm.SelectedProfildimension.Hoehe > 0) { paragraph.AddText($"{ivm.SelectedProfildimension.Hoehe.ToString("0.#")}"); }
                    if (ivm.SelectedProfildimension.Breite > 0) { paragraph.AddText($" / {ivm.SelectedProfildimension.Breite.ToString("0.#")}"); }
                    if (ivm.SelectedProfildimension.Stegdicke > 0) { paragraph.AddText($" / {ivm.SelectedProfildimension.Stegdicke.ToString("0.#")}"); }
                    if (ivm.SelectedProfildimension.Flanschdicke > 0) { paragraph.AddText($" / {ivm.SelectedProfildimension.Flanschdicke.ToString("0.#")}"); }
                    paragraph.AddText($" {PrintLanguage["mm"].ToString()}");
                }

                //Drehwinkel
                paragraph.AddText($" | {PrintLanguage["Drehwinkel"].ToString()}");
                // The style name here is spelled "Symbol", while other symbol runs in this method
                // use "symbol".
                paragraph.AddFormattedText(" j", "Symbol");
                paragraph.AddText($" = {ivm.WinkelProfilUser.ToString()}°");

                //Profilsteifigkeit
                paragraph.AddText($" | {PrintLanguage["Profilsteifigkeit"].ToString()}: ");

                // Only the stiffness flag picks the wording; both branches write a text, so this
                // part of the row is never empty when a profile is used.
                if (sharedMainWindow.mainViewModel.InputViewModel.ProfilConsiderChecked)  //Profilsteifigkeit beruecksichtigt
                {
                    paragraph.AddText($"{PrintLanguage["beruecksichtigt"].ToString()}");
                }
                else    //Profilsteifigkeit NICHT beruecksichtigt
                {
                    paragraph.AddText($"{PrintLanguage["nicht_beruecksichtigt"].ToString()}");
                }
            }

            //Zeile Duebelbiegung
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText($"{PrintLanguage["Duebelbiegung"].ToString()}:");
            string add;
            string duebelbiegung;
            paragraph = row.Cells[1].AddParagraph();
            //Duebelbiegung
            add = "";
            // The mounting-mode ID picks the main key and, for stand-off mounting (IDs 2 to 4), a
            // second key held in `add`. Any other ID, zero included, falls to the default key for
            // direct bracing against the base material.
            switch (ivm.AbstandsmontageSelectedItem.ID)
            {
                case 1:
                    duebelbiegung = "mit_druckfester_Zwischenschicht";
                    break;
                case 2:
                    duebelbiegung = "Abstandsmontage";
                    add = "ohne_Verspannung_gegen_den_Untergrund";
                    break;
                case 3:
                    duebelbiegung = "Abstandsmontage";
                    add = "mit_Verspannung_gegen_den_Untergrund";
                    break;
                case 4:
                    duebelbiegung = "Abstandsmontage";
                    add = "mit_Huelse_zwischen_Anbauteil_und_Untergrund";
                    break;
                default:
                    duebelbiegung = "Das_Anbauteil_wird_direkt_gegen_Untergrund_verspannt";
                    break;
            }
            paragraph.AddText($"{PrintLanguage[duebelbiegung].ToString()}");
            // `add` is reset to empty before each switch, so an empty value means there is no
            // second text to print.
            if (add != "")
            {
                paragraph.AddText($" {PrintLanguage[add].ToString()}");
            }
            // Any ID above zero adds the stand-off distance e and the restraint degree αM.
            if (ivm.AbstandsmontageSelectedItem.ID > 0)
            {
                paragraph.AddText($" {PrintLanguage["Abstand_e"].ToString()} {ivm.AbstandEText.ToString()} {PrintLanguage["mm"].ToString()}");
                paragraph.AddText($" | {PrintLanguage["Grad_der_Einspannung"].ToString()}");
                paragraph.AddFormattedText(" a", "symbol");
                paragraph.AddFormattedText("M", "tief");
                // The value is formatted with the en-US culture, so a numeric alpha keeps a period
                // as its decimal separator whatever the UI culture is. For example, 0.5 prints as
                // "0.5", not "0,5".
                paragraph.AddText($" = {(string.Format(System.Globalization.CultureInfo.CreateSpecificCulture("en-US"), "{0:0.0}", ivm.AlphaText))}");
                // Only the compression-resistant intermediate layer (ID 1) adds the mortar
                // strength and whether the conditions of the standard are met.
                if (ivm.AbstandsmontageSelectedItem.ID == 1)
                {
                    paragraph.AddLineBreak();
                    paragraph.AddText($"{PrintLanguage["Druckfestigkeit"].ToString()} {sharedMainWindow.mainViewModel.MoertelFestigkeit.ToString()} {PrintLanguage["Nmm2"].ToString()}");
                    if (ivm.Bedingung6223Checked)
                    {
                        paragraph.AddText($" | {PrintLanguage["Bedingungen_nach_ENxxx_erfuellt."].ToString()}");
                    }
                    else
                    {
                        paragraph.AddText($" | {PrintLanguage["Bedingungen_nach_ENxxx_nicht_erfuellt."].ToString()}");
                    }
                }
            }
            //Zeile Montagebedingungen
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText($"{PrintLanguage["Montagebedingungen"].ToString()}:");
            //Bohrlochart
            switch (ivm.SelectedBohrlochart.Id)
            {
                case 1:
                    duebelbiegung = "feuchtes_Bohrloch";
                    break;
                case 2:
                    duebelbiegung = "wassergefuelltes_Bohrloch";
                    break;
                default:
                    duebelbiegung = "trockenes_Bohrloch";
                    break;
            }
            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText($"{PrintLanguage[duebelbiegung].ToString()}");
            //Bohrverfahren
            add = "";
            paragraph.AddText($" | {PrintLanguage["Bohrverfahren"].ToString()}:");
            // Ids 1 and 2 name specific drilling methods. Every other id prints the text for
            // highest resistances plus a note pointing to a page.
            switch (ivm.SelectedBohrverfahren.Id)
            {
                case 1:
                    duebelbiegung = "Saugbohren_ohne_Reinigung";
                    break;
                case 2:
                    duebelbiegung = "Diamantbohren";
                    break;
                default:
                    duebelbiegung = "fuer_hoechste_Widerstaende";
                    add = "siehe_Hinweise";
                    break;
            }
            paragraph.AddText($" {PrintLanguage[duebelbiegung].ToString()}");
            if (add != "")
            {
                paragraph.AddText($" ({PrintLanguage[add].ToString()} {PrintLanguage["Seite"].ToString()} ");
                // The page-reference field shows the page of the bookmark named "Bohrverfahren".
                // That bookmark must be added to the document for the number to resolve when it is
                // rendered.
                paragraph.AddPageRefField("Bohrverfahren");
                paragraph.AddText($")");
            }
            //Montageart
            paragraph.AddLineBreak();
            // Only id 0 prints push-through installation, and every other id prints pre-positioned
            // installation.
            if (ivm.SelectedMontageart.Id == 0)
            {
                paragraph.AddText($"{PrintLanguage["Durchsteckmontage"].ToString()}");
            }
            else
            {
                paragraph.AddText($"{PrintLanguage["Vorsteckmontage"].ToString()}");
            }

            //Ringspalt
            paragraph.AddText($" | {PrintLanguage["Ringspalt"].ToString()}: ");
            if (ivm.GapFilled)
            {
                paragraph.AddText($"{PrintLanguage["verfuellt"].ToString()}");
                // A filled annular gap gets the extra "LL_unverfuellt" note only while the main
                // view model's `LanglochTbVisible` is Visible and `GapLLfilled` is false.
                if (sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Visible && ivm.GapLLfilled == false)
                {
                    paragraph.AddText($" ({PrintLanguage["LL_unverfuellt"].ToString()})");
                }
            }
            else
            {
                paragraph.AddText($"{PrintLanguage["nicht_verfuellt"].ToString()}");
            }

            //Zeile Normen
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText($"{PrintLanguage["Bemessungsverfahren"].ToString()}:");

            paragraph = row.Cells[1].AddParagraph();
            // The design-method ids 1 and 2 are checked first. Only for other ids does the
            // `StdAnkergruppe` flag decide between the "in Anlehnung" wording and the plain
            // standard.
            if (ivm.SelectedBemessungsverfahren.Id == 1)
            {
                paragraph.AddText($"{PrintLanguage["EN1992_4_2018"].ToString()} + {PrintLanguage["Fachpublikationen"].ToString()}");
            }
            else if (ivm.SelectedBemessungsverfahren.Id == 2)
            {
                paragraph.AddText($"{PrintLanguage["EN1992_4_2018"].ToString()} + {PrintLanguage["CENTR17079"].ToString()}");
            }
            else if (!(sharedMainWindow.mainViewModel.StdAnkergruppe))
            {
                paragraph.AddText($"{PrintLanguage["Bemessung_in_Anlehnung_an_EN1992_4_2018"].ToString()}");
            }
            else
            {
                paragraph.AddText($"{PrintLanguage["EN1992_4_2018"].ToString()}");
                // The note per TR 061 is added only when the printed load case has
                // `SelectedEinwirkung.Id` 3.
                if (printingEinwirkung.SelectedEinwirkung.Id == 3)  //Falls Temperaturbereich selektiert
                {
                    paragraph.AddText($" + {PrintLanguage["EOTA_TR061"].ToString()} 2020");
                }
            }

            // This must run after the last row is added, so the measured height covers the whole
            // table found through the "Eingabe" tag.
            double tableHeight = getDocumentObjectsHeight(document, "Eingabe");
            // Lowers the shared `HoehePrintAusgleich` by this table's height. Calling the method
            // twice for the same printout would subtract the height twice.
            sharedMainWindow.mainViewModel.HoehePrintAusgleich = sharedMainWindow.mainViewModel.HoehePrintAusgleich - tableHeight;
        }
    }
}
