/*
 * Checks the current inputs before a calculation runs: temperature range, drilling method, service
 * life, anchor layout, plate elasticity, attachment, profile dimensions and anchor spacing. Each
 * check reads shared static state: the input view model ivm, the main view model mvm and
 * sharedMainWindow.mainViewModel. When a rule is broken, it adds a Meldungen entry to
 * MeldungenListeAbt, or to evm.MeldungenListe in the ref ErgebnisViewModel overloads, and may add
 * field names to ListeRotMarkierteTextfelder. Each private bool check returns false when it finds
 * a failing case. checkUserPhi and checkMeshSize only add messages, and no method here clears the
 * message lists, so messages from several checks accumulate.
 */
using SharedLib.Backend;
using SharedLib.Models;
using SharedLib.Statics;
using SharedLib.ViewModels;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;

namespace SharedLib.Calculation
{
    /// <summary>
    /// Kontrollfunktionen welche auf potentielle fehlerhafte Eingaben überprüfen.
    /// </summary>
    /// <remarks>Letzte syntaktische Prüfung der Benutzereingaben.</remarks>
    public abstract partial class Kontrolle
    {
        /// <summary>
        /// Compares both temperatures against the last entries of Av_LTemp and Av_KTemp, with a
        /// fixed lower bound of -40. Av_LTemp must be non-empty, and Av_KTemp must have at least as
        /// many entries. Example: last entries 50 and 80 with LangzeitText 60 fails, and so does
        /// KurzzeitText -45.
        /// </summary>
        private static bool checkTempBereich()
        {
            bool passed = true;
            // Index of the last entry, so the upper limit is always taken from the end of each
            // list.
            int count = sharedMainWindow.mainViewModel.SelectedAnchor.Av_LTemp.Count() - 1;
            if ((ivm.LangzeitText > sharedMainWindow.mainViewModel.SelectedAnchor.Av_LTemp[count] || ivm.KurzzeitText > sharedMainWindow.mainViewModel.SelectedAnchor.Av_KTemp[count] || ivm.LangzeitText < -40 || ivm.KurzzeitText < -40))
            {
                // Chemical anchors report separate long-term and short-term ranges. Other anchors
                // report one range built from the long-term maximum only, although the condition
                // above still tests KurzzeitText against Av_KTemp.
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
                {
                    string tmax = sharedMainWindow.mainViewModel.SelectedAnchor.Av_LTemp[count] + " °C";
                    string tkmax = sharedMainWindow.mainViewModel.SelectedAnchor.Av_KTemp[count] + " °C";
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Die_Temperaturen_liegen_außerhalb_des_zulaessigen_Temperaturbereichs_fuer_den_gewaehlten_Duebeltyp.", "Langzeittemperatur_min_bis_max[1] -40 °C[/1][2] " + tmax + " [/2]", "Kurzzeittemperatur_min_bis_max[1] -40 °C[/1][2] " + tkmax + " [/2]"));
                    passed = false;
                }
                else
                {
                    string tmax = sharedMainWindow.mainViewModel.SelectedAnchor.Av_LTemp[count] + " °C";
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Die_Temperaturen_liegen_außerhalb_des_zulaessigen_Temperaturbereichs_fuer_den_gewaehlten_Duebeltyp.", "Temperaturbereich_min_bis_max[1] -40 °C[/1][2] " + tmax + " [/2]", ""));
                    passed = false;
                }
            }
            return passed;
        }

        /// <summary>
        /// Bohrverfahrenskontolle
        /// </summary>
        /// <returns>True wenn keine Fehler festgestellt wurden.</returns>
        private static bool checkBohrverfahren()
        {
            bool passed = true;

            // Bohrertyp 1 with an anchor lacking Property_Diamantbohren always fails. Only the
            // message text depends on the AnkerID, so adding an ID only changes which message is
            // shown.
            if (sharedMainWindow.mainViewModel.Bohrertyp == 1 && sharedMainWindow.mainViewModel.SelectedAnchor.Property_Diamantbohren == false)
            {
                if (ivm.SelectedAnchorType.AnkerID == 123000)
                {
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(
                    new Meldungen(30,
                    "Die_Verwendung_der_Duebel_in_diamantgebohrten_Loecher_ist_nur_in_ungerissenem_Beton_moeglich."));
                }
                else if (ivm.SelectedAnchorType.AnkerID == 121000 || ivm.SelectedAnchorType.AnkerID == 122000 || ivm.SelectedAnchorType.AnkerID == 124000)
                {
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(
                    new Meldungen(30,
                    "Die_ausgewaehlte_Duebelgroesse_kann_in_diamantgebohrten_Loechern_nur_in_ungerissenem_Beton_verwendet werden."));
                }
                else
                {
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(
                    new Meldungen(30,
                    "Der_ausgewaehlte_Duebel_kann_nur_in_hammergebohrten_Bohrloechern_bemessen_werden.",
                    "In_diamantgebohrten_Bohrloechern_kann_das_Injektionssystem_VMZ_verwendet_werden."));
                }

                passed = false;
            }
            else if (sharedMainWindow.mainViewModel.Bohrertyp == 1 && sharedMainWindow.mainViewModel.InputViewModel.SelectedFasern.Id == 1)
            {
                sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(
                    new Meldungen(30,
                    "Das_Diamantbohrverfahren_ist_nur_in_Beton_ohne_Fasern_zugelassen.", true));
                passed = false;
            }

            // Checked independently of the diamond drilling branch above, so one call can add
            // several messages.
            if (sharedMainWindow.mainViewModel.Bohrertyp == 2 && !sharedMainWindow.mainViewModel.SelectedAnchor.Property_OhneReinigung)
            {
                sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(
                    new Meldungen(30, "Der_gewaehlte_Duebel_kann_nur_mit_dem_folgenden_Bohrverfahren_bemessen_werden",
                    "Bohren_mit_anschliessender_Reinigung_mit_Hammerbohrer_Druckluftbohrer_oder_Saugbohrer",
                    "Bohrverfahren_fuer_hoechste_Widerstaende_waehlen"));

                passed = false;
            }

            // The trailing passed condition means this size check only reports when none of the
            // earlier drilling checks failed. That avoids a second message for the same input.
            if ((ivm.SelectedAnchorType.AnkerID == 91000 || ivm.SelectedAnchorType.AnkerID == 92000) &&
                sharedMainWindow.mainViewModel.Bohrertyp > 0 && ivm.SelectedAnchorDimension.AnkerdimensionID <= 2 &&
                passed)
            {
                sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Die_ausgewaehlte_Duebelgroeße_kann_mit_dem_ausgewaehlten_Bohrverfahren_nicht_bemessen_werden.", false));
                passed = false;
            }

            // Runs regardless of passed, so it can add a message on top of earlier failures.
            if (ivm.SelectedAnchorType.AnkerID == 101000
                || ivm.SelectedAnchorType.AnkerID == 102000
                || ivm.SelectedAnchorType.AnkerID == 103000
                || ivm.SelectedAnchorType.AnkerID == 104000)
            {
                if (sharedMainWindow.mainViewModel.Bohrertyp == 2 && ivm.SelectedBohrlochart.Id == 2)//Saugbohrer und wassergeflutetes Bohrloch
                {
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Die_Kombination_Saugbohrer_ohne_Reinigung_und_wassergefuelltes_Bohrloch_ist_bei_dem_gewaehlten_Anker_nicht_moeglich.", true, "Das_mit_einem_Saugbohrer_erstellte_Bohrloch_ist_vor_einlaufendem_Wasser_zu_schuetzen..."));
                    passed = false;
                }
            }
            return passed;
        }

        private static bool checkNutzungsdauer()
        {
            bool passed = true;
            // Fails only when the 100-year option is chosen for an anchor without
            // Property_100Jahre; otherwise it always passes.
            if (ivm.Jahre100ButtonChecked && sharedMainWindow.mainViewModel.SelectedAnchor.Property_100Jahre == false)
            {
                passed = false;
                sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30,
                    "Der_ausgewaehlte_Duebel_kann_bei_einer_geplanten_Nutzungsdauer_von_100_Jahren_nicht_verwendet_werden.",
                    "Eine_geplante_Nutzungsdauer_von_100_Jahren_ist_nur_mit_den_entsprechend_gekennzeichneten_Produkten_moeglich."));
            }
            return passed;
        }

        private static bool checkAnkeranordnung()
        {
            bool correct = true;
            // Fails for Bemessungsverfahren Id 0 when the layout is not a standard anchor group;
            // other procedures accept any layout.
            if (ivm.SelectedBemessungsverfahren.Id == 0
            && sharedMainWindow.mainViewModel.StdAnkergruppe == false)
            {
                sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30,
                    "Die_gewaehlte_Ankeranordnung_ist_nicht_durch_die_EN1992-4_2018_abgedeckt.",
                    "Die_Bemessung_nach_EN_1992-4_Fachpublikationen_bietet_eine_ingenieursmaeßige_Loesung."));
                correct = false;
            }
            return correct;
        }

        /// <summary>
        /// Adds a message when the user-defined phi makes the anchor too soft. It returns nothing
        /// and does not block the calculation.
        /// </summary>
        public static void checkUserPhi()
        {
            if (ivm.PhiUserChecked)
            {
                const int youngStiffnessBolt = 210;
                const int stiffnessFactorAnchored = 10;

                // Equals 210 * As * phi / hef. Example: As 58, hef 80, phi 0.05 gives 12180 / 1600
                // ≈ 7.6, which is below 10 and adds the message.
                var stiffness = youngStiffnessBolt * mvm.SelectedAnchor.Av_As / (mvm.SelectedAnchor.Av_hef / sharedMainWindow.mainViewModel.InputViewModel.User_phi);
                if (stiffness < stiffnessFactorAnchored)
                {
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(1, "Der Anker wird als zu weich angenommen. Das kann zu falschen Ergbenissen des FE-Modells führen.", false, "", true));
                }
            }
        }

        /// <summary>
        /// Derives a comparison size from the smaller plate side and adds a message when the plate
        /// thickness DimtText is below it. This check never fails.
        /// </summary>
        public static void checkMeshSize()
        {
            // Only the shorter side counts. A 300 x 600 plate uses 300.
            double minDim = Math.Min(sharedMainWindow.mainViewModel.InputViewModel.DimxText, sharedMainWindow.mainViewModel.InputViewModel.DimyText);

            const int meshSizeLargest = 20;
            int compMeshSize = meshSizeLargest;

            // Bands are open below 700 and closed above it, so 1000 still maps to 30 and 1000.1
            // maps to 35. Example: minDim 300 gives 15, so a 12 mm thickness adds the message.
            if (minDim < 150) compMeshSize = 8;
            else if (minDim < 250) compMeshSize = 10;
            else if (minDim < 350) compMeshSize = 15;
            else if (minDim < 500) compMeshSize = meshSizeLargest;
            else if (minDim < 700) compMeshSize = 25;
            else if (minDim <= 1000) compMeshSize = 30;
            else if (minDim <= 2000) compMeshSize = 35;
            else if (minDim <= 3000) compMeshSize = 40;
            else if (minDim <= 4000) compMeshSize = 45;
            else if (minDim <= 5000) compMeshSize = 50;
            else if (minDim <= 6000) compMeshSize = 55;
            else if (minDim <= 7000) compMeshSize = 60;
            else if (minDim <= 8000) compMeshSize = 70;
            else compMeshSize = 80;
            if (sharedMainWindow.mainViewModel.InputViewModel.DimtText < compMeshSize)
            {
                sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(1, "Die_Dicke_der_Ankerplatte_ist_im_Verhaeltnis_zur_Ankerplattenlaenge_sehr_duenn.", false, "Dies_kann_die_Genauigkeit_der_ermittelten_Ankerkraefte_beeinflussen.", true));
            }
        }

        /// <summary>
        /// Runs several independent rules about the elastic plate and the stress check. Every
        /// failing rule adds its own message, so one call can add several.
        /// </summary>
        private static bool checkElastAnkerplatte()
        {
            bool passed = true;
            // Rejects the elastic plate together with optimised anchorage depth, but only for
            // anchors with a variable anchorage depth.
            if (sharedMainWindow.mainViewModel.InputViewModel.ElastAPChecked
                && sharedMainWindow.mainViewModel.InputViewModel.HefOptimiertChecked
                && sharedMainWindow.mainViewModel.SelectedAnchor.Property_variableAnchorageDepth)
            {
                sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30,
                    "Die_Bemessung_mit_elastischer_Ankerplatte_ist_zeitaufwaendig_daher_ist_eine_benutzerdefinierte_Verankerungstiefe_vorzugeben."));
                passed = false;
            }
            if (ivm.ElastAPChecked)
            {
                // With an elastic plate, Bemessungsverfahren Ids 0 and 2 are rejected; other
                // procedures pass this rule.
                if (ivm.SelectedBemessungsverfahren.Id == 0
                    || ivm.SelectedBemessungsverfahren.Id == 2)
                {
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30,
                        "Das_Bemessungsverfahren_in_der_EN1992-4_ist_ausschliesslich_für_Ankerkraefte_geeignet_die_an_einer_starren_Ankerplatte_ermittelt_wurden.",
                        "Die_Bemessung_nach_EN_1992-4_Fachpublikationen_bietet_eine_ingenieursmaeßige_Loesung."));
                    passed = false;
                }
            }
            // Profilreihe Id 1000 is the selection these messages reject for lacking a profile;
            // checkProfil also returns early for it.
            if (ivm.ElastAPChecked && ivm.SelectedProfilreihe.Id == 1000)
            {
                sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Fuer_die_Ankerkraftermittlung_mit_elastischer_Ankerplatte_ist_ein_Profil_notwendig!"));
                passed = false;
            }
            if (ivm.SpannungsnachweisChecked && ivm.SelectedTypAnbauteil.Id == 1)
            {
                sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Der_Spannungsnachweis_der_Ankerplatte_kann_nur_fuer_Anbauteile_aus_Metall_erbracht_werden."));
                passed = false;
            }
            if (ivm.SpannungsnachweisChecked && ivm.SelectedProfilreihe.Id == 1000)
            {
                sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Fuer_den_Spannungsnachweis_der_Ankerplatte_ist_die_Eingabe_eines_Profils_notwendig!"));
                passed = false;
            }
            if (ivm.ElastAPChecked && ivm.SelectedTypAnbauteil.Id == 1)
            {
                sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Die_Ankerkraftermittlung_mit_elastischer_Ankerplatte_ist_nur_fuer_Anbauteile_aus_Metall_moeglich."));
                passed = false;
            }
            // Thicknesses above 40 add a message but leave passed unchanged.
            if (ivm.DimtText > 40)
            {
                sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(
                    new Meldungen(1, "Die_Stahlfestigkeiten_der_Ankerplatte_koennen_sich_bei_einer_Ankerplattendicke_ueber_40mm_verringern...."));
            }

            return passed;
        }

        /// <summary>
        /// Overload that writes to the result view model's list instead of MeldungenListeAbt.
        /// passed is never set to false, so it always returns true and only adds messages.
        /// </summary>
        private static bool checkElastAnkerplatte(ref ErgebnisViewModel evm)
        {
            bool passed = true;
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id > 1)//Brand und Ermüdung
            {
                // The elastic plate message is added only when a tensile load is present; the
                // stress check message does not depend on load.
                if (ivm.ElastAPChecked && ivm.SelectedEinwirkungen.ZuglastVorhanden)
                {
                    evm.MeldungenListe.Add(
                        new Meldungen(1, "Die_Ankerkraftermittlung_mit_elastischer_Ankerplatte_unter_Brandeinwirkung_oder_Ermuedungsbeanspruchung_ist_aktuell_nicht_moeglich.",
                        "Die_Ermittlung_der_Ankerkraefte_erfolgt_unter_der_Annahme_dass_die_Ankerplatte_unter_den_Einwirkungen_eben_bleibt."));
                }
                if (ivm.SpannungsnachweisChecked)
                {
                    evm.MeldungenListe.Add(
                        new Meldungen(1, "Ein_Spannungsnachweis_der_Ankerplatte_unter_Brandeinwirkung_oder_Ermuedungsbeanspruchung_ist_aktuell_nicht_moeglich."));
                }
            }
            return passed;
        }

        /// <summary>
        /// Checks plate thickness against the anchor's minimum values and the inner and outer
        /// diameter order of the Id 60000 plate. A DimtText of 0 skips the thickness rules
        /// entirely.
        /// </summary>
        private static bool checkAnbauteil()
        {
            bool passed = true;
            // When a reduced minimum Av_tfixminred exists, only going below it fails. Between it
            // and Av_tfixmin, a shear load adds a message for AnkerIDs 41000–43000 only, without
            // failing. Example: reduced minimum 5 and minimum 10: t = 4 fails; t = 7 with shear
            // only adds that message.
            if (mvm.SelectedAnchor.Av_tfixminred > 0)
            {
                if (ivm.DimtText > 0 && ivm.DimtText < mvm.SelectedAnchor.Av_tfixminred)
                {
                    string mindestdicke = sharedMainWindow.mainViewModel.SelectedAnchor.Av_tfixminred.ToString() ?? "";
                    // Marks the thickness field so the UI can highlight it alongside the message.
                    sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("DimtText");
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(20, "Die_minimale_Anbauteildicke_ist_unterschritten!", "Mindestwert_mm::" + mindestdicke));
                    passed = false;
                }
                else if (ivm.DimtText > 0 && ivm.DimtText < mvm.SelectedAnchor.Av_tfixmin && ivm.SelectedEinwirkungen.QuerlastVorhanden)
                {
                    string mindestdicke = sharedMainWindow.mainViewModel.SelectedAnchor.Av_tfixmin.ToString() ?? "";
                    if (ivm.SelectedAnchorType.AnkerID == 41000 || ivm.SelectedAnchorType.AnkerID == 42000 || ivm.SelectedAnchorType.AnkerID == 43000)
                        sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(1, "Die_minimale_Anbauteildicke_ist_unterschritten!", "Mindestwert_mm::" + mindestdicke, "Die_Anbauteildicke_kann_bis_zum_Wert_der_Vorsteckmontage_reduziert_werden_wenn_die_Querlast_mit_Hebelarm_bemessen_wird."));
                }
            }
            else if (mvm.SelectedAnchor.Av_tfixmin > 0 && ivm.DimtText > 0 && ivm.DimtText < mvm.SelectedAnchor.Av_tfixmin && ivm.SelectedEinwirkungen.QuerlastVorhanden)
            {
                string mindestdicke = sharedMainWindow.mainViewModel.SelectedAnchor.Av_tfixmin.ToString() ?? "";
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("DimtText");
                sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(20, "Die_minimale_Anbauteildicke_ist_unterschritten!", "Mindestwert_mm::" + mindestdicke));
                passed = false;
            }

            // For this plate type DimxText is the outer and DimyText the inner diameter, so equal
            // values also fail.
            if (ivm.SelectedAnkerPlatte.Id == 60000 && ivm.DimxText <= ivm.DimyText)
            {
                sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Der_Innendurchmesser_darf_nicht_groesser_oder_gleich_dem_Aussendurchmesser_sein!"));
                passed = false;
            }
            return passed;
        }

        /// <summary>
        /// Validates user-entered profile dimensions. It is skipped for Profilreihe Id 1000 or when
        /// no user profile is entered. The rules depend on the series Id, and several rules can add
        /// the same message twice.
        /// </summary>
        private static bool checkProfil()
        {
            bool correct = true;
            if (ivm.SelectedProfilreihe.Id == 1000)
            { return correct; }
            if (ivm.ProfilUserChecked == false) { return correct; }
            // Series 17000 and 18000 compare the web thickness with half the width only.
            if (ivm.SelectedProfilreihe.Id == 17000 || ivm.SelectedProfilreihe.Id == 18000)
            {
                if (ivm.UserProfilStegdicke >= ivm.UserProfilbreite / 2)
                {
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(20, "Stegbreite_kontrollieren!"));
                    correct = false;
                }
                if (ivm.UserProfilStegdicke.Equals(0))
                {
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(20, "Stegbreite_kontrollieren!"));
                    correct = false;
                }
            }
            else if (ivm.SelectedProfilreihe.Id == 19000)
            {
                // Series 19000 compares the web thickness with half of both width and height.
                // Example: width 100, height 60, web 30 gives 30 >= 30 and fails.
                if (ivm.UserProfilStegdicke >= ivm.UserProfilbreite / 2 || ivm.UserProfilStegdicke >= ivm.UserProfilhoehe / 2)
                {
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(20, "Stegbreite_kontrollieren!"));
                    correct = false;
                }
                if (ivm.UserProfilStegdicke.Equals(0))
                {
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(20, "Stegbreite_kontrollieren!"));
                    correct = false;
                }
            }
            else
            {
                // All other series compare web and flange thickness against the full width and
                // height.
                if (ivm.UserProfilStegdicke >= ivm.UserProfilbreite || ivm.UserProfilStegdicke >= ivm.UserProfilhoehe)
                {
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(20, "Stegbreite_kontrollieren!"));
                    correct = false;
                }
                if (ivm.UserProfilFlanschdicke >= ivm.UserProfilbreite || ivm.UserProfilFlanschdicke >= ivm.UserProfilhoehe)
                {
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(20, "Flanschdicke_kontrollieren!"));
                    correct = false;
                }
                // A zero web thickness is allowed only for series 14000 to 16000 inclusive.
                if (ivm.UserProfilStegdicke.Equals(0) && (ivm.SelectedProfilreihe.Id < 14000 || ivm.SelectedProfilreihe.Id > 16000))
                {
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(20, "Stegbreite_kontrollieren!"));
                    correct = false;
                }
                // A zero flange thickness is rejected only for series below 12000.
                if (ivm.SelectedProfilreihe.Id < 12000)
                {
                    if (ivm.UserProfilFlanschdicke.Equals(0))
                    {
                        sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(20, "Flanschdicke_kontrollieren!"));
                        correct = false;
                    }
                }
            }
            return correct;
        }

        /// <summary>
        /// Checks that need the result view model and the load case: attachment type under seismic
        /// or fatigue action, bearing of the Id 60000 plate near edges, and moments on the Id 30000
        /// plate. Messages go to evm.MeldungenListe.
        /// </summary>
        private static bool checkAnbauteil(ref ErgebnisViewModel evm)
        {
            bool correct = true;

            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1) //seismische Beanspruchung
            {
                if (ivm.SelectedTypAnbauteil.Id == 1)
                {
                    evm.MeldungenListe.Add(new Meldungen(30, "Fuer_Befestigungen_mit_seismischer_Beanspruchung_ist_ein_Anbauteil_aus_Metall_erforderlich.", false));
                    correct = false;
                }
            }
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3) //Ermüdungsbeanspruchung
            {
                if (ivm.SelectedTypAnbauteil.Id == 1)
                {
                    evm.MeldungenListe.Add(new Meldungen(30, "Fuer_Befestigungen_mit_Ermuedungsbeanspruchung_ist_ein_Anbauteil_aus_Metall_erforderlich.", false));
                    correct = false;
                }
            }

            // The chain is else-if, so only the first edge that is checked and overhanging is
            // tested. For a left overhang, any nonzero MxdSP or a negative MydSP fails. The other
            // edges mirror this with swapped axes and signs.
            if (ivm.SelectedAnkerPlatte.Id == 60000 && ivm.AbstandsmontageSelectedItem.ID <= 1)
            {
                if (ivm.RandLinksChecked && ivm.Rand_lxNegText > ivm.RandCxMinusText)
                {
                    if (0 != ivm.SelectedEinwirkungen.MxdSP || ivm.SelectedEinwirkungen.MydSP < 0)
                    {
                        evm.MeldungenListe.Add(new Meldungen(30, "Das_Anbauteil_liegt_nicht_vollflaechig_auf_dem_Untergrund_auf!"));
                        correct = false;
                    }
                }
                else if (ivm.RandRechtsChecked && ivm.Rand_lxPosText > ivm.RandCxPlusText)
                {
                    if (0 != ivm.SelectedEinwirkungen.MxdSP || ivm.SelectedEinwirkungen.MydSP > 0)
                    {
                        evm.MeldungenListe.Add(new Meldungen(30, "Das_Anbauteil_liegt_nicht_vollflaechig_auf_dem_Untergrund_auf!"));
                        correct = false;
                    }
                }
                else if (ivm.RandObenChecked && ivm.Rand_lyPosText > ivm.RandCyPlusText)
                {
                    if (0 != ivm.SelectedEinwirkungen.MydSP || ivm.SelectedEinwirkungen.MxdSP < 0)
                    {
                        evm.MeldungenListe.Add(new Meldungen(30, "Das_Anbauteil_liegt_nicht_vollflaechig_auf_dem_Untergrund_auf!"));
                        correct = false;
                    }
                }
                else if (ivm.RandUntenChecked && ivm.Rand_lyNegText > ivm.RandCyMinusText)
                {
                    if (0 != ivm.SelectedEinwirkungen.MydSP || ivm.SelectedEinwirkungen.MxdSP > 0)
                    {
                        evm.MeldungenListe.Add(new Meldungen(30, "Das_Anbauteil_liegt_nicht_vollflaechig_auf_dem_Untergrund_auf!"));
                        correct = false;
                    }
                }
            }
            // Unlike the chain above, this rule fails when any checked edge overhangs, whichever
            // edge it is.
            if (ivm.SelectedEinwirkungen.ZuglastVorhanden || ivm.SelectedEinwirkungen.DrucklastVorhanden)
            {
                if (ivm.ElastAPChecked || ivm.SpannungsnachweisChecked)
                {
                    if (ivm.RandLinksChecked && ivm.Rand_lxNegText > ivm.RandCxMinusText ||
                        ivm.RandRechtsChecked && ivm.Rand_lxPosText > ivm.RandCxPlusText ||
                        ivm.RandObenChecked && ivm.Rand_lyPosText > ivm.RandCyPlusText ||
                        ivm.RandUntenChecked && ivm.Rand_lyNegText > ivm.RandCyMinusText)
                    {
                        evm.MeldungenListe.Add(new Meldungen(30, "Der_Spannungsnachweis_kann_nur_bei_vollflaechig_aufliegendem_Anbauteil_gefuehrt_werden."));
                        correct = false;
                    }
                }
            }
            if (ivm.SelectedAnkerPlatte.Id == 30000)
            {
                // Any nonzero design moment about either axis fails for this plate type.
                if (0 != ivm.SelectedEinwirkungen.MydSP || 0 != ivm.SelectedEinwirkungen.MxdSP)
                {
                    evm.MeldungenListe.Add(new Meldungen(30, "Fuer_die_Uebertragung_von_Biegemomenten_ist_eine_Ankerplatte_erforderlich."));
                    correct = false;
                }
                // Spacer options 1 and 4 add a note without failing.
                if (ivm.AbstandsmontageSelectedItem.ID == 1 || ivm.AbstandsmontageSelectedItem.ID == 4)
                {
                    evm.MeldungenListe.Add(new Meldungen(1, "Bei_Anordnung_einer_Zwischenschicht_oder_Huelse_wird_ueblicherweise_eine_Ankerplatte_vorgesehen."));
                }
            }
            return correct;
        }

        /// <summary>
        /// Rebuilds each anchor's distance lists, then checks every pair of anchors against the
        /// minimum spacing Av_smin. It sets StatusAchsabstand to 2 on any violation and marks the
        /// related input fields red. The Achsabstaende lists it fills stay on the anchors after the
        /// call.
        /// </summary>
        private static bool checkMindestAchsabstand()
        {
            bool correct = true;

            double achsabstandMin = sharedMainWindow.mainViewModel.SelectedAnchor.Av_smin;

            double achsabstandMinIntern = achsabstandMin;

            // In intern mode the failing threshold drops to Av_d0. Spacings between d0 and smin
            // then only produce warnings; otherwise both thresholds are equal and every violation
            // fails.
            if (AppStatics.intern) { achsabstandMinIntern = sharedMainWindow.mainViewModel.SelectedAnchor.Av_d0; };

            for (int i = 0; i < mvm.DuebelListe.Count; i++)
            {
                // The lists are cleared first so that repeated calls do not append to old entries.
                // Achsabstaende[j] must line up with anchor j.
                mvm.DuebelListe[i].Achsabstaende.Clear();
                mvm.DuebelListe[i].ReqAchsRandrechts.Clear();
                mvm.DuebelListe[i].ReqAchsRandoben.Clear();
                mvm.DuebelListe[i].ReqAchsRandlinks.Clear();
                mvm.DuebelListe[i].ReqAchsRandunten.Clear();
                for (int j = 0; j < mvm.DuebelListe.Count; j++)
                {
                    double x_pos_1 = mvm.DuebelListe[i].MyPosition.X;
                    // Uses the X and Z coordinates as the plane of the plate.
                    double y_pos_1 = mvm.DuebelListe[i].MyPosition.Z;

                    double x_pos_2 = mvm.DuebelListe[j].MyPosition.X;
                    double y_pos_2 = mvm.DuebelListe[j].MyPosition.Z;

                    double a = y_pos_2 - y_pos_1;
                    double b = x_pos_2 - x_pos_1;
                    // Distance between anchors i and j; for i == j it is 0. Example: (0,0) and
                    // (30,40) give 50.
                    double Achsabstand = Math.Sqrt(a * a + b * b);

                    mvm.DuebelListe[i].Achsabstaende.Add(Achsabstand);
                    // The edge requirement lists are reset to zeros, one per anchor, so they keep
                    // the same length as Achsabstaende.
                    mvm.DuebelListe[i].ReqAchsRandlinks.Add(0);
                    mvm.DuebelListe[i].ReqAchsRandrechts.Add(0);
                    mvm.DuebelListe[i].ReqAchsRandoben.Add(0);
                    mvm.DuebelListe[i].ReqAchsRandunten.Add(0);
                }
            }


            for (int i = 0; i < mvm.DuebelListe.Count; i++)
            {
                // Starting at i + 1 checks each pair once and skips the zero self-distance.
                for (int j = i + 1; j < mvm.DuebelListe.Count; j++)
                {
                    // Example: smin 80, intern with d0 14, distance 50. This adds the code-10
                    // messages to MeldungenListeAbt and FehlerListe, and correct stays true.
                    // Outside intern mode the same distance fails.
                    if (mvm.DuebelListe[i].Achsabstaende[j] < achsabstandMin)
                    {
                        mvm.StatusAchsabstand = 2;
                        string duebelPaar = mvm.DuebelListe[i].DuebelNummer + ", " +
                            mvm.DuebelListe[j].DuebelNummer;

                        if (mvm.DuebelListe[i].Achsabstaende[j] < achsabstandMinIntern)
                        {
                            sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Anker_Nr_ph::" + duebelPaar,
                                "Achsabstand_zu_klein!", "Mindestwert_mm::" + achsabstandMin));
                            correct = false;
                        }
                        else
                        {
                            sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + duebelPaar,
                                "Achsabstand_zu_klein!", "Mindestwert_mm::" + achsabstandMin));
                            sharedMainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + duebelPaar, false,
                                "Achsabstand_zu_klein!", false, "Mindestwert_mm::" + achsabstandMin));
                        }

                        // Loecher is indexed with the same i and j as DuebelListe, so both lists
                        // must hold the anchors in the same order.
                        int ax1 = ivm.SelectedAnkerGruppe.Loecher[i].AchsX;
                        int ax2 = ivm.SelectedAnkerGruppe.Loecher[j].AchsX;
                        int ay1 = ivm.SelectedAnkerGruppe.Loecher[i].AchsY;
                        int ay2 = ivm.SelectedAnkerGruppe.Loecher[j].AchsY;
                        // For the round group only the diameter field is marked.
                        if (sharedMainWindow.mainViewModel.RundeAnkergruppeVisible == Visibility.Visible)
                        {
                            sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("DurchmesserText");
                        }

                        else
                        {
                            // Marks every x-spacing field between the two holes' axis indices.
                            // Example: AchsX 1 and 3 mark Text_achs_sx2 and Text_achs_sx3; equal
                            // indices mark nothing.
                            for (int mt = Math.Min(ax1, ax2); mt < Math.Max(ax1, ax2); mt++)
                            {
                                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Text_achs_sx" + (mt + 1));
                            }
                            for (int mv = Math.Min(ay1, ay2); mv < Math.Max(ay1, ay2); mv++)
                            {
                                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Text_achs_sy" + (mv + 1));
                            }
                        }
                    }
                }
            }
            return correct;
        }
    }
}
