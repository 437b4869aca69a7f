/*
 * Computes design utilisations for a group of anchors and writes them, with user messages, into an
 * ErgebnisViewModel passed by reference. Each entry point (calcEC2, calcEC2_TR061,
 * calcEC2_VerfahrenB) first calls getDetailWerte to fill material, edge and group factors into
 * that model. It then hands the model to the tension and shear checks of CalcZuglasten and
 * CalcQuerlasten, combines their results in statusInteraktion or statusGrenzwert_CMB, and turns
 * StatusMax and related fields into messages. The code here only ever raises StatusMax, so it
 * carries the governing utilisation through all these steps. The remaining helpers build
 * per-anchor concrete areas as WPF PathGeometry objects, squares cut back by dividing lines to
 * neighbouring anchors and by edge distances, and compute spacings and edge distances; anchor X
 * and Z map to the plane's X and Y.
 */
using SharedLib.Backend;
using SharedLib.Models;
using SharedLib.Utils;
using SharedLib.ViewModels;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace SharedLib.Calculation
{
    /// <summary>
    /// Holds only static members, so nothing here keeps per-instance state; state lives in the two
    /// static view models below and in the evm passed to each method.
    /// </summary>
    public abstract class Bemessung
    {
        /// <summary>
        /// Read once when the type is initialised; if sharedMainWindow.mainViewModel is replaced
        /// later, this field still points at the old instance. Some steps below read
        /// sharedMainWindow.mainViewModel directly instead.
        /// </summary>
        private static MainViewModel mvm = sharedMainWindow.mainViewModel;
        /// <summary>
        /// Captured from mvm at the same moment, so ivm is the InputViewModel that existed then,
        /// not one assigned to mvm later.
        /// </summary>
        private static InputViewModel ivm = mvm.InputViewModel;

        /// <summary>
        /// Runs the tension, shear, interaction and, for method Id 2, limit checks on evm, then
        /// adds messages. getDetailWerte must run first: it writes the partial factors, concrete
        /// strength, counts of loaded anchors and alpha factors into evm before any check is
        /// called. The message block at the end reads StatusMax only after all checks have run.
        /// </summary>
        public static void calcEC2(ref ErgebnisViewModel evm)
        {

            getDetailWerte(ref evm);
            CalcZuglasten.statusStahlZug(ref evm);
            // Stays false in this method, so the three checks that take it are always called with
            // false here.
            bool vmz = false;

            // The stress check runs only when an anchor action is selected
            // (SelectedEinwirkungAnker above zero); the same condition guards the shear stress
            // check inside the shear block.
            if (ivm.SelectedEinwirkungen.SelectedEinwirkungAnker > 0)
            {
                CalcZuglasten.statusSpannungsnachweis(ref evm);
            }

            if (evm.ZugkraefteVorhanden)
            {
                // Chemical anchors get statusKombi_H_B in place of statusHerausziehen; the
                // breakout and splitting checks after it run for both anchor kinds.
                if (mvm.SelectedAnchor.Type_ChemicalAnchor)
                {
                    CalcZuglasten.statusKombi_H_B(ref evm, vmz);

                }
                else
                {
                    CalcZuglasten.statusHerausziehen(ref evm);
                }
                CalcZuglasten.statusBetonausbruch(ref evm, vmz);
                CalcZuglasten.statusSpalten(ref evm, vmz);
            }
            // Shear checks run in this fixed order and only when shear forces exist.
            if (evm.QuerkraefteVorhanden)
            {
                CalcQuerlasten.statusStahlQuerzug(ref evm);
                CalcQuerlasten.statusStahlQuerzugHebelarm(ref evm);
                CalcQuerlasten.statusPryout(ref evm);
                CalcQuerlasten.statusBetonkantenbruch(ref evm);
                if (ivm.SelectedEinwirkungen.SelectedEinwirkungAnker > 0)
                {
                    CalcQuerlasten.statusSpannungsnachweisQuerzug(ref evm);
                }
            }

            // Interaction needs both per-anchor tension and shear utilisations, so it is skipped
            // unless both kinds of force are present.
            if (evm.ZugkraefteVorhanden && evm.QuerkraefteVorhanden)
            {
                statusInteraktion(ref evm);
            }
            // Only design method Id 2 adds the limit check of FgEd against the divisors 2, 3 or
            // Fedlim.
            if (ivm.SelectedBemessungsverfahren.Id == 2)
            {
                statusGrenzwert_CMB(ref evm);
            }

            /** wenn I-Dübel und Querlast dann muss Anbauteildicke größer sein als Mindestdicke **/
            if (ivm.SelectedAnchorType.AnkerID == 63000 && ivm.DimtText < evm.TfixminRed)
            {
                // The thickness check takes precedence: when it fails, neither the bending message
                // nor the exceedance message below is added.
                string an = (evm.TfixminRed).ToString() ?? "";
                evm.MeldungenListe.Add(new Meldungen(30, "Die_von_der_Querlast_abhaengige_Anbauteildicke_ist_unterschritten!", "Mindestwert_mm::" + an, ""));
                // Marks the DimtText field by name in the main view model's list of red-marked
                // text fields, reached through sharedMainWindow rather than the cached mvm.
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("DimtText");
                // The "0" format rounds the minimum to a whole number in the tooltip, e.g. 12.6
                // shows as 13.
                mvm.DimtTextTT = "[txt]Mindestanbauteildicke_ph_mm:: " + evm.TfixminRed.ToString("0") + "[/txt]";
            }
            else
            {
                /** Meldungen **/
                if (evm.StatusVdsM == Double.PositiveInfinity)
                {
                    // A StatusVdsM of positive infinity produces the bending message instead of
                    // the exceedance message, even when StatusMax is above 1.
                    evm.MeldungenListe.Add(new Meldungen(10, "Stahlversagen_mit_Hebelarm", "Auslastung_durch_Zug_oder_Drucklast::" + evm.StatusVdsNText, "Kein_Biegenachweis_moeglich."));
                }
                else if (Math.Round(evm.StatusMax, 3, MidpointRounding.AwayFromZero) > 1)
                {
                    // The percent format multiplies by 100: a StatusMax of 1.0234 rounds to 1.023,
                    // and the excess 0.023 prints as " 2.3 %" with the current culture's symbols.
                    string eh = (Math.Round(evm.StatusMax, 3, MidpointRounding.AwayFromZero) - 1).ToString(" 0.0 %");
                    evm.MeldungenListe.Add(new Meldungen(10, "Bemessungsgrenze_um_XXX_ueberschritten!::" + eh, false, "", false, ""));
                }
            }

            // Checked independently of the branches above, so the anchor-plate message can appear
            // together with any of them.
            if (evm.StatusPlatteMax > 1)
            {
                evm.MeldungenListe.Add(new Meldungen(30, "Die_Streckgrenze_der_Ankerplatte_ist_ueberschritten.", false, "", false, ""));

            }
        }


        /// <summary>
        /// Collects each anchor with positive Nzd in load case lf. When more than two anchors are
        /// loaded, it passes their numbers, X and Z positions and Nzd to
        /// AnchorForceChecker.CheckAnchorsForPlaneOrLine with tolerance 0.15. With two or fewer
        /// tensioned anchors the result is true without any check.
        /// </summary>
        public static bool checkLinearitaet(ref ErgebnisViewModel evm, int lf = 0)
        {
            bool linearitaetErfuellt = true;
            List<(int dubnr, double xPos, double zPos, double nzdg)> duebelnrN = new List<(int dubnr, double xPos, double zPos, double nzdg)>();

            for (int i = 0; i < mvm.DuebelListe.Count(); i++)
            {
                // Zero or negative Nzd leaves the anchor out; GetEinwirkungDuebelByLF is called
                // once for the filter and again for the stored value.
                if (mvm.DuebelListe[i].GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Nzd > 0)
                {
                    duebelnrN.Add((mvm.DuebelListe[i].DuebelNummer, mvm.DuebelListe[i].MyPosition.X, mvm.DuebelListe[i].MyPosition.Z, mvm.DuebelListe[i].GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Nzd));
                }
            }

            if (duebelnrN.Count > 2)
            {
                linearitaetErfuellt = Utils.AnchorForceChecker.CheckAnchorsForPlaneOrLine(duebelnrN, 0.15);
            }

            return linearitaetErfuellt;
        }

        /// <summary>
        /// Variant of calcEC2 for the TR061 method, with the same order of steps but the Dyna
        /// versions of the steel, breakout, splitting and edge checks. Unlike calcEC2, it has no
        /// stress checks, no limit check for method Id 2, no bending message and no anchor-plate
        /// message.
        /// </summary>
        public static void calcEC2_TR061(ref ErgebnisViewModel evm)
        {
            getDetailWerte(ref evm);
            CalcZuglasten.statusStahlZugDyna(ref evm);


            if (evm.ZugkraefteVorhanden)
            {
                // Anchor type 93000 uses its own pull-out check; the same type is tested for the
                // minimum attachment thickness further down.
                if (ivm.SelectedAnchorType.AnkerID == 93000)
                {
                    CalcZuglasten.statusHerausziehenDynaI_VMZ(ref evm);
                }
                else
                {
                    CalcZuglasten.statusHerausziehen(ref evm);
                }
                // The string comparison is exact and case-sensitive: only "pulsating" selects the
                // ordinary breakout and splitting checks, and any other load type takes the Dyna
                // versions.
                if (ivm.SelectedEinwirkungen.LoadTypeN == "pulsating")
                {
                    CalcZuglasten.statusBetonausbruch(ref evm);
                    CalcZuglasten.statusSpalten(ref evm);
                }
                else
                {
                    CalcZuglasten.statusBetonausbruchDyna(ref evm);
                    CalcZuglasten.statusSpaltenDyna(ref evm);
                }                
            }
            if (evm.QuerkraefteVorhanden)
            {
                CalcQuerlasten.statusStahlQuerzugDyna(ref evm);
                CalcQuerlasten.statusPryout(ref evm);   //vorläufig nach TR026
                CalcQuerlasten.statusBetonkantenbruchDyn(ref evm);
            }

            if (evm.ZugkraefteVorhanden && evm.QuerkraefteVorhanden)
            {
                statusInteraktion(ref evm);    //EC2 Interaktion, TR026 rund rein elliptisch, vorerst nach TR026
            }

            /** wenn I-Dübel und Querlast dann muss Anbauteildicke größer sein als Mindestdicke **/
            if (ivm.SelectedAnchorType.AnkerID ==  93000 && ivm.DimtText < evm.TfixminRed) //93000
            {
                string an = (evm.TfixminRed).ToString() ?? "";
                evm.MeldungenListe.Add(new Meldungen(30, "Die_von_der_Querlast_abhaengige_Anbauteildicke_ist_unterschritten!", "Mindestwert_mm::" + an, ""));
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("DimtText");
                mvm.DimtTextTT = "[txt]Mindestanbauteildicke_ph_mm:: " + evm.TfixminRed.ToString("0") + "[/txt]";
            }
            else
            {


                /** Meldungen **/
                if (Math.Round(evm.StatusMax, 3, MidpointRounding.AwayFromZero) > 1)
                {
                    string eh = (Math.Round(evm.StatusMax, 3, MidpointRounding.AwayFromZero) - 1).ToString(" 0.0 %");
                    evm.MeldungenListe.Add(new Meldungen(10, "Bemessungsgrenze_um_XXX_ueberschritten!::" + eh, false, "", false, ""));
                }

            }
        }

        /// <summary>
        /// Method-B path: runs the method-B breakout and the lever-arm shear check without testing
        /// whether tension or shear forces exist, then the optional stress checks, the limit check
        /// and the messages.
        /// </summary>
        public static void calcEC2_VerfahrenB(ref ErgebnisViewModel evm)
        {

            getDetailWerte(ref evm);
            CalcZuglasten.statusBetonausbruch_B(ref evm);

            CalcQuerlasten.statusStahlQuerzugHebelarm(ref evm);

            // Both stress checks use the same anchor-action condition and run tension first, then
            // shear.
            if (ivm.SelectedEinwirkungen.SelectedEinwirkungAnker > 0)
            {
                CalcZuglasten.statusSpannungsnachweis(ref evm);
            }


            if (ivm.SelectedEinwirkungen.SelectedEinwirkungAnker > 0)
            {
                CalcQuerlasten.statusSpannungsnachweisQuerzug(ref evm);
            }

            // Unlike calcEC2, the limit check here is not tied to method Id 2.
            statusGrenzwert_CMB(ref evm);

            /** Meldungen **/
            if (evm.StatusVdsM == Double.PositiveInfinity)
            {
                // This message quotes StatusNdsText, while calcEC2 quotes StatusVdsNText in the
                // same message.
                evm.MeldungenListe.Add(new Meldungen(10, "Stahlversagen_mit_Hebelarm", "Auslastung_durch_Zug_oder_Drucklast::" + evm.StatusNdsText, "Kein_Biegenachweis_moeglich."));
            }
            else if (Math.Round(evm.StatusMax, 3, MidpointRounding.AwayFromZero) > 1)
            {
                string eh = (Math.Round(evm.StatusMax, 3, MidpointRounding.AwayFromZero) - 1).ToString(" 0.0 %");
                evm.MeldungenListe.Add(new Meldungen(10, "Bemessungsgrenze_um_XXX_ueberschritten!::" + eh, false, "", false, ""));
            }

        }

        /// <summary>
        /// Combines tension and shear utilisation per anchor into StatusIdsi as N^a + V^a, rounded
        /// to three decimals, and keeps the largest in StatusIds. It then computes a concrete
        /// interaction StatusIdc from the governing concrete tension and shear statuses. The larger
        /// of the two becomes StatusIdMax and can raise StatusMax. AlphaIdsi, StatusNdsi,
        /// StatusVdsi and StatusIdsi are indexed by position in mvm.DuebelListe, so each must hold
        /// at least that many entries.
        /// </summary>
        public static void statusInteraktion(ref ErgebnisViewModel evm)
        {
            bool mindestEineInteraktion = false;
            for (int i = 0; i < mvm.DuebelListe.Count; i++)
            {
                // The exponent defaults to 1, a linear sum. Action Id 1 keeps it, Id 3 takes the
                // anchor's Av_alpha_sn, and every other Id uses 2. With N 0.6 and V 0.5, exponent
                // 2 gives 0.36 + 0.25 = 0.61, and exponent 1 gives 1.1.
                evm.AlphaIdsi[i] = 1;
                if (evm.StatusNdsi[i] > 0 && evm.StatusVdsi[i] > 0)
                {
                    if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3)
                    {
                        evm.AlphaIdsi[i] = mvm.SelectedAnchor.Av_alpha_sn;
                    }
                    else if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id != 1)
                    {
                        /** Statik-Nachweis **/
                        evm.AlphaIdsi[i] = 2; //statischer/quasi-Statischer Nachweis
                    }
                    mindestEineInteraktion = true;
                    evm.StatusIdsi[i] = Math.Round(Math.Pow(evm.StatusNdsi[i], evm.AlphaIdsi[i]) + Math.Pow(evm.StatusVdsi[i], evm.AlphaIdsi[i]), 3);
                }
                else
                {
                    // An anchor without both a positive tension and a positive shear utilisation
                    // gets 0 and cannot govern.
                    evm.StatusIdsi[i] = 0;
                }

                // The first anchor seeds StatusIds with the larger of its value and whatever
                // StatusIds already held, so the test below is false for index 0. MassgDuebelNrIs
                // therefore changes only when a later anchor exceeds the running maximum, and it
                // then stores the zero-based list index, not DuebelNummer.
                if (i == 0)
                {
                    evm.StatusIds = Math.Max(evm.StatusIds, evm.StatusIdsi[i]);
                }
                if (evm.StatusIds < evm.StatusIdsi[i])
                {
                    evm.StatusIds = evm.StatusIdsi[i];
                    evm.MassgDuebelNrIs = i;
                }

            }

            if (!mindestEineInteraktion)
            {
                // -1 records that no anchor had combined loading; it still enters the Max below,
                // where any non-negative StatusIdc wins.
                evm.StatusIds = -1;
            }

            // The concrete tension term is max(StatusNdc, StatusNdp, StatusNdsp) and the shear
            // term is max(StatusVdc, StatusVdcp). Action Id 1 adds them linearly without rounding;
            // Id 3 uses the sum of their 1.5 powers.
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1)
            {
                evm.StatusIdc = Math.Max(Math.Max(evm.StatusNdc, evm.StatusNdp), evm.StatusNdsp) + Math.Max(evm.StatusVdc, evm.StatusVdcp);
            }
            else if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3)
            {
                evm.StatusIdc = Math.Round(Math.Pow(Math.Max(Math.Max(evm.StatusNdc, evm.StatusNdp), evm.StatusNdsp), 1.5) + Math.Pow(Math.Max(evm.StatusVdc, evm.StatusVdcp), 1.5), 3);
            }
            else
            {
                // Other actions take the smaller of the 1.5-power sum and the linear sum divided
                // by 1.2. With N 0.8 and V 0.6, the power sum is 0.716 + 0.465 = 1.180 and the
                // linear value is 1.4 / 1.2 = 1.167, so StatusIdc is 1.167.
                evm.StatusIdc1 = Math.Round(Math.Pow(Math.Max(Math.Max(evm.StatusNdc, evm.StatusNdp), evm.StatusNdsp), 1.5) + Math.Pow(Math.Max(evm.StatusVdc, evm.StatusVdcp), 1.5), 3);
                evm.StatusIdc2 = Math.Round((Math.Max(Math.Max(evm.StatusNdc, evm.StatusNdp), evm.StatusNdsp) + Math.Max(evm.StatusVdc, evm.StatusVdcp)) / 1.2, 3);
                evm.StatusIdc = Math.Min(evm.StatusIdc1, evm.StatusIdc2);
            }

            /** Vergleich statusI, da je nach Lastfall statusI fest in C oder im Ds muss... **/
            evm.StatusIdMax = Math.Max(evm.StatusIds, evm.StatusIdc);
            // Only raises StatusMax, so results from earlier checks are never lowered here.
            evm.StatusMax = Math.Max(evm.StatusIdMax, evm.StatusMax);
        }

        /// <summary>
        /// Computes the utilisation of FgEd against a limit and feeds it into StatusMax. With
        /// RedundantLimit Id 0 the divisor is 3 above FgEd 2 and 2 otherwise: FgEd 2.4 gives 0.8
        /// and FgEd 1.5 gives 0.75, and both plain ratios are also stored. Other Ids divide by
        /// Fedlim, which getDetailWerte sets from input only for method Id 2 with RedundantLimit Id
        /// 1. The input view model is read through sharedMainWindow, not the cached ivm.
        /// </summary>
        public static void statusGrenzwert_CMB(ref ErgebnisViewModel evm)
        {
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedRedundantLimit.Id == 0)
            {
                // At exactly 2 the divisor is still 2, giving 1.0.
                if (evm.FgEd > 2)
                {
                    evm.StatusFgEd = evm.FgEd / 3;
                }
                else
                {
                    evm.StatusFgEd = evm.FgEd / 2;
                }
                evm.StatusFgEd_3kN = evm.FgEd / 3;
                evm.StatusFgEd_2kN = evm.FgEd / 2;
            }
            else
            {
                // A Fedlim of 0 with positive FgEd gives positive infinity in double arithmetic
                // rather than an exception.
                evm.StatusFgEd = evm.FgEd / evm.Fedlim;
            }

            evm.StatusMax = Math.Max(evm.StatusFgEd, evm.StatusMax);
        }

        public static void verschiebung(ref ErgebnisViewModel evm)
        {
        }

        /// <summary>
        /// Fills evm with the input values for the checks: partial factors, the design yield
        /// strength of the plate steel, concrete strength and PsiC, the k factors, bond values for
        /// chemical anchors, load-cycle class and redundancy limits. When forces exist, it also
        /// sets the counts of loaded anchors and the group, gap and seismic reduction factors. It
        /// resets SteifigkeitAnkerplatte on the main view model to 1. Anchor arrays are indexed by
        /// SelectedTempBereich, which must be a valid index for them.
        /// </summary>
        public static void getDetailWerte(ref ErgebnisViewModel evm)
        {
            // Fixed partial factors, set on every call regardless of input.
            evm.GammaC = 1.5;
            evm.GammaMsfat = 1.35;

            sharedMainWindow.mainViewModel.SteifigkeitAnkerplatte = 1;

            double fyk = ivm.SelectedAPStahlsorte.Streckgrenze;
            // Steel grade Id 10 replaces the catalogue yield strength with the user value; Fyd is
            // then fyk / GammaMText, e.g. 355 / 1.1 = 322.7.
            if (ivm.SelectedAPStahlsorte.Id == 10)
            {
                fyk = ivm.UserStreckgrenze;
            }
            evm.Fyd = fyk / ivm.GammaMText;

            /******* Fck *******/
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2)
            {
                // Action Id 2 fixes fck at 20 whatever the input; all other actions cap the input
                // at 60.
                evm.Fck = 20;   //C20/25
            }
            else
            {
                evm.Fck = Math.Min(ivm.Fck, 60);
            }
            /******* PsiC *******/
            
            double braucheCapacity;
            // The cracked exponent is used only when concrete state Id 0 is selected and the
            // anchor supports cracked concrete; otherwise the uncracked one applies.
            if (ivm.SelectedBetonZustand.Id == 0 && mvm.SelectedAnchor.Property_crackedConcrete)
            {
                braucheCapacity = mvm.SelectedAnchor.Av_powPsiC_cr;
            }
            else
            {
                braucheCapacity = mvm.SelectedAnchor.Av_powPsiC_ucr;
            }
            // fck is capped again at 50 for PsiC only: fck 40 with exponent 0.5 gives (40/20)^0.5
            // = 1.414, and fck 60 gives (50/20)^0.5 = 1.581.
            double getrFck = Math.Min(50.0, evm.Fck);
            evm.PsiC = Math.Pow((getrFck / 20.0), braucheCapacity);

            // Any action other than Id 0 discards that result and sets PsiC to 1.
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id > 0)
            {
                evm.PsiC = 1;
            }

            /******* K R C K *******/
            evm.K1 = mvm.SelectedAnchor.Av_kcrN;
            // Av_kucrN replaces the default Av_kcrN only for concrete state Id 1 together with
            // action Id 0.
            if (ivm.SelectedBetonZustand.Id == 1 && ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 0)
            {
                evm.K1 = mvm.SelectedAnchor.Av_kucrN;
            }

            if (mvm.SelectedAnchor.Type_ChemicalAnchor) //Chemical Anker
            {
                /******* Verbundwiderstand *******/
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id ==  1) //Seismik
                {
                    if (ivm.SelectedSeismLeistungskat.Id == 1) //starr
                    {
                        evm.TauRkcr = mvm.SelectedAnchor.Av_tauRkC1[mvm.SelectedTempBereich];
                    }
                    else //duktil
                    {
                        evm.TauRkcr = mvm.SelectedAnchor.Av_tauRkC2[mvm.SelectedTempBereich];
                    }
                    // Both seismic categories copy their value into TauRkucr, so TauRkcr and
                    // TauRkucr are equal for action Id 1.
                    evm.TauRkucr = evm.TauRkcr;

                }
                else //Statik
                {
                    // Outside action Id 1, TauRkcr is set only for concrete state Id 0 and
                    // otherwise keeps whatever evm held; TauRkucr is always set.
                    if (ivm.SelectedBetonZustand.Id == 0)//ncr
                    {
                        evm.TauRkcr = mvm.SelectedAnchor.Av_tauRkcr[mvm.SelectedTempBereich];
                    }
                    evm.TauRkucr = mvm.SelectedAnchor.Av_tauRkucr[mvm.SelectedTempBereich];
                }

                // K3 follows a different rule than K1: Av_kcrN for concrete state Id 0 or action
                // Id 1, and Av_kucrN otherwise.
                if (ivm.SelectedBetonZustand.Id ==  0 || ivm.SelectedEinwirkungen.SelectedEinwirkung.Id ==  1) //ncr oder Seismik
                {
                    evm.K3 = mvm.SelectedAnchor.Av_kcrN;
                }
                else
                {
                    evm.K3 = mvm.SelectedAnchor.Av_kucrN;
                }
                // PsiSus = min(1, max(psi0, psi0 + 1 − AlphaSus)). Psi0 0.74 with AlphaSus 0.6
                // gives 1.14, capped to 1; with AlphaSus 1 it gives 0.74.
                evm.PsiSus = Math.Min(1.0, Math.Max(mvm.SelectedAnchor.Av_psi0sus[mvm.SelectedTempBereich], mvm.SelectedAnchor.Av_psi0sus[mvm.SelectedTempBereich] + 1.0 - ivm.SelectedEinwirkungen.AlphaSus));
                // ScrNp = min(7.3 · d · sqrt(PsiSus · tauRkucr), 3 · hef), using the bond value of
                // the temperature range. With d 12, PsiSus 1, tau 10 and hef 100: 7.3 · 12 · 3.162
                // = 277.0 against 300, so ScrNp is 277.0 and CcrNp is 138.5.
                evm.ScrNp = Math.Min(7.3 * mvm.SelectedAnchor.Av_dA_Bohrloch * Math.Pow(evm.PsiSus * mvm.SelectedAnchor.Av_tauRkucr[mvm.SelectedTempBereich], 0.5), 3.0 * mvm.SelectedAnchor.SelectedHef);
                evm.CcrNp = 0.5 * evm.ScrNp;
            }

            /******* LASTZYKLEN *******/
            if (mvm.SelectedAnchor.Property_fatigueBemI) //Ermüdungsbemessung möglich
            {
                // Anchors that allow fatigue design derive LastZyklus from UserAnzahlLastwechsel
                // through LastzyklenUtils; others get the fixed class 8.
                evm.LastZyklus = LastzyklenUtils.getLastzyklenID(sharedMainWindow.mainViewModel.InputViewModel.UserAnzahlLastwechsel);
            }
            else
            {
                evm.LastZyklus = 8; //static
            }
            // Fedlim and n1 come from user input only for method Id 2 with RedundantLimit Id 1;
            // otherwise evm keeps its previous values.
            if (ivm.SelectedBemessungsverfahren.Id == 2 && ivm.SelectedRedundantLimit.Id == 1)
            {
                evm.Fedlim = ivm.UserFedlimText;
                evm.Anzahl_n1 = ivm.UserAnzahln1Text;
            }


            /**
             * GesamtBetonausbruch Zug -> Bestimmung von Max α_(Esd,i,N)
             * */
            if (evm.ZugkraefteVorhanden)
            {
                // Counts anchors with positive Nzd or DeltaNEd in load case 0. AnzZugduebel is
                // incremented from its current value, so calling this twice on one evm counts the
                // anchors twice.
                for (int i = 0; i < mvm.DuebelListe.Count; i++)
                {
                    if (mvm.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).Nzd > 0 || mvm.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).DeltaNEd > 0)
                    {
                        evm.AnzZugduebel++;
                    }
                }

                // The steel factor is 1 in both cases; the other tension alpha factors drop when
                // more than one anchor carries tension.
                evm.AlphaEqNs = 1;

                if (evm.AnzZugduebel > 1)
                {
                    evm.AlphaEqNc = 0.75;
                    evm.AlphaEqNp = 0.85;
                    evm.AlphaEqNsp = 0.85;
                }
                else
                {
                    evm.AlphaEqNc = 0.85;
                    evm.AlphaEqNp = 1.0;
                    evm.AlphaEqNsp = 1.0;
                }

                // Only action Id 1 with seismic category Id 2 computes a reduction from the
                // displacement; every other case sets it to 1.
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1 && ivm.SelectedSeismLeistungskat.Id == 2) //Seismik & duktil -> deltaN vorh. berechnen
                {
                    if (ivm.SelectedSeismVerschiebung.Id == 1) //User Wert
                    {
                        evm.DeltaN = ivm.DeltaNText;
                    }
                    else
                    {
                        evm.DeltaN = mvm.SelectedAnchor.Av_deltaNeq;    //uhrsprünglich geplant nach ETA
                    }

                    if (mvm.SelectedAnchor.Av_deltaNeq > 0)
                    {
                        // Ratio of the displacement to the anchor value, capped at 1: DeltaN 3
                        // with Av_deltaNeq 4 gives 0.75, and DeltaN 5 gives 1. When the anchor
                        // value itself is used the ratio is 1, and a non-positive anchor value
                        // skips the division and gives 1.
                        evm.RedFactDeltaNeq = Math.Min(1,evm.DeltaN/mvm.SelectedAnchor.Av_deltaNeq);
                    }
                    else
                    {
                        evm.RedFactDeltaNeq = 1;
                    }
                }
                else
                {
                    evm.RedFactDeltaNeq = 1;
                }
            }
            /**
             * GesamtBetonausbruch Querzug -> Bestimmung von Max α_(Esd,i,V)
             * */
            if (evm.QuerkraefteVorhanden)
            {
                for (int i = 0; i < mvm.DuebelListe.Count; i++)
                {
                    // A shear anchor has non-zero Vxd or Vyd of either sign, or positive DeltaVEd,
                    // in load case 0; as with tension, the counter is not reset here.
                    if (mvm.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).Vxd != 0 ||mvm.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).Vyd!= 0 || mvm.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).DeltaVEd > 0) 
                    {
                        evm.AnzQuerzugduebel++;
                    }
                }

                // Only exactly one shear anchor gives K7 = 1; zero or several anchors take the
                // anchor's Av_k7.
                if (evm.AnzQuerzugduebel == 1)
                {
                    evm.K7 = 1;
                }
                else
                {
                    evm.K7 = mvm.SelectedAnchor.Av_k7; //TR026/ ETA
                }

                if (evm.CalcMethTyp == "Aplus" && evm.BoolCalcBiegung)
                {
                    // With l = min(hef, 6·d): AlphaH = (l − A3_wert·d/2) / (AbstandE + tfix/2 +
                    // l). With hef 100, d 12, A3_wert 1, AbstandE 10 and tfix 20: l = 72, giving
                    // (72 − 6) / (10 + 10 + 72) = 0.717. Any other method type, or no bending,
                    // gives 1.
                    evm.AlphaH = (Math.Min(mvm.SelectedAnchor.SelectedHef,6* mvm.SelectedAnchor.Av_dA_Bohrloch)-mvm.A3_wert*mvm.SelectedAnchor.Av_dA_Bohrloch/2)/(ivm.AbstandEText+ivm.DimtText/2+Math.Min(mvm.SelectedAnchor.SelectedHef,6* mvm.SelectedAnchor.Av_dA_Bohrloch));
                }
                else
                {
                    evm.AlphaH = 1;
                }

                // && binds tighter than ||. The factor is 1 when LanglochTbVisible is Collapsed
                // and GapFilled is set, or when it is Visible and GapLLfilled is set; otherwise it
                // is 0.5.
                if (sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Collapsed && sharedMainWindow.mainViewModel.InputViewModel.GapFilled || sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Visible && sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled)
                {
                    evm.AlphaGap = 1;
                }
                else
                {
                    evm.AlphaGap = 0.5;
                }

                // Rebar anchors with anchor plate Id 30000 override the gap factor to 1 regardless
                // of the gap inputs.
                if (mvm.SelectedAnchor.Type_Rebar && ivm.SelectedAnkerPlatte.Id == 30000)
                {
                    evm.AlphaGap = 1;
                }

                // Shear group factors follow the same split as tension: more than one shear anchor
                // lowers them.
                if (evm.AnzQuerzugduebel > 1)
                {
                    evm.AlphaEqVs = 0.85;
                    evm.AlphaEqVc = 0.85;
                    evm.AlphaEqVcpc = 0.75;
                    evm.AlphaEqVcpp = 0.85;
                }
                else
                {
                    evm.AlphaEqVs = 1.0;
                    evm.AlphaEqVc = 1.0;
                    evm.AlphaEqVcpc = 0.85;
                    evm.AlphaEqVcpp = 1.0;
                }

                // Same displacement reduction as for tension, using DeltaVText or Av_deltaVeq.
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1 && ivm.SelectedSeismLeistungskat.Id == 2) //Seismik & duktil -> delatV vorh. berechnen
                {
                    if (ivm.SelectedSeismVerschiebung.Id == 1) //User Wert
                    {
                        evm.DeltaV = ivm.DeltaVText;
                    }
                    else 
                    {
                        evm.DeltaV = mvm.SelectedAnchor.Av_deltaVeq;    //uhrsprünglich geplant nach ETA
                    }

                    if (mvm.SelectedAnchor.Av_deltaVeq > 0)
                    {
                        evm.RedFactDeltaVeq = Math.Min(1, evm.DeltaV / mvm.SelectedAnchor.Av_deltaVeq);
                    }
                    else
                    {
                        evm.RedFactDeltaVeq = 1;
                    }
                }
                else
                {
                    evm.RedFactDeltaVeq = 1;
                }
            }
        }

        /// <summary>
        /// Mean spacing along grid lines. Anchors are grouped by exact X into columns, ascending,
        /// and the Z gaps between consecutive entries of each column are summed; then they are
        /// grouped by exact Z into rows, descending, for the X gaps. GroupBy keeps list order
        /// inside a group, so each gap is between anchors adjacent in the list, not sorted by
        /// position. A 2×2 grid at X 0/100 and Z 0/150 gives gaps 150, 150, 100 and 100, mean 125.
        /// With no two anchors on a common line the result is 0.
        /// </summary>
        public static double get_sMittel_std(List<Duebel> betongruppe)
        {

            int counter = 0;
            double sum = 0;

            var result = betongruppe.GroupBy(g => g.MyPosition.X).OrderBy(og=>og.Key);

            //X Abstand
            foreach (var group in result)
            {
                for (int i = 0; i < group.Count()-1; i++)
                {                    
                    double dist = Math.Abs(group.ElementAt(i+1).MyPosition.Z - group.ElementAt(i).MyPosition.Z);
                    counter++;
                    sum += dist;
                }
            }

            //Y Abstand
            foreach (var group in betongruppe.GroupBy(g => g.MyPosition.Z).OrderByDescending(og => og.Key))
            {
                for (int i = 0; i < group.Count() - 1; i++)
                {
                    double dist = Math.Abs(group.ElementAt(i + 1).MyPosition.X - group.ElementAt(i).MyPosition.X);
                    counter++;
                    sum += dist;
                }
            }

            double sMittel = 0;
            if (counter > 0)
            {
                sMittel =sum/counter;
            }

            return sMittel;
        }

        /// <summary>
        /// Mean distance between anchors taken around the group's outline. Anchors are sorted by
        /// angle about their centroid, each consecutive distance is capped at scr, and the closing
        /// edge from last to first is added unless all anchors share one X or one Z. A square of
        /// side 100 with scr 300 gives four edges of 100, mean 100; anchors at X 0 with Z 0, 100,
        /// 200 give (100 + 100) / 2 = 100. An empty list makes Average throw, and a single anchor
        /// returns 0.
        /// </summary>
        public static double get_sMittel(List<Duebel> betongruppe, double scr)
        {
            System.Windows.Point avgPoint = new System.Windows.Point(betongruppe.Average(t => t.MyPosition.X), betongruppe.Average(t => t.MyPosition.Z));
            // Atan2 gets the X offset as first argument, so angles are measured from the Z axis;
            // for a convex layout the descending sort still walks once around the centroid. ToList
            // makes a new list, so the caller's order is untouched.
            betongruppe = betongruppe.OrderByDescending(x => Math.Atan2(x.MyPosition.X - avgPoint.X, x.MyPosition.Z - avgPoint.Y)).ToList();

            double ersteX = betongruppe[0].MyPosition.X;
            double ersteZ = betongruppe[0].MyPosition.Z;
            bool alleGleichX = true;
            bool alleGleichZ = true;
            double sum = 0;
            int counter = 0;

            for (int i = 0; i < betongruppe.Count() - 1; i++)
            {
                double dist = Math.Min(scr, Math.Sqrt(Math.Pow(betongruppe[i].MyPosition.X - betongruppe[i + 1].MyPosition.X, 2) + Math.Pow(betongruppe[i].MyPosition.Z - betongruppe[i + 1].MyPosition.Z, 2)));
                sum += dist;
                counter++;

                if (!ersteX.Equals(betongruppe[i + 1].MyPosition.X))
                {
                    alleGleichX = false;
                }
                if (!ersteZ.Equals(betongruppe[i + 1].MyPosition.Z))
                {
                    alleGleichZ = false;
                }
            }

            //geschlossener Umfang, wenn die Dübel nicht auf einer Achse liegen
            if (!alleGleichX && !alleGleichZ)
            {
                sum += Math.Min(scr, Math.Sqrt(Math.Pow(betongruppe.First().MyPosition.X - betongruppe.Last().MyPosition.X, 2) + Math.Pow(betongruppe.First().MyPosition.Z - betongruppe.Last().MyPosition.Z, 2)));
                counter++;
            }

            double sMittel = 0;
            if (counter > 0)
            {
                sMittel = sum / counter;
            }

            return sMittel;
        }

        /// <summary>
        /// Largest distance, below ccr, from the anchor to the edge lines of its own concrete area.
        /// The area comes from getPathFlaecheEinzel with side 2·ccr, unfactored and in load case 0,
        /// so this call never re-enters the factored branch that calls this method. Points are
        /// rounded to three decimals, each pair of consecutive PolyLineSegment points (wrapping to
        /// the first) forms an edge, and zero-length edges are skipped.
        /// </summary>
        public static double getMaxRandEinzel(string loadtype, Duebel duebel, double ccr)
        {
            double a_Rand = 0;
            PathGeometry einflachegeometryNew = new PathGeometry();
            PathGeometry einflachegeometry = Bemessung.getPathFlaecheEinzel(loadtype, duebel, 2 * ccr, 2 * ccr, 0, 0,false, 0);
            double area = einflachegeometry.GetArea();
            List<double> distanzen = new List<double>();

            foreach (var figure in einflachegeometry.Figures)
            {
                foreach (var segment in figure.Segments)
                {
                    if (segment is PolyLineSegment line) //sollte reichen
                    {
                        for (int i = 0; i < line.Points.Count(); i++)
                        {
                            System.Windows.Point pt1 = new System.Windows.Point(Math.Round(line.Points[i].X, 3), Math.Round(line.Points[i].Y, 3));
                            System.Windows.Point pt2 = new System.Windows.Point(Math.Round(line.Points[0].X, 3), Math.Round(line.Points[0].Y, 3));

                            if (i < line.Points.Count() - 1)
                            {
                                pt2 = new System.Windows.Point(Math.Round(line.Points[i + 1].X, 3), Math.Round(line.Points[i + 1].Y, 3));
                            }

                            if (!pt1.Equals(pt2))
                            {
                                // distPunktGerade measures to the infinite line through the two
                                // points, so an edge whose extension passes near the anchor also
                                // counts.
                                distanzen.Add(Math.Round(distPunktGerade(pt1, pt2, new Point2D(duebel.MyPosition.X, duebel.MyPosition.Z)), 3));
                            }

                        }

                    }

                }              
            }

            int counter = 0;
            for (int i = 0; i < distanzen.Count(); i++)
            {
                // Strict comparison against ccr rounded to three decimals, so an untouched side of
                // the square, at exactly ccr, is not counted.
                if (distanzen[i] < Math.Round(ccr, 3))
                {
                    a_Rand = Math.Max(a_Rand, distanzen[i]);
                    counter++; //min. drei Werte müssen kleiner als ccr sein, ansonst wird für den Abstand vom Hakendübel zum Rand o im Stein kein Randabstandsfaktor angenommen
                }
            }

            // Three edges at 40, 90 and 120 with ccr 150 give 120; with only two such edges the
            // result is 0.
            if (counter < 3)
            {
                a_Rand = 0;
            }

            return a_Rand;
        }

        /// <summary>
        /// Group version. For each checked side it takes the smallest edge distance over all
        /// anchors; unchecked sides start and stay at ccr + 1 and never count. Sides at or below
        /// ccr are counted (inclusive here, strict in getMaxRandEinzel), and the largest is
        /// returned only if at least three qualify. With ccr 150 and left 80, right 120, top 200,
        /// bottom 90, three sides qualify and the result is 120.
        /// </summary>
        public static double getMaxRand(List<Duebel> betonGruppe, double ccr)
        {
            double a_Rand = 0;

            double a_RandLi = ccr + 1;
            double a_RandRe = ccr + 1;
            double a_RandOb = ccr + 1;
            double a_RandUn = ccr + 1;

            for (int i = 0; i < betonGruppe.Count; i++)
            {
                if (ivm.RandLinksChecked)
                {
                    a_RandLi = Math.Min(a_RandLi, betonGruppe.ElementAt(i).RandLinks);
                }
                if (ivm.RandRechtsChecked)
                {
                    a_RandRe = Math.Min(a_RandRe, betonGruppe.ElementAt(i).RandRechts);
                }
                if (ivm.RandObenChecked)
                {
                    a_RandOb = Math.Min(a_RandOb, betonGruppe.ElementAt(i).RandOben);
                }
                if (ivm.RandUntenChecked)
                {
                    a_RandUn = Math.Min(a_RandUn, betonGruppe.ElementAt(i).RandUnten);
                }
            }

            int counter = 0;
            if (a_RandLi <= ccr)
            {
                a_Rand = Math.Max(a_Rand, a_RandLi);
                counter++; //min. drei Werte müssen kleiner als ccr sein, ansonst wird für den Abstand vom Hakendübel zum Rand o im Stein kein Randabstandsfaktor angenommen
            }
            if (a_RandRe <= ccr)
            {
                a_Rand = Math.Max(a_Rand, a_RandRe);
                counter++;
            }
            if (a_RandOb <= ccr)
            {
                a_Rand = Math.Max(a_Rand, a_RandOb);
                counter++;
            }
            if (a_RandUn <= ccr)
            {
                a_Rand = Math.Max(a_Rand, a_RandUn);
                counter++;
            }

            if (counter < 3)
            {
                a_Rand = 0;
            }

            return a_Rand;
        }


        /// <summary>
        /// Builds the concrete area of checkedAnchor: a square of side scrNStrich centred on it,
        /// cut back for each loaded neighbour, then clipped to the checked edge distances.
        /// Neighbours lie strictly inside a square of half-width scrNStrich, at a different
        /// position, and carry positive load of the kind loadtype selects. With factored set, a
        /// neighbour's square is scaled by its edge value from getMaxRandEinzel or by cmax, never
        /// below smax / scrN. The value named oben holds the smaller Z.
        /// </summary>
        public static PathGeometry getPathFlaecheEinzel(string loadtype, Duebel checkedAnchor, double scrNStrich, double scrN, double smax, double cmax, bool factored, int lf = 0)
        {
            IOrderedEnumerable<Duebel> betongruppe = null;
            double oben = checkedAnchor.MyPosition.Z - scrNStrich;
            double unten = checkedAnchor.MyPosition.Z + scrNStrich;
            double rechts = checkedAnchor.MyPosition.X + scrNStrich;
            double links = checkedAnchor.MyPosition.X - scrNStrich;
            int checkNr = checkedAnchor.DuebelNummer;

            // Q and Qg select shear, through DeltaVEd for action Id 3 and Vresd otherwise; any
            // other loadtype selects tension through DeltaNEd or Nzd. The query is deferred, so
            // each Count and ElementAt below reruns the filter against the current list.
            if (loadtype == "Q" || loadtype == "Qg")
            {
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3)
                {
                    betongruppe = mvm.DuebelListe.Where(s =>
                    {
                        // Strict inequalities leave out anchors exactly on the search border; the
                        // position test leaves out the checked anchor and any anchor at its exact
                        // coordinates.
                        if (s.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).DeltaVEd > 0 && s.MyPosition.Z < unten && s.MyPosition.Z > oben && s.MyPosition.X < rechts && s.MyPosition.X > links
                        && !(s.MyPosition.X == checkedAnchor.MyPosition.X && s.MyPosition.Z == checkedAnchor.MyPosition.Z)) return true;
                        else return false;
                    }).OrderBy(s => s.MyPosition.X).ThenBy(s => s.MyPosition.Z);
                } else
                {
                    betongruppe = mvm.DuebelListe.Where(s =>
                    {
                        if (s.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vresd > 0 && s.MyPosition.Z < unten && s.MyPosition.Z > oben && s.MyPosition.X < rechts && s.MyPosition.X > links
                        && !(s.MyPosition.X == checkedAnchor.MyPosition.X && s.MyPosition.Z == checkedAnchor.MyPosition.Z)) return true;
                        else return false;
                    }).OrderBy(s => s.MyPosition.X).ThenBy(s => s.MyPosition.Z);
                }
                
            }
            else
            {
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3)
                {
                    betongruppe = mvm.DuebelListe.Where(s =>
                    {
                        if (s.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).DeltaNEd > 0 && s.MyPosition.Z < unten && s.MyPosition.Z > oben && s.MyPosition.X < rechts && s.MyPosition.X > links
                        && !(s.MyPosition.X == checkedAnchor.MyPosition.X && s.MyPosition.Z == checkedAnchor.MyPosition.Z)) return true;
                        else return false;
                    }).OrderBy(s => s.MyPosition.X).ThenBy(s => s.MyPosition.Z);
                } else
                {
                    betongruppe = mvm.DuebelListe.Where(s =>
                    {
                        if (s.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Nzd > 0 && s.MyPosition.Z < unten && s.MyPosition.Z > oben && s.MyPosition.X < rechts && s.MyPosition.X > links
                        && !(s.MyPosition.X == checkedAnchor.MyPosition.X && s.MyPosition.Z == checkedAnchor.MyPosition.Z)) return true;
                        else return false;
                    }).OrderBy(s => s.MyPosition.X).ThenBy(s => s.MyPosition.Z);
                }
                
                
            }
            int numOfNeighbor = betongruppe.Count();

            // The own square uses half of scrNStrich, while neighbour squares use half of scrN, so
            // the two sizes can differ.
            double scrN_2 = scrNStrich / 2;
            Point A = new Point(checkedAnchor.MyPosition.X - scrN_2, checkedAnchor.MyPosition.Z - scrN_2);
            Point B = new Point(checkedAnchor.MyPosition.X + scrN_2, checkedAnchor.MyPosition.Z + scrN_2);

            RectangleGeometry rect = new RectangleGeometry(new Rect(A, B));
            PathGeometry rectPathGeom = new PathGeometry();
            rectPathGeom.AddGeometry(rect);

            PathGeometry path = new PathGeometry();
            path.AddGeometry(rect);

            if (betongruppe.Count() > 0)
            {
                for (int i = 0; i < betongruppe.Count(); i++)
                {
                    double scrC_factored = 0;
                    int NrOfDub = betongruppe.ElementAt(i).DuebelNummer;
                    if (factored)
                    {
                        // cmax is the scale value for Qg and any loadtype other than Z or Q; only
                        // Z and Q ask getMaxRandEinzel, with ccr = scrN / 2.
                        double scr_fac = cmax;
                        if (loadtype == "Z" || loadtype == "Q")
                        {
                            scr_fac = getMaxRandEinzel(loadtype, betongruppe.ElementAt(i), scrN / 2);
                        }
                        double scrC_factored_tmp = 0;
                        if (scr_fac > 0)
                        {
                            // With scrN 300, edge value 100 and smax 240: 100 / 150 = 0.667 is
                            // raised to 240 / 300 = 0.8, giving the neighbour square a half-width
                            // of 120. A zero edge value keeps the full size through factor 1.
                            scrC_factored = scr_fac / (scrN / 2);
                            scrC_factored_tmp = smax / scrN;
                            scrC_factored = Math.Max(scrC_factored, scrC_factored_tmp);
                        }
                        else
                        {
                            scrC_factored = 1;
                        }

                    }
                    else
                    {
                        scrC_factored = 1;
                    }

                    A = new Point(betongruppe.ElementAt(i).MyPosition.X - (scrN / 2) * scrC_factored, betongruppe.ElementAt(i).MyPosition.Z - (scrN / 2) * scrC_factored);
                    B = new Point(betongruppe.ElementAt(i).MyPosition.X + (scrN / 2) * scrC_factored, betongruppe.ElementAt(i).MyPosition.Z + (scrN / 2) * scrC_factored);

                    RectangleGeometry rect2 = new RectangleGeometry(new Rect(A, B));
                    PathGeometry r2 = new PathGeometry();
                    r2.AddGeometry(rect2);

                    PathGeometry test = new PathGeometry();

                    test = Geometry.Combine(rect, rect2, GeometryCombineMode.Intersect, null);

                    System.Windows.Point endPoint;
                    System.Windows.Point startPoint;
                    double minX = checkedAnchor.MyPosition.X - scrN_2;
                    double maxX = checkedAnchor.MyPosition.X + scrN_2;

                    double minY = checkedAnchor.MyPosition.Z - scrN_2;
                    double maxY = checkedAnchor.MyPosition.Z + scrN_2;
                    // The Voronoi diagram of just these two anchors, bounded by the checked
                    // anchor's square, gives their dividing line. Only its first edge is read, so
                    // the call must return at least one edge.
                    List<GraphEdge> edgeList = MakeVoronoiGraph(new List<Duebel>() { checkedAnchor, betongruppe.ElementAt(i) }, minX, maxX, minY, maxY);
                    endPoint = new System.Windows.Point(edgeList[0].x1, edgeList[0].y1);
                    startPoint = new System.Windows.Point(edgeList[0].x2, edgeList[0].y2);
                    bool convex = true;
                    List<System.Windows.Point> endP = new List<System.Windows.Point>();
                    if (convex)
                    {
                        // getFigure returns the part of the own square on the checked anchor's
                        // side of that line.
                        endP = getFigure(checkedAnchor, endPoint, startPoint, scrN_2, betongruppe.ElementAt(i));
                    }

                    PathGeometry voronoiG = new PathGeometry();
                    if (endP.Count() > 0)
                    {
                        PathGeometry myPathGeometry = new PathGeometry();

                        PathFigure myPathFigure = new PathFigure
                        {
                            StartPoint = endP.First()
                        };

                        PolyLineSegment myLineSegment = new PolyLineSegment();
                        for (int z = 1; z < endP.Count(); z++)
                        {
                            myLineSegment.Points.Add(endP[z]);
                        }

                        myPathFigure.Segments.Add(myLineSegment);
                        myPathGeometry.Figures.Add(myPathFigure);

                        // The anchor keeps its own square minus the neighbour's square, plus the
                        // part on its side of the line. Intersecting this into path, neighbour by
                        // neighbour, removes what each neighbour claims.
                        voronoiG = Geometry.Combine(rectPathGeom, r2, GeometryCombineMode.Exclude, null);

                        voronoiG = Geometry.Combine(voronoiG, myPathGeometry, GeometryCombineMode.Union, null);
                    }
                    else
                    {
                        voronoiG = rectPathGeom;
                    }

                    path = Geometry.Combine(path, voronoiG, GeometryCombineMode.Intersect, null, 0.000001, ToleranceType.Absolute);

                }
            }

            double distLeft;
            double distRight;
            double distUp;
            double distDown;

            // Each checked edge limits that side to min(edge distance, scrN_2), e.g. RandLinks 50
            // with scrN_2 150 leaves 50 to the left; unchecked edges keep the full half-width.
            if (ivm.RandLinksChecked)
            {
                distLeft = Math.Min(checkedAnchor.RandLinks, scrN_2);
            } else
            {
                distLeft = scrN_2;
            }

            if (ivm.RandRechtsChecked)
            {
                distRight = Math.Min(checkedAnchor.RandRechts, scrN_2);
            }
            else
            {
                distRight = scrN_2;
            }

            if (ivm.RandObenChecked)
            {
                distUp = Math.Min(checkedAnchor.RandOben, scrN_2);
            }
            else
            {
                distUp = scrN_2;
            }

            if (ivm.RandUntenChecked)
            {
                distDown = Math.Min(checkedAnchor.RandUnten, scrN_2);
            }
            else
            {
                distDown = scrN_2;
            }

            A = new Point(checkedAnchor.MyPosition.X - distLeft, checkedAnchor.MyPosition.Z - distUp);
            B = new Point(checkedAnchor.MyPosition.X + distRight, checkedAnchor.MyPosition.Z + distDown);
            RectangleGeometry lowerDistanceRec = new RectangleGeometry(new Rect(A, B));
            PathGeometry distanceGeom = new PathGeometry();
            distanceGeom.AddGeometry(lowerDistanceRec);

            return Geometry.Combine(distanceGeom, path, GeometryCombineMode.Intersect, null);


        }

        /// <summary>
        /// Weighted variant of getPathFlaecheEinzel. Neighbours come from
        /// GeometryHelper.GetNeighbors with no load filter applied here, and their squares are
        /// never scaled. The dividing line comes from
        /// GeometryHelper.GetWeightedPerpendicularIntersections, using each anchor's Nzd as weight,
        /// instead of a Voronoi bisector. Weights come from load case 0, or from case 1 when
        /// loadtype is R. The result is clipped to the checked edge distances in the same way.
        /// </summary>
        public static PathGeometry getPathFlaecheElast(string loadtype, Duebel checkedAnchor, double scrNStrich, double scrN, double smax, double cmax, int lf = 0, string aufruf = "")
        {
            PathGeometry path = new PathGeometry();

            double scrN_2 = scrNStrich / 2;

            List<Duebel> nb = GeometryHelper.GetNeighbors(checkedAnchor, mvm.DuebelListe.ToList());
            Point A = new Point(checkedAnchor.MyPosition.X - scrN_2, checkedAnchor.MyPosition.Z - scrN_2);
            Point B = new Point(checkedAnchor.MyPosition.X + scrN_2, checkedAnchor.MyPosition.Z + scrN_2);

            RectangleGeometry rect = new RectangleGeometry(new Rect(A, B));
            PathGeometry rectPathGeom = new PathGeometry();
            rectPathGeom.AddGeometry(rect);

            PathGeometry path2 = new PathGeometry();
            path2.AddGeometry(rect);

            if (nb.Count() > 0)
            {
                for (int i = 0; i < nb.Count(); i++)
                {
                    double scrC_factored = 0;
                    int NrOfDub = nb.ElementAt(i).DuebelNummer;

                    scrC_factored = 1;

                    A = new Point(nb.ElementAt(i).MyPosition.X - (scrN/2)*scrC_factored, nb.ElementAt(i).MyPosition.Z - (scrN/2) * scrC_factored);
                    B = new Point(nb.ElementAt(i).MyPosition.X + (scrN/2)  * scrC_factored, nb.ElementAt(i).MyPosition.Z + (scrN/2) * scrC_factored);

                    RectangleGeometry rect2 = new RectangleGeometry(new Rect(A, B));
                    PathGeometry r2 = new PathGeometry();
                    r2.AddGeometry(rect2);

                    System.Windows.Point endPoint = new Point();
                    System.Windows.Point startPoint = new Point();

                    bool onlyCostant = false;
                    // Positions and the bounding square are passed as float, so coordinates are
                    // reduced to single precision for the weighted split.
                    float x = (float)(checkedAnchor.MyPosition.X - scrN_2);
                    float y = (float)(checkedAnchor.MyPosition.Z - scrN_2);
                    float length = (float)(2 * scrN_2);

                    double nzdVal1 = checkedAnchor.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).Nzd;
                    double nzdVal2 = nb.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).Nzd;

                    if (loadtype == "R")
                    {
                        nzdVal1 = checkedAnchor.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 1).Nzd;
                        nzdVal2 = nb.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 1).Nzd;
                    }


                    WeightedPoint p1 = new WeightedPoint((float)(checkedAnchor.MyPosition.X), (float)(checkedAnchor.MyPosition.Z), nzdVal1);
                    WeightedPoint p2 = new WeightedPoint((float)(nb.ElementAt(i).MyPosition.X), (float)(nb.ElementAt(i).MyPosition.Z), nzdVal2);

                    System.Drawing.RectangleF rec = new System.Drawing.RectangleF(x, y, length, length);
                    var intersec = GeometryHelper.GetWeightedPerpendicularIntersections(p1, p2, rec, scrN_2);

                    // A null result leaves endP empty, so voronoiG is the full own square and this
                    // neighbour does not cut the area.
                    if (intersec != null)
                    {
                        var (intersection1, intersection2) = intersec.Value;
                        onlyCostant = true;
                        endPoint = new System.Windows.Point(intersection1.X, intersection1.Y);
                        startPoint = new System.Windows.Point(intersection2.X, intersection2.Y);
                    }

                    List<System.Windows.Point> endP = new List<System.Windows.Point>();
                    if (onlyCostant)
                    {
                        endP = getFigure(checkedAnchor, endPoint, startPoint, scrN_2, nb.ElementAt(i));
                    }

                    PathGeometry voronoiG = new PathGeometry();
                    if (endP.Count() > 0)
                    {
                        PathGeometry myPathGeometry = new PathGeometry();

                        PathFigure myPathFigure = new PathFigure
                        {
                            StartPoint = endP.First()
                        };

                        PolyLineSegment myLineSegment = new PolyLineSegment();
                        for (int z = 1; z < endP.Count(); z++)
                        {
                            myLineSegment.Points.Add(endP[z]);
                        }

                        myPathFigure.Segments.Add(myLineSegment);
                        myPathGeometry.Figures.Add(myPathFigure);

                        voronoiG = Geometry.Combine(rectPathGeom, r2, GeometryCombineMode.Exclude, null);

                        voronoiG = Geometry.Combine(voronoiG, myPathGeometry, GeometryCombineMode.Union, null);
                    }
                    else
                    {
                        voronoiG = rectPathGeom;
                    }

                    path2 = Geometry.Combine(path2, voronoiG, GeometryCombineMode.Intersect, null, 0.000001, ToleranceType.Absolute);

                }
            }

            double distLeft;
            double distRight;
            double distUp;
            double distDown;

            if (ivm.RandLinksChecked)
            {
                distLeft = Math.Min(checkedAnchor.RandLinks, scrN_2);
            }
            else
            {
                distLeft = scrN_2;
            }

            if (ivm.RandRechtsChecked)
            {
                distRight = Math.Min(checkedAnchor.RandRechts, scrN_2);
            }
            else
            {
                distRight = scrN_2;
            }

            if (ivm.RandObenChecked)
            {
                distUp = Math.Min(checkedAnchor.RandOben, scrN_2);
            }
            else
            {
                distUp = scrN_2;
            }

            if (ivm.RandUntenChecked)
            {
                distDown = Math.Min(checkedAnchor.RandUnten, scrN_2);
            }
            else
            {
                distDown = scrN_2;
            }

            A = new Point(checkedAnchor.MyPosition.X - distLeft, checkedAnchor.MyPosition.Z - distUp);
            B = new Point(checkedAnchor.MyPosition.X + distRight, checkedAnchor.MyPosition.Z + distDown);
            RectangleGeometry lowerDistanceRec = new RectangleGeometry(new Rect(A, B));
            path.AddGeometry(lowerDistanceRec);

            path = Geometry.Combine(path, path2, GeometryCombineMode.Intersect, null);
            return path;

        }

        /// <summary>
        /// Writes the points of each figure to the console as "X / −Y", giving for each
        /// PolyLineSegment the figure's start point and then the segment's points. Coordinates are
        /// rounded to two decimals through an en-US string and parsed back by PointConverter. A
        /// segment that is not a PolyLineSegment makes the cast throw InvalidCastException.
        /// </summary>
        public static void printGeometry(PathGeometry geometrie1)
        {
            List<System.Windows.Point> points = new List<System.Windows.Point>();
            for (int i = 0; i < geometrie1.Figures.Count; i++)
            {
                for (int j = 0; j < geometrie1.Figures[i].Segments.Count; j++)
                {
                    PolyLineSegment myPolyLineGeometry = (PolyLineSegment)geometrie1.Figures[i].Segments[j];
                    string startPointx = string.Format(new CultureInfo("en-US"), "{0:0.##}", geometrie1.Figures[i].StartPoint.X);
                    string startPointy = string.Format(new CultureInfo("en-US"), "{0:0.##}", geometrie1.Figures[i].StartPoint.Y);

                    System.Windows.Point startPoint = new Point();
                    startPoint = (Point)new System.Windows.PointConverter().ConvertFromString(startPointx + "," + startPointy);
                    points.Add(startPoint);

                    foreach (System.Windows.Point item in myPolyLineGeometry.Points)
                    {
                        string cordx = string.Format(new CultureInfo("en-US"), "{0:0.##}", item.X);
                        string cordy = string.Format(new CultureInfo("en-US"), "{0:0.##}", item.Y);

                        System.Windows.Point ppp = new Point();
                        ppp = (Point)new System.Windows.PointConverter().ConvertFromString(cordx + "," + cordy);
                        points.Add(ppp);
                    }
                }
            }

            for (int p = 0; p < points.Count(); p++)
            {
                Console.WriteLine("    {0} / {1}", points[p].X, -1 * points[p].Y);
            }
        }


        /// <summary>
        /// Polygon for the part of the checked anchor's square (half-width ccrN) that lies on the
        /// anchor's side of line B–C. A corner is kept when the straight path from the anchor to it
        /// does not cross B–C; B and C are then added, and all points are sorted by angle around
        /// their centroid to form an outline. With the anchor at (0,0), the neighbour at (100,0),
        /// ccrN 150 and B–C from (50,−150) to (50,150), the left corners stay, the right ones cross
        /// at X 50, and the result spans X −150 to 50.
        /// </summary>
        public static List<System.Windows.Point> getFigure(Duebel checkedAnchor, Point B, Point C, double ccrN, Duebel neighbor)
        {
            List<System.Windows.Point> figure = new List<System.Windows.Point>();

            List<System.Windows.Point> corners = new List<System.Windows.Point>();
            corners.Add(new Point(checkedAnchor.MyPosition.X - ccrN, checkedAnchor.MyPosition.Z - ccrN));
            corners.Add(new Point(checkedAnchor.MyPosition.X + ccrN, checkedAnchor.MyPosition.Z - ccrN));
            corners.Add(new Point(checkedAnchor.MyPosition.X + ccrN, checkedAnchor.MyPosition.Z + ccrN));
            corners.Add(new Point(checkedAnchor.MyPosition.X - ccrN, checkedAnchor.MyPosition.Z + ccrN));

            // insidePoints is the same list object as corners, not a copy.
            List<System.Windows.Point> insidePoints = corners;

            Point D = new Point(checkedAnchor.MyPosition.X, checkedAnchor.MyPosition.Z);
            Point dub2 = new Point(neighbor.MyPosition.X, neighbor.MyPosition.Z);

            // The swap gives B the smaller X, compared at four decimals; Schnittpunktkontrolle
            // checks X ranges that assume this order.
            if (Math.Round(B.X, 4) > Math.Round(C.X, 4))
            {
                System.Windows.Point tmp = C;
                C = B;
                B = tmp;
            }

            for (int i = 0; i < insidePoints.Count(); i++)
            {
                // Exact equality: this branch applies only when both ends of the line have exactly
                // the anchor's X, and it keeps the corners on the side away from neighbor.
                if (D.X == B.X && D.X == C.X)
                {
                    //Horizontale punkte
                    if (dub2.X < D.X)
                    {
                        if (insidePoints[i].X > D.X)
                        {
                            figure.Add(new Point(insidePoints[i].X, insidePoints[i].Y));
                            continue;
                        }
                    }
                    else if (dub2.X > D.X)
                    {
                        if (insidePoints[i].X < D.X)
                        {
                            figure.Add(new Point(insidePoints[i].X, insidePoints[i].Y));
                        }
                    }
                }
                else if (D.Y == B.Y && D.Y == C.Y)
                {
                    //Vertikale punkte
                    if (dub2.Y < D.Y)
                    {
                        if (insidePoints[i].Y > D.Y)
                        {
                            figure.Add(new Point(insidePoints[i].X, insidePoints[i].Y));
                            continue;
                        }
                    }
                    else if (dub2.Y > D.Y)
                    {
                        if (insidePoints[i].Y < D.Y)
                        {
                            figure.Add(new Point(insidePoints[i].X, insidePoints[i].Y));
                        }
                    }

                }
                else if (D.X > insidePoints[i].X)
                {
                    //Gerade steigt von B.X / B.Y nach rechts weiter
                    if (!Schnittpunktkontrolle(B, C, insidePoints[i], D))
                    {
                        // A corner left of the anchor is passed first and the anchor second, and
                        // the other way round below, so each segment reaches Schnittpunktkontrolle
                        // with the smaller X first.
                        figure.Add(new Point(insidePoints[i].X, insidePoints[i].Y));
                    }
                }
                else
                {
                    //Gerade steigt von B.X / B.Y nach links weiter
                    if (!Schnittpunktkontrolle(B, C, D, insidePoints[i]))
                    {
                        figure.Add(new Point(insidePoints[i].X, insidePoints[i].Y));
                    }

                }
            }

            // B and C are always added, so the figure has at least two points.
            figure.Add(new Point(B.X, B.Y));
            figure.Add(new Point(C.X, C.Y));

            if (figure.Count() > 0)
            {
                System.Windows.Point avgPoint = new System.Windows.Point(figure.Average(t => t.X), figure.Average(t => t.Y));
                figure = figure.OrderByDescending(x => Math.Atan2(x.X - avgPoint.X, x.Y - avgPoint.Y)).ToList();
            }

            return figure;
        }

        /// <summary>
        /// Tests whether segments B–C and D–E cross by finding the X where their lines meet and
        /// checking that it lies in both [B.X, C.X] and [D.X, E.X]. Both segments must therefore be
        /// passed with the smaller X first. A vertical segment sets the crossing X to its own X.
        /// </summary>
        public static bool Schnittpunktkontrolle(Point B, Point C, Point D, Point E)
        {

            double mB, mD;

            // Slope is (C.Y − B.Y) / (C.X − B.X); a zero X difference marks a vertical line with
            // NaN.
            if (!(C.X - B.X).Equals(0))
            {
                mB = (C.Y - B.Y) / (C.X - B.X);
            }
            else
            {
                mB = Double.NaN; // Gerade parallel zur Y-Achse
            }

            if (!(E.X - D.X).Equals(0))
            {
                mD = (E.Y - D.Y) / (E.X - D.X);
            }
            else
            {
                mD = Double.NaN;
            }

            // Equal finite slopes mean parallel lines with no crossing; == never matches two NaN
            // slopes, so two vertical segments go on to the branches below.
            if (mB == mD)
            {
                return false; //keine Schnittmöglichkeit, parallel
            }

            double bB = B.Y - (B.X * mB);
            double bD = D.Y - (D.X * mD);

            double schnittpunktX;

            // Geraden im einen Koordinatenform zwingen
            if (mB.Equals(Double.NaN))
            {
                schnittpunktX = C.X;
            }
            else if (mD.Equals(Double.NaN))
            {
                schnittpunktX = E.X;
            }
            else
            {
                schnittpunktX = (bD - bB) / (mB - mD);
            }

            // From the getFigure example: B–C at X 50 and the path from (0,0) to (150,−150) meet
            // at X 50, which lies in [50,50] and [0,150], so the result is true.
            if ((schnittpunktX >= B.X && schnittpunktX <= C.X) && (schnittpunktX >= D.X && schnittpunktX <= E.X))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// True when the two points share exactly the same X or the same Y, so the line through
        /// them is vertical or horizontal.
        /// </summary>
        private static bool GeradeParallelzuKoordinatensystem(Point geradeA, Point geradeB)
        {
            bool linieParallelzuKoordinatensystem = false;

            if (geradeA.X.Equals(geradeB.X)) //Parallel zur X oder Y Achse, gleicher X oder Y Wert
            {
                linieParallelzuKoordinatensystem = true;
            }
            if (geradeA.Y.Equals(geradeB.Y))
            {
                linieParallelzuKoordinatensystem = true;
            }

            return linieParallelzuKoordinatensystem;


        }

        /// <summary>
        /// Perpendicular distance from punktQ to the infinite line through geradeA and geradeB. The
        /// cross product of the two in-plane vectors has only a Z part, v1.X·v2.Y − v1.Y·v2.X, and
        /// its length is divided by the length of v1. A (0,0), B (10,0), Q (3,4) gives 40 / 10 = 4.
        /// Identical A and B give 0 / 0 = NaN, which getMaxRandEinzel avoids by skipping equal
        /// points.
        /// </summary>
        private static double distPunktGerade(Point geradeA, Point geradeB, Point2D punktQ)
        {

            Vector3D v1 = new Vector3D(geradeB.X - geradeA.X, geradeB.Y - geradeA.Y, 0);//r-p
            Vector3D v2 = new Vector3D(punktQ.X - geradeA.X, punktQ.Y - geradeA.Y, 0); //q-p


            Vector3D v3 = new Vector3D(v1.Y * v2.Z - v1.Z * v2.Y, v1.Z * v2.X - v1.X * v2.Z, v1.X * v2.Y - v1.Y * v2.X);

            double v1_Betrag = Math.Sqrt(Math.Pow(v1.X, 2) + Math.Pow(v1.Y, 2) + Math.Pow(v1.Z, 2));

            double dist = Math.Sqrt(Math.Pow(v3.X, 2) + Math.Pow(v3.Y, 2) + Math.Pow(v3.Z, 2)) / v1_Betrag;

            return dist;

        }

        /// <summary>
        /// Passes anchor X and Z as site coordinates, in dubGroup order, to the Voronoi generator
        /// bounded by the given box, and returns its edge list.
        /// </summary>
        public static List<GraphEdge> MakeVoronoiGraph(List<Duebel> dubGroup, double minX, double maxX, double minY, double maxY)
        {

            Voronoi myVoronoi = new Voronoi(0.1);
            double[] xValues = new double[dubGroup.Count];
            double[] yValues = new double[dubGroup.Count];

            for (int j = 0; j < dubGroup.Count; j++)
            {
                xValues[j] = dubGroup[j].MyPosition.X;
                yValues[j] = dubGroup[j].MyPosition.Z;
            }

            return myVoronoi.generateVoronoi(xValues, yValues, minX, maxX, minY, maxY);
        }


        /// <summary>
        /// Smallest distance to any checked edge over anchors that carry load of the chosen kind.
        /// Typ "V" selects shear (DeltaVEd for action Id 3, Vresd otherwise), and anything else
        /// selects tension (DeltaNEd or Nzd). Returns positive infinity when no anchor is loaded or
        /// no edge is checked.
        /// </summary>
        public static double getMinRand(List<Duebel> betonGruppe, string typ = "", int lf = 0)
        {
            double a_Rand = Double.PositiveInfinity;


            for (int i = 0; i < betonGruppe.Count; i++)
            {
                double betrag = 0;

                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3)
                {
                    betrag = betonGruppe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).DeltaNEd;
                    if (typ == "V")
                    {
                        betrag = betonGruppe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).DeltaVEd;
                    }
                }
                else
                {
                    betrag = betonGruppe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Nzd;
                    if (typ == "V")
                    {
                        betrag = betonGruppe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vresd;
                    }
                }

                if (betrag > 0)
                {
                    if (ivm.RandLinksChecked)
                    {
                        a_Rand = Math.Min(a_Rand, betonGruppe.ElementAt(i).RandLinks);
                    }
                    if (ivm.RandRechtsChecked)
                    {
                        a_Rand = Math.Min(a_Rand, betonGruppe.ElementAt(i).RandRechts);
                    }
                    if (ivm.RandObenChecked)
                    {
                        a_Rand = Math.Min(a_Rand, betonGruppe.ElementAt(i).RandOben);
                    }
                    if (ivm.RandUntenChecked)
                    {
                        a_Rand = Math.Min(a_Rand, betonGruppe.ElementAt(i).RandUnten);
                    }
                }
            }
            return a_Rand;
        }

        /// <summary>
        /// Largest X or Z offset between two anchors that is below grenze. For X 0, 100, 400 on one
        /// Z with grenze 300, the offsets are 100, 400 and 300; only 100 qualifies, so the result
        /// is 100. With several anchors but no positive offset below grenze the result is grenze;
        /// with one or no anchor it is 0.
        /// </summary>
        public static double get_sMax(List<Duebel> betongruppe, double grenze)
        {
            double sMax = 0;

            if (betongruppe.Count() > 1)
            {
                for (int i = 0; i < betongruppe.Count(); i++)
                {
                    for (int j = 0; j < betongruppe.Count(); j++)
                    {
                        if (i != j)
                        {
                            // Offsets are compared per axis, not as diagonal distances, and each
                            // pair is visited in both orders.
                            double erg2 = Math.Abs(betongruppe[i].MyPosition.Z - betongruppe[j].MyPosition.Z);
                            if (erg2 < grenze)
                            {
                                sMax = Math.Max(sMax, erg2);
                            }

                            double erg1 = Math.Abs(betongruppe[i].MyPosition.X - betongruppe[j].MyPosition.X);
                            if (erg1 < grenze)
                            {
                                sMax = Math.Max(sMax, erg1);
                            }
                        }
                    }
                }

                if (sMax.Equals(0))
                {
                    sMax = grenze;
                }
            }
            return sMax;
        }

        /// <summary>
        /// Smallest distance from one anchor to any checked edge; positive infinity when no edge is
        /// checked.
        /// </summary>
        public static double getMinRandEinzelduebel(Duebel duebel)
        {
            double a_Rand = Double.PositiveInfinity;

            if (ivm.RandLinksChecked)
            {
                a_Rand = Math.Min(a_Rand, duebel.RandLinks);
            }
            if (ivm.RandRechtsChecked)
            {
                a_Rand = Math.Min(a_Rand, duebel.RandRechts);
            }
            if (ivm.RandObenChecked)
            {
                a_Rand = Math.Min(a_Rand, duebel.RandOben);
            }
            if (ivm.RandUntenChecked)
            {
                a_Rand = Math.Min(a_Rand, duebel.RandUnten);
            }

            return a_Rand;
        }
    }
}
