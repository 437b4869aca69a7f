/*
 * Works out the shear-side utilisation ratios for an anchor plate design: plate stress in the
 * connection section, steel shear with and without a lever arm, steel shear under fatigue loading,
 * and pry-out as concrete breakout or pull-out. Each method reads the static ivm, mvm and
 * sharedMainWindow state and writes its results into the ErgebnisViewModel passed by ref. Most
 * methods fold their ratio into evm.StatusVdMax and evm.StatusMax with Math.Max, so those running
 * maxima build up across calls and must be set up by the caller beforehand. A value of -1 marks a
 * check that does not apply, and Math.Max then leaves the maxima unchanged. statusPryout runs
 * massgebenderBetonausbruch and massgebendesHerausziehen twice each, once per variant, and keeps
 * one result per failure mode.
 */
using SharedLib.Models;
using SharedLib.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SharedLib.Calculation
{
    public abstract partial class CalcQuerlasten
    {
        #region Methods

        /// <summary>
        /// Stress is MaxQuerlast divided by DimtText times Av_dA_Anbauteil, scaled by 1000; e.g. 10
        /// / (20 * 11) * 1000 = 45.45. MaxQuerlast is read from evm, so any earlier method that
        /// overwrites it (statusStahlQuerzugDyna does) changes this result.
        /// </summary>
        public static void statusSpannungsnachweisQuerzug(ref ErgebnisViewModel evm)
        {
            //Spannung im kritischen Anschlussquerschnitt
            evm.MaxStressQuerzug = evm.MaxQuerlast / ((ivm.DimtText) * (mvm.SelectedAnchor.Av_dA_Anbauteil)) * 1000;

            // An exactly zero stress means no shear load, so the status is set to -1 and
            // StatusPlatteMax is left untouched.
            if(evm.MaxStressQuerzug.Equals(0))
            {
                evm.StatusSpannungQuer = -1;
                return;
            }
            // The ratio to Fyd is rounded to 4 decimals; e.g. 45.45 / 235 = 0.1934.
            evm.StatusSpannungQuer = Math.Round(evm.MaxStressQuerzug / evm.Fyd, 4);
            // Wenn zwingend steifigkeit gefordert wird
            if (evm.StatusSpannungQuer > 1)
            {
                // A ratio above 1 writes into the shared mvm model, so later code that reads
                // SteifigkeitAnkerplatte sees the change.
                mvm.SteifigkeitAnkerplatte = 2.0;
            }
            evm.StatusPlatteMax = Math.Max(evm.StatusSpannungQuer, evm.StatusPlatteMax);
        }

        /// <summary>
        /// Picks the characteristic steel shear resistance for the selected action type, turns it
        /// into a design ratio, may reduce the minimum fixture thickness, and fills per-anchor
        /// ratios. lf selects the load case only for the per-anchor values; MaxQuerlast must
        /// already be on evm.
        /// </summary>
        public static void statusStahlQuerzug(ref ErgebnisViewModel evm, int lf = 0)
        {
            // Ids 0, 1 and 2 are handled; any other Id leaves V0Rks, VRks and GammaMsV as they
            // were on evm.
            switch (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id)
            {
                case 0:
                    // statisch
                    evm.V0Rks = mvm.SelectedAnchor.Av_V0Rks;
                    // For static actions the base resistance is scaled by K7.
                    evm.VRks = evm.V0Rks * evm.K7;
                    evm.GammaMsV = mvm.SelectedAnchor.Av_gammaMsV;
                    break;

                case 1:
                    // seismisch
                    switch (ivm.SelectedSeismLeistungskat.Id)
                    {
                        case 1:
                            evm.V0Rks = mvm.SelectedAnchor.Av_VRks_eq1;
                            evm.GammaMsV = mvm.SelectedAnchor.Av_gammaMsV_eq1;
                            break;

                        case 2:
                            evm.V0Rks = mvm.SelectedAnchor.Av_VRks_eq2;
                            evm.GammaMsV = mvm.SelectedAnchor.Av_gammaMsV_eq2;
                            break;
                    }
                    // The seismic resistance is the base value multiplied by all three reduction
                    // factors.
                    evm.VRks = evm.V0Rks * evm.AlphaEqVs * evm.AlphaGap * evm.RedFactDeltaVeq;
                    break;

                case 2:
                    // im Brandfall
                    evm.GammaMsV = 1;
                    // The fire table is indexed by SelectedFws.Id - 1, so Id 1 reads element 0.
                    evm.V0Rks = mvm.SelectedAnchor.Av_VRksfi[ivm.SelectedFws.Id - 1];
                    evm.VRks = evm.V0Rks;
                    break;
            }

            evm.VRds = evm.VRks / evm.GammaMsV;

            // E.g. MaxQuerlast 12 and VRds 16 give 0.75.
            evm.StatusVds = Math.Round(evm.MaxQuerlast / evm.VRds, 4);

            // A reduced thickness is only worked out when the anchor has a positive Av_tfixminred
            // and the entered thickness is below Av_tfixmin; otherwise TfixminRed keeps its
            // earlier value.
            if (sharedMainWindow.mainViewModel.SelectedAnchor.Av_tfixminred > 0 && ivm.DimtText < sharedMainWindow.mainViewModel.SelectedAnchor.Av_tfixmin)
            {
                if (ivm.SelectedAnchorType.AnkerID == 63000)
                {
                    // Interpolates linearly with the ratio between the reduced and full minimum,
                    // clamps to that range and rounds up; e.g. tfixmin 20, tfixminred 10 and
                    // StatusVds 0.75 give 17.5, which rounds up to 18, while a ratio above 1 gives
                    // 20.
                    evm.TfixminRed = Math.Ceiling(Math.Max(
                        sharedMainWindow.mainViewModel.SelectedAnchor.Av_tfixminred,
                        Math.Min(sharedMainWindow.mainViewModel.SelectedAnchor.Av_tfixmin,
                                 sharedMainWindow.mainViewModel.SelectedAnchor.Av_tfixminred + evm.StatusVds * (sharedMainWindow.mainViewModel.SelectedAnchor.Av_tfixmin - sharedMainWindow.mainViewModel.SelectedAnchor.Av_tfixminred))));
                }
                // For these three anchor Ids the reduced value is used directly, whatever the
                // ratio.
                if (ivm.SelectedAnchorType.AnkerID == 41000 || ivm.SelectedAnchorType.AnkerID == 42000 || ivm.SelectedAnchorType.AnkerID == 43000)
                {
                    evm.TfixminRed = sharedMainWindow.mainViewModel.SelectedAnchor.Av_tfixminred;
                }
            }

            evm.StatusVdMax = Math.Max(evm.StatusVdMax, evm.StatusVds);
            evm.StatusMax = Math.Max(evm.StatusVdMax, evm.StatusMax);

            //Es wir nur die graphische Darstellungen verwendet
            for (int i = 0; i < mvm.DuebelListe.Count; i++)
            {
                // evm.VEdi and evm.StatusVdsi must have at least as many entries as DuebelListe.
                evm.VEdi[i] = mvm.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vresd;
                // The absolute value is used, so the sign of Vresd does not affect the per-anchor
                // ratio.
                evm.StatusVdsi[i] = Math.Round(Math.Abs(evm.VEdi[i]) / evm.VRds, 4);
            }
        }



        /// <summary>
        /// Fatigue check for steel shear: builds an interaction curve from the static design
        /// resistance, the fatigue resistance for LastZyklus and a fixed lower value, then rates
        /// each anchor's load range against the resistance that its own VElod allows. The governing
        /// anchor sets StatusVds, MaxQuerlast, MassgQuerZugNr and TfixminRed.
        /// </summary>
        public static void statusStahlQuerzugDyna(ref ErgebnisViewModel evm)
        {
            // The group factor is only applied when more than one anchor carries shear; a single
            // anchor uses 1.
            if (evm.AnzQuerzugduebel > 1)
            {
                evm.PsiFV = mvm.SelectedAnchor.Av_psiFV;
            }
            else
            { evm.PsiFV = 1; }

            evm.GammaMsV = mvm.SelectedAnchor.Av_gammaMsV;

            // prüfen, ob fatigue Berechnung nach ICRI Methode B erfolgen soll
            if (mvm.SelectedAnchor.Property_fatigueBemI)
            {
                // interpolieren für zyklusfaktor
                evm.GammaMsVfatn = evm.GammaMsfat + (evm.GammaMsV - evm.GammaMsfat) * (mvm.SelectedAnchor.Av_dVRks0n[evm.LastZyklus] - mvm.SelectedAnchor.Av_dVRks0n[8]) / (mvm.SelectedAnchor.Av_V0Rks - mvm.SelectedAnchor.Av_dVRks0n[8]);
            }
            else
            {
                // Without the flag the fatigue factor is used as is; with it, GammaMsVfatn is
                // interpolated linearly between GammaMsfat and GammaMsV by where
                // Av_dVRks0n[LastZyklus] lies between entry 8 and Av_V0Rks, giving GammaMsfat at
                // entry 8 and GammaMsV at Av_V0Rks.
                evm.GammaMsVfatn = evm.GammaMsfat;
            }

            // VRds is the static design resistance, and VRds0n is the fatigue design resistance
            // for the chosen cycle index.
            evm.VRds = mvm.SelectedAnchor.Av_V0Rks / evm.GammaMsV;
            evm.VRds0n = mvm.SelectedAnchor.Av_dVRks0n[evm.LastZyklus] / evm.GammaMsVfatn;

            // DVfix is 0.9 times entry 8 divided by GammaMsfat.
            evm.DVfix = 0.9 * mvm.SelectedAnchor.Av_dVRks0n[8] / evm.GammaMsfat;

            // DDelta, DBeta, DRadius and XNull together describe the circular arc that is used for
            // alternating loads below.
            evm.DDelta = Math.Atan((evm.VRds - evm.VRds0n) / (evm.VRds - evm.DVfix));
            evm.DBeta = Math.PI / 4 - evm.DDelta;

            evm.DRadius = Math.Sqrt(0.5) * evm.VRds0n / Math.Sin(evm.DBeta);

            evm.XNull = evm.DRadius * Math.Sin(evm.DDelta);

            // With no shear forces, StatusVds is -1 and the maxima are not updated, but the curve
            // values above are still stored.
            if (!evm.QuerkraefteVorhanden)
            {
                evm.StatusVds = -1;
                return;
            }

            for (int i = 0; i < mvm.DuebelListe.Count; i++)
            {
                // evm.VElodi, VRdsEn, DVEdi and StatusVdsi are indexed by anchor position and must
                // be large enough for DuebelListe.
                evm.VElodi[i] = mvm.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id).VElod;

                // prüfe ob alternierende oder pulsierende Last
                if (evm.VElodi[i] < 0)
                {
                    // LoadType is overwritten for every anchor, so after the loop it holds the
                    // type of the last anchor.
                    evm.LoadType = "alternating";
                    // A negative VElod reads the allowed range off the circular arc of radius
                    // DRadius that is shifted by XNull.
                    evm.VRdsEn[i] = Math.Sqrt(Math.Pow(evm.DRadius, 2) - Math.Pow(evm.VElodi[i] - evm.XNull, 2)) - evm.XNull - evm.VElodi[i];
                }
                else
                {
                    evm.LoadType = "pulsating";
                    // A non-negative VElod reduces VRds0n linearly; e.g. VRds0n 5, VElod 4 and
                    // VRds 16 give 5 * 0.75 = 3.75.
                    evm.VRdsEn[i] = evm.VRds0n * (1 - evm.VElodi[i] / evm.VRds);
                }

                evm.DVEdi[i] = mvm.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id).DeltaVEd;

                // A negative load range is clamped to 0, giving a ratio of 0; e.g. DeltaVEd 3,
                // PsiFV 1 and VRdsEn 3.75 give 0.8.
                evm.StatusVdsi[i] = Math.Round(Math.Max(0, evm.DVEdi[i]) / (evm.PsiFV * evm.VRdsEn[i]), 4);
                // StatusVds is not reset here, so it starts from whatever evm held; the strict
                // comparison keeps the earliest anchor on ties.
                if (evm.StatusVds < evm.StatusVdsi[i])
                {
                    evm.StatusVds = evm.StatusVdsi[i];
                    // MaxQuerlast is replaced by the governing load range, which
                    // statusSpannungsnachweisQuerzug reads if it runs afterwards.
                    evm.MaxQuerlast = evm.DVEdi[i];
                    evm.MassgQuerZugNr = i;

                    // Berechnung der minimalen Einbindetiefe tfixmin für diese Nutzung bei Fset-Bewertungen zur Angabe nach ICRI
                    double tfmin_wert = sharedMainWindow.mainViewModel.SelectedAnchor.Av_tfixmin;
                    // Scales tfixmin by 0.5 + 0.5 * StatusVds, kept between half and all of
                    // tfixmin, and rounds up; e.g. tfixmin 20 and ratio 0.8 give 18, and ratio 0
                    // gives 10.
                    evm.TfixminRed = Math.Ceiling(Math.Max(0.5 * tfmin_wert, Math.Min(tfmin_wert, (0.5 + 0.5 * evm.StatusVds) * tfmin_wert)));
                }
            }

            evm.StatusVdMax = Math.Max(evm.StatusVdMax, evm.StatusVds);
            evm.StatusMax = Math.Max(evm.StatusVdMax, evm.StatusMax);
        }

        /// <summary>
        /// Steel shear with a lever arm: for each anchor the moment resistance is reduced by its
        /// tension ratio and turned into a shear resistance through AlphaText and the lever arm.
        /// The anchor with the largest ratio is recorded in the evm M fields.
        /// </summary>
        public static void statusStahlQuerzugHebelarm(ref ErgebnisViewModel evm)
        {
            // Only Ids 0 and 2 set M0Rks and GammaMsM; seismic and other Ids keep earlier values.
            switch (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id)
            {
                case 0:
                    evm.M0Rks = mvm.SelectedAnchor.Av_M0Rks;
                    evm.GammaMsM = mvm.SelectedAnchor.Av_gammaMsM;
                    break;

                case 2:
                    evm.GammaMsM = 1;
                    evm.M0Rks = mvm.SelectedAnchor.Av_M0Rksfi[ivm.SelectedFws.Id - 1];
                    break;
            }

            if (evm.BoolCalcBiegung)
            {
                // betonzugzone is a 0/1 multiplier that decides whether half the drill hole
                // diameter is added to the lever arm.
                int betonzugzone;
                switch (ivm.AbstandsmontageSelectedItem.ID)
                {
                    case 1:
                        // For mounting option 1 the term is added when the distance exceeds half
                        // of Av_MGewinde or when MoertelFestigkeit is below 30.
                        if (ivm.AbstandEText > mvm.SelectedAnchor.Av_MGewinde / 2 || mvm.MoertelFestigkeit < 30)
                        {
                            betonzugzone = 1;
                        }
                        else
                        {
                            betonzugzone = 0;
                        }
                        break;

                    case 3:
                        betonzugzone = 0;
                        break;

                    default:
                        betonzugzone = 1;
                        break;
                }

                // E.g. AbstandEText 10, DimtText 20, Av_dA_Bohrloch 14 and betonzugzone 1 give 10
                // + 10 + 7 = 27.
                evm.Hebelarm = ivm.AbstandEText + ivm.DimtText / 2 + betonzugzone * mvm.SelectedAnchor.Av_dA_Bohrloch / 2;

                // For method "B", NRds comes from MassgBetonausbruchGesamt, which has to be set
                // before this call; for other methods NRds keeps its earlier value.
                if (evm.CalcMethTyp == "B")
                {
                    evm.NRds = evm.MassgBetonausbruchGesamt.F0Rd;
                }

                for (int i = 0; i < mvm.DuebelListe.Count; i++)
                {
                    // bei Berechnung nach CC161 bei vgroutUmr endet der Weg über die Bodenplatte, daher muss die Zugbelastung Ned beim stärksten Schraubensatz nicht berücksichtigt werden
                    if (ivm.AbstandsmontageSelectedItem.ID == 4)
                    {
                        // Only option 4 clamps compression to zero; the other options keep the
                        // sign of Nzd.
                        evm.NEdi[i] = Math.Max(0, mvm.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).Nzd);
                    }
                    else
                    {
                        evm.NEdi[i] = mvm.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).Nzd;
                    }

                    // prüfe ob Zugbelastung vorhanden -> dann Biegebemessung abmindern
                    if (evm.NRds > 0)
                    {
                        // The absolute value is used, so a compression of the same size reduces
                        // the moment resistance as much as a tension.
                        evm.StatusVdsNi[i] = Math.Abs(evm.NEdi[i]) / evm.NRds;
                        // E.g. NEd 6 and NRds 12 give a ratio of 0.5 and half of M0Rks; a ratio of
                        // 1 or more leaves nothing.
                        evm.MRksi[i] = evm.M0Rks * (1 - evm.StatusVdsNi[i]);
                    }
                    else
                    {
                        evm.MRksi[i] = evm.M0Rks;
                    }

                    if (evm.MRksi[i] <= 1E-8)
                    {
                        // Values that are tiny or negative become exactly 0, which then leads to
                        // the infinite ratio below.
                        evm.MRksi[i] = 0;
                    }

                    // E.g. AlphaText 2, MRksi 100 and lever arm 27 give 7.41.
                    double VRksi = ivm.AlphaText * evm.MRksi[i] / evm.Hebelarm;
                    evm.VRdsMi[i] = VRksi / evm.GammaMsM;

                    evm.VResdi[i] = mvm.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).Vresd;

                    // nur reine Vertikalkraft in Biegeversuchen erlaubt und ansetzbar
                    if (evm.MRksi[i] <= 0)
                    {
                        // With no moment resistance left the ratio is infinite; the ratio of each
                        // remaining anchor is rounded to 4 decimals against its own resistance,
                        // and for method "B" against the smaller of that resistance and FRd.
                        evm.StatusVdsMi[i] = Double.PositiveInfinity;
                    }
                    else
                    {
                        // nach dem S. 86 untenlinks der DIN DC016005-16 darf die Kraft mit dem JEWEILS kleinsten rechnerischen Auszugswiderstand verglichen werden

                        if (evm.CalcMethTyp == "B")
                        {
                            // statusVdsi =  min{abs(vEdi)/VRdsMi[i]; abs(vEdi)/FRd} nach ICRI
                            evm.StatusVdsMi[i] = Math.Round(Math.Abs(evm.VResdi[i]) / Math.Min(evm.VRdsMi[i], evm.MassgBetonausbruchGesamt.FRd), 4);
                        }
                        else
                        {
                            // nach CC161
                            evm.StatusVdsMi[i] = Math.Round(Math.Abs(evm.VResdi[i]) / evm.VRdsMi[i], 4);
                        }
                    }

                    // Infinite ratios are ranked by their tension ratio, and an anchor replaces
                    // the record only if StatusVdsNi is larger than the stored StatusVdsN.
                    if (evm.StatusVdsMi[i] == Double.PositiveInfinity)
                    {
                        if (evm.StatusVdsN < evm.StatusVdsNi[i])
                        {
                            evm.MRks = evm.MRksi[i];
                            evm.VresM = evm.VResdi[i];
                            evm.VRksM = VRksi;
                            evm.VRdsM = evm.VRdsMi[i];
                            evm.StatusVdsM = evm.StatusVdsMi[i];
                            evm.StatusVdsN = evm.StatusVdsNi[i];
                            evm.MassgDuebelNrM = mvm.DuebelListe.ElementAt(i).DuebelNummer;
                        }
                    }
                    else if (evm.StatusVdsM < evm.StatusVdsMi[i] && evm.StatusVdsM >= 0)
                    {
                        evm.MRks = evm.MRksi[i];
                        evm.VresM = evm.VResdi[i];
                        evm.VRksM = VRksi;
                        evm.VRdsM = evm.VRdsMi[i];
                        evm.StatusVdsM = evm.StatusVdsMi[i];
                        evm.MassgDuebelNrM = mvm.DuebelListe.ElementAt(i).DuebelNummer;
                    }
                }
            }
            else
            {
                //keine Querzugkräfte berücksichtigen bei VBH/SBS
                evm.StatusVdsM = -1;
            }
            // An infinite StatusVdsM carries through Math.Max into StatusVdMax and StatusMax.
            evm.StatusVdMax = Math.Max(evm.StatusVdMax, evm.StatusVdsM);
            evm.StatusMax = Math.Max(evm.StatusVdMax, evm.StatusMax);
        }

        /// <summary>
        /// Pry-out check: runs concrete breakout in both variants and keeps one of them, and for
        /// chemical anchors also pull-out. The governing failure mode sets StatusVdcp and
        /// Versagenstyp.
        /// </summary>
        public static void statusPryout(ref ErgebnisViewModel evm)
        {
            // In fire (Id 2) the partial factor is 1; otherwise it is GammaC times the anchor's
            // installation factor.
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2)
            {
                evm.GammaMcp = 1;
            }
            else
            {
                evm.GammaMcp = evm.GammaC * mvm.SelectedAnchor.Av_gammaInstV;
            }

            massgebenderBetonausbruch(ref evm, true, 0); // mit hef
            massgebenderBetonausbruch(ref evm, false, 0);// ohne hef = 100 mm

            evm.MassgPryoutBetonausbruchGesamt = new Backend.Betonausbruch();

            // The variant with the lower StatusFd is kept, and ties go to the _hef result;
            // NameMassgLF records which one was chosen.
            if (evm.MassgPryoutBetonausbruch.StatusFd < evm.MassgPryoutBetonausbruch_hef.StatusFd)
            {
                evm.MassgPryoutBetonausbruchGesamt = evm.MassgPryoutBetonausbruch;
                evm.MassgPryoutBetonausbruchGesamt.NameMassgLF = "MassgPryoutBetonausbruch";
            }
            else
            {
                evm.MassgPryoutBetonausbruchGesamt = evm.MassgPryoutBetonausbruch_hef;
                evm.MassgPryoutBetonausbruchGesamt.NameMassgLF = "MassgPryoutBetonausbruch_hef";
            }

            // Only chemical anchors are also checked for pull-out; other anchors use breakout
            // alone, with Versagenstyp 0.
            if (mvm.SelectedAnchor.Type_ChemicalAnchor)
            {
                massgebendesHerausziehen(ref evm, true);
                massgebendesHerausziehen(ref evm, false);

                evm.MassgPryoutHerausziehenGesamt = new Backend.Herausziehen();

                if (evm.MassgPryoutHerausziehen.StatusFd < evm.MassgPryoutHerausziehen_hef.StatusFd)
                {
                    evm.MassgPryoutHerausziehenGesamt = evm.MassgPryoutHerausziehen;
                    evm.MassgPryoutHerausziehenGesamt.NameMassgLF = "MassgPryoutHerausziehen";
                }
                else
                {
                    evm.MassgPryoutHerausziehenGesamt = evm.MassgPryoutHerausziehen_hef;
                    evm.MassgPryoutHerausziehenGesamt.NameMassgLF = "MassgPryoutHerausziehen_hef";
                }
                // The larger ratio governs; 0 marks breakout and 1 marks pull-out, and ties go to
                // breakout.
                if (evm.MassgPryoutBetonausbruchGesamt.StatusFd >= evm.MassgPryoutHerausziehenGesamt.StatusFd)
                {
                    evm.StatusVdcp = evm.MassgPryoutBetonausbruchGesamt.StatusFd;
                    evm.Versagenstyp = 0;
                }
                else
                {
                    evm.StatusVdcp = evm.MassgPryoutHerausziehenGesamt.StatusFd;
                    evm.Versagenstyp = 1;
                }
            }
            else
            {
                evm.StatusVdcp = evm.MassgPryoutBetonausbruchGesamt.StatusFd;
                evm.Versagenstyp = 0;
            }

            evm.StatusVdMax = Math.Max(evm.StatusVdMax, evm.StatusVdcp);
            evm.StatusMax = Math.Max(evm.StatusVdMax, evm.StatusMax);
        }

        /// <summary>
        /// Pull-out check for pry-out. Anchors are grouped by ScrNp, and the groups are split into
        /// single anchors when the shear components change sign across the plate. For each group a
        /// resistance is built from the bond strength and the reduction factors and rated against
        /// the resultant shear. factored selects which list on evm is filled, and whether the edge
        /// and spacing scaling and the psit flag are applied. The group with the largest ratio
        /// becomes the governing result.
        /// </summary>
        public static void massgebendesHerausziehen(ref ErgebnisViewModel evm, bool factored)
        {
            bool halfPlane = false;
            List<List<Duebel>> DuebelGruppenNQ = new List<List<Duebel>>();
            List<List<Duebel>> DuebelGruppen = getBetongruppen(evm.ScrNp, 0);
            double vxMet = 0, vxHik = 0;
            // Only anchors with non-zero Vresd count; if there are none, First() and Last() throw
            // InvalidOperationException.
            vxHik = (mvm.DuebelListe.Where(s => !(s.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).Vresd == 0)).OrderBy(s => s.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).Vxd).First().GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).Vxd);
            vxMet = (mvm.DuebelListe.Where(s => !(s.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).Vresd == 0)).OrderBy(s => s.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).Vxd).Last().GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).Vxd);
            double vyMet = 0, vyHik = 0;
            vyHik = (mvm.DuebelListe.Where(s => !(s.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).Vresd == 0)).OrderBy(s => s.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).Vyd).First().GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).Vyd);
            vyMet = (mvm.DuebelListe.Where(s => !(s.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).Vresd == 0)).OrderBy(s => s.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).Vyd).Last().GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).Vyd);
            // halfPlane stays false only when the smallest and largest Vxd share a sign (or are
            // both zero) and the same holds for Vyd; e.g. Vxd ranging from -2 to 3, or from -2 to
            // 0, gives true.
            if ((vxMet < 0 & vxHik < 0) || (vxMet > 0 & vxHik > 0) || (vxMet == 0 & vxHik == 0))
            {
                if ((vyMet < 0 & vyHik < 0) || (vyMet > 0 & vyHik > 0) || (vyMet == 0 & vyHik == 0))
                { //gleiche Vorzeichen
                    halfPlane = false;
                }
                else
                {
                    halfPlane = true;
                }
            }
            else
            {
                halfPlane = true;
            }
            foreach (List<Duebel> dwGruppe in DuebelGruppen)
            {
                if (halfPlane == true)
                {
                    // In half-plane mode each anchor forms its own group, built as a new Duebel
                    // from the original.
                    foreach (var dwEinzel in dwGruppe)
                    {
                        DuebelGruppenNQ.Add(new List<Duebel>());
                        DuebelGruppenNQ.Last().Add(new Duebel(dwEinzel));
                    }
                }
                else
                {
                    DuebelGruppenNQ.Add(dwGruppe);
                }
            }
            // The list for this variant is started afresh on every call.
            if (factored) evm.PryoutHerausziehen = new List<Backend.Herausziehen>();
            else evm.PryoutHerausziehen_hef = new List<Backend.Herausziehen>();
            for (int g = 0; g < DuebelGruppenNQ.Count(); g++)
            {
                Backend.Herausziehen Herausziehen = new Backend.Herausziehen
                {
                    DuebelGruppe = DuebelGruppenNQ[g]
                };
                double fx = 0, fy = 0;
                foreach (var dw in Herausziehen.DuebelGruppe)
                {
                    fx = fx + dw.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).Vxd;
                    fy = fy + dw.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).Vyd;
                }
                // FEd is the size of the vector sum, so opposing components cancel; e.g. fx 3 and
                // fy 4 give 5.
                Herausziehen.FEd = Math.Sqrt(Math.Pow(fx, 2) + Math.Pow(fy, 2));
                // stdofix follows StdAnkergruppe but is false for anchor group IDs strictly
                // between 18000 and 19000.
                bool stdofix = mvm.StdAnkergruppe;
                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID > 18000 && sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID < 19000)
                { stdofix = false; }
                Herausziehen.Id = g;
                // Scaling is only done in the factored variant, and then only for full groups or
                // when stdofix is set; every other case uses Factor 1.
                if (factored && (!halfPlane || stdofix))
                {
                    if (halfPlane)
                    {
                        Herausziehen.CMax = Bemessung.getMaxRandEinzel("Q", Herausziehen.DuebelGruppe.First(), evm.CcrNp);
                    }
                    else
                    {
                        Herausziehen.CMax = Bemessung.getMaxRand(Herausziehen.DuebelGruppe, evm.CcrNp);
                    }
                    Herausziehen.SMax = Bemessung.get_sMax(Herausziehen.DuebelGruppe, evm.ScrNp);
                    double c1 = 0, c2 = 0;
                    if (Herausziehen.CMax > 0)
                    {
                        c1 = Herausziehen.CMax / evm.CcrNp;
                        c2 = Herausziehen.SMax / evm.ScrNp;
                        // The larger edge or spacing ratio wins; e.g. CMax 60 / CcrNp 120 = 0.5
                        // and SMax 150 / ScrNp 240 = 0.625 give 0.625. psiT_YN(0) overrides this
                        // with 1.
                        Herausziehen.Factor = Math.Max(c1, c2);
                        if (psiT_YN(0)) Herausziehen.Factor = 1;
                    }
                    else
                    {
                        Herausziehen.Factor = 1;
                    }
                }
                else
                {
                    Herausziehen.Factor = 1;
                }
                // The critical edge distance, the spacing and hef are all scaled by the same
                // factor.
                Herausziehen.CcrStrich = evm.CcrNp * Herausziehen.Factor;
                Herausziehen.ScrStrich = evm.ScrNp * Herausziehen.Factor;
                Herausziehen.HefStrich = mvm.SelectedAnchor.SelectedHef * Herausziehen.Factor;
                if (halfPlane)
                {
                    Herausziehen.CMin = Bemessung.getMinRandEinzelduebel(DuebelGruppenNQ[g].First());
                }
                else
                {
                    Herausziehen.CMin = Bemessung.getMinRand(DuebelGruppenNQ[g], "V");
                }
                if (mvm.StdAnkergruppe)
                {
                    Herausziehen.SMittel = Bemessung.get_sMittel_std(Herausziehen.DuebelGruppe); /* 6.14*/
                }
                else
                {
                    Herausziehen.SMittel = Bemessung.get_sMittel(Herausziehen.DuebelGruppe, Herausziehen.ScrStrich); /* 6.14*/
                }
                // The cracked bond strength is the default, and TauRkucr is used when the concrete
                // state Id is 1.
                double tauRK = evm.TauRkcr;
                if (ivm.SelectedBetonZustand.Id == 1)
                {
                    tauRK = evm.TauRkucr;
                }
                // E.g. PsiSus 1, tau 10, PsiC 1, drill hole 14 and hef' 100 give 10 * π * 14 * 100
                // / 1000 = 43.98.
                Herausziehen.F0Rkp = evm.PsiSus * tauRK * evm.PsiC * Math.PI * mvm.SelectedAnchor.Av_dA_Bohrloch * Herausziehen.HefStrich / 1000.0;

                Herausziehen.A0N = Math.Pow(Herausziehen.ScrStrich, 2);

                Herausziehen.PathFlaechen = new List<System.Windows.Media.PathGeometry>();
                System.Windows.Media.PathGeometry geo = new System.Windows.Media.PathGeometry();
                for (int d = 0; d < Herausziehen.DuebelGruppe.Count; d++)
                {
                    var psit = factored;
                    // psit ends up true only in the factored variant, for full groups or with
                    // stdofix, and never when psiT_YN(0) holds.
                    if (factored && (!halfPlane || stdofix)) psit = factored; else psit = false;
                    if (psiT_YN(0)) psit = false;
                    if (factored && !halfPlane)
                    {
                        Herausziehen.PathFlaechen.Add((Bemessung.getPathFlaecheEinzel("Qg", Herausziehen.DuebelGruppe[d], Herausziehen.ScrStrich, evm.ScrNp, Herausziehen.SMax, Herausziehen.CMax, psit)));
                    }
                    else
                    {
                        Herausziehen.PathFlaechen.Add((Bemessung.getPathFlaecheEinzel("Q", Herausziehen.DuebelGruppe[d], Herausziehen.ScrStrich, evm.ScrNp, Herausziehen.SMax, Herausziehen.CMax, psit)));
                    }
                    if (!halfPlane)
                    {
                        // The areas of the anchors are merged step by step into geo, which starts
                        // empty, so the union is appended last.
                        geo = System.Windows.Media.Geometry.Combine(Herausziehen.PathFlaechen.Last(), geo, System.Windows.Media.GeometryCombineMode.Union, null);
                    }
                }
                if (!halfPlane)
                {
                    Herausziehen.PathFlaechen.Add(geo);
                }
                // AN is taken from the last area, which is the union for full groups or the single
                // anchor's area in half-plane mode; e.g. 40000 / 57600 gives Psi_A 0.694.
                Herausziehen.AN = Herausziehen.PathFlaechen.Last().GetArea();
                Herausziehen.Psi_A = Herausziehen.AN / Herausziehen.A0N;

                int n = Herausziehen.DuebelGruppe.Count;

                Herausziehen.Tau_rkc = evm.K3 / (Math.PI * mvm.SelectedAnchor.Av_dA_Bohrloch) * Math.Sqrt(Herausziehen.HefStrich * evm.Fck); /* formel 16*/
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1)
                {
                    // For seismic actions the bond ratio is divided by a further 0.85; a single
                    // anchor (n = 1) always gives 1.
                    Herausziehen.Psi_0gN = Math.Max(Math.Sqrt(n) - (Math.Sqrt(n) - 1) * Math.Pow(tauRK * evm.PsiC / (Herausziehen.Tau_rkc * 0.85), 1.5), 1);
                }
                else
                {
                    // E.g. n = 4 and a bond ratio of 0.5 give 2 - 0.354 = 1.646.
                    Herausziehen.Psi_0gN = Math.Max(Math.Sqrt(n) - (Math.Sqrt(n) - 1) * Math.Pow(tauRK * evm.PsiC / Herausziehen.Tau_rkc, 1.5), 1);
                }
                // The group effect fades with the square root of the mean spacing over scr', and
                // reaches 1 when SMittel equals ScrStrich.
                Herausziehen.Psi_gN = Math.Max(Herausziehen.Psi_0gN - Math.Pow(Herausziehen.SMittel / Herausziehen.ScrStrich, 0.5) * (Herausziehen.Psi_0gN - 1), 1);
                // E.g. CMin 0 gives 0.7, and CMin at or above ccr' gives 1.
                Herausziehen.Psi_s = Math.Min(1, 0.7 + 0.3 * (Herausziehen.CMin / Herausziehen.CcrStrich));

                // No reduction is applied when the surface reinforcement Id is 0 or when hef is at
                // least 100.
                if (ivm.SelectedFlaechenbewehrung.Id == 0 || mvm.SelectedAnchor.SelectedHef >= 100)
                {
                    Herausziehen.Psi_re = 1;
                }
                else
                {
                    Herausziehen.Psi_re = 0.5 + mvm.SelectedAnchor.SelectedHef / 200;
                }

                double[] exzentr = new double[4];
                // The four returned values are taken in order as ex, ey, psi_ecx and psi_ecy.
                exzentr = getExzentrizitaet(Herausziehen.DuebelGruppe, fx, fy, Herausziehen.ScrStrich, 0);
                Herausziehen.Dist_ex = exzentr[0];
                Herausziehen.Dist_ey = exzentr[1];
                Herausziehen.Psi_ecx = exzentr[2];
                Herausziehen.Psi_ecy = exzentr[3];

                Herausziehen.FRk = Herausziehen.F0Rkp * Herausziehen.Psi_A * Herausziehen.Psi_gN * Herausziehen.Psi_s * Herausziehen.Psi_re * Herausziehen.Psi_ecx * Herausziehen.Psi_ecy;

                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1)
                {
                    // For seismic actions FRk is further reduced by the three seismic factors.
                    Herausziehen.FRk = Herausziehen.FRk * evm.AlphaEqVcpp * evm.RedFactDeltaVeq * evm.AlphaGap;
                }

                Herausziehen.FRd = Herausziehen.FRk * mvm.SelectedAnchor.Av_k8 / evm.GammaMcp;
                // The ratio is rounded to 4 decimals like the other checks.
                Herausziehen.StatusFd = Math.Round(Herausziehen.FEd / Herausziehen.FRd, 4);

                if (factored)
                {
                    evm.PryoutHerausziehen.Add(Herausziehen);
                }
                else
                {
                    evm.PryoutHerausziehen_hef.Add(Herausziehen);
                }
            }

            // The first group with the largest StatusFd governs; if no group was built, the index
            // 0 access throws ArgumentOutOfRangeException.
            int maxIdx = 0;
            if (factored)
            {
                for (int i = 0; i < evm.PryoutHerausziehen.Count(); i++)
                {
                    if (evm.PryoutHerausziehen[i].StatusFd > evm.PryoutHerausziehen[maxIdx].StatusFd)
                    {
                        maxIdx = i;
                    }
                }
                evm.MassgPryoutHerausziehen = new Backend.Herausziehen();
                evm.MassgPryoutHerausziehen = evm.PryoutHerausziehen[maxIdx];
            }
            else
            {
                for (int i = 0; i < evm.PryoutHerausziehen_hef.Count(); i++)
                {
                    if (evm.PryoutHerausziehen_hef[i].StatusFd > evm.PryoutHerausziehen_hef[maxIdx].StatusFd)
                    {
                        maxIdx = i;
                    }
                }
                evm.MassgPryoutHerausziehen_hef = new Backend.Herausziehen();
                evm.MassgPryoutHerausziehen_hef = evm.PryoutHerausziehen_hef[maxIdx];
            }
        }

        #endregion Methods
    }
}
