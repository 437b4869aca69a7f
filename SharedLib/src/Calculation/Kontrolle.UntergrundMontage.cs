/*
 * Checks whether the chosen anchor suits the chosen substrate, concrete strength, installation,
 * drill hole, anchorage depth, member thickness and fixture hole. Each check is a private static
 * method that reads the input view model `ivm` and `sharedMainWindow.mainViewModel`. Each one
 * writes its findings as `Backend.Meldungen` entries, either into the main view model's
 * `MeldungenListeAbt` or into the `MeldungenListe` of the result view model it is given. Most
 * methods return false once any finding of code 30 is added, and every code-30 finding in the file
 * is paired with `ok = false`. Code 1 findings are notes that never change the result. The checks
 * share no state of their own, so the order in which they are called only affects the order in
 * which messages appear in the lists.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using PdfSharpCore.Drawing;
using SharedLib.Backend;

namespace SharedLib.Calculation;

public abstract partial class Kontrolle
{
    #region Privat
    /// <summary>
    /// Validates the anchor against the design method, the concrete condition and steel fibres,
    /// writing to `MeldungenListeAbt`. If `Property_diameterEinzel` is false, the size only passes
    /// under a design method Id of 2 or more. Otherwise the `SelectedBetonZustand` branch runs an
    /// else-if chain in which only the first matching condition reports. The fibre check at the end
    /// runs regardless of earlier results.
    /// </summary>
    private static bool checkUntergrund()
    {
        bool ok = true;
        if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_diameterEinzel == false)
        {
            // Design method Ids 0 and 1 fail here, while Id 2 and above are accepted for this
            // size.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id < 2) //normal
            {
                sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Backend.Meldungen(30, "Die_gewaehlte_Ankergroesse_hat_nur_eine_Bewertung_als_Verankerung_fuer_redundante_nichttragende_Systeme.", "Bitte_waehlen_Sie_das_Bemessungsverfahren_EN_1992-4_Redundante_nichttragende_System_aus.", ""));
                ok = false;
            }
        }
        else
        {
            // Within this branch the else-if order matters. The special anchor type is tested
            // first, then `Property_crackedConcrete`, then `Property_mehrfach`, then
            // `Property_steelMehrfach`. Only the first matching branch reports.
            if (ivm.SelectedBetonZustand.Id == 0)
            {

                // Applies only to anchor type 123000 without the cracked-concrete property. Any
                // other type without that property falls through to the `Property_mehrfach` test
                // at 43.
                if (ivm.SelectedAnchorType.AnkerID == 123000 && sharedMainWindow.mainViewModel.SelectedAnchor.Property_crackedConcrete == false)
                {
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Backend.Meldungen(30, "Die_ausgewählte_Ankergroesse_ist_nur_fuer_Verankerungen_in_ungerissenem_Beton_geeignet.", "", ""));
                    ok = false;
                }
                else if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_crackedConcrete == true)
                {
                    // Anchors with the cracked-concrete property fail only when combined with
                    // design method 2 and an hef of at least 40. For example, hef 40 with method 2
                    // fails, while hef 35 with method 2 passes.
                    if (sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef >= 40 && sharedMainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id == 2)
                    {
                        sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Backend.Meldungen(30, "Die_gewaehlte_Ankergroesse_hat_eine_Bewertung_fuer_gerissenen_Beton_und_kann_daher_als_Einzelduebel_nach_EN1992-4_bemessen_werden.", "", ""));
                        ok = false;
                    }
                }
                else if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_mehrfach == false)
                {
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Backend.Meldungen(30, "Der_ausgewaehlte_Ankertyp_ist_nur_fuer_die_Verankerung_in_ungerissenem_Beton_geeignet.", "", ""));
                    ok = false;
                }
                else if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_steelMehrfach)
                {
                    // Reached only when `Property_mehrfach` and `Property_steelMehrfach` are both
                    // true. The size flag is tested first, and the design method is checked only
                    // when the size flag is set.
                    if (!sharedMainWindow.mainViewModel.SelectedAnchor.Property_sizeMehrfach)
                    {
                        sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Backend.Meldungen(30, "Die_ausgewählte_Ankergroesse_ist_nur_fuer_Verankerungen_in_ungerissenem_Beton_geeignet.", "", ""));
                        ok = false;
                    }
                    else if (!(sharedMainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id >= 2))
                    {
                        sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Backend.Meldungen(30, "Der_gewaehlte_Anker_ist_in_gerissenem_Beton_nur_als_Verankerung_fuer_redundante_nichttragende_Systeme_geeignet. ", "Bitte_waehlen_Sie_das_Bemessungsverfahren_EN_1992-4_Redundante_nichttragende_System_aus.", ""));
                        ok = false;
                    }
                }
                else
                {
                    // Reached when `Property_mehrfach` is true but `Property_steelMehrfach` is
                    // false, so the steel message is always added. A second, size-related message
                    // is added on top of it when `Property_sizeMehrfach` is also false.
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Backend.Meldungen(30, "Die_ausgewaehlte_Stahlsorte_oder_Stahlfestigkeit_ist_nur_fuer_Verankerungen_in_ungerissenem_Beton_geeignet.", "", ""));
                    ok = false;
                    if (!sharedMainWindow.mainViewModel.SelectedAnchor.Property_sizeMehrfach)
                    {
                        sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Backend.Meldungen(30, "Die_ausgewählte_Ankergroesse_ist_nur_fuer_Verankerungen_in_ungerissenem_Beton_geeignet.", "", ""));
                        ok = false;
                    }
                }
            }
            else
            {
                // For any `SelectedBetonZustand` other than Id 0, only the combination of hef ≥ 40
                // and design method 2 is reported. The same combination is reported at 36.
                if (sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef >= 40 && sharedMainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id == 2)
                {
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Backend.Meldungen(30, "In_ungerissenem_Beton_kann_die_gewaehlte_Ankergroesse_als_Einzelduebel_nach_EN1992-4_bemessen_werden.", "", ""));
                    ok = false;
                }
            }
        }

        // The two code-1 notes for design method 2 depend on `ok` as it stands at this point,
        // before the fibre check below. A later fibre failure therefore still leaves both notes in
        // the list.
        if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id == 2)
        {
            if (ok)
            {
                sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Backend.Meldungen(1, "mind_n1_Befestigungspunkte", false, "", false, ""));
                sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Backend.Meldungen(1, "Die_Grenzwerte_fuer_redundante_nichttragende_Systeme_koennen_in_den_entsprechenden_nationalen_Anhaengen_abweichen.", false, "", false, ""));
            }
        }

        // Fibre selection Id 1 requires an anchor marked `Property_withFibres`. The check is
        // independent of all the branches above.
        if (sharedMainWindow.mainViewModel.InputViewModel.SelectedFasern.Id == 1 && sharedMainWindow.mainViewModel.SelectedAnchor.Property_withFibres == false)
        {
            sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Backend.Meldungen(30, "Der_Nachweis_in_Stahlfaserbeton_ist_nur_mit_den_entsprechend_gekennzeichneten_Produkten_moeglich.", "Der_Produktfilter_kann_Sie_bei_der_Auswahl_unterstuetzen.", ""));
            ok = false;
        }


        return ok;
    }


    /// <summary>
    /// Checks `ivm.Fck` against the anchor's approved range and against three further strength
    /// limits. The four tests are independent, so one input can add several messages to
    /// `evm.MeldungenListe`. The method only adds to the list and never replaces `evm`.
    /// </summary>
    private static bool checkBetonfestigkeit(ref ViewModels.ErgebnisViewModel evm)
    {
        bool ok = true;
        // Both bounds come from the selected anchor. The message carries them as "key::value"
        // suffixes, for example "fck_cyl_min::20" and "fck_cyl_max::50" when the bounds are 20 and
        // 50.
        if ((ivm.Fck < sharedMainWindow.mainViewModel.SelectedAnchor.Av_fckMin) || (ivm.Fck > sharedMainWindow.mainViewModel.SelectedAnchor.Av_fckMax))
        {
            string fckMin = sharedMainWindow.mainViewModel.SelectedAnchor.Av_fckMin.ToString();
            string fckMax = sharedMainWindow.mainViewModel.SelectedAnchor.Av_fckMax.ToString();
            evm.MeldungenListe.Add(new Backend.Meldungen(30, "Die_gewaehlte_Betonfestigkeit_ist_nicht_durch_die_Bewertung_des_gewaehlten_Ankers_abgedeckt.", "fck_cyl_min::" + fckMin, "fck_cyl_max::" + fckMax));
            ok = false;
        }

        // An Fck below 20 fails only with action Id 2. For example, Fck 16 with any other action
        // Id passes this test.
        if ((ivm.Fck < 20) && (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2))
        {
            evm.MeldungenListe.Add(new Backend.Meldungen(30, "Der_Nachweis_unter_Brandbeanspruchung_ist_nur_in_Beton_ab_einer_Festigkeit_fck_20Nmm2_moeglich.", "", ""));
            ok = false;
        }

        // With fibres Id 1 the upper limit is 50. Fck 50 passes and Fck 55 fails.
        if ((ivm.Fck > 50) && (ivm.SelectedFasern.Id == 1))
        {
            evm.MeldungenListe.Add(new Backend.Meldungen(30, "Der_Nachweis_in_Stahlfaserbeton_ist_nur_in_Beton_bis_zu_einer_Festigkeit_fck_50Nmm2_moeglich.", "", ""));
            ok = false;
        }

        // Above Fck 50 with drilling method Id 2, the anchor types 91000 and 92000 fail regardless
        // of concrete condition. Every other type fails only when the concrete condition is Id 0.
        if ((ivm.Fck > 50) && (ivm.SelectedBohrverfahren.Id == 2)) // Diamantbohren
        {
            if ((ivm.SelectedAnchorType.AnkerID == 91000) || (ivm.SelectedAnchorType.AnkerID == 92000))//VM und VMZ
            {
                evm.MeldungenListe.Add(new Backend.Meldungen(30, "Das_Diamantbohrverfahren_ist_fuer_den_gewaehlten_Anker_nur_bis_zu_einer_Festigkeit_fck_50Nmm2_zugelassen.", "", ""));
                ok = false;
            }
            else
            {
                if (ivm.SelectedBetonZustand.Id == 0)
                {
                    evm.MeldungenListe.Add(new Backend.Meldungen(30, "Das_Diamantbohrverfahren_ist_in_gerissenem_Beton_nur_bis_zu_einer_Festigkeit_fck_50Nmm2_zugelassen.", "", ""));
                    ok = false;
                }
            }
        }

        return ok;
    }

    /// <summary>
    /// Reports a missing displacement only for the combination of action Id 1, performance category
    /// Id 2 and displacement option Id 1. It fails when either displacement value tests equal to
    /// zero.
    /// </summary>
    private static bool checkVerschiebung(ref ViewModels.ErgebnisViewModel evm)
    {
        bool ok = true;
        if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1 && ivm.SelectedSeismLeistungskat.Id == 2 && ivm.SelectedSeismVerschiebung.Id == 1)  // Seismik,  Performance Category C, keine Verschiebung
        {
            if (ivm.DeltaNText.Equals(0) || ivm.DeltaVText.Equals(0))
            {
                evm.MeldungenListe.Add(new Backend.Meldungen(30, "Ohne_Verschiebung_unter_seismischer_Belastung_findet_keine_Lastübertragung_auf_den_Anker_statt.", false, "", false, ""));
                ok = false;
            }
        }

        return ok;
    }

    /// <summary>
    /// Checks the selected hef only for anchors with variable anchorage depth. Fixed-depth anchors
    /// always pass.
    /// </summary>
    private static bool checkVerankerungstiefe(ref ViewModels.ErgebnisViewModel evm)
    {
        bool ok = true;
        if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_variableAnchorageDepth)
        {
            // Action Id 1 uses `Av_hefMinEQ` as the lower bound in place of `Av_hefMin`, while
            // `Av_hefMax` stays the upper bound in both cases.
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1)
            {
                if (sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef < sharedMainWindow.mainViewModel.SelectedAnchor.Av_hefMinEQ || sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef > sharedMainWindow.mainViewModel.SelectedAnchor.Av_hefMax)
                {
                    string hefmin = "" + sharedMainWindow.mainViewModel.SelectedAnchor.Av_hefMinEQ;
                    string hefmax = "" + sharedMainWindow.mainViewModel.SelectedAnchor.Av_hefMax;
                    // The range is embedded between numbered markers. With hefMinEQ 70 and hefMax
                    // 200 the second text becomes "hefmin_hefmax[1]70[/1][2]200[/2]".
                    evm.MeldungenListe.Add(new Backend.Meldungen(30, "Zulaessiger_Bereich_der_Verankerungstiefe", "hefmin_hefmax[1]" + hefmin + "[/1][2]" + hefmax + "[/2]", ""));
                    ok = false;
                }
            }
            else if (sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef < sharedMainWindow.mainViewModel.SelectedAnchor.Av_hefMin || sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef > sharedMainWindow.mainViewModel.SelectedAnchor.Av_hefMax)
            {
                string hefmin = "" + sharedMainWindow.mainViewModel.SelectedAnchor.Av_hefMin;
                string hefmax = "" + sharedMainWindow.mainViewModel.SelectedAnchor.Av_hefMax;
                evm.MeldungenListe.Add(new Backend.Meldungen(30, "Zulaessiger_Bereich_der_Verankerungstiefe", "hefmin_hefmax[1]" + hefmin + "[/1][2]" + hefmax + "[/2]", ""));
                ok = false;
            }
        }
        return ok;
    }

    /// <summary>
    /// Compares the member thickness `ivm.DickehText` with the anchor's minimum thickness values.
    /// It also sets `StatusBauteildicke` and marks the thickness field in red when the thickness is
    /// too small.
    /// </summary>
    private static bool checkBauteildicke()
    {
        bool ok = true;
        // The status is reset to 1 on every call, so a value of 2 left from an earlier run is
        // cleared once the thickness is sufficient.
        sharedMainWindow.mainViewModel.StatusBauteildicke = 1;

        if (ivm.DickehText < sharedMainWindow.mainViewModel.SelectedAnchor.Av_hmin)
        {
            string hmin = "" + sharedMainWindow.mainViewModel.SelectedAnchor.Av_hmin;
            // The field name string is added for red marking. The list may receive the same name
            // again on repeated calls, because nothing here removes it.
            sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("DickehText");
            sharedMainWindow.mainViewModel.StatusBauteildicke = 2;

            // When the thickness is below `Av_hmin`, the following else-if chain decides whether
            // this is a failure. A manual split reinforcement choice (Id 1) fails outright.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedSpaltbewehrung.Id == 1) //manuel
            {
                sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Backend.Meldungen(30, "Die_Bauteildicke_ist_nicht_ausreichend!", "Mindestwert_mm::" + hmin, ""));
                ok = false;
            }
            else if ((sharedMainWindow.mainViewModel.SelectedAnchor.Av_h0 > 0 && sharedMainWindow.mainViewModel.SelectedAnchor.Av_h0 > ivm.DickehText) || (sharedMainWindow.mainViewModel.SelectedAnchor.Av_h1 > 0 && sharedMainWindow.mainViewModel.SelectedAnchor.Av_h1 > ivm.DickehText))
            {
                sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Backend.Meldungen(30, "Die_Bauteildicke_ist_nicht_ausreichend!", "Mindestwert_mm::" + hmin, ""));
                ok = false;
            }
            else if ((sharedMainWindow.mainViewModel.InputViewModel.HefOptimiertChecked == true) && (sharedMainWindow.mainViewModel.SelectedAnchor.Property_variableAnchorageDepth == true))
            {
                sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Backend.Meldungen(30, "Die_Bauteildicke_ist_nicht_ausreichend!", "Mindestwert_mm::" + hmin, ""));
                ok = false;
            }
            else
            {
                // In every other case the shortfall is reported with code 10 to both
                // `MeldungenListeAbt` and `FehlerListe`, but `ok` stays true.
                sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Backend.Meldungen(10, "Die_Bauteildicke_ist_nicht_ausreichend!", "Mindestwert_mm::" + hmin, ""));
                sharedMainWindow.mainViewModel.FehlerListe.Add(new Backend.Meldungen(10, "Die_Bauteildicke_ist_nicht_ausreichend!", false, "Mindestwert_mm::" + hmin, true, ""));
            }
        }


        // This is a separate code-1 note about drill-through on the back face. It applies only
        // when `Av_hminR` is set (greater than zero). It uses a whole-number format, so 99.6
        // prints as "< 100".
        if ((sharedMainWindow.mainViewModel.SelectedAnchor.Av_hminR > 0) && (ivm.DickehText < sharedMainWindow.mainViewModel.SelectedAnchor.Av_hminR))
        {
            string hRmin = "< " + sharedMainWindow.mainViewModel.SelectedAnchor.Av_hminR.ToString("0");
            sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Backend.Meldungen(1, "Bauteildicke_ph_mm::" + hRmin, "Die_Rueckseite_des_Betonbauteils_muss_auf_Durchbruch_des_Bohrloches_ueberprueft_werden.", ""));
        }

        return ok;
    }

    /// <summary>
    /// Matches the selected installation type (`SelectedMontageart`) against the anchor's
    /// `Av_Montage`. Installation type Id 0 fails for `Av_Montage` 1. Every other installation type
    /// fails for `Av_Montage` 2, or for anchor type 93000 when `AbstandsmontageSelectedItem.ID` is
    /// above zero.
    /// </summary>
    private static bool checkMontagetyp()
    {
        bool ok = true;
        if (ivm.SelectedMontageart.Id == 0)
        {
            if (sharedMainWindow.mainViewModel.SelectedAnchor.Av_Montage == 1)
            {
                // The anchor type only chooses the wording of the message. Both branches fail the
                // check.
                if ((ivm.SelectedAnchorType.AnkerID == 91000) || (ivm.SelectedAnchorType.AnkerID == 92000)) //VM oder VMZ
                {
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Backend.Meldungen(30, "Der_ausgewaehlte_Durchmesser_kann_nur_in_der_Vorsteckmontage_installiert_werden.", "Die_Montageart_kann_unter_Verankerungsgrund_Montagebedingungen_geaendert_werden.", ""));
                }
                else
                {
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Backend.Meldungen(30, "Der_ausgewaehlte_Duebel_kann_nur_in_der_Vorsteckmontage_installiert_werden.", "Die_Montageart_kann_unter_Verankerungsgrund_Montagebedingungen_geaendert_werden.", ""));
                }
                ok = false;
            }
        }
        else
        {
            if (sharedMainWindow.mainViewModel.SelectedAnchor.Av_Montage == 2)
            {
                sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Backend.Meldungen(30, "Der_ausgewaehlte_Duebel_kann_nur_in_der_Durchsteckmontage_installiert_werden.", "Die_Montageart_kann_unter_Verankerungsgrund_Montagebedingungen_geaendert_werden.", ""));
                ok = false;
            }
            else if ((ivm.AbstandsmontageSelectedItem.ID > 0) && (ivm.SelectedAnchorType.AnkerID == 93000))
            {
                sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Backend.Meldungen(30, "Abstandsmontage_ist_bei_diesem_Anker_nur_in_der_Durchsteckmontage_zugelassen.", "Die_Montageart_kann_unter_Verankerungsgrund_Montagebedingungen_geaendert_werden.", ""));
                ok = false;
            }
        }

        return ok;
    }

    /// <summary>
    /// Checks the drill hole condition. Hole type Id 2 fails for anchors without
    /// `Property_wassergefuellteBohrloecher`. Any hole type above zero adds a material note. The
    /// two tests are independent, so Id 2 can produce both a failure and the note.
    /// </summary>
    private static bool checkBohrlochart()
    {
        bool ok = true;
        if (ivm.SelectedBohrlochart.Id == 2)
        {
            if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_wassergefuellteBohrloecher == false)
            {
                // The anchor type only chooses which message text is shown. `ok` is set to false
                // after the chain in every case.
                if (ivm.SelectedAnchorType.AnkerID == 91000 || ivm.SelectedAnchorType.AnkerID == 92000)//VM und VMZ
                {
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Backend.Meldungen(30, "VMZ_mit_einem_erforderlichen_Bohrerdurchmesser_do_kleinergleich_12mm_duerfen_nur_im_trockenen_oder_nassen_Beton_gesetzt_werden_nicht_in_wassergefuellten_Bohrloechern.", "", ""));
                }
                else if ((ivm.SelectedAnchorType.AnkerID == 111000) || (ivm.SelectedAnchorType.AnkerID == 112000) || (ivm.SelectedAnchorType.AnkerID == 113000))
                {
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Backend.Meldungen(30, "Der_gewaehlte_Anker_darf_mit_einem_erforderlichen_Bohrerdurchmesser_do_groessergleich_22mm_nur_im_trockenen_oder_nassen_Beton_gesetzt_werden_nicht_in_wassergefuellten_Bohrloechern.", "", ""));
                }
                else
                {
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Backend.Meldungen(30, "Der_gewaehlte_Anker_darf_nicht_in_wassergefuellten_Bohrloechern_gesetzt_werden.", "", ""));
                }
                ok = false;
            }
        }

        if (ivm.SelectedBohrlochart.Id > 0)
        {
            // Material IDs below 400 get a code-1 recommendation only. The result is not affected.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID < 400)
            {
                sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Backend.Meldungen(1, "In_feuchten_oder_wassergefuellten_Bohrloechern_wird_der_Einsatz_von_EdelstahlAnkern_empfohlen.", "", ""));
            }
        }

        return ok;
    }


    /// <summary>
    /// For the load case at index `lf`, searches all load cases for one with action Id 0 whose
    /// values cover the extremes of case `lf`. If none is found, a code-1 note is added. The method
    /// returns nothing and adds nothing when case `lf` has no tension, compression or shear load.
    /// </summary>
    private static void checkStatLasten(ref ViewModels.ErgebnisViewModel evm, int lf)
    {
        //prüfung ob ein statisch-quasistatischer Lastfall vorhanden der die Max-Werte des ermüdungsrelevanten Lastfalls abdeckt.
        bool ok = true;
        if (ivm.EinwirkungenListe[lf].ZuglastVorhanden || ivm.EinwirkungenListe[lf].DrucklastVorhanden || ivm.EinwirkungenListe[lf].QuerlastVorhanden)
        {
            for (int i = 0; i < ivm.EinwirkungenListe.Count; i++)
            {
                // `ok` is reset for each candidate and the loop stops at the first candidate that
                // covers all components. After the loop, `ok` reflects the last candidate
                // examined. A candidate whose action Id is not 0, which can include `lf` itself,
                // never qualifies.
                ok = true;
                if (ivm.EinwirkungenListe[i].SelectedEinwirkung.Id == 0) //statisch quasistatisch
                {
                    // Each component keeps whichever of its max and min has the larger magnitude,
                    // and on a tie the max wins. For example, NzdMax 5 and NzdMin -8 give nzd =
                    // -8.
                    double nzd = Math.Abs(ivm.EinwirkungenListe[lf].NzdMax) >= Math.Abs(ivm.EinwirkungenListe[lf].NzdMin) ? ivm.EinwirkungenListe[lf].NzdMax : ivm.EinwirkungenListe[lf].NzdMin;
                    double mzd = Math.Abs(ivm.EinwirkungenListe[lf].MzdMax) >= Math.Abs(ivm.EinwirkungenListe[lf].MzdMin) ? ivm.EinwirkungenListe[lf].MzdMax : ivm.EinwirkungenListe[lf].MzdMin;
                    double vxd = Math.Abs(ivm.EinwirkungenListe[lf].VxdMax) >= Math.Abs(ivm.EinwirkungenListe[lf].VxdMin) ? ivm.EinwirkungenListe[lf].VxdMax : ivm.EinwirkungenListe[lf].VxdMin;
                    double vyd = Math.Abs(ivm.EinwirkungenListe[lf].VydMax) >= Math.Abs(ivm.EinwirkungenListe[lf].VydMin) ? ivm.EinwirkungenListe[lf].VydMax : ivm.EinwirkungenListe[lf].VydMin;
                    double mxd = Math.Abs(ivm.EinwirkungenListe[lf].MxdMax) >= Math.Abs(ivm.EinwirkungenListe[lf].MxdMin) ? ivm.EinwirkungenListe[lf].MxdMax : ivm.EinwirkungenListe[lf].MxdMin;
                    double myd = Math.Abs(ivm.EinwirkungenListe[lf].MydMax) >= Math.Abs(ivm.EinwirkungenListe[lf].MydMin) ? ivm.EinwirkungenListe[lf].MydMax : ivm.EinwirkungenListe[lf].MydMin;

                    // The sign of the governing value picks which bound must be covered. With nzd
                    // = -8, a candidate Nzd of -10 covers it because -8 < -10 is false. A
                    // candidate Nzd of -6 does not, because -8 < -6 is true. A governing value of
                    // exactly zero skips both tests for that component.
                    if (nzd < 0 && ivm.EinwirkungenListe[lf].NzdMin < ivm.EinwirkungenListe[i].Nzd)
                    {
                        ok = false;
                    }
                    if (nzd > 0 && ivm.EinwirkungenListe[lf].NzdMax > ivm.EinwirkungenListe[i].Nzd)
                    {
                        ok = false;
                    }
                    if (mzd < 0 && ivm.EinwirkungenListe[lf].MzdMin < ivm.EinwirkungenListe[i].Mzd)
                    {
                        ok = false;
                    }
                    if (mzd > 0 && ivm.EinwirkungenListe[lf].MzdMax > ivm.EinwirkungenListe[i].Mzd)
                    {
                        ok = false;
                    }
                    if (vxd < 0 && ivm.EinwirkungenListe[lf].VxdMin < ivm.EinwirkungenListe[i].Vxd)
                    {
                        ok = false;
                    }
                    if (vxd > 0 && ivm.EinwirkungenListe[lf].VxdMax > ivm.EinwirkungenListe[i].Vxd)
                    {
                        ok = false;
                    }
                    if (mxd < 0 && ivm.EinwirkungenListe[lf].MxdMin < ivm.EinwirkungenListe[i].Mxd)
                    {
                        ok = false;
                    }
                    if (mxd > 0 && ivm.EinwirkungenListe[lf].MxdMax > ivm.EinwirkungenListe[i].Mxd)
                    {
                        ok = false;
                    }
                    if (vyd < 0 && ivm.EinwirkungenListe[lf].VydMin < ivm.EinwirkungenListe[i].Vyd)
                    {
                        ok = false;
                    }
                    if (vyd > 0 && ivm.EinwirkungenListe[lf].VydMax > ivm.EinwirkungenListe[i].Vyd)
                    {
                        ok = false;
                    }
                    if (myd < 0 && ivm.EinwirkungenListe[lf].MydMin < ivm.EinwirkungenListe[i].Myd)
                    {
                        ok = false;
                    }
                    if (myd > 0 && ivm.EinwirkungenListe[lf].MydMax > ivm.EinwirkungenListe[i].Myd)
                    {
                        ok = false;
                    }
                }
                else
                {
                    ok = false;
                }

                if (ok)
                {
                    break;
                }
            }

            if (ok == false)
            {
                evm.MeldungenListe.Add(new Backend.Meldungen(1, "Es_gibt_keinen_statisch_quasistatischen_Lastfall_der_die_absoluten_Maximalwerte_der_ermuedungsrelevanten_Einwirkungen_abdeckt.", false, "Der_Nachweis_unter_statischer_quasistatischer_Einwirkung_ist_zusaetzlich_erforderlich.", false, ""));
            }
        }
    }


    /// <summary>
    /// Checks the fixture's clearance hole and the filling of the annular gap against the anchor's
    /// approved diameters. Findings go to `evm.MeldungenListe`. `ok` accumulates across all
    /// sections, which matters because the final note depends on it.
    /// </summary>
    private static bool checkDurchgangsloch(ref ViewModels.ErgebnisViewModel evm)
    {
        bool ok = true;
        // With a visible slotted hole, the smaller of the round hole diameter and the slot length
        // is compared. For example, round 14 and slot 12 give defVal = 12. The later sections
        // compare `DurchmesserRundloch` directly instead of defVal.
        double defVal = sharedMainWindow.mainViewModel.DurchmesserRundloch;
        if (sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Visible)
        {
            defVal = Math.Min(sharedMainWindow.mainViewModel.DurchmesserRundloch, sharedMainWindow.mainViewModel.LaengeLangloch);
        }

        // A hole no larger than `Av_dA_Anbauteil` fails. The message reports `Av_df` as the
        // minimum value.
        if (defVal <= sharedMainWindow.mainViewModel.SelectedAnchor.Av_dA_Anbauteil)
        {
            string dfMin = "" + sharedMainWindow.mainViewModel.SelectedAnchor.Av_df;
            evm.MeldungenListe.Add(new Backend.Meldungen(30, "Das_Durchgangsloch_im_Anbauteil_ist_kleiner_oder_gleich_dem_Durchmesser_des_gewaehlten_Ankers!", "Mindestwert_mm::" + dfMin, ""));
            ok = false;
        }
        else if (defVal < sharedMainWindow.mainViewModel.SelectedAnchor.Av_df_dm && sharedMainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 0 && sharedMainWindow.mainViewModel.InputViewModel.DfUserChecked)
        {
            string defVal2 = "" + sharedMainWindow.mainViewModel.SelectedAnchor.Av_df_dm;
            evm.MeldungenListe.Add(new Backend.Meldungen(1, "Das_Durchgangsloch_im_Anbauteil_ist_kleiner_als_der_empfohlene_Wert_fuer_Durchsteckmontage.", "Mindestwert_mm::" + defVal2, ""));
        }

        // Without gap filling, at most one of three cases reports, in this order: the mortar-fill
        // requirement for chemical anchors or type 91000 with a dimension ID other than 5, then a
        // seismic hole-size check, then a general oversize check.
        if (!ivm.GapFilled)
        {
            if (sharedMainWindow.mainViewModel.SelectedAnchor.Av_Montage != 1 && ivm.SelectedMontageart.Id == 0 &&
                ((sharedMainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor == true) ||
                ((ivm.SelectedAnchorType.AnkerID == 91000) && (ivm.SelectedAnchorDimension.AnkerdimensionID != 5)))) //VM oder VMZ
            {
                evm.MeldungenListe.Add(new Backend.Meldungen(30, "Bei_Durchsteckmontage_muss_der_Ringspalt_im_Anbauteil_nach_dem_Setzen_vollstaendig_mit_Moertel_verfuellt_sein.", false, "", false, ""));
                ok = false;
            }
            else if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1) //seismisch
            {
                // For action Id 1 the hole fails if it exceeds `Av_dfSeis` (when that is set) or
                // exceeds `Av_df`. The reported diameter is `Av_dfSeis` when that value is above
                // zero, and otherwise `Av_df`.
                if ((sharedMainWindow.mainViewModel.SelectedAnchor.Av_dfSeis > 0 && sharedMainWindow.mainViewModel.DurchmesserRundloch > sharedMainWindow.mainViewModel.SelectedAnchor.Av_dfSeis) ||
                    sharedMainWindow.mainViewModel.DurchmesserRundloch > sharedMainWindow.mainViewModel.SelectedAnchor.Av_df)
                {
                    String dfStr = mvm.SelectedAnchor.Av_df.ToString();
                    if (sharedMainWindow.mainViewModel.SelectedAnchor.Av_dfSeis > 0)
                    {
                        dfStr = mvm.SelectedAnchor.Av_dfSeis.ToString();
                    }
                    evm.MeldungenListe.Add(new Backend.Meldungen(30, "Der_gewaehlte_Durchmesser_df_des_Durchgangslochs_im_Anbauteil_entspricht_nicht_den_Vorgaben_in_der_Bewertung.", "Durchgangsloch_laut_Bewertung::" + dfStr, "Der_Spalt_zwischen_Anker_und_Anbauteil_muß_mit_Moertel_ausreichender_Druckfestigkeit_oder_mit_anderen_geeigneten_Mitteln_beseitigt_werden."));
                    ok = false;
                }
            }
            else if (sharedMainWindow.mainViewModel.DurchmesserRundloch > sharedMainWindow.mainViewModel.SelectedAnchor.Av_df)
            {

                String dfStr = mvm.SelectedAnchor.Av_df.ToString();
                // A hole larger than `Av_df` fails only when a shear load is present. The third
                // message text depends on whether the anchor supports gap filling.
                if (ivm.SelectedEinwirkungen.QuerlastVorhanden)
                {
                    if (!sharedMainWindow.mainViewModel.SelectedAnchor.Property_gapFilling)
                    {
                        evm.MeldungenListe.Add(new Backend.Meldungen(30, "Der_gewaehlte_Durchmesser_df_des_Durchgangslochs_im_Anbauteil_entspricht_nicht_den_Vorgaben_in_der_Bewertung.", "Durchgangsloch_laut_Bewertung::" + dfStr, "Ein_Nachweis_mit_Querlast_ist_nicht_moeglich."));
                    }
                    else
                    {
                        evm.MeldungenListe.Add(new Backend.Meldungen(30, "Der_gewaehlte_Durchmesser_df_des_Durchgangslochs_im_Anbauteil_entspricht_nicht_den_Vorgaben_in_der_Bewertung.", "Durchgangsloch_laut_Bewertung::" + dfStr, "Der_Spalt_zwischen_Anker_und_Anbauteil_muß_mit_Moertel_ausreichender_Druckfestigkeit_oder_mit_anderen_geeigneten_Mitteln_beseitigt_werden."));
                    }
                    ok = false;
                }
            }
        }
        else
        {

            // With gap filling selected, a slotted hole whose slot is not filled fails for
            // chemical anchors or type 91000 (dimension ID not 5). This applies only with
            // installation type Id 0 and `GapFilledChecked` set.
            if (mvm.LanglochTbVisible == Visibility.Visible && ivm.GapFilledChecked && !ivm.GapLLfilled && ivm.SelectedMontageart.Id == 0)
            {
                if ((sharedMainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor == true) ||
                    ((ivm.SelectedAnchorType.AnkerID == 91000) && (ivm.SelectedAnchorDimension.AnkerdimensionID != 5))) //VM oder VMZ
                {
                    evm.MeldungenListe.Add(new Backend.Meldungen(30, "Bei_Durchsteckmontage_muss_der_Ringspalt_im_Anbauteil_nach_dem_Setzen_vollstaendig_mit_Moertel_verfuellt_sein.", false, "", false, ""));
                    ok = false;
                }

            }

            // Selecting gap filling also fails when the anchor does not support it, independently
            // of the slot check above.
            if (!sharedMainWindow.mainViewModel.SelectedAnchor.Property_gapFilling)
            {
                evm.MeldungenListe.Add(new Backend.Meldungen(30, "Ringspaltverfuellung_bei_gewaehlten_Anker_nicht_moeglich.", false, "", false, ""));
                ok = false;
            }

        }


        // Action Id 3 is checked only for anchors with `Property_fatigue`. Under shear, an
        // unfilled gap or an unfilled slot fails. A round hole larger than `Av_df` fails even
        // without shear.
        if ((ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3) && (mvm.SelectedAnchor.Property_fatigue == true))
        {
            if ((sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Visible && !ivm.GapLLfilled) || (!ivm.GapFilled))
            {
                if (ivm.SelectedEinwirkungen.QuerlastVorhanden)
                {
                    evm.MeldungenListe.Add(new Backend.Meldungen(30, "Bei_vorhandener_ermuedungsrelevanter_Querlast_ist_die_Verfuellung_des_Ringspaltes_erforderlich.", "", ""));
                    ok = false;
                }
            }

            if (sharedMainWindow.mainViewModel.DurchmesserRundloch > sharedMainWindow.mainViewModel.SelectedAnchor.Av_df)
            {
                evm.MeldungenListe.Add(new Backend.Meldungen(30, "Der_gewaehlte_Durchmesser_df_des_Durchgangslochs_im_Anbauteil_entspricht_nicht_den_Vorgaben_in_der_Bewertung.", "Die_Bemessung_von_ermuedungsrelevanten_Beanspruchungen_ist_nur_in_Anbauteilen_mit_Rundloechern_in_den_zugelassenen_Durchmessern_moeglich.", ""));
                ok = false;
            }
        }

        //Hinweis Langloch und keine Querlast (dann egal) !!!
        if ((sharedMainWindow.mainViewModel.DurchmesserRundloch > sharedMainWindow.mainViewModel.SelectedAnchor.Av_df) & ok == true)
        {
            String dfStr = mvm.SelectedAnchor.Av_df.ToString();
            evm.MeldungenListe.Add(new Backend.Meldungen(1, "Der_gewaehlte_Durchmesser_df_des_Durchgangslochs_im_Anbauteil_entspricht_nicht_den_Vorgaben_in_der_Bewertung.", "Durchgangsloch_laut_Bewertung::" + dfStr, "Ein_Metallblech_welches_das_Loch_vollstaendig_abdeckt_und_mindestens_die_uebliche_Auflageflaeche_der_Uscheibe_auf_dem_Anbauteil_hat_soll_zusaetzlich_verwendet_werden…"));
        }

        return ok;
    }
    #endregion
}
