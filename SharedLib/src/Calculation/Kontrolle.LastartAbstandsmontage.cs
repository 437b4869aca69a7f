/*
 * Checks the current design input before calculation and collects messages for the user. Each
 * static check reads shared static state of Kontrolle (ivm, mvm, sharedMainWindow.mainViewModel,
 * and load-case flags such as statLFvorhanden), adds Meldungen entries and returns whether
 * calculation may continue. In every check here, a message created with code 30 goes with
 * returning false, and in some checks with clearing the shared boolKraefteRechnen flag. Messages
 * with code 1 are notices that never change the result. Most checks add to evm.MeldungenListe,
 * whose parameter is passed by ref but never reassigned; the parameterless checkAbstandsmontage
 * writes to mainViewModel.MeldungenListeAbt instead.
 */
using System;
using System.Linq;
using SharedLib.Backend;
using SharedLib.ViewModels;
using SharedLib.Statics;
using System.Windows.Markup;
using SharedLib.Models;
using Newtonsoft.Json;

namespace SharedLib.Calculation
{
    public abstract partial class Kontrolle
    {
        /// <summary>
        /// Branches on SelectedEinwirkung.Id: Id 0 only yields a notice, while 1, 2 and 3, whose
        /// messages concern seismic, fire and fatigue action, can block. The method returns false
        /// when the chosen anchor or inputs cannot be designed for that action.
        /// </summary>
        private static bool checkLastart(ref ErgebnisViewModel evm)
        {
            // boolWeiter starts true and is only ever set to false, so once a blocking message
            // exists, the later notice checks that test boolWeiter are skipped.
            bool boolWeiter = true;

            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 0) 
            {
                if (boolWeiter)
                {
                    // Notice only, so boolWeiter stays true: it needs LanglochTbVisible
                    // unsichtbar, GapFilled set, GapLLfilled not set and anchor type 21000.
                    if (sharedMainWindow.mainViewModel.LanglochTbVisible == AppEnums.LanglochTbVisible.unsichtbar && ivm.GapFilled && ivm.GapLLfilled == false && ivm.SelectedAnchorType.AnkerID==21000)
                    {
                            evm.MeldungenListe.Add(new Meldungen
                                (1, "Der_Vorteil_der_Verfuellung_unter_Querbeanspruchung_kann_nur_bei_vollstaendiger_Verfuellung_angesetzt_werden.", "", ""));
                    }
                }
            }
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1) 
            {
                // Bemessungsverfahren 2 blocks seismic design at once, and through the else it
                // skips every other seismic product check, so only this one message appears.
                if (ivm.SelectedBemessungsverfahren.Id == 2)
                {
                    evm.MeldungenListe.Add(new Meldungen
                        (30, "Die_Bewertung_fuer_die_Befestigung_redundanter_nichttragender_Systeme_enthaelt_keine_Widerstaende_für_seismische_Beanspruchungen.", false, "", false, ""));
                    boolWeiter = false;
                }
                else
                {
                    // The checks from here to the Fck test are separate ifs, so several blocking
                    // messages can collect in one run; e.g. Bohrverfahren 2 together with Fck 60
                    // adds both. AppStatics.intern set to true skips this concrete-state check, as
                    // does an anchor with Property_ohneSpaltbewehrung.
                    if ((ivm.SelectedBetonZustand.Id==1) && AppStatics.intern==false && sharedMainWindow.mainViewModel.SelectedAnchor.Property_ohneSpaltbewehrung==false)
                        {
                            evm.MeldungenListe.Add(new Meldungen
                                (30, "Seismische_Einwirkungen_koennen_nur_unter_der_Annahme_von_gerissenem_Beton_bemessen_werden.", false, "", false, ""));
                            boolWeiter = false;
                        }
                    if (ivm.SelectedBohrverfahren.Id==2)
                    {
                        evm.MeldungenListe.Add(new Meldungen
                            (30, "Der_Nachweis_unter_seismischer_Beanspruchung_ist_in_diamantgebohrten_Loechern_nicht_moeglich.", false, "", false, ""));
                        boolWeiter = false;
                    }
                    if (ivm.SelectedFasern.Id == 1 && ivm.SelectedAnchorType.AnkerID == 91000)
                    {
                        evm.MeldungenListe.Add(new Meldungen
                            (30, "Der_Nachweis_unter_seismischer_Beanspruchung_ist_fuer_das_gewaehlte_Produkt_nur_in_Beton_ohne_Fasern_moeglich.", false, "", false, ""));
                        boolWeiter = false;
                    }
                    // The limit is strict: Fck 50 passes, and any value above 50 blocks.
                    if (ivm.Fck > 50)
                    {
                        evm.MeldungenListe.Add(new Meldungen
                            (30, "Der_Nachweis_unter_seismischer_Beanspruchung_ist_nur_in_Beton_bis_zu_einer_Festigkeit_fck_50Nmm2_moeglich.", false, "", false, ""));
                        boolWeiter = false;
                    }
                    // From here an else-if chain reports at most one product reason, in this
                    // order: no seismic property, no C2 approval, steel not approved for C1 or C2,
                    // size approved for neither category, size not approved for the chosen
                    // category, no category chosen. Example: category 2 with Property_C2 false
                    // stops at the C2 message, so the steel and diameter flags are never examined.
                    if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_seismic == false)
                    {
                        evm.MeldungenListe.Add(new Meldungen
                            (30, "Der_Nachweis_unter_seismischer_Einwirkung_ist_nur_mit_den_entsprechend_gekennzeichneten_Produkten_moeglich."
                            , "Der_Produktfilter_kann_Sie_bei_der_Auswahl_unterstuetzen.", ""));
                        boolWeiter = false;
                    }
                    else if (ivm.SelectedSeismLeistungskat.Id==2 && sharedMainWindow.mainViewModel.SelectedAnchor.Property_C2 == false)
                    {
                        evm.MeldungenListe.Add(new Meldungen
                            (30, "Der_ausgewaehlte_Anker_kann_nicht_in_der_gewaehlten_seismischen_Leistungskategorie_bemessen_werden.", "", ""));
                        boolWeiter = false;
                    }
                    else if (ivm.SelectedSeismLeistungskat.Id == 1 && sharedMainWindow.mainViewModel.SelectedAnchor.Property_steelC1 == false)
                    {
                        // The category label is appended to the message key after a "::"
                        // separator, so the C1 and C2 variants share one key.
                        string psSeismKatC1 = "C1";
                        evm.MeldungenListe.Add(new Meldungen
                            (30, "Die_ausgewaehlte_Stahlsorte_oder_Stahlfestigkeit_kann_nicht_in_der_seismischen_Leistungskategorie_bemessen_werden." + "::" + psSeismKatC1, false, "", false, ""));

                        boolWeiter = false;
                    }
                    else if (ivm.SelectedSeismLeistungskat.Id == 2 && sharedMainWindow.mainViewModel.SelectedAnchor.Property_steelC2 == false)
                    {
                        string psSeismKatC2 = "C2";
                        evm.MeldungenListe.Add(new Meldungen
                            (30, "Die_ausgewaehlte_Stahlsorte_oder_Stahlfestigkeit_kann_nicht_in_der_seismischen_Leistungskategorie_bemessen_werden." + "::" + psSeismKatC2, false, "", false, ""));
                        boolWeiter = false;
                    }
                    else if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_diameterC1==false && sharedMainWindow.mainViewModel.SelectedAnchor.Property_diameterC2 == false)
                    {
                        // Sizes without any seismic category are caught first, so the
                        // category-specific size messages below only appear when the size is
                        // approved for the other category.
                        evm.MeldungenListe.Add(new Meldungen
                            (30, "Die_ausgewaehlte_Ankergroesse_kann_nicht_unter_seismischer_Beanspruchung_bemessen_werden.", "", ""));
                        boolWeiter = false;
                    }
                    else if (ivm.SelectedSeismLeistungskat.Id == 1 && sharedMainWindow.mainViewModel.SelectedAnchor.Property_diameterC1 == false)
                    {
                        string psSeismKatC1 = "C1";
                        evm.MeldungenListe.Add(new Meldungen
                            (30, "Die_ausgewaehlte_Ankergroesse_kann_nicht_in_der_seismischen_Leistungskategorie_bemessen_werden."+ "::" + psSeismKatC1, false, "", false, ""));
                        boolWeiter = false;
                    }
                    else if (ivm.SelectedSeismLeistungskat.Id == 2 && sharedMainWindow.mainViewModel.SelectedAnchor.Property_diameterC2 == false)
                    {
                        string psSeismKatC2 = "C2";
                        evm.MeldungenListe.Add(new Meldungen
                            (30, "Die_ausgewaehlte_Ankergroesse_kann_nicht_in_der_seismischen_Leistungskategorie_bemessen_werden." + "::" + psSeismKatC2, false, "", false, ""));
                        boolWeiter = false;
                    }
                    else if (ivm.SelectedSeismLeistungskat.Id == 0)
                    {
                        // Reached only when every earlier link passed. With category 0 the steel
                        // and size links never match, so a seismic product with at least one
                        // diameter flag ends here.
                        evm.MeldungenListe.Add(new Meldungen
                            (30, "Es_wurde_keine_seismische_Leistungskategorie_im_Register_Einwirkungen_gewaehlt.", false, "", false, ""));
                        boolWeiter = false;
                    }
                }
                // Notices only run when no blocking seismic message was added. This one needs
                // GapFilled unset, the anchor read from mvm having the seismic property, and
                // Av_Montage not equal to 1.
                if (boolWeiter && ivm.GapFilled==false && mvm.SelectedAnchor.Property_seismic && sharedMainWindow.mainViewModel.SelectedAnchor.Av_Montage != 1)
                    evm.MeldungenListe.Add(new Meldungen
                        (1, "Bei_Verankerungen_von_tragenden_Bauteilen_unter_seismischer_Beanspruchung_ist_der_Ringspalt_zu_verfuellen."
                        , "Nur_fuer_Verankerungen_von_nichttragenden_Bauteilen_in_untergeordneten_weniger_kritischen_Anwendungen_ist_ein_Ringspalt_zwischen_Duebel_und_Anbauteil_erlaubt.", ""));
                // Same filling notice as in the Id 0 branch, but here it depends on existing shear
                // load rather than on anchor type 21000.
                if (boolWeiter && sharedMainWindow.mainViewModel.LanglochTbVisible == AppEnums.LanglochTbVisible.unsichtbar && ivm.GapFilled && ivm.GapLLfilled==false && ivm.SelectedEinwirkungen.QuerlastVorhanden)
                {
                    evm.MeldungenListe.Add(new Meldungen
                        (1, "Der_Vorteil_der_Verfuellung_unter_seismischer_Beanspruchung_kann_nur_bei_vollstaendiger_Verfuellung_angesetzt_werden.", "", ""));
                }
            }
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2) 
            {
                // The fire checks form one else-if chain (fire property, then size, then concrete
                // state), so only the first failing reason is reported.
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_fire == false)
                {
                    evm.MeldungenListe.Add(new Meldungen
                        (30, "Der_Nachweis_unter_Brandbeanspruchung_ist_nur_mit_den_entsprechend_gekennzeichneten_Produkten_moeglich."
                        , "Der_Produktfilter_kann_Sie_bei_der_Auswahl_unterstuetzen.", ""));
                    boolWeiter = false;
                } 
                else if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_diameterFire ==false)
                {
                    evm.MeldungenListe.Add(new Meldungen
                        (30, "Die_ausgewaehlte_Ankergroesse_kann_nicht_unter_Brandbeanspruchung_bemessen_werden.", false, "", false, ""));
                    boolWeiter = false;
                }
                else if(ivm.SelectedBetonZustand.Id==1 || (ivm.SelectedBetonZustand.Id==0 && ivm.SelectedSpaltbewehrung.Id==1))
                {
                    // Concrete state 1 is blocked outright, and state 0 only when Spaltbewehrung
                    // selection 1 is chosen; state 0 with any other Spaltbewehrung value passes.
                    evm.MeldungenListe.Add(new Meldungen
                        (30, "Der_Nachweis_der_Tragfaehigkeit_unter_Brandbeanspruchung_ist_nur_unter_der_Annahme_von_gerissenem_Beton_mit_Bewehrung_gegen_Spalten_moeglich.", false, "", false, ""));
                    boolWeiter = false;
                }
            }
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3) 
            {
                // The two fatigue tests are independent: a product without the fatigue property is
                // blocked and may still receive the method-I notice below.
                if (!sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigue)
                {
                    evm.MeldungenListe.Add(new Meldungen
                        (30, "Der_Nachweis_unter_ermuedungsrelevanter_Beanspruchung_ist_nur_mit_den_entsprechend_gekennzeichneten_Produkten_moeglich."
                        , "Der_Produktfilter_kann_Sie_bei_der_Auswahl_unterstuetzen.", ""));
                    boolWeiter = false;
                }
                // Notice only when the anchor lacks Property_fatigueBemI and the user entered
                // fewer than 1000000 load cycles; e.g. 500000 cycles triggers it, while 1000000
                // does not.
                if (!sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI && sharedMainWindow.mainViewModel.InputViewModel.UserAnzahlLastwechsel < 1000000)
                {
                    evm.MeldungenListe.Add(new Meldungen
                        (1, "Die_Bewertung_enthaelt_keine_Werte_fuer_das_Bemessungsverfahren_I...", false, "", false, ""));
                }
            }

            // For a non-zero action with no static load cases, extra static verification is
            // requested only if seismic or fire load cases exist. Fatigue-only input without a
            // static case gets no notice. These flags are read here, not set.
            if(boolWeiter && ivm.SelectedEinwirkungen.SelectedEinwirkung.Id!=0 && statLFvorhanden == false)
            {
                if(seisLFvorhanden || brandLFvorhanden)
                {
                    evm.MeldungenListe.Add(new Meldungen
                        (1, "Es_wurden_keine_statischen_quasistatischen_Einwirkungen_eingegeben."
                        , false, "Der_Nachweis_unter_statischer_quasistatischer_Einwirkung_ist_zusaetzlich_erforderlich.", false, ""));
                }
            }
            

            // A fatigue-capable anchor used under any action other than 3, with no fatigue load
            // cases, gets a reminder, again only while nothing blocked.
            if(mvm.SelectedAnchor.Property_fatigue)
            {
                if(boolWeiter && fatigueLFvorhanden==false && ivm.SelectedEinwirkungen.SelectedEinwirkung.Id!=3)
                {
                        evm.MeldungenListe.Add(new Meldungen
                            (1, "Es_wurden_keine_ermuedungsrelevanten_Einwirkungen_eingegeben.", false, "", false, ""));
                    }
                }

            // True unless a code 30 message was added above.
            return boolWeiter;
        }

        /// <summary>
        /// Rejects cyclic load input where any upper value is below its lower value for N, Vx, Vy,
        /// Mx, My or Mz; equal values pass. One message is added however many components are wrong;
        /// e.g. NzdMax 5 with NzdMin 8 is enough to return false.
        /// </summary>
        private static bool checkUnterOberlast(ref ErgebnisViewModel evm)
        {
            bool boolWeiter = true;

            if(ivm.SelectedEinwirkungen.NzdMax < ivm.SelectedEinwirkungen.NzdMin || ivm.SelectedEinwirkungen.VxdMax < ivm.SelectedEinwirkungen.VxdMin ||
                ivm.SelectedEinwirkungen.VydMax < ivm.SelectedEinwirkungen.VydMin || ivm.SelectedEinwirkungen.MxdMax < ivm.SelectedEinwirkungen.MxdMin ||
                ivm.SelectedEinwirkungen.MydMax < ivm.SelectedEinwirkungen.MydMin || ivm.SelectedEinwirkungen.MzdMax < ivm.SelectedEinwirkungen.MzdMin)
            {
                evm.MeldungenListe.Add(new Meldungen
                    (30,"Die_zyklische_Oberlast_darf_nicht_kleiner_als_die_zyklische_Unterlast_sein.", false, "", false, ""));
                boolWeiter = false;
            }

            return boolWeiter;
        }

        /// <summary>
        /// Runs two independent torsion checks, so both messages can be added in one call.
        /// </summary>
        private static bool checkTorsion(ref ErgebnisViewModel evm)
        {
            bool boolWeiter = true;

            // Equals(0) on a double is exact, so any non-zero torsion counts, however small. With
            // exactly one dowel in DuebelListe the torsion is rejected.
            if (!ivm.SelectedEinwirkungen.Mzd.Equals(0) || !ivm.SelectedEinwirkungen.MzdSP.Equals(0))
            {
                if (sharedMainWindow.mainViewModel.DuebelListe.Count() == 1)
                {
                    evm.MeldungenListe.Add(new Meldungen
                        (30, "An_einem_Einzelduebel_ist_ein_Lastangriff_der_ein_Torsionsmoment_erzeugt_nicht_moeglich.", false, "", false, ""));
                    boolWeiter = false;
                }
            }
            // For action 3 with at least one concrete edge, any non-zero cyclic torsion value
            // (min, max or their SP variants) blocks the design.
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3 && ivm.AnzahlRaender > 0)
            {
                if (!ivm.SelectedEinwirkungen.MzdMin.Equals(0) || !ivm.SelectedEinwirkungen.MzdMax.Equals(0) || 
                    !ivm.SelectedEinwirkungen.MzdMinSP.Equals(0) || !ivm.SelectedEinwirkungen.MzdMaxSP.Equals(0))
                {
                    evm.MeldungenListe.Add(new Meldungen
                        (30, "Unter_ermuedungsrelevanter_Beanspruchung_ist_ein_Lastangriff_der_ein_Torsionsmoment_erzeugt_bei_vorhandenen_Betonraendern_nicht_durch_das_Bemessungsverfahren_abgedeckt.", false, "", false, ""));
                    boolWeiter = false;
                }
            }

            return boolWeiter;
        }

        /// <summary>
        /// Applies only to concrete state 0 with Spaltbewehrung selection 1 under tension load.
        /// </summary>
        private static bool checkSpaltbewehrung(ref ErgebnisViewModel evm)
        {
            bool boolWeiter = true;

            if (ivm.SelectedBetonZustand.Id == 0 && ivm.SelectedSpaltbewehrung.Id == 1 && ivm.SelectedEinwirkungen.ZuglastVorhanden)
            {
                // Either a concrete edge or a thickness below the anchor's Av_hmin triggers the
                // test; e.g. DickehText 100 against Av_hmin 120 triggers it even with no edges.
                if (ivm.AnzahlRaender > 0 || ivm.DickehText < sharedMainWindow.mainViewModel.SelectedAnchor.Av_hmin)
                {
                    // Only anchors lacking Property_ohneSpaltbewehrung are blocked; others pass
                    // without a message.
                    if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_ohneSpaltbewehrung == false)
                    {
                        evm.MeldungenListe.Add(new Meldungen
                            (30, "Der_ausgewaehlte_Anker_kann_nur_mit_vorhandener_Rissbreitenbewehrung_wk0,3mm_nachgewiesen_werden."
                            , "Alternativen:_BZ3_BSZ_oder_ein_chemischer_Anker", ""));
                        boolWeiter = false;
                    }
                }
            }

            return boolWeiter;
        }

        /// <summary>
        /// Checks stand-off mounting geometry and writes only to mainViewModel.MeldungenListeAbt,
        /// unlike the overload that takes evm. It never touches boolKraefteRechnen.
        /// </summary>
        private static bool checkAbstandsmontage()
        {
            bool boolWeiter = true;

            // Any stand-off type above 1 needs a positive layer thickness; zero or a negative
            // value blocks.
            if (ivm.AbstandsmontageSelectedItem.ID > 1)
            {
                if (ivm.AbstandEText <= 0)
                {
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen
                        (30, "Es_wurde_keine_Zwischenschicht_eingegeben.", false, "", false, ""));
                    boolWeiter = false;
                }
            }

            // Anchor type 91000 is judged only by its dimension ID; the product properties used in
            // the else branch are not consulted for it.
            if (ivm.SelectedAnchorType.AnkerID == 91000)
            {
                switch (ivm.SelectedAnchorDimension.AnkerdimensionID)
                {
                    // Only dimension IDs 18, 20, 22, 24 and 26 are restricted. Any other dimension
                    // matches no case, since there is no default, and passes.
                    case 18:
                    case 20:
                    case 22:
                    case 24:
                    case 26:
                        if (ivm.AbstandsmontageSelectedItem.ID == 2)
                        {
                            sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen
                                (30, "Abstandsmontage:::", "Bei_diesem_Duebel_besteht_keine_Moeglichkeit_zum_rueckseitigen_Kontern_des_Anbauteils."
                                , "Fuer_Abstandsmontage_mit_oder_ohne_Verspannung_gegen_den_Beton_VMZ_LG_waehlen."));
                            boolWeiter = false;
                        }
                        else if (ivm.AbstandsmontageSelectedItem.ID == 3)
                        {
                            sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen
                                (30, "Abstandsmontage:::", "Bei_diesem_Duebel_reicht_das_Gewinde_nicht_bis_zur_Betonoberflaeche."
                                , "Fuer_Abstandsmontage_mit_oder_ohne_Verspannung_gegen_den_Beton_VMZ_LG_waehlen."));
                            boolWeiter = false;
                        }
                        break;
                }
            }
            else
            {
                // For other anchor types, stand-off type 2 needs Property_AMohneKonterungMoeglich.
                // The message text differs for screw anchors, but both variants block.
                if (ivm.AbstandsmontageSelectedItem.ID == 2 && sharedMainWindow.mainViewModel.SelectedAnchor.Property_AMohneKonterungMoeglich == false)
                {
                    if (sharedMainWindow.mainViewModel.SelectedAnchor.Type_Screw)
                    {
                        sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen
                            (30, "Abstandsmontage:::", "Der_ausgewaehlte_Duebeltyp_ist_aufgrund_seiner_Geometrie_nicht_fuer_die_ausgewaehlte Abstandsmontage_geeignet.", ""));
                    }
                    else
                    {
                        sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen
                            (30, "Abstandsmontage:::", "Der_ausgewaehlte_Duebeltyp_muss_zum_Verspreizen_gegen_einen_druckfesten_Untergrund_verspannt_werden.", ""));
                    }
                    boolWeiter = false;
                }
                // Type 3 either blocks, when counter-nutting at the concrete is not possible, or
                // adds a notice about the thread. It never passes without a message.
                if (ivm.AbstandsmontageSelectedItem.ID == 3 && sharedMainWindow.mainViewModel.SelectedAnchor.Property_AMKonterungAmBetonMoeglich == false)
                {
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen
                        (30, "Abstandsmontage:::", "Der_ausgewaehlte_Duebeltyp_ist_aufgrund_seiner_Geometrie_nicht_fuer_die_ausgewaehlte Abstandsmontage_geeignet.", ""));
                    boolWeiter = false;
                }
                else if (ivm.AbstandsmontageSelectedItem.ID == 3 && sharedMainWindow.mainViewModel.SelectedAnchor.Property_AMKonterungAmBetonMoeglich)
                {
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen
                        (1, "Abstandsmontage:::", "Bei_Abstandsmontage_mit_Kontermutter_am_Untergrund_ist_ein_Gewinde_bis_zur_Oberflaeche_notwendig.", ""));
                }
            }

            // The spacing notices are skipped once any blocking message was added above.
            if (boolWeiter)
            {
                // Type 3 needs room for two nut heights plus 1; e.g. Av_Mutterhoehe 8 requires at
                // least 17, so a distance of 15 adds the notice. Type 2 below needs only one nut
                // height.
                if (ivm.AbstandsmontageSelectedItem.ID == 3 && sharedMainWindow.mainViewModel.InputViewModel.AbstandEText < (sharedMainWindow.mainViewModel.SelectedAnchor.Av_Mutterhoehe * 2 + 1))
                {
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen
                        (1, "Abstandsmontage:::", false, "Der_Abstand_zwischen_Betonoberflaeche_und_Unterkante_Stahlplatte_ist_fuer_zwei_Muttern_nicht_ausreichend."
                        , true, "Alternative_Loesung_Abstandsmontage_mit_Huelse"));
                }

                if (ivm.AbstandsmontageSelectedItem.ID == 2 && sharedMainWindow.mainViewModel.InputViewModel.AbstandEText < sharedMainWindow.mainViewModel.SelectedAnchor.Av_Mutterhoehe)
                {
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen
                        (1, "Abstandsmontage:::", false, "Der_Abstand_zwischen_Betonoberflaeche_und_Unterkante_Stahlplatte_ist_fuer_eine_Kontermutter_nicht_ausreichend."
                        , true, "Alternative_Loesung_Abstandsmontage_mit_Huelse"));
                }
                // Notice for any stand-off type above 1 while GapFilled is set.
                if (ivm.AbstandsmontageSelectedItem.ID > 1 && ivm.GapFilled)
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen
                        (1, "Bei_dieser_Art_der_Abstandsmontage_ist_eine_nachtraegliche_Verfuellung_des_Ringspaltes_nur_unter_erhoehtem_Montageaufwand_moeglich.", false, "", false, ""));
            }

            return boolWeiter;
        }

        /// <summary>
        /// Adds a single notice for screw anchors under action 2; it never blocks and returns
        /// nothing.
        /// </summary>
        private static void checkBohrlochart(ref ErgebnisViewModel evm)
        {
            if(sharedMainWindow.mainViewModel.SelectedAnchor.Type_Screw && ivm.SelectedEinwirkungen.SelectedEinwirkung.Id==2)
            {
                evm.MeldungenListe.Add(new Meldungen
                    (1, "Unter_Brandbeanspruchung_ist_im_nassen_Beton_die_Setztiefe_im_Vergleich_mit_den_angegebenen_Werten_um_mindestens_30mm_zu_erhoehen.", "", ""));
            }
        }


        /// <summary>
        /// Checks stand-off mounting against the loads and writes to evm. When the bending or
        /// component checks block, they also clear the shared boolKraefteRechnen flag.
        /// </summary>
        private static bool checkAbstandsmontage(ref ErgebnisViewModel evm)
        {
            bool boolWeiter = true;

            if (ivm.AbstandsmontageSelectedItem.ID > 1)
            {
                // Only the moments MxdSP and MydSP matter here. A single dowel under such a moment
                // is blocked outright.
                if (!ivm.SelectedEinwirkungen.MydSP.Equals(0) || !ivm.SelectedEinwirkungen.MxdSP.Equals(0))
                {
                    if (mvm.DuebelListe.Count() == 1)
                    {
                        evm.MeldungenListe.Add(new Meldungen
                            (30, "Abstandsmontage:::"
                            , "Bei_Abstandsmontagen_ohne_vollflaechige_druckfeste_Zwischenschicht_sind_mindestens_zwei_Duebel_in_Richtung_des_angreifenden_Momentes_noetig."
                            , "Dies_gilt_auch_wenn_ein_Moment_durch_eine_nicht_in_der_Duebelachse_angreifende_Zugkraft_verursacht_wird."));
                        boolWeiter = false;
                        boolKraefteRechnen = false;
                    }
                    else
                    {
                        // Otherwise the code tests whether all dowels lie on one line and, if so,
                        // whether the moment runs along that line; CheckGerade true means the
                        // layout is accepted.
                        bool CheckGerade = false;
                        double winkelMoment;
                        // The moment's direction value is 1 when MydSP is zero, 0 when MxdSP is
                        // zero, and otherwise Math.Tan of MxdSP / MydSP. The dowel pairs below use
                        // the same 1/0 convention so the two values can be compared.
                        if (ivm.SelectedEinwirkungen.MydSP.Equals(0))
                        {
                            winkelMoment = 1;
                        }
                        else if (ivm.SelectedEinwirkungen.MxdSP.Equals(0))
                        {
                            winkelMoment = 0;
                        }
                        else
                        {
                            winkelMoment = Math.Tan(ivm.SelectedEinwirkungen.MxdSP / ivm.SelectedEinwirkungen.MydSP);
                        }
                        double winkelduebel = 0;
                        bool alleflucht = true;

                        // Visits every pair (i, j) with i < j. The first pair (0, 1) sets the
                        // reference value, and the first pair that differs clears alleflucht and
                        // leaves both loops.
                        for (int i = 0; i < mvm.DuebelListe.Count() - 1; i++)
                        {
                            if(!alleflucht)
                            {
                                break;
                            }
                            for (int j = i + 1; j < mvm.DuebelListe.Count(); j++)
                            {
                                // falls kein Winkel des Abstands gegeben bei Parallelität dann ist tanWinkel 1, falls paarweise auf einer geraden -> 0
                                double dxabstand = mvm.DuebelListe.ElementAt(i).MyPosition.X - mvm.DuebelListe.ElementAt(j).MyPosition.X;
                                // The plane coordinates taken from MyPosition are X and Z.
                                double dyabstand = mvm.DuebelListe.ElementAt(i).MyPosition.Z - mvm.DuebelListe.ElementAt(j).MyPosition.Z;
                                double tanWinkelDuebelabstand;
                                if (dxabstand.Equals(0))
                                {
                                    tanWinkelDuebelabstand = 1;
                                }
                                else if (dyabstand.Equals(0))
                                {
                                    tanWinkelDuebelabstand = 0;
                                }
                                else
                                {
                                    tanWinkelDuebelabstand = Math.Tan(dyabstand / dxabstand);
                                }

                                if (i == 0 && j == 1)
                                {
                                    winkelduebel = tanWinkelDuebelabstand;
                                }

                                // This is exact double equality, so dowels that are nearly but not
                                // exactly in line count as not aligned.
                                if (!winkelduebel.Equals(tanWinkelDuebelabstand))
                                {
                                    alleflucht = false;
                                }

                                if (!alleflucht)
                                {
                                    break;
                                }
                            }
                        }

                        // A layout not on one line is accepted; an aligned layout passes only when
                        // its value equals the moment's. Example: dowels at X/Z (0,0) and (100,0)
                        // give dyabstand 0 and value 0. With MxdSP 0 the moment value is also 0
                        // and the layout passes, but with MydSP 0 the moment value is 1 and the
                        // message below blocks.
                        if (!alleflucht)
                        {
                            CheckGerade = true;
                        }
                        else
                        {
                            if (winkelduebel.Equals(winkelMoment))
                            {
                                CheckGerade = true;
                            }
                        }

                        if (!CheckGerade)
                        {
                            evm.MeldungenListe.Add(new Meldungen
                            (30, "Abstandsmontage:::"
                            , "Liegen_bei_einer_Abstandsmontage_ohne_vollflaechige_druckfeste_Zwischenschicht_alle_Duebel_auf_einer_Achse_erzeugt_eine_Momentenbeanspruchung_die_nicht_parallel_zu_dieser_Achse_verlauft_ein_instabiles_System.", ""));
                            boolWeiter = false;
                            boolKraefteRechnen = false;
                        }
                    }
                }
            }
            // For Anbauteil type 1 without a stand-off type above 1, the moments are rounded to 4
            // decimals first, so e.g. MxdSP 0.00004 counts as zero and does not block.
            if (ivm.SelectedTypAnbauteil.Id == 1  && ivm.AbstandsmontageSelectedItem.ID < 2)
            {
                if (!Math.Round(ivm.SelectedEinwirkungen.MxdSP, 4).Equals(0) || !Math.Round(ivm.SelectedEinwirkungen.MydSP, 4).Equals(0))
                {

                    evm.MeldungenListe.Add(new Meldungen
                        (30, "Abstandsmontage:::"
                        , "Nichtmetallische_Anbauteile_koennen_keine_Momente_in_x_und_yRichtung_uebertragen."
                        , "Dies_gilt_auch_wenn_ein_Moment_durch_eine_nicht_in_der_Duebelachse_angreifende_Zugkraft_verursacht_wird."));

                    boolWeiter = false;
                    boolKraefteRechnen = false;
                }
            }
            // Type 2 forbids compression in any load case; this blocks but leaves
            // boolKraefteRechnen unchanged.
            if (ivm.AbstandsmontageSelectedItem.ID == 2 && ivm.SelectedEinwirkungen.DrucklastVorhanden)
            {
                evm.MeldungenListe.Add(new Meldungen
                    (30, "Abstandsmontage:::"
                    , "Bei_diesem_Typ_der_Abstandsmontage_duerfen_in_keinem_Lastfall_Druckkraefte_auf_die_Duebel_wirken."
                    , "Dies_gilt_auch_wenn_ein_Moment_durch_eine_nicht_in_der_Duebelachse_angreifende_Zugkraft_verursacht_wird."));
                boolWeiter = false;
            }

            // Anchor type 93000 with any stand-off type above 0 and shear is blocked. Because of
            // the else-if chain, the seismic and fatigue shear checks below are then skipped.
            if(ivm.AbstandsmontageSelectedItem.ID > 0 && ivm.SelectedEinwirkungen.QuerlastVorhanden && ivm.SelectedAnchorType.AnkerID == 93000)
            {
                evm.MeldungenListe.Add(new Meldungen
                    (30, "Bei_diesem_Anker_ist_Abstandsmontage_ausschließlich_unter_axialer_Belastung_zugelassen.", false, "", false, ""));
                boolWeiter = false;
            }
            else if(ivm.AbstandsmontageSelectedItem.ID > 1)
            {
                // For stand-off types above 1, seismic (1) or fatigue (3) action with shear always
                // blocks.
                if(ivm.SelectedEinwirkungen.SelectedEinwirkung.Id==1 && ivm.SelectedEinwirkungen.QuerlastVorhanden)
                {
                    evm.MeldungenListe.Add(new Meldungen
                        (30, "Befestigungen_unter_seismischer_Beanspruchung_mit_Querkraft_mit_Hebelarm_sind_nicht_durch_das_Bemessungsverfahren_abgedeckt.", false, "", false, ""));
                    boolWeiter = false;
                }
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3 && ivm.SelectedEinwirkungen.QuerlastVorhanden)
                {
                    evm.MeldungenListe.Add(new Meldungen
                        (30, "Befestigungen_unter_Ermuedungsbeanspruchung_mit_Querkraft_mit_Hebelarm_sind_nicht_durch_das_Bemessungsverfahren_abgedeckt.", false, "", false, ""));
                    boolWeiter = false;
                }
            }
            else if(ivm.AbstandsmontageSelectedItem.ID == 1)
            {
                // For type 1 the same two blocks apply only when Bedingung6223Checked is not set.
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1 && ivm.SelectedEinwirkungen.QuerlastVorhanden && !ivm.Bedingung6223Checked)
                {
                    evm.MeldungenListe.Add(new Meldungen
                        (30, "Befestigungen_unter_seismischer_Beanspruchung_mit_Querkraft_mit_Hebelarm_sind_nicht_durch_das_Bemessungsverfahren_abgedeckt.", false, "", false, ""));
                    boolWeiter = false;
                }

                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3 && ivm.SelectedEinwirkungen.QuerlastVorhanden && !ivm.Bedingung6223Checked)
                {
                    evm.MeldungenListe.Add(new Meldungen
                        (30, "Befestigungen_unter_Ermuedungsbeanspruchung_mit_Querkraft_mit_Hebelarm_sind_nicht_durch_das_Bemessungsverfahren_abgedeckt.", false, "", false, ""));
                    boolWeiter = false;
                }
            }

            // The compression notices for type 3 (dowels) and type 4 (sleeve) only appear while
            // nothing blocked.
            if (boolWeiter && ivm.AbstandsmontageSelectedItem.ID == 3 && ivm.SelectedEinwirkungen.DrucklastVorhanden)
            {
                evm.MeldungenListe.Add(new Meldungen
                    (1, "Fuer_die_auf_Druck_beanspruchten_Duebel_sind_alle_erforderlichen_Nachweise_zusaetzlich_zu_fuehren.", false, "", false, ""));
            }
            if (boolWeiter && ivm.AbstandsmontageSelectedItem.ID == 4 && ivm.SelectedEinwirkungen.DrucklastVorhanden)
            {
                evm.MeldungenListe.Add(new Meldungen
                    (1, "Fuer_die_auf_Druck_beanspruchte_Huelse_sind_alle_erforderlichen_Nachweise_zusaetzlich_zu_fuehren.", false, "", false, ""));
            }

            // Without stand-off, shear on anchor type 81000 with head form 6 or 7 blocks.
            // AppStatics.firma 1 selects which of two edge-distance hint texts is shown, and both
            // variants block.
            if(boolWeiter && ivm.AbstandsmontageSelectedItem.ID==0 &&
                ivm.SelectedEinwirkungen.QuerlastVorhanden && ivm.SelectedAnchorType.AnkerID==81000 && 
                (ivm.SelectedKopfform.KopfformID==6 || ivm.SelectedKopfform.KopfformID==7))
            {
                if(AppStatics.firma == 1)
                {
                    evm.MeldungenListe.Add(new Meldungen
                        (30, "Bei_der_Ausfuehrung_mit_Muffe_ist_bei_vorhandener_Querlast_ein_Nachweis_fuer_Querlast_mit_Hebelarm_zu_fuehren!"
                        , true, "Bitte_ergaenzen_Sie_die_entsprechenden_Eingaben_unter_Duebelbiegung.", false, "(TSM - IM: e ≥ 25mm; TSM - ST: e ≥ 10 mm)"));
                }
                else
                {
                    evm.MeldungenListe.Add(new Meldungen
                        (30, "Bei_der_Ausfuehrung_mit_Muffe_ist_bei_vorhandener_Querlast_ein_Nachweis_fuer_Querlast_mit_Hebelarm_zu_fuehren!"
                        , true, "Bitte_ergaenzen_Sie_die_entsprechenden_Eingaben_unter_Duebelbiegung.", false, "(BSZ - M: e ≥ 25mm; BSZ - BS: e ≥ 10 mm)"));
                }
                boolWeiter = false;
            }

            return boolWeiter;
        }

        /// <summary>
        /// Two independent checks for stand-off types above 1 under tension, so both messages may
        /// be added in one call.
        /// </summary>
        private static bool checkAbstandsmontageElastAP(ref ErgebnisViewModel evm)
        {
            bool boolWeiter = true;

            // With the plate stress check enabled, tension blocks for any action type.
            if (ivm.SpannungsnachweisChecked && ivm.AbstandsmontageSelectedItem.ID > 1)
            {
                if (ivm.SelectedEinwirkungen.ZuglastVorhanden)
                {
                    evm.MeldungenListe.Add(new Meldungen
                        (30, "Der_Spannungsnachweis_der_Ankerplatte_kann_nur_bei_Abstandsmontage_mit_druckfester_Zwischenschicht_erbracht_werden.", "", ""));
                    boolWeiter = false;
                }
                    
            }
            if (ivm.ElastAPChecked && ivm.AbstandsmontageSelectedItem.ID > 1)
            {
                if (ivm.SelectedEinwirkungen.ZuglastVorhanden)
                {
                    // The elastic-plate option blocks only when SelectedTypEinwirkung.Id is 0;
                    // other action types pass.
                    if(ivm.SelectedEinwirkungen.SelectedTypEinwirkung.Id==0)
                    {
                        evm.MeldungenListe.Add(new Meldungen
                            (30, "Die_Ankerkraftermittlung_mit_elastischer_Ankerplatte_ist_bei_Abstandsmontage_nur_mit_druckfester_Zwischenschicht_moeglich.", "", ""));
                        boolWeiter = false;
                    }
                }
            }

            return boolWeiter;
        }
    }
}
