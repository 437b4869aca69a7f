/*
 * Validates the anchor design input and decides whether the anchor forces may be calculated.
 * checkAll runs once over the whole input: it resets status fields and message lists, runs the
 * input checks, copies the collected messages into MeldungenListe, and then either starts
 * EingabeActionLoad or hides the results. checkLoad does the same for one load case, writing into
 * that case's ErgebnisViewModel. Both share the static flag boolKraefteRechnen: any failed check
 * clears it, which also clears the calculation status and zeroes the stored anchor forces of the
 * selected action. setHintMindestabstaende then rebuilds the minimum-dimension tooltip texts from
 * the selected anchor and plate.
 */
using SharedLib.Backend;
using SharedLib.Models;
using SharedLib.ViewModels;
using System;
using System.Linq;
using System.Windows;

namespace SharedLib.Calculation
{
    public abstract partial class Kontrolle
    {
        /// <summary>
        /// status becomes the calculation status of the selected action, while boolKraefteRechnen
        /// decides whether the forces are computed at all; some checks clear only one of them, and
        /// a cleared boolKraefteRechnen later also forces status to false.
        /// </summary>
        public static void checkAll(object parameter)
        {
            bool status = true;

            // Reset to true here so that only the checks below can block the force calculation in
            // this run.
            boolKraefteRechnen = true;

            sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Clear();

            // All five distance and plate status indicators start at 1 before the checks run.
            mvm.StatusRandabstand = 1;
            mvm.StatusRandabstandBrand = 1;
            mvm.StatusAchsabstand = 1;
            mvm.StatusBauteildicke = 1;
            mvm.StatusAnkerplatte = 1;

            // Each flag is set below when at least one action of its category carries any tension,
            // compression or shear load; with an empty action list all four stay false.
            statLFvorhanden = false;
            seisLFvorhanden = false;
            brandLFvorhanden = false;
            fatigueLFvorhanden = false;

            // SelectedEinwirkung.Id values 0, 1, 2 and 3 set the four flags in that order; an
            // entry with no load present sets none of them.
            for (int i = 0; i < ivm.EinwirkungenListe.Count(); i++)
            {
                if (ivm.EinwirkungenListe[i].SelectedEinwirkung.Id == 0)
                {
                    if (ivm.EinwirkungenListe[i].ZuglastVorhanden == true ||
                        ivm.EinwirkungenListe[i].DrucklastVorhanden == true ||
                        ivm.EinwirkungenListe[i].QuerlastVorhanden == true)
                    {
                        statLFvorhanden = true;
                    }
                }
                if (ivm.EinwirkungenListe[i].SelectedEinwirkung.Id == 1)
                {
                    if (ivm.EinwirkungenListe[i].ZuglastVorhanden == true ||
                        ivm.EinwirkungenListe[i].DrucklastVorhanden == true ||
                        ivm.EinwirkungenListe[i].QuerlastVorhanden == true)
                    {
                        seisLFvorhanden = true;
                    }
                }
                if (ivm.EinwirkungenListe[i].SelectedEinwirkung.Id == 2)
                {
                    if (ivm.EinwirkungenListe[i].ZuglastVorhanden == true ||
                        ivm.EinwirkungenListe[i].DrucklastVorhanden == true ||
                        ivm.EinwirkungenListe[i].QuerlastVorhanden == true)
                    {
                        brandLFvorhanden = true;
                    }
                }
                if (ivm.EinwirkungenListe[i].SelectedEinwirkung.Id == 3)
                {
                    if (ivm.EinwirkungenListe[i].ZuglastVorhanden == true ||
                        ivm.EinwirkungenListe[i].DrucklastVorhanden == true ||
                        ivm.EinwirkungenListe[i].QuerlastVorhanden == true)
                    {
                        fatigueLFvorhanden = true;
                    }
                }
            }

            // Every action starts as calculable with StatusLF 0, so results from an earlier run do
            // not carry over.
            for (int i = 0; i < ivm.EinwirkungenListe.Count(); i++)
            {
                ivm.EinwirkungenListe[i].StatusBerechnung = true;
                ivm.EinwirkungenListe[i].StatusLF = 0;
            }

            try
            {
                sharedMainWindow.mainViewModel.FehlerListe.Clear();
                sharedMainWindow.mainViewModel.MeldungenListeAbt.Clear();
                ivm.SelectedEinwirkungen.StatusLF = 0;

                // The three branches exclude each other: with no anchor or no material, only that
                // one code-30 message is added and none of the detailed checks run.
                if (sharedMainWindow.mainViewModel.InputViewModel.AnkerListe.Count == 0)
                {
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30,
                        "Es_wurde_kein_Ankertyp_ausgewaehlt.",
                        "",
                        ""));
                    status = false;
                    boolKraefteRechnen = false;
                }
                else if (ivm.SelectedAnchorMaterial == null)
                {
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30,
                    "Der_gewaehlte_Werkstoff_ist_bei_diesem_Anker_nicht_verfuegbar.",
                    "",
                    ""));
                    status = false;
                    boolKraefteRechnen = false;
                }
                else
                {
                    // A stopped automatic calculation adds a message and blocks the forces, but
                    // the remaining checks still run so their messages are shown as well.
                    if (!sharedMainWindow.mainViewModel.AutoCalcChecked)
                    {
                        sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30,
                            "Die_automatische_Berechnung_ist_gestoppt.",
                            "Bitte_erst_aktivieren.",
                            ""));

                        status = false;
                        boolKraefteRechnen = false;
                    }

                    // The plate stiffness, user phi and mesh size checks run only when the stress
                    // check or the elastic plate option is chosen; only a failed plate check
                    // blocks the forces.
                    if (ivm.SpannungsnachweisChecked || ivm.ElastAPChecked)
                    {
                        if (!checkElastAnkerplatte())
                        {
                            boolKraefteRechnen = false;
                        }
                        checkUserPhi();
                        checkMeshSize();
                    }

                    if (!checkAnkeranordnung()) { boolKraefteRechnen = false; }

                    if (!checkUntergrund()) { status = false; }
                    if (!checkMontagetyp()) { status = false; }

                    if (!checkBohrlochart()) { status = false; }

                    checkVerankerungstiefe();

                    if (!checkBauteildicke()) { status = false; }
                    if (!checkAnbauteil()) { status = false; }
                    if (!checkProfil()) { status = false; }

                    if (!checkTempBereich()) { status = false; }
                    if (!checkBohrverfahren()) { status = false; }


                    // A failed service-life check blocks the forces without clearing status
                    // directly; status is cleared later in the block that zeroes the forces.
                    if (!checkNutzungsdauer()) { boolKraefteRechnen = false; }

                    bool checkAchsRand = true;

                    // Emptied before the distance checks so that entries from an earlier run do
                    // not remain.
                    sammlung.Clear();
                    // The spacing check uses the standard-group variant or the general one; either
                    // failure, or a failed edge check, sets checkAchsRand to false.
                    if (mvm.StdAnkergruppe)
                    {
                        if (!checkMindestAchsabstand_std())
                        {
                            checkAchsRand = false;
                        }
                    }
                    else
                    {
                        if (!checkMindestAchsabstand())
                        {
                            checkAchsRand = false;
                        }
                    }
                    if (!checkMindestRandabstand())
                    {
                        checkAchsRand = false;
                    }

                    // The edge-condition check runs only for anchor type 93000.
                    if (ivm.SelectedAnchorType.AnkerID == 93000)
                    {
                        checkRandkondition();
                    }

                    // TypeCalc_RandAchs picks how spacing and edge distance are checked together:
                    // 1 runs checkAchs_fuerRand then checkRand_fuerAchs, 2 runs the BZ3 pair in
                    // the other order, and only when the basic distance checks passed; any other
                    // value just carries checkAchsRand into status.
                    if (sharedMainWindow.mainViewModel.SelectedAnchor.TypeCalc_RandAchs == 1)
                    {
                        if (checkAchsRand)
                        {
                            if (!checkAchs_fuerRand()) { status = false; }
                            if (!checkRand_fuerAchs()) { status = false; }
                        }
                        else
                        {
                            status = false;
                        }

                        getMeldungen();
                    }
                    else if (sharedMainWindow.mainViewModel.SelectedAnchor.TypeCalc_RandAchs == 2)
                    {
                        if (checkAchsRand)
                        {
                            if (!checkRand_fuerAchs_BZ3()) { status = false; }
                            if (!checkAchs_fuerRand_BZ3()) { status = false; }
                        }
                        else
                        {
                            status = false;
                        }

                        getMeldungen();
                    }
                    else
                    {
                        // Only overwritten while status is still true, so an earlier failure is
                        // never reset to true.
                        if (status == true)
                        {
                            status = checkAchsRand;
                        }
                    }

                    // Proposals of the optimisation buttons from the distance checks above.
                    setRandKombi();

                    if (!checkLoecherAnkerplatte()) { boolKraefteRechnen = false; }
                    // A plate-profile conflict blocks the forces when the stress or elastic-plate
                    // option is on; otherwise it only marks the status as failed.
                    if (!checkProfilAnkerplatte())
                    {
                        if (ivm.SpannungsnachweisChecked || ivm.ElastAPChecked)
                        {
                            boolKraefteRechnen = false;
                        }
                        else
                        {
                            status = false;
                        }
                    }

                    // The error level is checked first and the warning level only if it passes; a
                    // failure at either level clears status.
                    if (checkLoecherProfil("Fehler"))
                    {
                        if (!checkLoecherProfil("Warnung"))
                        {
                            status = false;
                        }
                    }
                    else
                    {
                        status = false;
                    }

                    if (!checkAbstandsmontage())
                    {
                        status = false;
                    }

                    // Set to true when any action, not just the selected one, uses input type 1.
                    mvm.ManuelleAnkerkrafte = false;
                    for (int i = 0; i < ivm.EinwirkungenListe.Count(); i++)
                    {
                        if (ivm.EinwirkungenListe[i].SelectedTypEinwirkung.Id == 1)
                        {
                            mvm.ManuelleAnkerkrafte = true;
                        }
                    }
                }

                // MeldungenListe is rebuilt from MeldungenListeAbt only after all checks ran; if
                // an exception is thrown first, it keeps the messages of the previous run.
                sharedMainWindow.mainViewModel.MeldungenListe.Clear();
                for (int i = 0; i < sharedMainWindow.mainViewModel.MeldungenListeAbt.Count(); i++)
                {
                    sharedMainWindow.mainViewModel.MeldungenListe.Add(sharedMainWindow.mainViewModel.MeldungenListeAbt[i]);
                }
            }
            catch (Exception e)
            {
                // An exception goes to the console and blocks the force calculation, since the
                // input could not be fully checked.
                Console.WriteLine(e);
                status = false;
                boolKraefteRechnen = false;
            }

            // Zeroes the design forces of every anchor for each load case of the selected action,
            // so no stale results stay visible.
            if (boolKraefteRechnen == false)
            {
                status = false;
                for (int i = 0; i < mvm.DuebelListe.Count; i++)
                {
                    foreach (Lastfaelle item in mvm.DuebelListe[i].Lf_einwirkungenDuebel)
                    {
                        if (item.Id == ivm.SelectedEinwirkungen.Id)
                        {
                            for (int j = 0; j < item.Lastfall.Count; j++)
                            {
                                // For input type 1, Nzd is kept when the load case Id is 0 or
                                // below; in every other case it is zeroed together with the shear
                                // components.
                                if (!(ivm.SelectedEinwirkungen.SelectedTypEinwirkung.Id == 1 && item.Lastfall[j].Id <= 0))
                                {
                                    mvm.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, j).Nzd = 0;
                                }
                                mvm.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, j).Vxd = 0;
                                mvm.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, j).Vyd = 0;
                                mvm.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, j).Vresd = 0;
                            }
                        }
                    }
                }
                // Only for input type 0 are the user tension and compression loads and their x/y
                // positions also set to 0.
                if (ivm.SelectedEinwirkungen.SelectedTypEinwirkung.Id == 0)
                {
                    ivm.SelectedEinwirkungen.UserZuglast = 0;
                    ivm.SelectedEinwirkungen.UserDrucklast = 0;

                    ivm.SelectedEinwirkungen.UserZx = 0;
                    ivm.SelectedEinwirkungen.UserZy = 0;

                    ivm.SelectedEinwirkungen.UserDx = 0;
                    ivm.SelectedEinwirkungen.UserDy = 0;
                }
            }

            // Written after the zeroing block, so a blocked force calculation always reaches the
            // selected action as false.
            ivm.SelectedEinwirkungen.StatusBerechnung = status;

            // The tooltip hints are refreshed whether or not the forces are calculated.
            setHintMindestabstaende();

            if (boolKraefteRechnen == true)
            {
                // All checks allowed the force calculation, so the load action runs with the same
                // parameter that checkAll received.
                new Actions.EingabeActionLoad().Execute(parameter);
            }
            else
            {
                sharedMainWindow.mainViewModel.ErgebnisseVisible = Visibility.Collapsed;
                sharedMainWindow.mainViewModel.ErgebnisseNotVisible = Visibility.Visible;

                // Each action gets an ErgebnisViewModel if it has none, then status false,
                // StatusMax 0, text "-" and StatusLF 30, because status was already set to false
                // above.
                for (int i = 0; i < ivm.EinwirkungenListe.Count(); i++)
                {
                    if (ivm.EinwirkungenListe[i].Ergebnis == null)
                    {
                        ivm.EinwirkungenListe[i].Ergebnis = new ErgebnisViewModel();
                    }
                    ivm.EinwirkungenListe[i].StatusBerechnung = status;
                    ivm.EinwirkungenListe[i].Ergebnis.StatusMax = 0;
                    ivm.EinwirkungenListe[i].Ergebnis.StatusMaxText = "-";
                    ivm.EinwirkungenListe[i].StatusLF = 30;
                }

                // Flipped rather than set, so the property changes on every run whatever its
                // current value.
                sharedMainWindow.mainViewModel.NeuZeichnen = !sharedMainWindow.mainViewModel.NeuZeichnen;
            }
        }
        /// <summary>
        /// Adds a code-1 hint when the anchor has Property_Kap73 and the design method Id is below
        /// 2; it changes no status and returns nothing.
        /// </summary>
        public static void checkVerankerungstiefe()
        {
            if (mvm.SelectedAnchor.Property_Kap73 == true &&
                ivm.SelectedBemessungsverfahren.Id < 2)
            {
                sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(1,
                    "Befestigungen_mit_Verankerungstiefen_hef40mm_sind_auf_die_Verwendung_statisch_unbestimmter_Bauteile_unter_Innenraumbedingungen_beschraenkt.",
                    true,
                    "Die_Lastuebertragung_im_Falle_des_Ausfalls_auf_andere_Befestigungsmittel_muss_bei_der_Lastermittlung_beruecksichtigt_werden.",
                    true,
                    "Alternativ_kann_auch_das_Bemessungsverfahren_EN1992_4_Redundante_nichttragende_Systeme_gewaehlt_werden."));
            }
        }
        /// <summary>
        /// Per-load-case counterpart of checkAll: messages go into evm, and it returns
        /// boolKraefteRechnen, which is reset to true at the start; the separate result flag only
        /// ever lowers StatusBerechnung of entry lf.
        /// </summary>
        public static bool checkLoad(ref ErgebnisViewModel evm, int lf)
        {
            bool results = true;
            boolKraefteRechnen = true;

            try
            {
                // Checks like these only mark the load case as failed, while those that clear
                // boolKraefteRechnen also block the forces.
                if (!checkBetonfestigkeit(ref evm)) { results = false; }
                if (!checkVerankerungstiefe(ref evm)) { results = false; }

                if (!checkAnbauteil(ref evm)) { boolKraefteRechnen = false; }

                if (!checkLastart(ref evm)) { boolKraefteRechnen = false; }

                if (!checkAbstandsmontage(ref evm)) { results = false; }

                if (!checkDurchgangsloch(ref evm)) { results = false; }
                if (!checkAnkeranordnung(ref evm)) { results = false; }
                if (!checkAnkeranordnung642(ref evm)) { results = false; }
                if (!checkLanglochanordnung(ref evm)) { boolKraefteRechnen = false; }
                if (!checkSpaltbewehrung(ref evm)) { results = false; }

                if (!checkVerschiebung(ref evm)) { boolKraefteRechnen = false; }


                // The borehole and plate checks here add messages, but their results are not used.
                checkBohrlochart(ref evm);
                checkElastAnkerplatte(ref evm);
                if (!checkDuebelkraefte(ref evm)) { results = false; }

                if (!checkAbstandsmontageElastAP(ref evm)) { boolKraefteRechnen = false; }

                // The upper/lower load and static load checks run only for selected action Id 3
                // with an anchor that has Property_fatigue.
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3 && mvm.SelectedAnchor.Property_fatigue == true)
                {
                    if (!checkUnterOberlast(ref evm)) { boolKraefteRechnen = false; }
                    checkStatLasten(ref evm, lf);
                }

                if (!checkTorsion(ref evm)) { boolKraefteRechnen = false; }
                if (!checkBrandRand(ref evm)) { results = false; }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                results = false;
                boolKraefteRechnen = false;
            }

            // Same zeroing as in checkAll, for the selected action's load cases; Nzd is kept for
            // input type 1 when the load case Id is 0 or below.
            if (boolKraefteRechnen == false)
            {
                results = false;
                for (int i = 0; i < mvm.DuebelListe.Count; i++)
                {
                    foreach (Lastfaelle item in mvm.DuebelListe[i].Lf_einwirkungenDuebel)
                    {
                        if (item.Id != ivm.SelectedEinwirkungen.Id)
                        {
                            continue;
                        }
                        for (int j = 0; j < item.Lastfall.Count; j++)
                        {
                            var einwirkung = mvm.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, j);
                            if (ivm.SelectedEinwirkungen.SelectedTypEinwirkung.Id != 1 || item.Lastfall[j].Id > 0)
                            {
                                einwirkung.Nzd = 0;
                            }
                            einwirkung.Vxd = 0;
                            einwirkung.Vyd = 0;
                            einwirkung.Vresd = 0;
                        }
                    }
                    // Inside the anchor loop, so the user loads are reset once per anchor, and not
                    // at all when DuebelListe is empty.
                    if (ivm.SelectedEinwirkungen.SelectedTypEinwirkung.Id == 0)
                    {
                        ivm.SelectedEinwirkungen.UserZuglast = 0;
                        ivm.SelectedEinwirkungen.UserDrucklast = 0;

                        ivm.SelectedEinwirkungen.UserZx = 0;
                        ivm.SelectedEinwirkungen.UserZy = 0;

                        ivm.SelectedEinwirkungen.UserDx = 0;
                        ivm.SelectedEinwirkungen.UserDy = 0;
                    }
                }
            }

            // A passing load case leaves StatusBerechnung unchanged, so an earlier false value
            // stays; only checkAll sets it back to true.
            if (!results)
            {
                ivm.EinwirkungenListe[lf].StatusBerechnung = results;
            }

            return boolKraefteRechnen;
        }
        /// <summary>
        /// Input type 1 always adds a code-1 note that only tension can be entered manually;
        /// without the elastic plate, a code-30 message is added too and false is returned.
        /// </summary>
        private static bool checkDuebelkraefte(ref ErgebnisViewModel evm)
        {
            bool status = true;

            if (ivm.SelectedEinwirkungen.SelectedTypEinwirkung.Id == 1)
            {
                evm.MeldungenListe.Add(new Meldungen(1,
                    "Es_ist_nur_die_manuelle_Eingabe_von_Zugkraeften_moeglich_Querkraefte_werden_immer_automatisch_berechnet.",
                    "",
                    ""));

            }

            if (ivm.SelectedEinwirkungen.SelectedTypEinwirkung.Id == 1 && ivm.ElastAPChecked == false)
            {
                status = false;
                evm.MeldungenListe.Add(new Meldungen(30,
                    "Die_manuelle_Eingabe_von_Ankerkraeften_ist_nur_bei_einer_elastischen_Ankerplatte_moeglich.",
                    "",
                    ""));
            }

            return status;
        }
        /// <summary>
        /// Adds a code-1 note for manual forces with tension on an elastic plate; status is never
        /// changed, so the result is true in every case.
        /// </summary>
        private static bool checkSpannungsnachweis(ref ErgebnisViewModel evm)
        {
            bool status = true;

            if (ivm.SelectedEinwirkungen.ZuglastVorhanden == true &&
                ivm.SelectedEinwirkungen.SelectedTypEinwirkung.Id == 1 &&
                ivm.ElastAPChecked == true)
            {
                evm.MeldungenListe.Add(new Meldungen(1,
                    "Ein_Spannungnachweis_ist_bei_einer_manuellen_Eingabe_der_Ankerkraefte_nicht_moeglich.",
                    "",
                    ""));

            }

            return status;
        }
        /// <summary>
        /// Builds the "[txt]...[/txt]" tooltip strings that show minimum thickness, plate
        /// thickness, circle diameter, edge distances and plate length for the selected anchor and
        /// plate.
        /// </summary>
        private static void setHintMindestabstaende()
        {
            mvm.DickehTextTT = "[txt]Mindestbauteildicke_ph_mm:: " + sharedMainWindow.mainViewModel.SelectedAnchor.Av_hmin.ToString("0") + "[/txt]";

            // Each spacing list gets one empty tooltip per entry in ivm.Achsabstaende_sx and _sy,
            // so the tooltip lists always match the spacing counts.
            sharedMainWindow.mainViewModel.Achsabstaende_sxTT.Clear();
            sharedMainWindow.mainViewModel.Achsabstaende_syTT.Clear();
            for (int i = 0; i < ivm.Achsabstaende_sx.Count; i++)
            {
                sharedMainWindow.mainViewModel.Achsabstaende_sxTT.Add("");
            }
            for (int i = 0; i < ivm.Achsabstaende_sy.Count; i++)
            {
                sharedMainWindow.mainViewModel.Achsabstaende_syTT.Add("");
            }

            // Priority is the reduced minimum fixture thickness, then the normal minimum, and a
            // fixed 3 mm when neither is above 0.
            if (sharedMainWindow.mainViewModel.SelectedAnchor.Av_tfixminred > 0)
            {
                mvm.DimtTextTT = "[txt]Mindestanbauteildicke_ph_mm:: " + sharedMainWindow.mainViewModel.SelectedAnchor.Av_tfixminred.ToString("0") + "[/txt]";
            }
            else if (sharedMainWindow.mainViewModel.SelectedAnchor.Av_tfixmin > 0)
            {
                mvm.DimtTextTT = "[txt]Mindestanbauteildicke_ph_mm:: " + sharedMainWindow.mainViewModel.SelectedAnchor.Av_tfixmin.ToString("0") + "[/txt]";
            }
            else
            {
                mvm.DimtTextTT = "[txt]Mindestanbauteildicke_ph_mm:: " + (3).ToString("0") + "[/txt]";
            }

            // Visibility.Visible has the value 0, so this runs only while the circular-group input
            // is shown.
            if ((byte)sharedMainWindow.mainViewModel.RundeAnkergruppeVisible == 0)   // rund - Ankergruppe
            {
                // Adjacent anchors on a circle of diameter D are D·sin(π/n) apart, so D = smin /
                // sin(π/n); for smin 50 and 4 anchors, 50 / 0.7071 ≈ 70.7 before roundUp.
                double div = roundUp(sharedMainWindow.mainViewModel.SelectedAnchor.Av_smin / Math.Sin(Math.PI / sharedMainWindow.mainViewModel.InputViewModel.AnzAnker), 1);
                mvm.DurchmesserTextTT = "[txt]Minimaler_Durchmesser_ph_mm:: " + div.ToString("0") + "[/txt]";
            }

            setHintMindestachsabstaende();

            // Starts from the anchor's minimum edge distance; for types 21000 and 22000 it is
            // replaced by getRandabstand(0) when getFlaeche_Aspef(0, d1) falls below the required
            // value.
            var d1 = sharedMainWindow.mainViewModel.SelectedAnchor.Av_cmin;
            if (ivm.SelectedAnchorType.AnkerID == 21000 ||
                ivm.SelectedAnchorType.AnkerID == 22000)
            {
                var currentRandPRAB_ASPEF = getFlaeche_Aspef(0, d1);
                var goal_Av_Apr_req = sharedMainWindow.mainViewModel.SelectedAnchor.Av_Apr_req_g;
                // Concrete state Id 1 uses Av_Apr_req_u, and every other state uses Av_Apr_req_g.
                if (ivm.SelectedBetonZustand.Id == 1)
                    goal_Av_Apr_req = sharedMainWindow.mainViewModel.SelectedAnchor.Av_Apr_req_u;
                if (currentRandPRAB_ASPEF < goal_Av_Apr_req)
                    d1 = getRandabstand(0);
            }

            // All four edges show the same minimum edge distance.
            mvm.RandCyMinusTextTT = "[txt]Minimaler_Randabstand_ph_mm:: " + d1.ToString("0") + "[/txt]";
            mvm.RandCxMinusTextTT = "[txt]Minimaler_Randabstand_ph_mm:: " + d1.ToString("0") + "[/txt]";
            mvm.RandCyPlusTextTT = "[txt]Minimaler_Randabstand_ph_mm:: " + d1.ToString("0") + "[/txt]";
            mvm.RandCxPlusTextTT = "[txt]Minimaler_Randabstand_ph_mm:: " + d1.ToString("0") + "[/txt]";

            // Plate Ids with their own minimum-length routine are handled here; any other plate
            // clears all six length and dimension hints.
            if (ivm.SelectedAnkerPlatte.Id == 10000)
            {
                setMindestPlattenlaenge();
            }
            else if (ivm.SelectedAnkerPlatte.Id == 20000)
            {
                setMindestPlattenlaenge_20000();
            }
            else if (ivm.SelectedAnkerPlatte.Id == 40000)
            {
                setMindestPlattenlaenge_40000();
            }
            else if (ivm.SelectedAnkerPlatte.Id == 41000)
            {
                setMindestPlattenlaenge_41000();
            }
            else if (ivm.SelectedAnkerPlatte.Id == 42000)
            {
                setMindestPlattenlaenge_42000();
            }
            else if (ivm.SelectedAnkerPlatte.Id == 43000)
            {
                setMindestPlattenlaenge_43000();
            }
            else if (ivm.SelectedAnkerPlatte.Id == 50000)
            {
                setMindestPlattenlaenge_50000();
            }
            else if (ivm.SelectedAnkerPlatte.Id == 60000)
            {
                setMindestPlattenlaenge_60000();
            }
            else
            {
                mvm.Rand_lxNegTextTT = "";
                mvm.Rand_lxPosTextTT = "";
                mvm.Rand_lyPosTextTT = "";
                mvm.Rand_lyNegTextTT = "";
                mvm.DimxTextTT = "";
                mvm.DimyTextTT = "";
            }
        }
    }
}
