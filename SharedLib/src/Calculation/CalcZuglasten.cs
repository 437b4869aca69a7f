/*
 * Computes the tension-side design checks for an anchor layout and writes resistances and
 * utilisation ratios into an ErgebnisViewModel. The checks cover steel failure, pull-out, combined
 * pull-out and concrete cone, concrete cone by two methods, splitting, plate stress, and the
 * comparison of flexible against rigid plate results. Each public status method reads the selected
 * anchor and input selections through the static mvm and ivm and fills its fields on evm. The
 * resistance checks then raise StatusNdMax and StatusMax, and the plate checks raise
 * StatusPlatteMax, so the maxima build up over all checks run on one evm. The massgebende helpers
 * group the loaded anchors, build one Betonausbruch or Herausziehen per group with projected areas
 * from Bemessung, keep the group with the highest ratio and can dump each group through
 * saveDetails. Several methods read values that earlier ones left on evm, so the calling order
 * matters.
 */
using SharedLib.Backend;
using SharedLib.Models;
using SharedLib.SharedViews.CustomMessageBox;
using SharedLib.ViewModels;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace SharedLib.Calculation
{
    /// <summary>
    /// Static container for the tension checks. It holds no instance state; data flows only through
    /// the evm argument and the shared mvm and ivm.
    /// </summary>
    public abstract class CalcZuglasten
    {
        /// <summary>
        /// Main view model, read once at type initialization. It supplies the selected anchor, the
        /// anchor list and the file settings. If sharedMainWindow.mainViewModel is replaced later,
        /// this field keeps the old instance, while the lines that read
        /// sharedMainWindow.mainViewModel directly see the new one.
        /// </summary>
        static MainViewModel mvm = sharedMainWindow.mainViewModel;
        /// <summary>
        /// Input view model, taken once from the same main view model. The action type, concrete
        /// state, fire duration and edge switches are read from it on every call.
        /// </summary>
        static InputViewModel ivm = sharedMainWindow.mainViewModel.InputViewModel;

        /// <summary>
        /// Result row of BerechneLastschwerpunktX. x is the load-weighted centroid of the X
        /// positions, y that of the Z positions, and NzSumme is the summed Nzd of the anchors
        /// covered.
        /// </summary>
        public class Lastschwerpunkt
        {
            public double x { get; set; }
            public double y { get; set; }
            public double NzSumme { get; set; }
        }

        /// <summary>
        /// Bemessung von Stahl unter Zugbelastung
        /// </summary>
        /// <param name="evm"></param>
        public static void statusStahlZug(ref ErgebnisViewModel evm, int lf = 0)
        {
            // Chooses the characteristic steel resistance and its partial factor by action type.
            // Fire (Id 2) takes the fire-table entry with factor 1, seismic (Id 1) takes the C1 or
            // C2 values, and every other Id, static and fatigue included, takes the standard
            // values. A seismic category other than 1 or 2 leaves N0Rks and GammaMsN as they were
            // on evm.
            switch (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id)
            {
                case 2: // Brand
                    evm.GammaMsN = 1;
                    // The fire duration Id is one-based, so Id 1 reads entry 0 of Av_NRksfi.
                    evm.N0Rks = mvm.SelectedAnchor.Av_NRksfi[ivm.SelectedFws.Id - 1];
                    break;
                case 1:
                    switch (ivm.SelectedSeismLeistungskat.Id)
                    {
                        case 1: //Seismik Leistungskategorie C1
                            evm.N0Rks = mvm.SelectedAnchor.Av_NRks_eq1;
                            evm.GammaMsN = mvm.SelectedAnchor.Av_gammaMsN_eq1;
                            break;
                        case 2: //Seismik Leistungskategorie C2
                            evm.N0Rks = mvm.SelectedAnchor.Av_NRks_eq2;
                            evm.GammaMsN = mvm.SelectedAnchor.Av_gammaMsN_eq2;
                            break;
                    }
                    break;
                default:
                    evm.N0Rks = mvm.SelectedAnchor.Av_NRks;
                    evm.GammaMsN = mvm.SelectedAnchor.Av_gammaMsN;
                    break;
            }

            evm.NRks = evm.N0Rks;

            // For seismic actions the resistance is reduced by AlphaEqNs and RedFactDeltaNeq, both
            // read as already set on evm; other action types keep N0Rks unchanged.
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1) //Seismik
            {
                evm.NRks = evm.N0Rks * evm.AlphaEqNs * evm.RedFactDeltaNeq;
            }

            // Design resistance; e.g. NRks 30 with GammaMsN 1.5 gives NRds 20.
            evm.NRds = evm.NRks / evm.GammaMsN;

            if (evm.ZugkraefteVorhanden == false)
            {
                // -1 flags that there is no tension. The maxima are not touched in this branch, so
                // -1 never enters StatusNdMax or StatusMax.
                evm.StatusNds = -1;
            }
            else
            {
                for (int i = 0; i < mvm.DuebelListe.Count; i++)
                {
                    // Per-anchor tension for the selected combination and load case lf. NEdi and
                    // StatusNdsi are indexed like mvm.DuebelListe and must be at least as long.
                    evm.NEdi[i] = mvm.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Nzd;
            
                    // Compression is clipped to 0 before dividing, so a negative Nzd gives ratio
                    // 0; e.g. NEdi 12 with NRds 20 gives 0.6.
                    evm.StatusNdsi[i] = Math.Round(Math.Max(0, evm.NEdi[i]) / evm.NRds, 4);

                    if(evm.StatusNds < evm.StatusNdsi[i])
                    {
                        evm.StatusNds = evm.StatusNdsi[i];
                    }
                }

                // The overall steel ratio stored in StatusNds comes from evm.MaxZuglast, which
                // must be set on evm beforehand. The per-anchor ratios stay in StatusNdsi.
                evm.StatusNds = Math.Round(evm.MaxZuglast / evm.NRds, 4);

                // StatusNdMax keeps the largest tension ratio of all checks run on this evm, and
                // StatusMax the largest overall. Within these methods both only ever grow.
                evm.StatusNdMax = Math.Max(evm.StatusNdMax, evm.StatusNds);
                evm.StatusMax = Math.Max(evm.StatusNdMax, evm.StatusMax);
            }
        }

        /// <summary>
        /// Stahlversagen unter Ermüdungsbelastung
        /// </summary>
        /// <param name="evm"></param>
        /// <param name="lf"></param>
        public static void statusStahlZugDyna(ref ErgebnisViewModel evm, int lf = 0)
        {
            // PsiFN from the anchor data applies only when more than one anchor carries tension; a
            // single tension anchor uses 1.
            if (evm.AnzZugduebel > 1)
            {
                evm.PsiFN = mvm.SelectedAnchor.Av_psiFN;
            }
            else
            {
                evm.PsiFN = 1;
            }

            evm.GammaMsN = mvm.SelectedAnchor.Av_gammaMsN;

            // Interpolates the fatigue partial factor between GammaMsfat and GammaMsN by where the
            // resistance at LastZyklus lies between entry 8 and entry 0 of Av_dNRks0n. Example:
            // GammaMsfat 1.35 and GammaMsN 1.5, with entries 0, 8 and LastZyklus of 40, 10 and 25,
            // give (25 - 10) / (40 - 10) = 0.5 and thus 1.35 + 0.15 · 0.5 = 1.425. Without
            // Property_fatigueBemI the fatigue factor alone is used.
            if (mvm.SelectedAnchor.Property_fatigueBemI)
            {
                evm.GammaMsNfatn = evm.GammaMsfat + (evm.GammaMsN - evm.GammaMsfat) * (mvm.SelectedAnchor.Av_dNRks0n[evm.LastZyklus] - mvm.SelectedAnchor.Av_dNRks0n[8]) / (mvm.SelectedAnchor.Av_dNRks0n[0] - mvm.SelectedAnchor.Av_dNRks0n[8]);
            }
            else
            {
                evm.GammaMsNfatn = evm.GammaMsfat;
            }


            // NRds is the entry-0 resistance with the static factor, and NRds0n the resistance at
            // LastZyklus with the fatigue factor. Both feed the per-anchor reduction below, and
            // statusHerausziehenDynaI_VMZ later reuses the same factors.
            evm.NRds = mvm.SelectedAnchor.Av_dNRks0n[0] / evm.GammaMsN;
            evm.NRds0n = mvm.SelectedAnchor.Av_dNRks0n[evm.LastZyklus] / evm.GammaMsNfatn;

            if (evm.ZugkraefteVorhanden == false)
            {
                evm.StatusNds = -1;
            }
            else
            {
                for (int i = 0; i < mvm.DuebelListe.Count; i++)
                {
                    if (mvm.SelectedAnchor.Property_fatigueBemI)
                    {
                        // NElod is read only when the anchor has Property_fatigueBemI. Otherwise 0
                        // is stored, which leaves NRdsEn equal to NRds0n.
                        evm.NElodi[i] = mvm.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).NElod;
                    }
                    else
                    {
                        evm.NElodi[i] = 0;
                    }

                    // Reduces the fatigue resistance by the share of the static resistance already
                    // used: NRds0n 10, NElod 6 and NRds 30 give 10 · (1 - 0.2) = 8.
                    evm.NRdsEn[i] = evm.NRds0n * (1 - evm.NElodi[i] / evm.NRds);
                    evm.DNEdi[i] = mvm.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).DeltaNEd;
                    // Load range over the reduced resistance, with negative ranges clipped to 0;
                    // ΔNEd 4, PsiFN 1 and NRdsEn 8 give 0.5.
                    evm.StatusNdsi[i] = Math.Round(Math.Max(0, evm.DNEdi[i]) / (evm.PsiFN * evm.NRdsEn[i]), 4);

                    // StatusNds starts from its current value on evm, so an earlier higher value
                    // leaves MassgZugNr unchanged. On equal ratios the first anchor stays
                    // governing.
                    if (evm.StatusNds < evm.StatusNdsi[i])
                    {
                        evm.StatusNds = evm.StatusNdsi[i];
                        // MaxZuglast and MassgZugNr are overwritten with the governing anchor's
                        // load range and index. statusHerausziehenDynaI_VMZ and the fatigue branch
                        // of statusHerausziehen read them, so this method must run first.
                        evm.MaxZuglast = evm.DNEdi[i];
                        evm.MassgZugNr = i;
                    }
                }

                evm.StatusNdMax = Math.Max(evm.StatusNdMax, evm.StatusNds);
                evm.StatusMax = Math.Max(evm.StatusNdMax, evm.StatusMax);
            }
        }

        /// <summary>
        /// Herausziehen unter Ermüdungsbelastung
        /// </summary>
        /// <param name="evm"></param>
        public static void statusHerausziehenDynaI_VMZ(ref ErgebnisViewModel evm)
        {
            // BetonZustand Id 0 takes the cracked pull-out value and any other Id the uncracked
            // one, both indexed by the selected temperature range.
            if (ivm.SelectedBetonZustand.Id == 0)
            {
                evm.N0Rkp = mvm.SelectedAnchor.Av_NRkp_cr[mvm.SelectedTempBereich];
            }
            else
            {
                evm.N0Rkp = mvm.SelectedAnchor.Av_NRkp_ucr[mvm.SelectedTempBereich];
            }
            // These resistances are built from the same Av_dNRks0n entries as the steel fatigue
            // check. GammaMsN and GammaMsNfatn must therefore already be set by
            // statusStahlZugDyna.
            evm.NRdp = mvm.SelectedAnchor.Av_dNRks0n[0] / evm.GammaMsN;
            evm.NRdp0n = mvm.SelectedAnchor.Av_dNRks0n[evm.LastZyklus] / evm.GammaMsNfatn;

            for (int i = 0; i < mvm.DuebelListe.Count; i++)
            {
                // Uses NElodi and DNEdi as filled by statusStahlZugDyna, with the same reduction
                // as for steel: NRdp0n · (1 - NElod / NRdp).
                evm.NRdpEn[i] = evm.NRdp0n * (1 - evm.NElodi[i] / evm.NRdp);
                evm.StatusNdpi[i] = Math.Round(Math.Max(0, evm.DNEdi[i]) / (evm.PsiFN * evm.NRdpEn[i]), 4);
            }

            // The reported ratio belongs to the anchor that governed the steel fatigue check, not
            // to the largest entry in StatusNdpi.
            evm.StatusNdp = evm.StatusNdpi[evm.MassgZugNr];

            evm.StatusNdMax = Math.Max(evm.StatusNdMax, evm.StatusNdp);
            evm.StatusMax = Math.Max(evm.StatusNdMax, evm.StatusMax);
        }

        /// <summary>
        /// Herausziehkräfte
        /// </summary>
        /// <param name="evm"></param>
        public static void statusHerausziehen(ref ErgebnisViewModel evm)
        {
            // Sets GammaMp and the characteristic pull-out resistance NRkp per action type.
            // Fatigue (3) and static (0) share one branch, seismic takes C1 or C2 values reduced
            // by AlphaEqNp and RedFactDeltaNeq, and fire uses GammaMp 1. An action Id outside 0 to
            // 3 leaves GammaMp and NRkp as they were on evm.
            switch (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id)
            {
                case 3: // Ermüdung
                case 0: // Statisch (S1-Last und S2-Last)
                    // Installation factor times GammaC; e.g. 1.2 · 1.5 = 1.8.
                    evm.GammaMp = mvm.SelectedAnchor.Av_gammaInstN * evm.GammaC;
                    if (ivm.SelectedBetonZustand.Id == 0)
                    {
                        evm.N0Rkp = mvm.SelectedAnchor.Av_NRkp_cr[mvm.SelectedTempBereich];
                    }
                    else
                    {
                        evm.N0Rkp = mvm.SelectedAnchor.Av_NRkp_ucr[mvm.SelectedTempBereich];
                    }
                    evm.NRkp = evm.N0Rkp;
                    break;
                case 1: // Seismik
                    switch (ivm.SelectedSeismLeistungskat.Id)
                    {
                        case 1: //Seismik Leistungskategorie C1
                            evm.N0Rkp = mvm.SelectedAnchor.Av_NRkp_eq1[mvm.SelectedTempBereich];
                            evm.GammaMp = mvm.SelectedAnchor.Av_gammaInst_eq1 * evm.GammaC;
                            break;
                        case 2: //Seismik Leistungskategorie C2
                            evm.N0Rkp = mvm.SelectedAnchor.Av_NRkp_eq2[mvm.SelectedTempBereich];
                            evm.GammaMp = mvm.SelectedAnchor.Av_gammaInst_eq2 * evm.GammaC;
                            break;
                    }
                    evm.NRkp = evm.N0Rkp * evm.AlphaEqNp * evm.RedFactDeltaNeq;
                    break;
                case 2: // Brand
                    evm.GammaMp = 1; //im Brandfall sind die globalen TSF nicht relevant
                    // Without a fire pull-out table the value is derived. The cracked pull-out
                    // value is used when it is non-zero; otherwise a cone value is built from
                    // Av_kcrN, √Fck and hef^1.5, divided by 1000.
                    if (mvm.SelectedAnchor.Av_NRkp_fi == null)
                    {
                        var N0Rkc_fi = mvm.SelectedAnchor.Av_kcrN * Math.Sqrt(evm.Fck) * Math.Pow(mvm.SelectedAnchor.SelectedHef, 1.5) / 1000d;

                        if (dEquals(mvm.SelectedAnchor.Av_NRkp_cr[mvm.SelectedTempBereich], 0d)) 
                        {
                            evm.N0Rkp = N0Rkc_fi;
                        }
                        else
                        {
                            evm.N0Rkp = mvm.SelectedAnchor.Av_NRkp_cr[mvm.SelectedTempBereich];
                        }

                        // Scales the derived value by fire duration: Ids 1 to 3 take 25 % and Id 4
                        // takes 20 %, so N0Rkp 20 gives 5 or 4. Any other Id leaves NRkp at its
                        // earlier value.
                        switch (ivm.SelectedFws.Id)
                        {
                            case 1: //R30
                            case 2: //R60
                            case 3: //R90
                                evm.NRkp = 0.25 * evm.N0Rkp; 
                                break;
                            case 4: //R120
                                evm.NRkp = 0.2 * evm.N0Rkp;
                                break;
                        }
                    }
                    else
                    {
                        // With a fire table, the entry for the one-based fire duration Id is used
                        // directly.
                        evm.N0Rkp = mvm.SelectedAnchor.Av_NRkp_fi[ivm.SelectedFws.Id - 1];
                        evm.NRkp = evm.N0Rkp;
                    }
                    
                    break;
            }

            

            // A zero resistance marks the check as -1 and skips the maxima and the per-anchor
            // ratios.
            if (dEquals(evm.NRkp, 0d))
            {
                evm.StatusNdp = -1;
            }
            else
            {
                // Fatigue scales NRkp by entry 8 of Av_nfatN and divides MaxZuglast, clipped to 0,
                // by PsiFN · NRdp. PsiFN and MaxZuglast come from statusStahlZugDyna.
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3)
                {
                    evm.NRdp = mvm.SelectedAnchor.Av_nfatN[8] * evm.NRkp * evm.PsiC / evm.GammaMp;
                    evm.StatusNdp = Math.Round(Math.Max(0, evm.MaxZuglast) / (evm.PsiFN * evm.NRdp), 4);
                }
                else
                {
                    // Static, seismic and fire case: e.g. NRkp 20, PsiC 1.1 and GammaMp 1.5 give
                    // NRdp 14.667, and MaxZuglast 10 then gives 0.6818. Unlike the fatigue branch,
                    // a negative MaxZuglast is not clipped here.
                    evm.NRdp = evm.NRkp * evm.PsiC / evm.GammaMp;
                    evm.StatusNdp = Math.Round(evm.MaxZuglast / evm.NRdp, 4);
                }

                evm.StatusNdMax = Math.Max(evm.StatusNdMax, evm.StatusNdp);
                evm.StatusMax = Math.Max(evm.StatusNdMax, evm.StatusMax);               

                // Per-anchor ratios use DNEdi for fatigue and NEdi otherwise, both filled by the
                // matching steel check. Only the overall ratio feeds the maxima.
                for (int i = 0; i < mvm.DuebelListe.Count; i++)
                {
                    if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3)
                    {
                        evm.StatusNdpi[i] = Math.Round(Math.Max(0, evm.DNEdi[i]) / (evm.PsiFN * evm.NRdp), 4);
                    }
                    else
                    {
                        evm.StatusNdpi[i] = Math.Round(Math.Max(0, evm.NEdi[i]) / evm.NRdp, 4);

                    }
                }
            }
        }

        /// <summary>
        /// getAlphaLim spielt nur bei Seismik eine Rolle
        /// </summary>
        /// <param name="evm"></param>
        public static void getAlphaLim(ref ErgebnisViewModel evm, int selIDnr)
        {
            // Reads the overall ratio of the static combination at selIDnr: 0.95 or more gives
            // 0.05, 0.9 up to below 0.95 gives 0.1, and anything lower 0.15. E.g. StatusMax 0.93
            // gives 0.1. The three flexible-versus-rigid comparisons divide by this value.
            if (ivm.EinwirkungenListeStat[selIDnr].Ergebnis.StatusMax >= 0.95)
            {
                evm.AlphaLim = 0.05;
            }
            else if (ivm.EinwirkungenListeStat[selIDnr].Ergebnis.StatusMax >= 0.9)
            {
                evm.AlphaLim = 0.1;
            }
            else
            {
                evm.AlphaLim = 0.15;
            }
        }

        /// <summary>
        /// Berechnung der Normalspannungen in der Ankerplatte
        /// </summary>
        /// <param name="evm"></param>
        public static void statusSpannungsnachweis(ref ErgebnisViewModel evm)
        {
            // Zero tensile stress marks the plate stress check as -1 and leaves StatusPlatteMax
            // untouched.
            if (dEquals(evm.MaxStressZug, 0.0d))
            {
                evm.StatusSpannung = -1;
            }
            else
            {
                // Stress over design yield stress; e.g. 180 over 235 gives 0.766.
                evm.StatusSpannung = Math.Round(evm.MaxStressZug / evm.Fyd, 4);
                if (evm.StatusSpannung > 1.0d)
                {
                    // A ratio above 1 sets the shared plate stiffness setting on mvm to 2. The
                    // three comparisons below do the same when their deviation exceeds AlphaLim.
                    mvm.SteifigkeitAnkerplatte = 2;
                }

                // Neue Statusnachweise auf ergebnis schreiben und
                evm.StatusPlatteMax = Math.Max(evm.StatusSpannung, evm.StatusPlatteMax);
            }
        }

        /// <summary>
        /// getMaxAnkerkraft, getGesamtzugkraft und getLinearität gelten rechnergestützt und numerisch nur für die gegebenen "Einwirkungen.DynaLoard == false"
        /// Datei enthält
        /// 1. getMaxAnkerkraft -> deltaN <= alphalim
        /// 2. getGesamtzugkraft -> deltaSum <= alphalim
        /// 3. getLinearität -> deltaSlope <= alphalim
        /// </summary>
        /// <param name="evm"></param>
        public static void statusMaxAnkerkraft(ref ErgebnisViewModel evm, int selIDnr)
        {
            // Compares the current anchor forces in evm.NEdi with those of the static combination
            // at selIDnr, taken as the rigid result. evm.NEdi, ElaRigNEdi and DeltaNEdi must be at
            // least as long as the rigid list.
            if (evm.ZugkraefteVorhanden == false)
            {
                evm.StatusDeltaMax = -1;
            }
            else
            {
                // Starts at anchor 0 and tracks the anchor with the largest rigid force together
                // with its flexible force at the same index.
                evm.NmaxRigid = ivm.EinwirkungenListeStat[selIDnr].Ergebnis.NEdi[0];
                evm.NmaxFlex = evm.NEdi[0];

                for (int i = 0; i < ivm.EinwirkungenListeStat[selIDnr].Ergebnis.NEdi.Count(); i++)
                {
                    evm.ElaRigNEdi[i] = ivm.EinwirkungenListeStat[selIDnr].Ergebnis.NEdi[i];

                    if (ivm.EinwirkungenListeStat[selIDnr].Ergebnis.NEdi[i] > evm.NmaxRigid)
                    {
                        evm.NmaxRigid = ivm.EinwirkungenListeStat[selIDnr].Ergebnis.NEdi[i];
                        evm.NmaxFlex = evm.NEdi[i];

                    }
                    else if (ivm.EinwirkungenListeStat[selIDnr].Ergebnis.NEdi[i].Equals(evm.NmaxRigid) && evm.NEdi[i] > evm.NmaxFlex)
                    {
                        // On equal rigid forces the anchor with the larger flexible force takes
                        // over.
                        evm.NmaxRigid = ivm.EinwirkungenListeStat[selIDnr].Ergebnis.NEdi[i];
                        evm.NmaxFlex = evm.NEdi[i];
                    }
                    
                    // The relative deviation is computed only for anchors in tension in the rigid
                    // result. Other entries keep their earlier DeltaNEdi, and no division by zero
                    // occurs.
                    if (ivm.EinwirkungenListeStat[selIDnr].Ergebnis.NEdi[i] > 0)
                    {
                        evm.DeltaNEdi[i] = Math.Abs((evm.NEdi[i] - ivm.EinwirkungenListeStat[selIDnr].Ergebnis.NEdi[i]) / ivm.EinwirkungenListeStat[selIDnr].Ergebnis.NEdi[i]);
                    }
                }

                // Example: rigid 20 and flexible 22 give DeltaMax 0.1, and with AlphaLim 0.15 the
                // ratio is 0.6667. NmaxRigid and NmaxFlex stay on evm and statusLinearitaet reads
                // them, so this method must run before it.
                evm.DeltaMax = Math.Abs((evm.NmaxFlex - evm.NmaxRigid) / evm.NmaxRigid);
                evm.StatusDeltaMax = Math.Round(evm.DeltaMax / evm.AlphaLim, 4);

                // Only method Id 0 lets this comparison change the plate stiffness and
                // StatusPlatteMax; other methods only report the ratio.
                if (ivm.SelectedBemessungsverfahren.Id == 0)
                {
                    // NUMERIK-Abgleich-Rigid-Elastisch
                    if (evm.DeltaMax > evm.AlphaLim)
                    {
                        mvm.SteifigkeitAnkerplatte = 2;
                    }

                    // Neue Statusnachweise auf ergebnis schreiben und
                    evm.StatusPlatteMax = Math.Max(evm.StatusDeltaMax, evm.StatusPlatteMax);
                }
            }
        }

        /// <summary>
        /// Numerik-Abgleich – Gesamt Zugkraft ΣN
        /// </summary>
        /// <param name="evm"></param>
        public static void statusGesamtzugkraft(ref ErgebnisViewModel evm, int selIDnr)
        {
            if (evm.ZugkraefteVorhanden == false)
            {
                evm.StatusDeltaSum = -1;
            }
            else
            {
                // Compares the summed flexible tension NgEd with the rigid sum of the static
                // combination. E.g. rigid 50 and flexible 47 give DeltaSum 0.06, which with
                // AlphaLim 0.1 is ratio 0.6.
                evm.SumNRigid = ivm.EinwirkungenListeStat[selIDnr].Ergebnis.NgEd;
                var sumNEdi = evm.NgEd;
                evm.DeltaSum = Math.Abs((sumNEdi - evm.SumNRigid) / evm.SumNRigid);
                evm.StatusDeltaSum = Math.Round(evm.DeltaSum / evm.AlphaLim, 4);

                if (ivm.SelectedBemessungsverfahren.Id == 0)
                {
                    // NUMERIK-Abgleich-Rigid-Elastisch
                    if (evm.DeltaSum > evm.AlphaLim)
                    {
                        mvm.SteifigkeitAnkerplatte = 2;
                    }

                    // Neue Statusnachweise auf ergebnis schreiben und
                    evm.StatusPlatteMax = Math.Max(evm.StatusDeltaSum, evm.StatusPlatteMax);
                }
            }
        }

        /// <summary>
        /// Numerik-Abgleich – Linearität der Zugkraftverteilung
        /// </summary>
        /// <param name="evm"></param>
        public static void statusLinearitaet(ref ErgebnisViewModel evm, int selIDnr)
        {
            if (evm.ZugkraefteVorhanden == false)
            {
                evm.StatusDeltaSlope = -1;
            }
            else
            {
                // Mirrors the maximum search of statusMaxAnkerkraft for the smallest rigid force.
                // It again pairs that force with the same anchor's flexible force and breaks ties
                // by the smaller flexible force.
                evm.NminRigid = ivm.EinwirkungenListeStat[selIDnr].Ergebnis.NEdi[0];
                evm.NminFlex = evm.NEdi[0];

                for (int i = 0; i < ivm.EinwirkungenListeStat[selIDnr].Ergebnis.NEdi.Count(); i++)
                {
                    if (ivm.EinwirkungenListeStat[selIDnr].Ergebnis.NEdi[i] < evm.NminRigid)
                    {
                        evm.NminRigid = ivm.EinwirkungenListeStat[selIDnr].Ergebnis.NEdi[i];
                        evm.NminFlex = evm.NEdi[i];
                    }
                    else if (ivm.EinwirkungenListeStat[selIDnr].Ergebnis.NEdi[i].Equals(evm.NminRigid) && evm.NEdi[i] < evm.NminFlex)
                    {
                        evm.NminRigid = ivm.EinwirkungenListeStat[selIDnr].Ergebnis.NEdi[i];
                        evm.NminFlex = evm.NEdi[i];
                    }
                }

                // Equal rigid maximum and minimum, as with one anchor or a uniform distribution,
                // would divide by zero below, so the deviation is set to 0.
                if (evm.NmaxRigid.Equals(evm.NminRigid))
                {
                    evm.DeltaSlope = 0.0d;
                }
                else
                {
                    // Relative change of the force spread: rigid 20 and 5 (spread 15) against
                    // flexible 22 and 4 (spread 18) give |18 / 15 - 1| = 0.2.
                    evm.DeltaSlope = Math.Abs(((evm.NmaxFlex - evm.NminFlex) / (evm.NmaxRigid - evm.NminRigid)) - 1);
                }

                evm.StatusDeltaSlope = Math.Round(evm.DeltaSlope / evm.AlphaLim, 4);

                if (ivm.SelectedBemessungsverfahren.Id == 0)
                {
                    // NUMERIK-Abgleich-Rigid-Elastisch
                    if (evm.DeltaSlope > evm.AlphaLim)
                    {
                        mvm.SteifigkeitAnkerplatte = 2;
                    }

                    // Neue Statusnachweise auf ergebnis schreiben und
                    evm.StatusPlatteMax = Math.Max(evm.StatusDeltaSlope, evm.StatusPlatteMax);
                }
            }
        }

        /// <summary>
        /// Ausbruch per KombiNachweis
        /// </summary>
        /// <param name="evm"></param>
        /// <param name="einzelDuebel"></param>
        public static void statusKombi_H_B(ref ErgebnisViewModel evm, bool einzelDuebel = false)
        {
            // GammaMp is the seismic C1 or C2 installation factor times GammaC, 1 for fire, and
            // the static factor for static and fatigue. A seismic category other than 1 or 2 keeps
            // the previous GammaMp.
            switch (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id)
            {
                case 1: // Seismik
                    if (ivm.SelectedSeismLeistungskat.Id == 1) //Seismik Leistungskategorie C1
                    {
                        evm.GammaMp = mvm.SelectedAnchor.Av_gammaInst_eq1 * evm.GammaC;
                    }
                    else if (ivm.SelectedSeismLeistungskat.Id == 2) //Seismik Leistungskategorie C2
                    {
                        evm.GammaMp = mvm.SelectedAnchor.Av_gammaInst_eq2 * evm.GammaC;
                    }
                    break;
                case 2: // Brand
                    evm.GammaMp = 1; //im Brandfall sind die globalen TSF nicht relevant
                    break;
                default: //Statisch und Ermüdung
                    evm.GammaMp = mvm.SelectedAnchor.Av_gammaInstN * evm.GammaC;
                    break;
            }

            // The unfactored run fills KombBetonausbrueche_hef and MassgKombBetonausbruch_hef. The
            // factored run, made only for groups, fills KombBetonausbrueche and
            // MassgKombBetonausbruch.
            massgebendeKombi_H_B(ref evm, false, einzelDuebel); //unfaktoriert

            if(einzelDuebel == false)
            {
                massgebendeKombi_H_B(ref evm, true, einzelDuebel); //faktoriert und nur bei Gruppenbefestigungen
            }

            // Of the two governing results, the one with the lower ratio becomes the overall
            // result, and ties go to the unfactored one. For a single anchor, the factored result
            // compared here is whatever MassgKombBetonausbruch already holds on evm.
            if (evm.MassgKombBetonausbruch.StatusFd < evm.MassgKombBetonausbruch_hef.StatusFd)
            {
                evm.MassgKombBetonausbruchGesamt = evm.MassgKombBetonausbruch;
            }
            else
            {
                evm.MassgKombBetonausbruchGesamt = evm.MassgKombBetonausbruch_hef;
            }

            // The governing characteristic resistance and ratio are published as NRkp and
            // StatusNdp. They replace any values written by statusHerausziehen before.
            evm.NRkp = evm.MassgKombBetonausbruchGesamt.FRk;
            evm.StatusNdp = evm.MassgKombBetonausbruchGesamt.StatusFd;

            // Neue Statusnachweise auf ergebnis schreiben und
            evm.StatusNdMax = Math.Max(evm.StatusNdMax, evm.StatusNdp);
            evm.StatusMax = Math.Max(evm.StatusNdMax, evm.StatusMax);
        }

        /// <summary>
        /// Berechnung Kombinationsformel H+B zu allen Dübeln in allen Betongruppen eines Ankers
        /// </summary>
        /// <param name="evm"></param>
        /// <param name="factored"></param>
        public static void massgebendeKombi_H_B(ref ErgebnisViewModel evm, bool factored, bool einzelDuebel = false)
        {
            // The flag is 1 for a non-linear distribution and 0 for a linear one. It serves as the
            // load-case index of getBetongruppen and getExzentrizitaet and is also handed to
            // getMinRand and getPathFlaecheEinzel.
            int lineareVerteilung = 0;
            if (evm.LineareVerteilung == false)
            {
                lineareVerteilung = 1;
            }

            var reducedBetongruppen = new List<List<Duebel>>();
            var reducedEinzelduebel = new List<List<Duebel>>();
            // Both groupings use spacing ScrNp. The groups for geometry use the flag's load case,
            // and the groups for load sums always use load case 0. The loop pairs them by position
            // i, so the second list needs at least as many groups, in matching order.
            reducedBetongruppen = getBetongruppen(evm.ScrNp, lineareVerteilung);
            reducedEinzelduebel = getBetongruppen(evm.ScrNp, 0); // Statische Zweig zur Ausgabe

            var paths_MF = new List<PathGeometry>();

            // Only the list for the current run is replaced; the other run's list stays on evm.
            if(factored)
            {
                evm.KombBetonausbrueche = new List<Herausziehen>();
            }
            else
            {
                evm.KombBetonausbrueche_hef = new List<Herausziehen>();
            }


            for (int i = 0; i < reducedBetongruppen.Count(); i++)
            {
                Herausziehen kombi_H_B = new Herausziehen
                {
                    DuebelGruppe = reducedBetongruppen[i]
                };

                // FEd sums Nzd of load case 0 over the paired group, in which every anchor is in
                // tension because getBetongruppen filters on Nzd > 0.
                foreach (Duebel d in reducedEinzelduebel[i])
                {
                    kombi_H_B.FEd += d.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).Nzd;
                }

                bool stdAnkergruppe = mvm.StdAnkergruppe;
                // Anchor group IDs strictly between 18000 and 19000 clear the flag for the
                // enlargement decision. The spacing choice further down still reads
                // mvm.StdAnkergruppe.
                if(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID > 18000 && sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID < 19000)
                {
                    stdAnkergruppe = false;
                }
               
                // The next condition parses as factored && (!einzelDuebel | stdAnkergruppe),
                // because | binds tighter than &&. The enlargement is therefore computed for
                // factored runs of groups, and for single anchors only in a standard group.
                kombi_H_B.Id = i;

                //nur bei Gruppenbefestigung benötigt
                if (factored && einzelDuebel == false | stdAnkergruppe)
                {
                    if (einzelDuebel)
                    {
                        // Single anchors take their edge distance from getMaxRandEinzel and groups
                        // from getMaxRand, both against CcrNp.
                        kombi_H_B.CMax = Bemessung.getMaxRandEinzel("Z", kombi_H_B.DuebelGruppe.First(), evm.CcrNp);
                    }
                    else
                    {
                        kombi_H_B.CMax = Bemessung.getMaxRand(kombi_H_B.DuebelGruppe, evm.CcrNp);
                    }

                    kombi_H_B.SMax = Bemessung.get_sMax(kombi_H_B.DuebelGruppe, evm.ScrNp);

                    // The factor is the larger of CMax / CcrNp and SMax / ScrNp. E.g. CMax 120
                    // with CcrNp 150 gives 0.8 and SMax 200 with ScrNp 300 gives 0.667, so the
                    // factor is 0.8. A CMax of 0 or less falls back to factor 1 with CMax = CcrNp.
                    if (kombi_H_B.CMax > 0)
                    {
                        var factorRand = kombi_H_B.CMax / evm.CcrNp;
                        var factorAbstand = kombi_H_B.SMax / evm.ScrNp;
                        kombi_H_B.Factor = Math.Max(factorRand, factorAbstand);
                    }
                    else
                    {
                        kombi_H_B.Factor = 1;
                        kombi_H_B.CMax = evm.CcrNp;
                    }
                }
                else //einzeldübel
                {
                    kombi_H_B.Factor = 1;
                }

                // Edge distance, spacing and embedment scale with the same factor; e.g. factor 0.8
                // turns hef 100 into 80.
                kombi_H_B.CcrStrich = evm.CcrNp * kombi_H_B.Factor;
                kombi_H_B.ScrStrich = evm.ScrNp * kombi_H_B.Factor;
                kombi_H_B.HefStrich = mvm.SelectedAnchor.SelectedHef * kombi_H_B.Factor;

                kombi_H_B.CMin = Bemessung.getMinRand(kombi_H_B.DuebelGruppe, "N", lineareVerteilung);

                // SMittel feeds Psi_gN. Standard m x n groups use get_sMittel_std, and other
                // groups use get_sMittel with ScrStrich.
                if (mvm.StdAnkergruppe)//Standard Ankergruppen m x n
                {
                    kombi_H_B.SMittel = Bemessung.get_sMittel_std(kombi_H_B.DuebelGruppe);
                }
                else //benutzerdefinierte Ankergruppen
                {
                    kombi_H_B.SMittel = Bemessung.get_sMittel(kombi_H_B.DuebelGruppe, kombi_H_B.ScrStrich);
                }

                

                // TauRkcr is used unless BetonZustand Id is 1, which uses TauRkucr.
                double TauRkc = evm.TauRkcr;
                if (ivm.SelectedBetonZustand.Id == 1)
                {
                    TauRkc = evm.TauRkucr;
                }
                
                // Bond resistance of one anchor: PsiSus · tau · PsiC · π · bore diameter · scaled
                // embedment / 1000.
                kombi_H_B.F0Rkp = evm.PsiSus * TauRkc * evm.PsiC * Math.PI * mvm.SelectedAnchor.Av_dA_Bohrloch * kombi_H_B.HefStrich / 1000;
                
                // Reference area of one anchor, a square of side ScrStrich; e.g. 240 gives 57 600.
                kombi_H_B.A0N = Math.Pow(kombi_H_B.ScrStrich, 2);

                kombi_H_B.PathFlaechen = new List<PathGeometry>();
                kombi_H_B.PathFlaechenAN = new List<(PathGeometry Pathflaeche, Duebel Duebel)>();
                kombi_H_B.PathFlaechenFlexible = new List<(PathGeometry flexible, Duebel Duebel)>();
                kombi_H_B.PathFlaechenRigid = new List<(PathGeometry rigid, Duebel Duebel)>();

                var pathGCombine = new PathGeometry();

                for (int j = 0; j < kombi_H_B.DuebelGruppe.Count; j++)
                {
                    // For a non-linear distribution, Psi_flex becomes the smallest ratio of
                    // flexible to rigid area over the anchors. Anchors where either area is 0 are
                    // skipped, and the search starts from the object's initial Psi_flex.
                    if (evm.LineareVerteilung == false)
                    {
                        var PathflaecheElast = Bemessung.getPathFlaecheElast("F", kombi_H_B.DuebelGruppe[j], kombi_H_B.ScrStrich, evm.ScrNp, kombi_H_B.SMax, kombi_H_B.CMax, 0, "");
                        var PathflaecheRigide = Bemessung.getPathFlaecheElast("R", kombi_H_B.DuebelGruppe[j], kombi_H_B.ScrStrich, evm.ScrNp, kombi_H_B.SMax, kombi_H_B.CMax, 1, "");

                        if (PathflaecheElast.GetArea().Equals(0) == false)
                        {
                            if (PathflaecheRigide.GetArea().Equals(0) == false)
                            {
                                kombi_H_B.Psi_flex = Math.Min(kombi_H_B.Psi_flex, PathflaecheElast.GetArea() / PathflaecheRigide.GetArea());
                            }
                        }

                        kombi_H_B.PathFlaechenFlexible.Add((PathflaecheElast, kombi_H_B.DuebelGruppe[j]));
                        kombi_H_B.PathFlaechenRigid.Add((PathflaecheRigide, kombi_H_B.DuebelGruppe[j]));
                    }

                    // Each anchor's area is added twice, once plain and once paired with its
                    // anchor, and is folded into a running union.
                    kombi_H_B.PathFlaechen.Add(Bemessung.getPathFlaecheEinzel("Zg", kombi_H_B.DuebelGruppe[j], kombi_H_B.ScrStrich,
                       evm.ScrNp, kombi_H_B.SMax, kombi_H_B.CMax, factored, lineareVerteilung));
                    kombi_H_B.PathFlaechenAN.Add((Bemessung.getPathFlaecheEinzel("Zg", kombi_H_B.DuebelGruppe[j], kombi_H_B.ScrStrich,
                       evm.ScrNp, kombi_H_B.SMax, kombi_H_B.CMax, factored, lineareVerteilung), kombi_H_B.DuebelGruppe[j]));
                    pathGCombine = Geometry.Combine(kombi_H_B.PathFlaechen.Last(), pathGCombine, GeometryCombineMode.Union, null);
                }

                // The union is appended last, so PathFlaechen.Last() is the group area AN and
                // Psi_A = AN / A0N.
                kombi_H_B.PathFlaechen.Add(pathGCombine);
                     kombi_H_B.AN = kombi_H_B.PathFlaechen.Last().GetArea();
                     kombi_H_B.Psi_A = kombi_H_B.AN / kombi_H_B.A0N;

                

                // n is the group size; with n = 1 the square-root terms give Psi_0gN = 1.
                int n = kombi_H_B.DuebelGruppe.Count;
                //Tau_rkc = k3 / (pi * d) * (hef⋅fck)^0,5 (Seite 99 Mischdüblen)
                kombi_H_B.Tau_rkc = evm.K3 / (Math.PI * mvm.SelectedAnchor.Av_dA_Bohrloch) * Math.Sqrt(kombi_H_B.HefStrich * evm.Fck);

                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1) //faktoren sind für Seismik auch auf 0,85 gesetzt
                {
                    // Example for n = 4 and a bond ratio of 0.5: 2 - 1 · 0.5^1.5 = 1.646, and the
                    // result never drops below 1. Seismic multiplies Tau_rkc by 0.85 in the
                    // denominator, which raises the ratio and lowers the factor.
                    kombi_H_B.Psi_0gN = Math.Max(Math.Sqrt(n) - (Math.Sqrt(n) - 1) * Math.Pow(TauRkc * evm.PsiC / (kombi_H_B.Tau_rkc * 0.85), 1.5), 1); //Siehe ETA-11/0189_2024-03-25_Seite 16
                }
                else
                {
                    kombi_H_B.Psi_0gN = Math.Max(Math.Sqrt(n) - (Math.Sqrt(n) - 1) * Math.Pow(TauRkc * evm.PsiC / kombi_H_B.Tau_rkc, 1.5), 1);
                }

                // The group factor falls with average spacing: Psi_0gN 1.646, SMittel 100 and
                // ScrStrich 400 give 1.646 - 0.5 · 0.646 = 1.323, with a floor of 1.
                kombi_H_B.Psi_gN = Math.Max(kombi_H_B.Psi_0gN - Math.Pow(kombi_H_B.SMittel / kombi_H_B.ScrStrich, 0.5) * (kombi_H_B.Psi_0gN - 1), 1);

                // Edge factor capped at 1; CMin 60 with CcrStrich 150 gives 0.7 + 0.3 · 0.4 =
                // 0.82.
                kombi_H_B.Psi_s = Math.Min(0.7 + 0.3 * (kombi_H_B.CMin / kombi_H_B.CcrStrich), 1);

                // SelectedFlaechenbewehrung Id 0 gives 1. Otherwise hef below 100 uses 0.5 + hef /
                // 200, and deeper anchors use 1.
                if (ivm.SelectedFlaechenbewehrung.Id == 0)
                {
                    kombi_H_B.Psi_re = 1;
                }
                else
                {
                    if (mvm.SelectedAnchor.SelectedHef < 100)
                    {
                        kombi_H_B.Psi_re = 0.5 + mvm.SelectedAnchor.SelectedHef / 200;
                    }
                    else
                    {
                        kombi_H_B.Psi_re = 1;
                    }
                }

                // getExzentrizitaet returns ex, ey, psi_ecx and psi_ecy in that order; the new
                // array allocated here is replaced by the returned one.
                double[] ex_ey_psi_ecx_psi_ecy = new double[4];
                ex_ey_psi_ecx_psi_ecy = getExzentrizitaet(kombi_H_B.DuebelGruppe, kombi_H_B.ScrStrich, lineareVerteilung);
                kombi_H_B.Dist_ex = ex_ey_psi_ecx_psi_ecy[0];
                kombi_H_B.Dist_ey = ex_ey_psi_ecx_psi_ecy[1];
                kombi_H_B.Psi_ecx = ex_ey_psi_ecx_psi_ecy[2];
                kombi_H_B.Psi_ecy = ex_ey_psi_ecx_psi_ecy[3];

                // Product of the base value and all factors. Seismic actions reduce it further,
                // and a non-linear distribution keeps the rigid value in FRkRigid before applying
                // Psi_flex.
                kombi_H_B.FRk = kombi_H_B.F0Rkp * kombi_H_B.Psi_A * kombi_H_B.Psi_gN * kombi_H_B.Psi_s * kombi_H_B.Psi_re * kombi_H_B.Psi_ecx * kombi_H_B.Psi_ecy;

                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1) //Seismik
                {
                    kombi_H_B.FRk = kombi_H_B.FRk * evm.AlphaEqNp * evm.RedFactDeltaNeq;
                }

                if (evm.LineareVerteilung == false)
                {
                    kombi_H_B.FRkRigid = kombi_H_B.FRk;
                    kombi_H_B.FRk = kombi_H_B.FRk * kombi_H_B.Psi_flex;
                }

                // Group tension over design resistance; e.g. FEd 18 and FRd 24 give 0.75.
                kombi_H_B.FRd = kombi_H_B.FRk / evm.GammaMp;
                kombi_H_B.StatusFd = Math.Round(kombi_H_B.FEd / kombi_H_B.FRd, 4);

                // Each group gets its own detail file, numbered from 1, when saveDetails is
                // enabled.
                if (factored)
                {
                    evm.KombBetonausbrueche.Add(kombi_H_B);
                    saveDetails(kombi_H_B.ToString(), "_LF" + ivm.SelectedEinwirkungen.KombiName + "_Kombi_B+H_" + (i + 1) + ".txt");
                }
                else
                {
                    evm.KombBetonausbrueche_hef.Add(kombi_H_B);
                    saveDetails(kombi_H_B.ToString(), "_LF" + ivm.SelectedEinwirkungen.KombiName + "_Kombi_B+H_hef_" + (i + 1) + ".txt");
                }
            }


            // Picks the first group with the highest ratio; a later group replaces it only when
            // strictly higher. The list must hold at least one group, because index 0 is read.
            int g = 0;


            if (factored)
            {
                for (int i = 0; i < evm.KombBetonausbrueche.Count(); i++)
                {
                    if (evm.KombBetonausbrueche[i].StatusFd > evm.KombBetonausbrueche[g].StatusFd)
                    {
                        g = i;
                    }
                }

                evm.MassgKombBetonausbruch = new Herausziehen();
                evm.MassgKombBetonausbruch = evm.KombBetonausbrueche[g];
            }
            else
            {
                for (int i = 0; i < evm.KombBetonausbrueche_hef.Count(); i++)
                {
                    if (evm.KombBetonausbrueche_hef[i].StatusFd > evm.KombBetonausbrueche_hef[g].StatusFd)
                    {
                        g = i;
                    }
                }

                evm.MassgKombBetonausbruch_hef = new Herausziehen();
                evm.MassgKombBetonausbruch_hef = evm.KombBetonausbrueche_hef[g];
            }
        }

        /// <summary>
        /// Berechnung Betonausbruch BI-Fall-N
        /// </summary>
        /// <param name="evm"></param>
        /// <param name="einzelduebel"></param>
        public static void statusBetonausbruch(ref ErgebnisViewModel evm, bool einzelduebel = false)
        {
            //unfaktoriert
            massgebenderBetonausbruch(ref evm, false, einzelduebel);

            //faktoriert
            massgebenderBetonausbruch(ref evm, true, einzelduebel);

            // The unfactored governing result is the default. The factored one replaces it only
            // when it exists and its ratio is lower.
            evm.MassgBetonausbruchGruppeGesamt = evm.MassgBetonausbruch_hef;
            if (evm.MassgBetonausbruch != null)
            {
                if (evm.MassgBetonausbruch.StatusFd < evm.MassgBetonausbruch_hef.StatusFd)
                {
                    evm.MassgBetonausbruchGruppeGesamt = evm.MassgBetonausbruch;
                }
            }

            // StatusNdc carries the concrete cone ratio into the tension maxima.
            evm.MassgBetonausbruchGesamt = evm.MassgBetonausbruchGruppeGesamt;
            evm.StatusNdc = evm.MassgBetonausbruchGesamt.StatusFd;

            // Neue Statusnachweise auf ergebnis schreiben und
            evm.StatusNdMax = Math.Max(evm.StatusNdMax, evm.StatusNdc);
            evm.StatusMax = Math.Max(evm.StatusNdMax, evm.StatusMax);
        }

        /// <summary>
        /// Nur Dynamik (Ermüdung)
        /// </summary>
        /// <param name="evm"></param>
        /// <param name="einzelduebel"></param>
        public static void statusBetonausbruchDyna(ref ErgebnisViewModel evm, bool einzelduebel = false)
        {

            // Runs the cone check once per fatigue load case with tension or bending. It keeps,
            // separately for the unfactored and the factored run, the case with the highest ratio.
            var massgBetonausbruch = new List<Betonausbruch>();
            var massgBetonausbruch_hef = new List<Betonausbruch>();
            var kombBetonausbrueche = new List<Betonausbruch>();
            var kombBetonausbrueche_hef = new List<Betonausbruch>();
            var testMax = 0d;
            var lfGesamt = 0;
            var testMaxGesamt = 0d;
            var lfGesamtGesamt = 0;
            var idxLf = 0;
            var idxLfGesamt = 0;

            //LF für Zug relevant
            for (int i = 0; i < ivm.SelectedEinwirkungen.Dyna_LF_Zug.Count(); i++)
            {
                // Skips a load case only when Nzd is at most 0 and both moments are zero. At least
                // one case must pass, because the collected lists are indexed afterwards.
                if (!(ivm.SelectedEinwirkungen.Dyna_LF_Zug[i].Nzd <= 0 && dEquals(ivm.SelectedEinwirkungen.Dyna_LF_Zug[i].Mxd, 0) && dEquals(ivm.SelectedEinwirkungen.Dyna_LF_Zug[i].Myd, 0)))
                {
                    //unfaktoriert
                    massgebenderBetonausbruch(ref evm, false, einzelduebel, ivm.SelectedEinwirkungen.Dyna_LF_Zug[i].DynaId);

                    //faktoriert
                    massgebenderBetonausbruch(ref evm, true, einzelduebel, ivm.SelectedEinwirkungen.Dyna_LF_Zug[i].DynaId);
                    // Each call overwrites the evm results, so the governing objects are collected
                    // here before the next load case.
                    massgBetonausbruch_hef.Add(evm.MassgBetonausbruch_hef);
                    massgBetonausbruch.Add(evm.MassgBetonausbruch);

                    // testMax starts at 0, so a case is recorded only with a positive ratio; if
                    // none has one, index 0 is used. lfGesamt is the position in Dyna_LF_Zug and
                    // idxLf the position in the collected list, and they differ when cases were
                    // skipped.
                    if (testMax < massgBetonausbruch_hef.Last().StatusFd)
                    {
                        testMax = massgBetonausbruch_hef.Last().StatusFd;
                        lfGesamt = i;
                        idxLf = massgBetonausbruch_hef.Count - 1;
                        // kombBetonausbrueche takes the unfactored per-group list of that case and
                        // is written back to Betonausbrueche_hef below. kombBetonausbrueche_hef
                        // takes the factored list and is written back to Betonausbrueche.
                        kombBetonausbrueche = evm.Betonausbrueche_hef;
                    }
                    if (testMaxGesamt < massgBetonausbruch.Last().StatusFd)
                    {
                        testMaxGesamt = massgBetonausbruch.Last().StatusFd;
                        lfGesamtGesamt= i;
                        idxLfGesamt = massgBetonausbruch.Count - 1;
                        kombBetonausbrueche_hef = evm.Betonausbrueche;
                    }
                }
            }
         
            evm.MassgBetonausbruch = massgBetonausbruch[idxLfGesamt];
            evm.MassgBetonausbruch_hef = massgBetonausbruch_hef[idxLf];
            evm.Betonausbrueche_hef = kombBetonausbrueche;
            evm.Betonausbrueche = kombBetonausbrueche_hef;

            evm.MassgBetonausbruchGruppeGesamt = evm.MassgBetonausbruch_hef;
            // MassgLFBetonausbruch is the Dyna_LF_Zug position of the case whose result becomes
            // the overall one. It switches to the factored case when that ratio is lower.
            evm.MassgLFBetonausbruch = lfGesamt;
            if (evm.MassgBetonausbruch != null)
                {
                if (evm.MassgBetonausbruch.StatusFd < evm.MassgBetonausbruch_hef.StatusFd)
                {
                    evm.MassgBetonausbruchGruppeGesamt = evm.MassgBetonausbruch;
                    evm.MassgLFBetonausbruch = lfGesamtGesamt;
                }
            }



            evm.MassgBetonausbruchGesamt = evm.MassgBetonausbruchGruppeGesamt;
            evm.StatusNdc = evm.MassgBetonausbruchGesamt.StatusFd;

            // Neue Statusnachweise auf ergebnis schreiben und
            evm.StatusNdMax = Math.Max(evm.StatusNdMax, evm.StatusNdc);
            evm.StatusMax = Math.Max(evm.StatusNdMax, evm.StatusMax);
        }

        /// <summary>
        /// Berechnung Betonausbruch (Verfahren B)
        /// </summary>
        /// <param name="evm"></param>
        public static void statusBetonausbruch_B(ref ErgebnisViewModel evm)
        {
            // Method B runs a single calculation over all anchors with Fresd > 0. There is no
            // factored run, so the overall result is that group result.
            massgebenderBetonausbruch_B(ref evm, false);

            evm.MassgBetonausbruchGruppeGesamt = evm.MassgBetonausbruch_hef;

            evm.MassgBetonausbruchGesamt = evm.MassgBetonausbruchGruppeGesamt;
            evm.StatusNdc = evm.MassgBetonausbruchGesamt.StatusFd;

            // Neue Statusnachweise auf ergebnis schreiben und
            evm.StatusNdMax = Math.Max(evm.StatusNdMax, evm.StatusNdc);
            evm.StatusMax = Math.Max(evm.StatusNdMax, evm.StatusMax);
        }

        /// <summary>
        /// Berechnung des Betonausbruchs für jeden einzelnen Dübel oder eine Dübelgruppe
        /// </summary>
        /// <param name="evm"></param>
        /// <param name="factored">
        /// false für Default-Berechnung
        /// true für Berechnung mit faktorisiertem Achs und Randabstand. c und s werden mit dem Faktor f = (c_max / c_cr) bzw. (s_max / s_cr) faktorisiert
        /// </param>
        /// <param name="einzelDuebel">false für die Gruppenbefestigung, true für den Einzelanker</param>
        public static void massgebenderBetonausbruch(ref ErgebnisViewModel evm, bool factored, bool einzelDuebel, int dynaLF = 0)
        {
            // lineareVerteilung doubles as the load-case index: 1 for a non-linear distribution, 0
            // for a linear one, and the dynaLF argument for fatigue.
            int lineareVerteilung = 0;

            if (evm.LineareVerteilung == false) //nichtlineare - starre Basis
            {
                lineareVerteilung = 1;
            }

            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3) //Dyna-load
            {
                lineareVerteilung = dynaLF;
            }

            // Edge distance 1.5 hef, or 2 hef in fire, with spacing twice that; hef 100 gives 150
            // and 300, or 200 and 400 in fire.
            var minRandBZ2 = 1.5 * mvm.SelectedAnchor.SelectedHef;

            // GammaMc stays on evm, and massgebendesSpalten divides by it too.
            evm.GammaMc = mvm.SelectedAnchor.Av_gammaInstN * evm.GammaC;

            //Brand
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2)
            {
                evm.GammaMc = 1;
                minRandBZ2 = 2 * mvm.SelectedAnchor.SelectedHef;
            }

            var maxZg = 2 * minRandBZ2;

            var reducedBetongruppen = new List<List<Duebel>>();
            var reducedEinzelduebel = new List<List<Duebel>>();
            // The groups for load sums use load case 0 only for non-fatigue runs with a non-zero
            // flag; otherwise both names refer to the same list. Groups are paired by position i.
            reducedBetongruppen = getBetongruppen(maxZg, lineareVerteilung); 
            if(ivm.SelectedEinwirkungen.SelectedEinwirkung.Id != 3 && lineareVerteilung != 0)
            {
                reducedEinzelduebel = getBetongruppen(maxZg, 0); // Statische Auswertung
            }
            else
            {
                reducedEinzelduebel = reducedBetongruppen;
            }
            

            
            var paths_MF = new List<PathGeometry>();
            if (factored)
            {
                evm.Betonausbrueche = new List<Betonausbruch>();
            }
            else
            {
                evm.Betonausbrueche_hef = new List<Betonausbruch>();
            }


            for (int i = 0; i < reducedBetongruppen.Count(); i++)
            {
                Betonausbruch betonAusbruch = new Betonausbruch
                {
                    DuebelGruppe = reducedBetongruppen[i]
                };


                // For fatigue, FgEd sums the load ranges of the chosen case, and FgElod the NElod
                // values when the anchor has Property_fatigueBemI. Otherwise FgEd sums Nzd of load
                // case 0.
                foreach (Duebel d in reducedEinzelduebel[i])
                {
                    if(ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3) //Dyna
                    {
                        if (mvm.SelectedAnchor.Property_fatigueBemI)
                        {
                            betonAusbruch.FgElod += d.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, dynaLF).NElod;
                        }
                        else
                        {
                            // Setting 0 inside the loop keeps FgElod at 0 for anchors without
                            // Property_fatigueBemI.
                            betonAusbruch.FgElod = 0;
                        }
                        betonAusbruch.FgEd += d.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, dynaLF).DeltaNEd;
                    }
                    else //statisch
                    {
                        betonAusbruch.FgEd += d.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).Nzd;
                    }
                }

                // As in massgebendeKombi_H_B, IDs strictly between 18000 and 19000 clear the flag
                // for the enlargement decision.
                bool stdAnkergruppe = mvm.StdAnkergruppe;
                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID > 18000 && sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID < 19000) 
                {
                    stdAnkergruppe = false;
                }
                betonAusbruch.Id = i;
                // Parses as factored && (!einzelDuebel | stdAnkergruppe). The factor is max(CMax /
                // ccr, SMax / scr); CMax 120 and SMax 200 with ccr 150 and scr 300 give 0.8. A
                // CMax of 0 or less gives factor 1 with CMax = ccr.
                if (factored && einzelDuebel == false | stdAnkergruppe)
                {
                    betonAusbruch.CMax = Bemessung.getMaxRand(betonAusbruch.DuebelGruppe, minRandBZ2);
                    betonAusbruch.SMax = Bemessung.get_sMax(betonAusbruch.DuebelGruppe, maxZg);
                    if (betonAusbruch.CMax > 0)
                    {
                        var factorRand = betonAusbruch.CMax / minRandBZ2;
                        var factorAbstand = betonAusbruch.SMax / maxZg;
                        betonAusbruch.Factor = Math.Max(factorRand, factorAbstand);
                    }
                    else
                    {
                        betonAusbruch.Factor = 1;
                        betonAusbruch.CMax = minRandBZ2;
                    }
                }
                else
                {
                    betonAusbruch.Factor = 1;
                }

                // Ccr and Scr keep the unscaled values; the primed values and HefStrich scale with
                // the factor.
                betonAusbruch.Ccr = minRandBZ2;
                betonAusbruch.Scr = maxZg;
                betonAusbruch.CcrStrich = minRandBZ2 * betonAusbruch.Factor;
                betonAusbruch.ScrStrich = maxZg * betonAusbruch.Factor;
                betonAusbruch.HefStrich = mvm.SelectedAnchor.SelectedHef * betonAusbruch.Factor;

                // CMin drives Psi_s and the Psi_MN cascade below.
                betonAusbruch.CMin = Bemessung.getMinRand(betonAusbruch.DuebelGruppe, "N", lineareVerteilung);

                //Berechung der weitere Beiwerte
                betonAusbruch.F0Rk = evm.K1 * Math.Sqrt(evm.Fck) * Math.Pow(betonAusbruch.HefStrich, 1.5) / 1000d;
                
                // F0Rk is k1 · √fck · hef'^1.5 / 1000; e.g. k1 7.7, fck 25 and hef' 100 give 38.5.
                // In fire without a table it is reduced by hef / 200 using the unscaled
                // SelectedHef, with a further 0.8 for fire duration Id 4, and never rises above
                // the unreduced value. With a table, the tabulated value is scaled by the factor
                // to the power 1.5.
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2) //Brand
                {
                    if (mvm.SelectedAnchor.Av_N0Rkc_fi == null)
                    {
                        if (ivm.SelectedFws.Id == 4) //fws R120
                        {
                            betonAusbruch.F0Rk = Math.Min(0.8 * mvm.SelectedAnchor.SelectedHef / 200 * betonAusbruch.F0Rk, betonAusbruch.F0Rk);
                        }
                        else
                        {
                            betonAusbruch.F0Rk = Math.Min(mvm.SelectedAnchor.SelectedHef / 200 * betonAusbruch.F0Rk, betonAusbruch.F0Rk);
                        }
                    }
                    else
                    {
                        betonAusbruch.F0Rk = mvm.SelectedAnchor.Av_N0Rkc_fi[ivm.SelectedFws.Id - 1] * Math.Pow(betonAusbruch.Factor, 1.5);
                    }
                }

                // A0N = ScrStrich²; e.g. 240 gives 57 600.
                betonAusbruch.A0N = Math.Pow(betonAusbruch.ScrStrich, 2);

                betonAusbruch.PathFlaechen = new List<PathGeometry>();
                betonAusbruch.PathFlaechenAN = new List<(PathGeometry Pathflaeche, Duebel Duebel)>();
                betonAusbruch.PathFlaechenFlexible = new List<(PathGeometry flexible, Duebel Duebel)>();
                betonAusbruch.PathFlaechenRigid = new List<(PathGeometry rigid, Duebel Duebel)>();

                var pathGCombine = new PathGeometry();

                // For a non-linear distribution, Psi_flex is the smallest flexible-to-rigid area
                // ratio among anchors where both areas are non-zero. Both areas are also written
                // to the console.
                for (int j = 0; j < betonAusbruch.DuebelGruppe.Count; j++)
                {
                    if (evm.LineareVerteilung == false)
                    {
                        var PathflaecheElast = Bemessung.getPathFlaecheElast("F", betonAusbruch.DuebelGruppe[j], betonAusbruch.ScrStrich, betonAusbruch.Scr, betonAusbruch.SMax, betonAusbruch.CMax, 0, "");
                        var PathflaecheRigide = Bemessung.getPathFlaecheElast("R", betonAusbruch.DuebelGruppe[j], betonAusbruch.ScrStrich, betonAusbruch.Scr, betonAusbruch.SMax, betonAusbruch.CMax, 1, "");
                        Console.WriteLine("Fläche_Flexible von DübelNr " + betonAusbruch.DuebelGruppe[j].DuebelNummer.ToString() + ": " + PathflaecheElast.GetArea().ToString() + " mm²");
                        Console.WriteLine("Fläche_Rigid von DübelNr " + betonAusbruch.DuebelGruppe[j].DuebelNummer.ToString() + ": " + PathflaecheRigide.GetArea().ToString() + " mm²");

                        if (PathflaecheElast.GetArea().Equals(0) == false)
                        {
                            if (PathflaecheRigide.GetArea().Equals(0) == false)
                            {
                                betonAusbruch.Psi_flex = Math.Min(betonAusbruch.Psi_flex, PathflaecheElast.GetArea() / PathflaecheRigide.GetArea());
                            }
                        }

                        betonAusbruch.PathFlaechenFlexible.Add((PathflaecheElast, betonAusbruch.DuebelGruppe[j]));
                        betonAusbruch.PathFlaechenRigid.Add((PathflaecheRigide, betonAusbruch.DuebelGruppe[j]));
                    }

                    // fall parses as factored && (!einzelDuebel | stdAnkergruppe). A factored
                    // group run builds the Zg area with ScrStrich as both spacing arguments.
                    // Otherwise the Z area gets ScrStrich and the unscaled Scr.
                    bool fall = factored && einzelDuebel == false | stdAnkergruppe;
                    if (fall && einzelDuebel == false)
                    {
                        betonAusbruch.PathFlaechen.Add(Bemessung.getPathFlaecheEinzel("Zg", betonAusbruch.DuebelGruppe[j], betonAusbruch.ScrStrich,
                          betonAusbruch.ScrStrich, betonAusbruch.SMax, betonAusbruch.CMax, fall, lineareVerteilung));
                        betonAusbruch.PathFlaechenAN.Add((Bemessung.getPathFlaecheEinzel("Zg", betonAusbruch.DuebelGruppe[j], betonAusbruch.ScrStrich,
                           betonAusbruch.ScrStrich, betonAusbruch.SMax, betonAusbruch.CMax, fall, lineareVerteilung), betonAusbruch.DuebelGruppe[j]));
                        pathGCombine = Geometry.Combine(betonAusbruch.PathFlaechen.Last(), pathGCombine, GeometryCombineMode.Union, null);

                    }
                    else
                    {
                        betonAusbruch.PathFlaechen.Add(Bemessung.getPathFlaecheEinzel("Z", betonAusbruch.DuebelGruppe[j], betonAusbruch.ScrStrich,
                          betonAusbruch.Scr, betonAusbruch.SMax, betonAusbruch.CMax, fall, lineareVerteilung));
                        betonAusbruch.PathFlaechenAN.Add((Bemessung.getPathFlaecheEinzel("Z", betonAusbruch.DuebelGruppe[j], betonAusbruch.ScrStrich,
                           betonAusbruch.Scr, betonAusbruch.SMax, betonAusbruch.CMax, fall, lineareVerteilung), betonAusbruch.DuebelGruppe[j]));
                        pathGCombine = Geometry.Combine(betonAusbruch.PathFlaechen.Last(), pathGCombine, GeometryCombineMode.Union, null);

                    }
                    
                }

                   // The union goes last, so AN is the group's combined area. E.g. two squares of
                   // side 300 with centres 200 apart in x unite to 500 x 300 = 150 000, which with
                   // A0N 90 000 gives Psi_A 1.667.
                   betonAusbruch.PathFlaechen.Add(pathGCombine);
                    betonAusbruch.AN = betonAusbruch.PathFlaechen.Last().GetArea();
                    betonAusbruch.Psi_A = betonAusbruch.AN / betonAusbruch.A0N;

                

                // CMin 60 with CcrStrich 150 gives 0.82; CMin at or above CcrStrich gives 1.
                betonAusbruch.Psi_s = Math.Min(1, 0.7 + 0.3 * (betonAusbruch.CMin / betonAusbruch.CcrStrich));

                if (ivm.SelectedFlaechenbewehrung.Id == 0)
                {
                    betonAusbruch.Psi_re = 1;
                }
                else
                {
                    if (mvm.SelectedAnchor.SelectedHef < 100)
                    {
                        betonAusbruch.Psi_re = 0.5 + mvm.SelectedAnchor.SelectedHef / 200;
                    }
                    else
                    {
                        betonAusbruch.Psi_re = 1;
                    }
                }

                // Psi_MN is 1 for fatigue. Otherwise the first matching condition sets 1 and
                // records it in Psi_MN_Bedingung: 3 for an AbstandsmontageSelectedItem ID above 0,
                // Anbauteil type 1 or a lever arm of at least 1.5 hef; 1 for CMin below 1.5 hef; 2
                // for a compression-to-tension ratio below 0.8.
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3)
                {
                    betonAusbruch.Psi_MN = 1;
                }
                else if (ivm.AbstandsmontageSelectedItem.ID > 0 || ivm.SelectedTypAnbauteil.Id == 1 || evm.DistanzZugDruckpunkt >= 1.5 * mvm.SelectedAnchor.SelectedHef)
                {
                    betonAusbruch.Psi_MN = 1;
                    betonAusbruch.Psi_MN_Bedingung = 3;
                }
                else if (betonAusbruch.CMin < 1.5 * mvm.SelectedAnchor.SelectedHef)
                {
                    betonAusbruch.Psi_MN = 1;
                    betonAusbruch.Psi_MN_Bedingung = 1;
                }
                else if (evm.SummeDrucklast / evm.SummeZuglast < 0.8)
                {
                    betonAusbruch.Psi_MN = 1;
                    betonAusbruch.Psi_MN_Bedingung = 2;
                }
                else
                {
                    // When no condition applies and compression exists, Psi_MN is 2 - z / (1.5
                    // hef), at least 1; z 90 and hef 100 give 1.4. Psi_MN_Bedingung is not set in
                    // this branch.
                    if (evm.SummeDrucklast > 0)
                    {
                        betonAusbruch.Psi_MN = Math.Max(1, 2 - evm.DistanzZugDruckpunkt / (1.5 * mvm.SelectedAnchor.SelectedHef));
                    }
                    else
                    {
                        betonAusbruch.Psi_MN = 1;
                    }
                }

                double[] ex_ey_psi_ecx_psi_ecy = new double[4];
                ex_ey_psi_ecx_psi_ecy = getExzentrizitaet(betonAusbruch.DuebelGruppe, betonAusbruch.ScrStrich, lineareVerteilung);
                betonAusbruch.Dist_ex = ex_ey_psi_ecx_psi_ecy[0];
                betonAusbruch.Dist_ey = ex_ey_psi_ecx_psi_ecy[1];
                betonAusbruch.Psi_ecx = ex_ey_psi_ecx_psi_ecy[2];
                betonAusbruch.Psi_ecy = ex_ey_psi_ecx_psi_ecy[3];

                // Characteristic cone resistance of the group as the product of base value and all
                // factors. Seismic actions and a non-linear distribution adjust it next, as in
                // massgebendeKombi_H_B.
                betonAusbruch.FRk = betonAusbruch.F0Rk * betonAusbruch.Psi_A * betonAusbruch.Psi_s * betonAusbruch.Psi_re * betonAusbruch.Psi_ecx * betonAusbruch.Psi_ecy * betonAusbruch.Psi_MN;

                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1) //Seismik
                {
                    betonAusbruch.FRk = betonAusbruch.FRk * evm.AlphaEqNc * evm.RedFactDeltaNeq;
                }

                if (evm.LineareVerteilung == false)
                {
                    betonAusbruch.FRkRigid = betonAusbruch.FRk;
                    betonAusbruch.FRk = betonAusbruch.FRk * betonAusbruch.Psi_flex;
                }

                betonAusbruch.FRd = betonAusbruch.FRk / evm.GammaMc;

                // Fatigue takes the resistance at LastZyklus from Av_nfatN and reduces it by the
                // share of FRd already used by FgElod. E.g. DFRdc0n 12, FgElod 5 and FRd 20 give
                // 9, so FgEd 3 gives 0.3333.
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3)
                {
                    betonAusbruch.DFRdc0n = betonAusbruch.FRk * mvm.SelectedAnchor.Av_nfatN[evm.LastZyklus] / evm.GammaMc;
                    betonAusbruch.DFRdcEn = betonAusbruch.DFRdc0n * (1 - betonAusbruch.FgElod / betonAusbruch.FRd);
                    betonAusbruch.StatusFd = Math.Round(betonAusbruch.FgEd / betonAusbruch.DFRdcEn, 4);
                }
                else
                {
                    betonAusbruch.StatusFd = Math.Round(betonAusbruch.FgEd / betonAusbruch.FRd, 4);
                }

                if (factored)
                {
                    evm.Betonausbrueche.Add(betonAusbruch);

                    // A detail file is written only for groups with positive load. Its name
                    // carries the load case, dynaLF and the rounded scaled embedment.
                    if (betonAusbruch.FgEd > 0)
                    {
                        saveDetails(betonAusbruch.ToString(), "_LF" + ivm.SelectedEinwirkungen.KombiName + "_Betonausbruch_" + (i + 1) +"_dynaLF_" + dynaLF.ToString() + "hef_" + betonAusbruch.HefStrich.ToString("0")+ ".txt");
                    }
                }                
                else
                {
                    evm.Betonausbrueche_hef.Add(betonAusbruch);

                    if (betonAusbruch.FgEd > 0)
                    {
                        saveDetails(betonAusbruch.ToString(), "_LF" + ivm.SelectedEinwirkungen.KombiName +  "_Betonausbruch_hef_" + (i + 1) + "_dynaLF_" + dynaLF.ToString() +"hef_" + betonAusbruch.HefStrich.ToString("0") + ".txt");
                    }
                }
            }

            int g = 0;

            // The factored selection is skipped when there is no group, which leaves
            // MassgBetonausbruch unchanged. The unfactored selection needs at least one group,
            // because it reads index 0.
            if (factored)
            {
                if (evm.Betonausbrueche.Count() > 0)
                {
                    for (int i = 0; i < evm.Betonausbrueche.Count(); i++)
                    {
                        if (evm.Betonausbrueche[i].StatusFd > evm.Betonausbrueche[g].StatusFd)
                        {
                            g = i;
                        }
                    }

                    evm.MassgBetonausbruch = new Betonausbruch();
                    evm.MassgBetonausbruch = evm.Betonausbrueche[g];
                }
            }
            else
            {
                for (int i = 0; i < evm.Betonausbrueche_hef.Count(); i++)
                {
                    if (evm.Betonausbrueche_hef[i].StatusFd > evm.Betonausbrueche_hef[g].StatusFd)
                    {
                        g = i;
                    }
                }

                evm.MassgBetonausbruch_hef = new Betonausbruch();
                evm.MassgBetonausbruch_hef = evm.Betonausbrueche_hef[g];
            }
        }
       
        public static void massgebenderBetonausbruch_B(ref ErgebnisViewModel evm, bool einzelDuebel)
        {
            // Method B takes ccr from the anchor data, and scr as 2 ccr unless Av_scr is positive.
            // Fire uses Av_ccrfi and Av_scrfi with the same fallback and GammaMc 1.
            double ccr = mvm.SelectedAnchor.Av_ccr;
            double scr = 2 * ccr;

            evm.GammaMc = mvm.SelectedAnchor.Av_gammaM;
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2) //Brand
            {
                evm.GammaMc = 1;
                ccr = mvm.SelectedAnchor.Av_ccrfi;
                if (mvm.SelectedAnchor.Av_scrfi > 0)
                {
                    scr = mvm.SelectedAnchor.Av_scrfi;
                }
                else
                { 
                    scr = 2 * ccr;
                }
            }
            else
            {
                if (mvm.SelectedAnchor.Av_scr > 0)
                {
                    scr = mvm.SelectedAnchor.Av_scr;
                }
            }

            // One group holding every anchor with Fresd > 0 in load case 0, ordered by Id; it may
            // be empty.
            List<List<Duebel>> reducedBetongruppen = getBetongruppenMF();

            // einzelDuebel only chooses which evm lists receive the results; the grouping is the
            // same either way.
            if (einzelDuebel)
            {
                evm.BetonausbruecheEinzel_hef = new List<Betonausbruch>();
            }
            else
            {
                evm.Betonausbrueche_hef = new List<Betonausbruch>();
            }

            for (int i = 0; i < reducedBetongruppen.Count(); i++)
            {
                // No enlargement in method B: factor 1 and the anchor's own hef.
                Betonausbruch betonAusbruch = new Betonausbruch
                {
                    DuebelGruppe = reducedBetongruppen[i],
                    Id = i,
                    Factor = 1,
                    Ccr = ccr,
                    Scr = scr,
                    HefStrich = mvm.SelectedAnchor.SelectedHef,
                };

                // Single anchors take the edge distance of their first anchor from
                // getMinRandEinzelduebel; groups use getMinRand.
                if (einzelDuebel)
                {
                    betonAusbruch.CMin = Bemessung.getMinRandEinzelduebel(betonAusbruch.DuebelGruppe.First());
                }
                else
                {
                    betonAusbruch.CMin = Bemessung.getMinRand(betonAusbruch.DuebelGruppe, "", 0);
                }

                // F0Rk comes straight from the anchor data, or in fire from its table by one-based
                // fire duration Id.
                betonAusbruch.F0Rk = mvm.SelectedAnchor.Av_F0Rk;

                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2) //Brand
                {
                    betonAusbruch.F0Rk = mvm.SelectedAnchor.Av_F0Rkfi[ivm.SelectedFws.Id - 1];
                }

                betonAusbruch.F0Rd = betonAusbruch.F0Rk / evm.GammaMc;
                betonAusbruch.A0N = Math.Pow(betonAusbruch.Scr, 2);

                betonAusbruch.PathFlaechen = new List<PathGeometry>();

                var pathGCombine = new PathGeometry();
                // The areas use the unscaled Scr; SMax and CMax are passed as they stand on the
                // new object.
                for (int j = 0; j < betonAusbruch.DuebelGruppe.Count; j++)
                {
                    betonAusbruch.PathFlaechen.Add(Bemessung.getPathFlaecheEinzel("Z", betonAusbruch.DuebelGruppe[j], betonAusbruch.Scr,
                           betonAusbruch.Scr, betonAusbruch.SMax, betonAusbruch.CMax, false, 0));

                    // Groups append the union last. Single anchors build no union, so AN is the
                    // area of the group's last anchor.
                    if (einzelDuebel == false)
                    {
                        pathGCombine = Geometry.Combine(betonAusbruch.PathFlaechen.Last(), pathGCombine, GeometryCombineMode.Union, null);
                    }
                }

                if (einzelDuebel == false)
                {
                    betonAusbruch.PathFlaechen.Add(pathGCombine);
                }
                betonAusbruch.AN = betonAusbruch.PathFlaechen.Last().GetArea();
                betonAusbruch.Psi_A = betonAusbruch.AN / betonAusbruch.A0N;

                // Edge factor with the unscaled Ccr, capped at 1.
                betonAusbruch.Psi_s = Math.Min(1, 0.7 + 0.3 * (betonAusbruch.CMin / betonAusbruch.Ccr));

                if (ivm.SelectedFlaechenbewehrung.Id == 0)
                {
                    betonAusbruch.Psi_re = 1;
                }
                else
                {
                    if (mvm.SelectedAnchor.SelectedHef < 100)
                    {
                        betonAusbruch.Psi_re = 0.5 + mvm.SelectedAnchor.SelectedHef / 200;
                    }
                    else
                    {
                        betonAusbruch.Psi_re = 1;
                    }
                }

                betonAusbruch.Psi_MN = 1;

                // The product is divided by the number of anchors, which gives a per-anchor
                // resistance. E.g. F0Rk 40, Psi_A 1.5 and other factors 1 over 4 anchors give 15.
                betonAusbruch.FRk = betonAusbruch.F0Rk * betonAusbruch.Psi_A * betonAusbruch.Psi_s * betonAusbruch.Psi_re / betonAusbruch.DuebelGruppe.Count();
                betonAusbruch.FRd = betonAusbruch.FRk / evm.GammaMc;
                // The ratio divides evm.MaxSchraegzuglast, read as already set on evm, rather than
                // a group load sum.
                betonAusbruch.StatusFd = Math.Round(evm.MaxSchraegzuglast / betonAusbruch.FRd, 4);

                if (einzelDuebel)
                {
                    evm.BetonausbruecheEinzel_hef.Add(betonAusbruch);
                    if (betonAusbruch.StatusFd > 0)
                    {
                        saveDetails(betonAusbruch.ToString(), "_LF" + ivm.SelectedEinwirkungen.KombiName + "_Betonausbruch_B_Einzel_hef_" + (i + 1) + ".txt");
                    }
                }
                else
                {
                    evm.Betonausbrueche_hef.Add(betonAusbruch);
                    if (betonAusbruch.StatusFd > 0)
                    {
                        saveDetails(betonAusbruch.ToString(), "_LF" + ivm.SelectedEinwirkungen.KombiName + "_Betonausbruch_B_hef_" + (i + 1) + ".txt");
                    }
                }
            }

            // The same strictly-greater selection as the other checks; it needs at least one
            // group.
            int g = 0;

            if (einzelDuebel)
            {
                for (int i = 0; i < evm.BetonausbruecheEinzel_hef.Count(); i++)
                {
                    if (evm.BetonausbruecheEinzel_hef[i].StatusFd > evm.BetonausbruecheEinzel_hef[g].StatusFd)
                    {
                        g = i;
                    }
                }

                evm.MassgBetonausbruchEinzel_hef = new Betonausbruch();
                evm.MassgBetonausbruchEinzel_hef = evm.BetonausbruecheEinzel_hef[g];
            }
            else
            {
                for (int i = 0; i < evm.Betonausbrueche_hef.Count(); i++)
                {
                    if (evm.Betonausbrueche_hef[i].StatusFd > evm.Betonausbrueche_hef[g].StatusFd)
                    {
                        g = i;
                    }
                }

                evm.MassgBetonausbruch_hef = new Betonausbruch();
                evm.MassgBetonausbruch_hef = evm.Betonausbrueche_hef[g];
            }
        }

        private static double distPunktGerade(Point geradeA, Point geradeB, Point2D punktQ)
        {
            // Distance from Q to the line through A and B, computed as |AB x AQ| / |AB| with z =
            // 0; e.g. A (0,0), B (10,0) and Q (3,4) give 40 / 10 = 4. Coincident A and B give 0 /
            // 0, that is NaN.
            Point3D dirVec = new Point3D(geradeB.X - geradeA.X, geradeB.Y - geradeA.Y, 0);
            Point3D diff = new Point3D(punktQ.X - geradeA.X, punktQ.Y - geradeA.Y, 0);
            Point3D cross = new Point3D(dirVec.Y * diff.Z - dirVec.Z * diff.Y, dirVec.Z * diff.X - dirVec.X * diff.Z, dirVec.X * diff.Y - dirVec.Y * diff.X);
            double dirLen = Math.Sqrt(Math.Pow(dirVec.X, 2) + Math.Pow(dirVec.Y, 2) + Math.Pow(dirVec.Z, 2));
            double crossLen = Math.Sqrt(Math.Pow(cross.X, 2) + Math.Pow(cross.Y, 2) + Math.Pow(cross.Z, 2));
            return crossLen / dirLen;
        }

        /// <summary>
        /// Bemessung Spaltversagen
        /// </summary>
        /// <param name="evm"></param>
        /// <param name="einzelDuebel"></param>
        public static void statusSpalten(ref ErgebnisViewModel evm, bool einzelDuebel = false)
        {
            // GammaMsp and Hmin are stored on evm first. massgebendesSpalten reads Hmin in its
            // skip test and in getPsi_hsp.
            evm.GammaMsp = mvm.SelectedAnchor.Av_gammaInstN * evm.GammaC;
            evm.Hmin = mvm.SelectedAnchor.Av_hmin;

            // Case 1 always runs; case 2 runs only when the anchor has Property_Spalten2.
            massgebendesSpalten(ref evm, 1, einzelDuebel);

            if (mvm.SelectedAnchor.Property_Spalten2)
            {
                massgebendesSpalten(ref evm, 2, einzelDuebel);

                // Case 1 wins only with a positive ratio below that of case 2. A case 1 marked -1
                // hands the result to case 2.
                if (evm.MassgSpalten1_hef.StatusFd > 0 && evm.MassgSpalten1_hef.StatusFd < evm.MassgSpalten2_hef.StatusFd)
                {
                    evm.MassgSpaltenGesamt = evm.MassgSpalten1_hef;
                }
                else
                {
                    evm.MassgSpaltenGesamt = evm.MassgSpalten2_hef;
                }
            }
            else
            {
                evm.MassgSpaltenGesamt = evm.MassgSpalten1_hef;
            }

            evm.StatusNdsp = evm.MassgSpaltenGesamt.StatusFd;

            // Neue Statusnachweise auf ergebnis schreiben und
            evm.StatusNdMax = Math.Max(evm.StatusNdMax, evm.StatusNdsp);
            evm.StatusMax = Math.Max(evm.StatusNdMax, evm.StatusMax);
        }

        /// <summary>
        /// Spalt dynamisch
        /// </summary>
        /// <param name="evm"></param>
        /// <param name="einzelDuebel"></param>
        public static void statusSpaltenDyna(ref ErgebnisViewModel evm, bool einzelDuebel = false)
        {
            // Runs the splitting cases per fatigue load case with tension or bending. It keeps the
            // case with the highest governing ratio together with its per-group lists.
            evm.GammaMsp = mvm.SelectedAnchor.Av_gammaInstN * evm.GammaC;
            evm.Hmin = mvm.SelectedAnchor.Av_hmin;

            var massgSpaltenD_1 = new List<Betonausbruch>();
            var massgSpaltenD_2 = new List<Betonausbruch>();
            var massgSpalten = new List<Betonausbruch>();
            var fresdSpalten = new List<Betonausbruch>();
            var fresdSpalten_2 = new List<Betonausbruch>();
            var testMax = 0d;
            var lfGesamt = 0;

            for (int i = 0; i < ivm.SelectedEinwirkungen.Dyna_LF_Zug.Count(); i++)
            {
                // The same filter as in statusBetonausbruchDyna; at least one case must pass,
                // because the lists are indexed afterwards.
                if (!(ivm.SelectedEinwirkungen.Dyna_LF_Zug[i].Nzd <= 0 && dEquals(ivm.SelectedEinwirkungen.Dyna_LF_Zug[i].Mxd, 0) && dEquals(ivm.SelectedEinwirkungen.Dyna_LF_Zug[i].Myd, 0)))
                {
                    // Each call overwrites the evm results, so the governing objects are collected
                    // before the next case.
                    massgebendesSpalten(ref evm, 1, einzelDuebel, ivm.SelectedEinwirkungen.Dyna_LF_Zug[i].DynaId);
                    massgSpaltenD_1.Add(evm.MassgSpalten1_hef);

                    if (mvm.SelectedAnchor.Property_Spalten2)
                    {
                        massgebendesSpalten(ref evm, 2, einzelDuebel, ivm.SelectedEinwirkungen.Dyna_LF_Zug[i].DynaId);
                        massgSpaltenD_2.Add(evm.MassgSpalten2_hef);

                        if (evm.MassgSpalten1_hef.StatusFd > 0 && evm.MassgSpalten1_hef.StatusFd < evm.MassgSpalten2_hef.StatusFd)
                        {
                            massgSpalten.Add(evm.MassgSpalten1_hef);
                        }
                        else
                        {
                            massgSpalten.Add(evm.MassgSpalten2_hef);
                        }
                    }
                    else
                    {
                        massgSpalten.Add(evm.MassgSpalten1_hef);
                    }

                    // Case, list and governing results are all taken from the same list position
                    // lfGesamt. If no case has a positive ratio, position 0 is used.
                    if (testMax < massgSpalten.Last().StatusFd)
                    {
                        testMax = massgSpalten.Last().StatusFd;
                        lfGesamt = massgSpalten.Count - 1;
                        fresdSpalten = evm.Spalten1_hef;
                        
                        if (mvm.SelectedAnchor.Property_Spalten2)
                        {
                            fresdSpalten_2 = evm.Spalten2_hef;
                        }
                    }


                }
            }

            // All three lists are indexed by lfGesamt. massgSpaltenD_2 is only filled and read
            // when the anchor has Property_Spalten2.
            evm.MassgSpaltenGesamt = massgSpalten[lfGesamt];
            evm.MassgSpalten1_hef = massgSpaltenD_1[lfGesamt];
            evm.Spalten1_hef = fresdSpalten;

            if (mvm.SelectedAnchor.Property_Spalten2)
            {
                evm.MassgSpalten2_hef = massgSpaltenD_2[lfGesamt];
                evm.Spalten2_hef = fresdSpalten_2;
            }

            evm.StatusNdsp = evm.MassgSpaltenGesamt.StatusFd;

            // Neue Statusnachweise auf ergebnis schreiben und
            evm.StatusNdMax = Math.Max(evm.StatusNdMax, evm.StatusNdsp);
            evm.StatusMax = Math.Max(evm.StatusNdMax, evm.StatusMax);
        }

        /// <summary>
        /// Berechnung Spalt für einen oder mehrer Dübelgruppen
        /// </summary>
        /// <param name="evm"></param>
        /// <param name="spalten"></param>
        /// <param name="einzelDuebel"></param>
        public static void massgebendesSpalten(ref ErgebnisViewModel evm, int spalten, bool einzelDuebel = false, int dynaLF = 0)
        {
            // The flag doubles as the load-case index, as in massgebenderBetonausbruch.
            int lineareVerteilung = 0;

            if (evm.LineareVerteilung == false) //nichtlineare - starre Basis
            {
                lineareVerteilung = 1;
            }

            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3) //Dyna-load
            {
                lineareVerteilung = dynaLF;
            }

            double ccrSP;
            bool fImpact = true;

            // For these AnkerIDs, ccr,sp comes from getCcrsp with the member thickness and the
            // smallest edge distance of any tension anchor, capped at max(10 hef, 60 dnom).
            // Psi_hsp is switched off for them.
            if (ivm.SelectedAnchorType.AnkerID == 21000 || ivm.SelectedAnchorType.AnkerID == 22000 || ivm.SelectedAnchorType.AnkerID == 23000) //Betonschrauben
            {
                // E.g. hef 50 and dnom 8 start the search at max(500, 480) = 500.
                var minRand1 = getMinRand_BZ3(mvm.DuebelListe.ToList(), Math.Max(10 * mvm.SelectedAnchor.SelectedHef, 60 * mvm.SelectedAnchor.Av_dnom));
                ccrSP = mvm.SelectedAnchor.getCcrsp(ivm.DickehText, minRand1);

                fImpact = false;
            }
            else
            {
                if (mvm.SelectedAnchor.Type_ChemicalAnchor)
                {
                    // Chemical anchors: a thickness h of at least 2 hef gives hef, at most 1.3 hef
                    // gives 2.4 hef, and in between 5 hef - 2 h. With hef 100 and h 150 that is
                    // 200, and the formula meets both limits at h 130 and 200.
                    if (ivm.DickehText >= (2 * mvm.SelectedAnchor.SelectedHef))
                    {
                        ccrSP = mvm.SelectedAnchor.SelectedHef;
                    }
                    else if (ivm.DickehText <= (1.3 * mvm.SelectedAnchor.SelectedHef))
                    {
                        ccrSP = 2.4 * mvm.SelectedAnchor.SelectedHef;
                    }
                    else
                    {
                        ccrSP = (5 * mvm.SelectedAnchor.SelectedHef) - (2 * ivm.DickehText);
                    }
                }
                else
                {
                    // Other anchors take the table value for the case. They switch to the
                    // reduced-thickness values when Av_hmin_red is set and the thickness is below
                    // Av_hmin_Std.
                    if (mvm.SelectedAnchor.Av_hmin_red > 0 && ivm.DickehText < mvm.SelectedAnchor.Av_hmin_Std)
                    //bei reduzierter Mindestbauteildicke(gegenüber Standard) ist Ccrsp für Sp. 1 andere als für Sp. 2
                    {
                        if (spalten == 1)
                        {
                            ccrSP = mvm.SelectedAnchor.Av_ccrSp1_min;
                        }
                        else
                        {
                            ccrSP = mvm.SelectedAnchor.Av_ccrSp2_min;
                        }

                        // For AnkerIDs 31000 and 32000 between the two thicknesses, ccr,sp is
                        // interpolated from Av_ccrSp1_min towards Av_ccrSp2_std for both cases,
                        // and Psi_hsp is switched off. E.g. 300 and 200, with thicknesses 100 and
                        // 200 and h 150, give 250.
                        if (ivm.DickehText > mvm.SelectedAnchor.Av_hmin_red && (ivm.SelectedAnchorType.AnkerID == 31000 || ivm.SelectedAnchorType.AnkerID == 32000))
                        {
                            //interpolieren nach Herstellervorgabe
                            ccrSP = mvm.SelectedAnchor.Av_ccrSp1_min - ((ivm.DickehText - mvm.SelectedAnchor.Av_hmin_red) / (mvm.SelectedAnchor.Av_hmin_Std - mvm.SelectedAnchor.Av_hmin_red)) * (mvm.SelectedAnchor.Av_ccrSp1_min - mvm.SelectedAnchor.Av_ccrSp2_std);
                            fImpact = false;
                        }

                    }
                    else
                    {
                        if (spalten == 1)
                        {
                            ccrSP = mvm.SelectedAnchor.Av_ccrSp1_std;
                        }
                        else
                        {
                            ccrSP = mvm.SelectedAnchor.Av_ccrSp2_std;
                        }
                    }

                    // Cracked concrete or seismic actions take the larger of the two case values,
                    // or of the two reduced-thickness values. This overrides the choice above,
                    // interpolation included, for both cases.
                    if (ivm.SelectedBetonZustand.Id == 0 || ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1) // gerissen für Seismik
                    {
                        ccrSP = Math.Max(mvm.SelectedAnchor.Av_ccrSp1_std, mvm.SelectedAnchor.Av_ccrSp2_std);
                        if (mvm.SelectedAnchor.Av_hmin_red > 0 && ivm.DickehText < mvm.SelectedAnchor.Av_hmin_Std)
                        //wenn hmin_red < hmin, dann ist Av_ccr_Sp2 min
                        {
                            ccrSP = Math.Max(mvm.SelectedAnchor.Av_ccrSp1_min, mvm.SelectedAnchor.Av_ccrSp2_min);
                        }                        
                    }
                }
            }

            //PullOutSpalten C.4 auch NRk,sp
            double N0RkSp;

            // N0RkSp is the table value for case 1 or 2, switching to the reduced-thickness values
            // under the same condition as ccr,sp.
            N0RkSp = mvm.SelectedAnchor.Av_N0RkSp1_std;
            if (spalten == 2) //nichtkraftübertragende Raststellen
            {
                N0RkSp = mvm.SelectedAnchor.Av_N0RkSp2_std;
            }

            //bei reduzierter Mindestbauteildicke(gegenüber Standard) ist NRk,sp für Sp. 1 andere als für Sp. 2
            if (mvm.SelectedAnchor.Av_hmin_red > 0 && ivm.DickehText < mvm.SelectedAnchor.Av_hmin_Std)
            { 
                N0RkSp = mvm.SelectedAnchor.Av_N0RkSp1_min;
                if (spalten == 2) //nichtkraftübertragende Raststellen
                {
                    N0RkSp = mvm.SelectedAnchor.Av_N0RkSp2_min;
                }
            }

            // Cracked concrete or seismic actions set it to 0, which later selects the smaller of
            // cone and pull-out resistance.
            if (ivm.SelectedBetonZustand.Id == 0 || ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1) // gerissen für Seismik
            {
                N0RkSp = 0;
            }

            // The spacing is twice ccr,sp and is also the grouping distance.
            double scrSP = 2 * ccrSP;

            List<List<Duebel>> BetongruppenBemessung = new List<List<Duebel>>();
            List<List<Duebel>> BetongruppenEinzeluebel = new List<List<Duebel>>();
            // The groups for load sums use load case 0 for non-fatigue runs with a non-zero flag;
            // otherwise both names refer to the same list. They are paired by position i.
            BetongruppenBemessung = getBetongruppen(scrSP, lineareVerteilung);
            BetongruppenEinzeluebel = BetongruppenBemessung;

            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id != 3 && lineareVerteilung != 0)
            {
                BetongruppenEinzeluebel = getBetongruppen(scrSP, 0); //lineare Verteilung für Auswertung reihentechnische Ausgabe
            }

            if (spalten == 1)
            {
                evm.Spalten1_hef = new List<Betonausbruch>();
            }
            else
            {
                evm.Spalten2_hef = new List<Betonausbruch>();
            }


            var paths_MF = new List<PathGeometry>();

            for (int i = 0; i < BetongruppenBemessung.Count(); i++)
            {
                Betonausbruch betonAusbruch = new Betonausbruch
                {
                    DuebelGruppe = BetongruppenBemessung[i]
                };


                // Groups of more than one anchor need 1.2 ccr,sp in the skip test; e.g. 300 for
                // ccr,sp 250.
                var ccrGroup = ccrSP;
                //Gruppenbefestigung
                if (betonAusbruch.DuebelGruppe.Count() > 1)
                {
                    ccrGroup = 1.2 * ccrSP;
                }
                
                betonAusbruch.Ccr = ccrSP;
                betonAusbruch.Scr = scrSP;
                betonAusbruch.N0RkspETA = N0RkSp;

                bool calcFlag = true;

                int einflächenmoment = 0;
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3) //Dyna-load
                {
                    einflächenmoment = dynaLF;
                }

                // The check is skipped with Bedingung 1 when the minimum edge distance reaches
                // ccrGroup and the thickness reaches Hmin. It is skipped with Bedingung 2 for
                // cracked concrete without SelectedSpaltbewehrung. The edge test uses
                // einflächenmoment as its load-case argument: dynaLF for fatigue, 0 otherwise.
                if (Bemessung.getMinRand(betonAusbruch.DuebelGruppe, "N", einflächenmoment) >= ccrGroup
                    && ivm.DickehText >= evm.Hmin)
                {
                    calcFlag = false;

                    betonAusbruch.Spalten_Bedingung = 1;

                    // CcrspText on evm only grows, keeping the largest ccrGroup of the skipped
                    // groups.
                    if (evm.CcrspText < ccrGroup)
                    {
                        evm.CcrspText = ccrGroup;
                    }

                    betonAusbruch.CMin = Bemessung.getMinRand(betonAusbruch.DuebelGruppe, "N", lineareVerteilung);
                }
                else if (ivm.SelectedBetonZustand.Id == 0 && ivm.SelectedSpaltbewehrung.Id == 0)
                {
                    calcFlag = false;
                    betonAusbruch.Spalten_Bedingung = 2;
                }

                // A single-anchor run always calculates, and the calculation resets
                // Spalten_Bedingung to 0.
                if (calcFlag | einzelDuebel)
                {
                    betonAusbruch.Spalten_Bedingung = 0;

                    foreach (Duebel d in BetongruppenEinzeluebel[i])
                    {
                        if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3) //Dyna
                        {
                            if (mvm.SelectedAnchor.Property_fatigueBemI)
                            {
                                betonAusbruch.FgElod += d.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, dynaLF).NElod;
                            }
                            else
                            {
                                betonAusbruch.FgElod = 0;
                            }
                            betonAusbruch.FgEd += d.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, dynaLF).DeltaNEd;
                        }
                        else //statisch
                        {
                            betonAusbruch.FgEd += d.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).Nzd;
                        }
                    }

                    betonAusbruch.Id = i;

                    // No enlargement for splitting: factor 1, so the primed values equal the
                    // unscaled ones.
                    betonAusbruch.Factor = 1;
                    betonAusbruch.CcrStrich = ccrSP * betonAusbruch.Factor;
                    betonAusbruch.ScrStrich = scrSP * betonAusbruch.Factor;
                    betonAusbruch.HefStrich = mvm.SelectedAnchor.SelectedHef * betonAusbruch.Factor;

                    betonAusbruch.CMin = Bemessung.getMinRand(betonAusbruch.DuebelGruppe, "N", lineareVerteilung);
                    betonAusbruch.F0Rk = evm.K1 * Math.Sqrt(evm.Fck) * Math.Pow(betonAusbruch.HefStrich, 1.5) / 1000d;

                    // Chemical anchors use the bond formula of massgebendeKombi_H_B. Other anchors
                    // use evm.N0Rkp times PsiC, so statusHerausziehen must have set N0Rkp before.
                    if (mvm.SelectedAnchor.Type_ChemicalAnchor)
                    {
                        double TauRkc = evm.TauRkcr;
                        if (ivm.SelectedBetonZustand.Id == 1)
                        {
                            TauRkc = evm.TauRkucr;
                        }

                        betonAusbruch.NRkp = evm.PsiSus * TauRkc * evm.PsiC * Math.PI * mvm.SelectedAnchor.Av_dA_Bohrloch * betonAusbruch.HefStrich / 1000;
                    }
                    else
                    {                  
                        betonAusbruch.NRkp = evm.N0Rkp * evm.PsiC * Math.Pow(betonAusbruch.Factor, 1.5);
                    }

                    // Without an ETA splitting value, the smaller of cone F0Rk and pull-out NRkp
                    // is used, tagged c or p, and equal values take p. With an ETA value, that
                    // value is scaled by PsiC and tagged sp.
                    if (betonAusbruch.N0RkspETA <= 0)
                    {
                        if (betonAusbruch.F0Rk < betonAusbruch.NRkp)
                        {
                            betonAusbruch.N0Rksp = betonAusbruch.F0Rk;
                            betonAusbruch.TypN0Rksp = "c";
                        }
                        else
                        {
                            betonAusbruch.N0Rksp = betonAusbruch.NRkp;
                            betonAusbruch.TypN0Rksp = "p";
                        }
                    }
                    else //N0RkspETA
                    {
                        betonAusbruch.N0Rksp = betonAusbruch.N0RkspETA * Math.Pow(betonAusbruch.Factor, 1.5) * evm.PsiC;
                        betonAusbruch.TypN0Rksp = "sp";
                    }

                    // Areas, Psi_flex and the union follow massgebenderBetonausbruch, here always
                    // with the Z area and the unscaled Scr.
                    betonAusbruch.A0N = Math.Pow(betonAusbruch.ScrStrich, 2);

                    betonAusbruch.PathFlaechen = new List<PathGeometry>();
                    betonAusbruch.PathFlaechenAN = new List<(PathGeometry Pathflaeche, Duebel Duebel)>();
                    betonAusbruch.PathFlaechenFlexible = new List<(PathGeometry flexible, Duebel Duebel)>();
                    betonAusbruch.PathFlaechenRigid = new List<(PathGeometry rigid, Duebel Duebel)>();
                    var pathGCombine = new PathGeometry();
                    for (int j = 0; j < betonAusbruch.DuebelGruppe.Count; j++)
                    {
                        if (evm.LineareVerteilung == false)
                        {
                            var PathflaecheElast = Bemessung.getPathFlaecheElast("F", betonAusbruch.DuebelGruppe[j], betonAusbruch.ScrStrich, betonAusbruch.Scr, betonAusbruch.SMax, betonAusbruch.CMax, 0, "");                          
                            var PathflaecheRigid = Bemessung.getPathFlaecheElast("R", betonAusbruch.DuebelGruppe[j], betonAusbruch.ScrStrich, betonAusbruch.Scr, betonAusbruch.SMax, betonAusbruch.CMax, 1,"");

                            if (PathflaecheElast.GetArea().Equals(0) == false)
                            {
                                if (PathflaecheRigid.GetArea().Equals(0) == false)
                                {
                                    betonAusbruch.Psi_flex = Math.Min(betonAusbruch.Psi_flex, PathflaecheElast.GetArea() / PathflaecheRigid.GetArea());
                                }
                            }

                            betonAusbruch.PathFlaechenFlexible.Add((PathflaecheElast, betonAusbruch.DuebelGruppe[j]));
                            betonAusbruch.PathFlaechenRigid.Add((PathflaecheRigid, betonAusbruch.DuebelGruppe[j]));
                        }

                        betonAusbruch.PathFlaechen.Add(Bemessung.getPathFlaecheEinzel("Z", betonAusbruch.DuebelGruppe[j], betonAusbruch.ScrStrich,
                               betonAusbruch.Scr, betonAusbruch.SMax, betonAusbruch.CMax, false, lineareVerteilung));
                        betonAusbruch.PathFlaechenAN.Add((Bemessung.getPathFlaecheEinzel("Z", betonAusbruch.DuebelGruppe[j], betonAusbruch.ScrStrich,
                               betonAusbruch.Scr, betonAusbruch.SMax, betonAusbruch.CMax, false, lineareVerteilung), betonAusbruch.DuebelGruppe[j]));
                        pathGCombine = Geometry.Combine(betonAusbruch.PathFlaechen.Last(), pathGCombine, GeometryCombineMode.Union, null);
                    }

                    betonAusbruch.PathFlaechen.Add(pathGCombine);
                    betonAusbruch.AN = betonAusbruch.PathFlaechen.Last().GetArea();
                    betonAusbruch.Psi_A = betonAusbruch.AN / betonAusbruch.A0N;

                    betonAusbruch.Psi_s = Math.Min(1, 0.7 + 0.3 * (betonAusbruch.CMin / betonAusbruch.CcrStrich));

                    if (ivm.SelectedFlaechenbewehrung.Id == 0)
                    {
                        betonAusbruch.Psi_re = 1;
                    }
                    else
                    {
                        if (mvm.SelectedAnchor.SelectedHef < 100)
                        {
                            betonAusbruch.Psi_re = 0.5 + mvm.SelectedAnchor.SelectedHef / 200;
                        }
                        else
                        {
                            betonAusbruch.Psi_re = 1;
                        }
                    }

                    // Psi_hsp comes from getPsi_hsp with CMin and evm.Hmin, unless the ccr,sp
                    // branch above switched it off.
                    if (fImpact)
                    {
                        betonAusbruch.Psi_hsp = getPsi_hsp(betonAusbruch.CMin, evm.Hmin);
                    }
                    else
                    {
                        betonAusbruch.Psi_hsp = 1;
                    }

                    double[] ex_ey_psi_ecx_psi_ecy = new double[4];
                    ex_ey_psi_ecx_psi_ecy = getExzentrizitaet(betonAusbruch.DuebelGruppe, betonAusbruch.ScrStrich, lineareVerteilung);
                    betonAusbruch.Dist_ex = ex_ey_psi_ecx_psi_ecy[0];
                    betonAusbruch.Dist_ey = ex_ey_psi_ecx_psi_ecy[1];
                    betonAusbruch.Psi_ecx = ex_ey_psi_ecx_psi_ecy[2];
                    betonAusbruch.Psi_ecy = ex_ey_psi_ecx_psi_ecy[3];

                    // Characteristic splitting resistance; seismic and non-linear adjustments
                    // follow as for the cone.
                    betonAusbruch.FRk = betonAusbruch.N0Rksp * betonAusbruch.Psi_A * betonAusbruch.Psi_s * betonAusbruch.Psi_re * betonAusbruch.Psi_ecx * betonAusbruch.Psi_ecy * betonAusbruch.Psi_hsp;

                    if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1) //Seismik
                    {
                        betonAusbruch.FRk = betonAusbruch.FRk * evm.AlphaEqNsp * evm.RedFactDeltaNeq;
                    }

                    if (evm.LineareVerteilung == false)
                    {
                        betonAusbruch.FRkRigid = betonAusbruch.FRk;
                        betonAusbruch.FRk = betonAusbruch.FRk * betonAusbruch.Psi_flex;
                    }

                    // Divides by evm.GammaMc, which this method does not set. It holds whatever
                    // last set it, such as massgebenderBetonausbruch or
                    // massgebenderBetonausbruch_B.
                    betonAusbruch.FRd = betonAusbruch.FRk / evm.GammaMc;

                    // Fatigue uses the same reduction as the cone check; the static ratio is FgEd
                    // / FRd.
                    if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3) //Dyna
                    {
                        betonAusbruch.DFRdc0n = betonAusbruch.FRk * mvm.SelectedAnchor.Av_nfatN[evm.LastZyklus] / evm.GammaMc;
                        betonAusbruch.DFRdcEn = betonAusbruch.DFRdc0n * (1 - betonAusbruch.FgElod / betonAusbruch.FRd);
                        betonAusbruch.StatusFd = Math.Round(betonAusbruch.FgEd / betonAusbruch.DFRdcEn, 4);
                    }
                    else //statisch
                    {
                        betonAusbruch.StatusFd = Math.Round(betonAusbruch.FgEd / betonAusbruch.FRd, 4);
                    }
                }
                else
                {
                    // Skipped groups get ratio -1 and CcrStrich only; their FgEd is not summed.
                    betonAusbruch.StatusFd = -1;
                    betonAusbruch.CcrStrich = ccrSP;
                }

                if (spalten == 1)
                {
                    evm.Spalten1_hef.Add(betonAusbruch);

                    if (betonAusbruch.FgEd > 0)
                    {
                        saveDetails(betonAusbruch.ToString(), "_LF" + ivm.SelectedEinwirkungen.KombiName + "_Spalten1_hef_" + (i + 1) + "_dynaLF_" + dynaLF.ToString() + "hef_" + betonAusbruch.HefStrich.ToString("0") + ".txt");
                    }
                }
                else
                {
                    evm.Spalten2_hef.Add(betonAusbruch);

                    if (betonAusbruch.FgEd > 0)
                    {
                        saveDetails(betonAusbruch.ToString(), "_LF" + ivm.SelectedEinwirkungen.KombiName + "_Spalten2_hef_" + (i + 1) + "_dynaLF_" + dynaLF.ToString() + "hef_" + betonAusbruch.HefStrich.ToString("0") + ".txt");
                    }
                }
            }

            // Governing group per case: the first one with the highest ratio, which is a -1 group
            // when all were skipped. At least one group is needed.
            int g = 0;

            if (spalten == 1)
            {
                for (int i = 0; i < evm.Spalten1_hef.Count(); i++)
                {
                    if (evm.Spalten1_hef[i].StatusFd > evm.Spalten1_hef[g].StatusFd)
                    {
                        g = i;
                    }
                }

                evm.MassgSpalten1_hef = new Betonausbruch();
                evm.MassgSpalten1_hef = evm.Spalten1_hef[g];
                // NameMassgLF records which case produced the governing object.
                evm.MassgSpalten1_hef.NameMassgLF = "MassgSpalten1_hef";
            }
            else
            {
                for (int i = 0; i < evm.Spalten2_hef.Count(); i++)
                {
                    if (evm.Spalten2_hef[i].StatusFd > evm.Spalten2_hef[g].StatusFd)
                    {
                        g = i;
                    }
                }

                evm.MassgSpalten2_hef = new Betonausbruch();
                evm.MassgSpalten2_hef = evm.Spalten2_hef[g];
                evm.MassgSpalten2_hef.NameMassgLF = "MassgSpalten2_hef";
            }
        }

        /// <summary>
        /// Auslagerung in einzelne Dateien
        /// Datei je Duebelbemessung (BA, Erm, Kombi, Fatigue, Spaltn)
        /// </summary>
        /// <param name="text"></param>
        /// <param name="datei"></param>
        public static void saveDetails(string text, string datei)
        {
            // Nothing is written unless ZwischenwerteChecked is set on the main view model.
            if (sharedMainWindow.mainViewModel.ZwischenwerteChecked)
            {
                string test = "";

                // A missing directory is created first. An empty path, or a directory that cannot
                // be created, shows a message and returns without writing.
                if (mvm.ValidationDateiPfad != "")
                {
                    if (!Directory.Exists(mvm.ValidationDateiPfad))
                    {
                        try
                        {
                            Directory.CreateDirectory(mvm.ValidationDateiPfad);
                        }
                        catch (Exception)
                        {
                            string s35 = "Fehler";
                            CustomMessageBox.Show("Der Dateipfad existiert nicht und konnte auch nicht angelegt werden.", s35, MessageBoxButton.OK, MessageBoxImage.Hand);
                            return;
                        }
                    }
                }
                else
                {
                    string s36 = "Fehler";
                    CustomMessageBox.Show("Dateipfad angeben", s36, MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }

                // The base name drops newlines and .xlsx, and datei is appended. E.g. Projekt.xlsx
                // with _LFA_Spalten1_hef_1.txt gives Projekt_LFA_Spalten1_hef_1.txt; an empty base
                // name leaves datei alone.
                if (mvm.ValidationDateiName != "")
                {
                    test = mvm.ValidationDateiName;
                    if (test.Contains("\n"))
                    {
                        test = test.Replace("\n", "");
                    }

                    if (test.Contains(".xlsx"))
                    {
                        test = test.Replace(".xlsx", "");
                    }

                }
                test = test + datei;

                // File.CreateText overwrites an existing file of that name, and the path is joined
                // with a backslash. The folder here is read through
                // sharedMainWindow.mainViewModel, while the checks above use mvm.
                StreamWriter sw = File.CreateText(sharedMainWindow.mainViewModel.ValidationDateiPfad + "\\" + test);
                sw.WriteLine(text);
                sw.Close();
            }
        }

        /// <summary>
        /// Ermittelt die Liste der Dübel mit Nzd > 0 für Einzeldüberbemessung
        /// </summary>
        /// <param name="lf"></param>
        /// <returns></returns>
        private static List<List<Duebel>> getEinzelduebel(int lf = 0)
        {
            // Builds one single-anchor group per anchor whose Nzd, rounded to four decimals, is
            // positive, so 0.00004 is dropped. Each entry is a new Duebel constructed from the
            // list item.
            List<List<Duebel>> duebelGruppe = new List<List<Duebel>>();

            for (int i = 0; i < mvm.DuebelListe.Count(); i++)
            {
                if (Math.Round(mvm.DuebelListe[i].GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Nzd, 4) > 0)
                {
                    duebelGruppe.Add(new List<Duebel>());
                    duebelGruppe.Last().Add(new Duebel(mvm.DuebelListe[i]));
                }
            }
            return duebelGruppe;
        }

        /// <summary>
        /// Gibt NUR die BETONGRUPPEN aus
        /// Zu einer Gruppe gehören alle Dübel mit Zuglast, deren Abstand in x und z höchstens "grenze" beträgt, auch über andere Dübel der Gruppe hinweg.
        /// </summary>
        /// <param name="grenze"></param>
        /// <param name="lf"></param>
        /// <returns></returns>
        private static List<List<Duebel>> getBetongruppen(double grenze, int lf)
        {
            // dnt[i] is a deferred query: for anchor i, loaded or not, it lists the tension
            // anchors inside the square of half-width grenze around it, ordered by Id. The bounds
            // are loop-local, so each query keeps its own, and it is evaluated again at every
            // Contains and ToList below.
            IOrderedEnumerable<Duebel>[] dnt = new IOrderedEnumerable<Duebel>[mvm.DuebelListe.Count()];



            for (int i = 0; i < mvm.DuebelListe.Count(); i++)
            {
                // Inclusive bounds, Z ± grenze and X ± grenze, so the link test is per axis rather
                // than by straight-line distance.
                double oben = mvm.DuebelListe[i].MyPosition.Z - grenze;
                double unten = mvm.DuebelListe[i].MyPosition.Z + grenze;
                double rechts = mvm.DuebelListe[i].MyPosition.X + grenze;
                double links = mvm.DuebelListe[i].MyPosition.X - grenze;
                

                // An anchor counts only when Nzd is positive both in load case lf and in load case
                // 0.
                dnt[i] = mvm.DuebelListe
                    .Where(s => s.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Nzd > 0
                    && s.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).Nzd > 0
                    && s.MyPosition.Z <= unten
                    && s.MyPosition.Z >= oben
                    && s.MyPosition.X <= rechts
                    && s.MyPosition.X >= links)
                    .OrderBy(s => s.Id);
            }

            var verglGroup = new List<List<Duebel>>();

            // For every anchor i, each neighbourhood containing it is merged into the group
            // already holding anchor i, or starts a new group. With grenze 300 and anchors at x 0,
            // 250 and 500, the neighbourhoods are {0, 250}, {0, 250, 500} and {250, 500}, and all
            // end in one group.
            for (int i = 0; i < mvm.DuebelListe.Count(); i++)
            {
                for (int j = 0; j < mvm.DuebelListe.Count(); j++)
                {
                    if (dnt[j].Contains(mvm.DuebelListe[i]))
                    {
                        if (verglGroup.Count() < 1)
                        {
                            verglGroup.Add(new List<Duebel>());
                            verglGroup[verglGroup.Count() - 1] = myUnion(verglGroup[verglGroup.Count() - 1], dnt[j].ToList());
                        }
                        else
                        {
                            bool container = false;
                            for (int n = 0; n < verglGroup.Count(); n++)
                            {
                                if (verglGroup[n].Contains(mvm.DuebelListe[i]))
                                {

                                    verglGroup[n] = myUnion(verglGroup[n], dnt[j].ToList());
                                    container = true;
                                    break;
                                }
                            }
                            if (!container)
                            {

                                verglGroup.Add(new List<Duebel>());
                                verglGroup[verglGroup.Count() - 1] = myUnion(verglGroup[verglGroup.Count() - 1], dnt[j].ToList());
                            }
                        }
                    }
                }
            }

            // A second pass unites any groups that share an anchor until no two overlap. The
            // result is the set of chains of tension anchors linked by steps of at most grenze in
            // X and Z.
            for (int i = 0; i < verglGroup.Count(); i++)
            {
                for (int j = 0; j < verglGroup.Count(); j++)
                {
                    if (i != j)
                    {
                        foreach (Duebel du in verglGroup[j])
                        {
                            if (verglGroup[i].Contains(du))
                            {
                                verglGroup[i] = myUnion(verglGroup[i], verglGroup[j]);
                                verglGroup.RemoveAt(j);
                                // The grown group may now meet a group already passed, so the
                                // inner loop starts again; i follows the merged group.
                                if (j < i) i--;
                                j = -1;
                                break;
                            }
                        }
                    }
                }
            }

            // Each group is sorted by Id. An empty result means no anchor is in tension in both
            // load cases.
            verglGroup = verglGroup.Select(g => g.OrderBy(d => d.Id).ToList()).ToList();
            return verglGroup;
        }

        /// <summary>
        /// Nur ein Betonausbruch fuer alle Duebel mit Fresd > 0
        /// </summary>
        /// <returns></returns>
        private static List<List<Duebel>> getBetongruppenMF()
        {
            IOrderedEnumerable<Duebel> dnt = null;

            // A single group, sorted by Id, of all anchors with positive Fresd in load case 0;
            // with none it holds one empty list.
            dnt = mvm.DuebelListe
                .Where(s => s.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).Fresd > 0).OrderBy(s => s.Id);
          

            List<List<Duebel>> verglGroup = new List<List<Duebel>>
            {
                dnt.ToList()
            };
            return verglGroup;
        }

        /// <summary>
        /// Vereinigt zwei Listen miteinander, ohne ein Element mehrfach aufzuführen.
        /// </summary>
        /// <param name="ausgangsListe">Ausgangsliste</param>
        /// <param name="vergleich">zu vergleichende Liste</param>
        /// <returns>eine List<Duebel></returns>
        private static List<Duebel> myUnion(List<Duebel> ausgangsListe, List<Duebel> vergleich)
        {
            // A null or empty first list is replaced by the second list itself, not a copy, so
            // later additions to the result also change the list passed in.
            if (ausgangsListe == null || ausgangsListe.Count() == 0)
            {
                ausgangsListe = vergleich;
                return ausgangsListe;
            }

            // Otherwise each item of the second list not yet present by Contains is appended to
            // the first list in place, keeping order.
            for (int i = 0; i < vergleich.Count(); i++)
            {
                if (!ausgangsListe.Contains(vergleich[i]))
                {
                    ausgangsListe.Add(vergleich[i]);
                }
            }
            return ausgangsListe;
        }

        public static double getPsi_hsp(double c1, double hmin)
        {
            // Returns the minimum of (h / hmin)^(2/3) and ((hef + 1.5 c1) / hmin)^(2/3), the
            // latter clamped to 1..2. With h 200, hmin 100, hef 100 and c1 100 this is 1.587
            // against 1.842, so 1.587.
            double scrit = Math.Pow(ivm.DickehText / hmin, 2d / 3d);
            double contraintScrit = Math.Min(Math.Max(1, (Math.Pow((mvm.SelectedAnchor.SelectedHef + 1.5 * c1) / hmin, 2d / 3d))), 2);
            return Math.Min(scrit, contraintScrit);
        }

        public static double getMinRand_BZ3(List<Duebel> betonGruppe, double ccr, int lf = 0)
        {

            // Starts at ccr, so the result never exceeds it. It lowers the value to each checked
            // edge distance of every anchor in tension in load case lf; with no such anchor or no
            // checked edge, ccr is returned.
            double ccrMin = ccr;
            for (int i = 0; i < betonGruppe.Count(); i++)
            {
                if (betonGruppe[i].GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Nzd > 0)
                {
                    if (ivm.RandLinksChecked)
                    {
                        ccrMin = Math.Min(ccrMin, betonGruppe[i].RandLinks);
                    }
                    if (ivm.RandRechtsChecked)
                    {
                        ccrMin = Math.Min(ccrMin, betonGruppe[i].RandRechts);
                    }
                    if (ivm.RandObenChecked)
                    {
                        ccrMin = Math.Min(ccrMin, betonGruppe[i].RandOben);
                    }
                    if (ivm.RandUntenChecked)
                    {
                        ccrMin = Math.Min(ccrMin, betonGruppe[i].RandUnten);
                    }
                }
            }
            return ccrMin;
        }

        private static double[] getExzentrizitaet(List<Duebel> betonGruppe, double scr, int lf)
        {
            // A single anchor returns ex = ey = 0 and both factors 1.
            double ex = 0;
            double ey = 0;
            double psi_ecx = 1;
            double psi_ecy = 1;
            double zugsummeGruppe = 0;

            if (betonGruppe.Count() > 1)
            {
                double xKoord = 0;
                double zKoord = 0;
                double xSumme = 0;
                double zSumme = 0;

                foreach (var duebel in betonGruppe)
                {
                    xKoord += duebel.MyPosition.X;
                    zKoord += duebel.MyPosition.Z;
                    // The load-weighted centroid uses ΔNEd for fatigue and Nzd otherwise, in load
                    // case lf. ex and ey are its distances to the plain average of the positions,
                    // with ey taken on the Z axis.
                    if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3) //dyna
                    {
                        xSumme += duebel.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).DeltaNEd * duebel.MyPosition.X;
                        zSumme += duebel.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).DeltaNEd * duebel.MyPosition.Z;
                        zugsummeGruppe += duebel.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).DeltaNEd;
                    }
                    else //statisch
                    {
                        xSumme += duebel.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Nzd * duebel.MyPosition.X;
                        zSumme += duebel.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Nzd * duebel.MyPosition.Z;
                        zugsummeGruppe += duebel.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Nzd;
                    }
                }

                // Example: anchors at x 0 and 100 with loads 10 and 30 put the load centroid at 75
                // and the average at 50, so ex is 25. With scr 300, psi_ecx = 1 / (1 + 50 / 300) =
                // 0.857.
                ex = Math.Abs((xSumme / zugsummeGruppe) - xKoord / betonGruppe.Count());
                ey = Math.Abs((zSumme / zugsummeGruppe) - zKoord / betonGruppe.Count());

                if (ex > 0)
                {
                    psi_ecx = Math.Min(1 / (1 + 2 * ex / scr), 1);
                }

                if (ey > 0)
                {
                    psi_ecy = Math.Min(1 / (1 + 2 * ey / scr), 1);
                }
            }
            return new double[] { ex, ey, psi_ecx, psi_ecy };
        }

        public static (double x, double y) BerechneSP(Duebel d1, Duebel d2)
        {
            // Uses Nzd of the first EinwirkungenDuebel entry of each anchor, not the selected load
            // case.
            double a_Kraft = d1.EinwirkungenDuebel[0].Nzd;
            double b_Kraft = d2.EinwirkungenDuebel[0].Nzd;

            // The anchors are placed at -d/2 and +d/2 on each axis, so the result is the unsigned
            // offset of the load centroid from their midpoint. d 100 with forces 10 and 30 gives
            // |(-500 + 1500) / 40| = 25.
            double dxa = d2.MyPosition.X - d1.MyPosition.X;
            double xa = Math.Abs(dxa) / 2 * (-1);
            double xb = Math.Abs(dxa) / 2;

            double dya = d2.MyPosition.Z - d1.MyPosition.Z;
            double ya = Math.Abs(dya) / 2 * (-1);
            double yb = Math.Abs(dya) / 2;

            double xSP = Math.Abs(Math.Round((xa * a_Kraft + xb * b_Kraft) / (a_Kraft + b_Kraft), 4));
            double ySP = Math.Abs(Math.Round((ya * a_Kraft + yb * b_Kraft) / (a_Kraft + b_Kraft), 4));
            return (xSP, ySP);
        }

        //Berechnung Lastschwerpunkt für Betonausbruch bei Zugbelastung
        public static List<Lastschwerpunkt> BerechneLastschwerpunktX(List<Duebel> betonGruppe)
        {
            // Builds one centroid per pair of neighbouring AchsX values i and i + 1, weighted by
            // Nzd of the first EinwirkungenDuebel entry. A maximum AchsX of 3 gives the pairs 0-1,
            // 1-2 and 2-3.
            List<Lastschwerpunkt> lastschwerpunkte = new List<Lastschwerpunkt>();
            var max = betonGruppe.Max(d => d.Loch.AchsX);

            for (int i = 0; i < max; i++)
            {
                var test = betonGruppe.Where(d => d.Loch.AchsX == i || d.Loch.AchsX == i + 1).ToList();

                var sumNz = test.Sum(d => d.EinwirkungenDuebel[0].Nzd);
                var x = test.Sum(d => d.MyPosition.X * d.EinwirkungenDuebel[0].Nzd) / sumNz;
                var y = test.Sum(d => d.MyPosition.Z * d.EinwirkungenDuebel[0].Nzd) / sumNz;

                lastschwerpunkte.Add(new Lastschwerpunkt { x = x, y = y, NzSumme = sumNz});
            }

            return lastschwerpunkte;
        }

        private static List<PathGeometry> getPathFlaechen(List<Duebel> betonGruppe, double scrN)
        {
            //3.3.2 des Merkblatts
            var halbeScrAbstand = scrN / 2;

            //Breite
            var widthTemp = halbeScrAbstand;
            // Each anchor's rectangle reaches scrN / 2 to every side, clipped to its edge distance
            // on each checked edge. scrN 300 and a left edge of 80 give 80 to the left and 150
            // elsewhere.
            var widthLeftTemp = halbeScrAbstand;
            var widthRightTemp = halbeScrAbstand;
            var heightTopTemp = halbeScrAbstand;
            var heightBottomTemp = halbeScrAbstand;

            if (ivm.RandLinksChecked)
            {
                widthLeftTemp = Math.Min(betonGruppe.ElementAt(0).RandLinks, halbeScrAbstand);
            }
            if (ivm.RandRechtsChecked)
            {
                widthRightTemp = Math.Min(betonGruppe.ElementAt(0).RandRechts, halbeScrAbstand);
            }
            if (ivm.RandObenChecked)
            {
                heightTopTemp = Math.Min(betonGruppe.ElementAt(0).RandOben, halbeScrAbstand);
            }
            if (ivm.RandUntenChecked)
            {
                heightBottomTemp = Math.Min(betonGruppe.ElementAt(0).RandUnten, halbeScrAbstand);
            }

            // The rectangle spans the two corners; the first anchor starts the running union.
            Point A = new Point(betonGruppe.ElementAt(0).MyPosition.X - widthLeftTemp, betonGruppe.ElementAt(0).MyPosition.Z - heightTopTemp);
            Point B = new Point(betonGruppe.ElementAt(0).MyPosition.X + widthRightTemp, betonGruppe.ElementAt(0).MyPosition.Z + heightBottomTemp);

            RectangleGeometry myRectGeometry = new RectangleGeometry(new Rect(A, B));
            PathGeometry myPathGeometry = new PathGeometry();
            myPathGeometry.AddGeometry(myRectGeometry);

            var pathES = new List<PathGeometry>();
            pathES.Add(myPathGeometry);

            // For further anchors each side is reset to half the spacing before clipping. Their
            // rectangles are added singly, the union grows, and the union is appended last.
            if (betonGruppe.Count() > 1)
            {
                for (int g = 1; g < betonGruppe.Count(); g++)
                {
                    if (ivm.RandLinksChecked)
                    {
                        widthLeftTemp = Math.Min(betonGruppe.ElementAt(g).RandLinks, halbeScrAbstand);
                    }
                    else
                    {
                        widthLeftTemp = halbeScrAbstand;
                    }

                    if (ivm.RandRechtsChecked)
                    {
                        widthRightTemp = Math.Min(betonGruppe.ElementAt(g).RandRechts, halbeScrAbstand);
                    }
                    else
                    {
                        widthRightTemp = halbeScrAbstand;
                    }
                    if (ivm.RandObenChecked)
                    {
                        heightTopTemp = Math.Min(betonGruppe.ElementAt(g).RandOben, halbeScrAbstand);
                    }
                    else
                    {
                        heightTopTemp = halbeScrAbstand;
                    }

                    if (ivm.RandUntenChecked)
                    {
                        heightBottomTemp = Math.Min(betonGruppe.ElementAt(g).RandUnten, halbeScrAbstand);
                    }
                    else
                    {
                        heightBottomTemp = halbeScrAbstand;
                    }

                    A = new Point(betonGruppe.ElementAt(g).MyPosition.X - widthLeftTemp, betonGruppe.ElementAt(g).MyPosition.Z - heightTopTemp);
                    B = new Point(betonGruppe.ElementAt(g).MyPosition.X + widthRightTemp, betonGruppe.ElementAt(g).MyPosition.Z + heightBottomTemp);

                    myRectGeometry = new RectangleGeometry(new Rect(A, B));
                    PathGeometry myPathGeometryTemp = new PathGeometry();
                    myPathGeometryTemp.AddGeometry(myRectGeometry);
                    pathES.Add(myPathGeometryTemp);
                    myPathGeometry = Geometry.Combine(myPathGeometry, myRectGeometry, GeometryCombineMode.Union, null);
                }
            }

            pathES.Add(myPathGeometry);

            return pathES;
        }

        private static double getPsi_MN(ref ErgebnisViewModel evm, double minRand)
        {
            // The same cascade as the inline Psi_MN in massgebenderBetonausbruch. It returns 1 at
            // the first condition met, and otherwise, when compression exists, 2 - z / (1.5 hef)
            // with a floor of 1.
            double psi_MN = 1;

            if (ivm.AbstandsmontageSelectedItem.ID > 0 || ivm.SelectedTypAnbauteil.Id == 1 || evm.DistanzZugDruckpunkt >= 1.5 * mvm.SelectedAnchor.SelectedHef)
            {
                // keine Betondruckkräfte im System vorhanden
                return 1;
            }
            else
            {
                if (minRand < 1.5 * mvm.SelectedAnchor.SelectedHef)
                {
                    return 1;
                }
                else
                {
                    if (evm.SummeDrucklast / evm.SummeZuglast < 0.8)
                    {
                        return 1;
                    }
                    else
                    {
                        if (evm.SummeDrucklast > 0)
                        {
                            psi_MN = Math.Max(1, 2 - evm.DistanzZugDruckpunkt / (1.5 * mvm.SelectedAnchor.SelectedHef));
                        }
                        else
                        {
                            psi_MN = 1;
                        }
                    }
                }
            }
            return psi_MN;
        }

        private static bool dEquals(double d1, double d2)
        {
            // A tolerance of 1e-36 makes this an exact comparison at ordinary magnitudes: 0.1 +
            // 0.2 against 0.3 differs by about 5.6e-17 and returns false.
            double delta = 0.000000000000000000000000000000000001;
            if (d1 <= d2 + delta && d1 >= d2 - delta)
            {
                return true;
            }
            return false;
        }
    } 
}
