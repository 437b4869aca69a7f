/*
 * Runs the anchor calculation and, when automatic calculation and optimized embedment depth are
 * both on, searches embedment depths in steps of one from a lower to an upper bound, recalculating
 * through EingabeActionAbt at each step. All state is shared through
 * sharedMainWindow.mainViewModel: whenever the depth changes, the selected anchor is rebuilt as a
 * new Zulassungswerte from the input view model's type, material, strength or head form, and
 * dimension IDs, and results are read back from the load case list and the status fields. After
 * the search it applies the chosen depth, recalculates, and adds messages to MeldungenListe and
 * MeldungenListePrg. UserCancel is checked before and after each calculation, and progress goes to
 * setProgessbar.
 */
using SharedLib.Backend;
using SharedLib.Statics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace SharedLib.Actions
{
    /// <summary>
    /// Command without parameter-dependent enabling: CanExecute always returns true and the change
    /// event is never raised.
    /// </summary>
    public class OptimizedEmbedmentDepthAction : ICommand
    {

        /// <summary>
        /// Handlers are neither stored nor called, which matches CanExecute being constant.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }
        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// The parameter may be a CommandParams. Its BatchID is forwarded to every nested
        /// EingabeActionAbt call. Any other parameter, including null, leads to a null BatchID.
        /// </summary>
        public void Execute(object parameter)
        {
            // Check if we have command parameters from batch processing

            var commandParams = parameter as CommandParams;

            var localParams = parameter as CommandParams;
            string localCalcFlag = null;
            if (parameter is CommandParams)
                localCalcFlag = localParams.calcFlag as string;

            // Null when the parameter is not a CommandParams.
            int? localBatchID = commandParams?.BatchID;

            // Clears both gap-filled flags before the anchor is rebuilt and recalculated.
            if (sharedMainWindow.mainViewModel.InputViewModel.GapRecChecked)
            {
                sharedMainWindow.mainViewModel.InputViewModel.GapFilled = false;
                sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled = false;
            }
            // With optimized depth on, SelectedHef is set to -1. Otherwise it takes the user's
            // HefText. The value is read back below as the depth argument of the new
            // Zulassungswerte.
            if (sharedMainWindow.mainViewModel.InputViewModel.HefOptimiertChecked)
            {
                sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef = -1;
            }
            else
            {
                sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef = sharedMainWindow.mainViewModel.InputViewModel.HefText;
            }
            // Three constructor forms: strength ID with head form 0, head form ID with strength 0,
            // or both 0. Strength wins when both are selected. The depth is read from the current
            // SelectedAnchor before it is replaced, so SelectedAnchor must already be non-null
            // here.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength != null)
            {
                sharedMainWindow.mainViewModel.SelectedAnchor = new Zulassungswerte(
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID,
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID,
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength.StahlfestigkeitID,
                    0,
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID,
                    sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef);
            }
            else if (sharedMainWindow.mainViewModel.InputViewModel.SelectedKopfform != null)
            {
                sharedMainWindow.mainViewModel.SelectedAnchor = new Zulassungswerte(
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID,
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID,
                    0,
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedKopfform.KopfformID,
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID,
                    sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef);
            }
            else
            {
                sharedMainWindow.mainViewModel.SelectedAnchor = new Zulassungswerte(
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID,
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID,
                    0,
                    0,
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID,
                    sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef);
            }
            // Runs after the rebuilt anchor has been assigned to SelectedAnchor.
            new TempBereichAction().Execute(null);
            // SpalteAlphaSus is 60 for chemical anchors and 0 for all others.
            if (sharedMainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
            {
                sharedMainWindow.mainViewModel.SpalteAlphaSus = 60;
            }
            else
            {
                sharedMainWindow.mainViewModel.SpalteAlphaSus = 0;
            }
            // The temperature area is shown for chemical anchors and for anchors whose Av_Nummer
            // matches this one approval number.
            if (sharedMainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor || 
                sharedMainWindow.mainViewModel.SelectedAnchor.Av_Nummer == "ETA-04/0092")
            {
                sharedMainWindow.mainViewModel.TempVisible = Visibility.Visible;
            }
            else
            {
                sharedMainWindow.mainViewModel.TempVisible = Visibility.Collapsed;
            }
            // Only the program message list is cleared here. MeldungenListe keeps its entries and
            // receives the messages added further down.
            sharedMainWindow.mainViewModel.MeldungenListePrg.Clear();
            // Automatic calculation runs the optimization or a single stress calculation. Without
            // it, only the input enabling is updated before one calculation.
            if (sharedMainWindow.mainViewModel.AutoCalcChecked)
            {
                // In optimized mode the user may not type a depth, so manual entry is switched off
                // first.
                if (sharedMainWindow.mainViewModel.InputViewModel.HefOptimiertChecked)
                {
                    sharedMainWindow.mainViewModel.InputViewModel.HefUserChecked = false;
                    sharedMainWindow.mainViewModel.HefTextEnabled = false;
                    if (sharedMainWindow.mainViewModel.SelectedAnchor != null)
                    {
                        // Offset added to the lower bound when the seismic minimum applies.
                        double aufwand = 0;
                        // Bounds of the search range, taken from the approval values of the
                        // rebuilt anchor.
                        double hefMin = (double)sharedMainWindow.mainViewModel.SelectedAnchor.Av_hefMin;
                        double hefMax = (double)sharedMainWindow.mainViewModel.SelectedAnchor.Av_hefMax;
                        // A fixed-depth anchor collapses the range to its single Av_hef. For
                        // example, Av_hef 80 gives hefMin = hefMax = 80, so the loop runs once
                        // unless the seismic offset raises the start above 80.
                        if (!sharedMainWindow.mainViewModel.SelectedAnchor.Property_variableAnchorageDepth)
                        {
                            hefMin = (double)sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef;
                            hefMax = (double)sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef;
                        }
                        // With seismic checking on and a positive Av_hefMinEQ, the start moves to
                        // that value. For example, hefMin 60 and Av_hefMinEQ 80 give aufwand 20
                        // and start 80. Av_hefMinEQ 50 would give aufwand -10 and start 50.
                        if (sharedMainWindow.mainViewModel.SeismischBtChecked && sharedMainWindow.mainViewModel.SelectedAnchor.Av_hefMinEQ > 0)
                        {
                            aufwand = (double)sharedMainWindow.mainViewModel.SelectedAnchor.Av_hefMinEQ - hefMin;
                        }
                        double newHefMin = hefMin + aufwand;
                        // fullstatus marks a depth at which all load cases and both spacing checks
                        // passed. fullstatusBT marks that the component thickness status reached
                        // 2.
                        bool fullstatus = false;
                        bool fullstatusBT = false;
                        // Parallel lists indexed by position in EinwirkungenListe. statusMax holds
                        // the best status seen. statusMaxGes holds the status recorded while edge
                        // and axis spacing passed, or -1 otherwise. hefListe holds the depth that
                        // gave each entry. All three are filled only on the first iteration.
                        List<double> statusMax = new List<double>();
                        List<double> statusMaxGes = new List<double>();
                        List<double> hefListe = new List<double>();
                        // Steps by 1 with a double counter. Start 80 and hefMax 85 give the depths
                        // 80 through 85, six iterations at most.
                        for (double hef = newHefMin; hef <= hefMax; hef++)
                        {
                            // Av_hef is written to the current anchor before it is rebuilt,
                            // because the constructors below read it back from
                            // SelectedAnchor.Av_hef.
                            sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef = hef;
                            // Stops before calculating the next depth once the user has cancelled.
                            if (sharedMainWindow.mainViewModel.UserCancel)
                            {
                                break;
                            }
                            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength != null)
                            {
                                sharedMainWindow.mainViewModel.SelectedAnchor = new Zulassungswerte(
                                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID,
                                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID,
                                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength.StahlfestigkeitID,
                                    0,
                                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID,
                                    sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef);
                            }
                            else if (sharedMainWindow.mainViewModel.InputViewModel.SelectedKopfform != null)
                            {
                                sharedMainWindow.mainViewModel.SelectedAnchor = new Zulassungswerte(
                                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID,
                                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID,
                                    0,
                                    sharedMainWindow.mainViewModel.InputViewModel.SelectedKopfform.KopfformID,
                                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID,
                                    sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef);
                            }
                            else
                            {
                                sharedMainWindow.mainViewModel.SelectedAnchor = new Zulassungswerte(
                                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID,
                                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID,
                                    0,
                                    0,
                                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID,
                                    sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef);
                            }
                            // Keeps SelectedHef equal to the tried depth. Later comparisons
                            // against Av_hefMax and the chosen minimum use SelectedHef.
                            sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef = sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef;
                            // Fixed-depth anchors are calculated with the "calcStress" flag.
                            // Variable-depth anchors pass a null flag.
                            if (!sharedMainWindow.mainViewModel.SelectedAnchor.Property_variableAnchorageDepth)
                            {
                                new EingabeActionAbt().Execute(new CommandParams { calcFlag = "calcStress", BatchID = localBatchID });
                            }
                            else
                            {
                                new EingabeActionAbt().Execute(new CommandParams { calcFlag = null, BatchID = localBatchID });
                            }
                            // A cancel during the calculation ends the search before its partial
                            // results are recorded.
                            if (sharedMainWindow.mainViewModel.UserCancel)
                            {
                                break;
                            }
                            if (sharedMainWindow.mainViewModel.StatusBauteildicke == 2)
                            {
                                fullstatusBT = true;
                            }
                            // Edge distance and axis spacing both count as passing only when each
                            // status is below 2.
                            bool minAbstand = false;
                            if ((sharedMainWindow.mainViewModel.StatusRandabstand < 2) && (sharedMainWindow.mainViewModel.StatusAchsabstand < 2))
                            {
                                minAbstand = true;
                            }
                            // Largest status over all load cases at this depth, used for the stop
                            // test further down.
                            double statusMaxAll = 0;
                            for (int i = 0; i < sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe.Count(); i++)
                            {
                                if (sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax > statusMaxAll)
                                {
                                    statusMaxAll = sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax;
                                }
                                // True only on the first iteration, because hef starts exactly at
                                // newHefMin. Each load case gets its starting entries here, so
                                // index i exists for the updates that follow.
                                if (hef.Equals(newHefMin))
                                {
                                    statusMax.Add(sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax);
                                    hefListe.Add(hef);
                                    if (minAbstand)
                                    {
                                        statusMaxGes.Add(sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax);
                                    }
                                    else
                                    {
                                        statusMaxGes.Add(-1);
                                    }
                                }
                                // A status in (0, 1] passes. With spacing passing, the entry is
                                // replaced only if the recorded status failed (>1) or spacing had
                                // not passed (-1). The first passing depth is therefore kept, and
                                // later passing depths do not overwrite it. Without spacing
                                // passing, the entry is replaced only if statusMax still fails.
                                if ((sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax > 0)
                                    && (sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax <= 1))
                                {
                                    if (minAbstand)
                                    {
                                        if ((statusMaxGes[i] > 1) || (statusMaxGes[i].Equals(-1)))
                                        {
                                            hefListe[i] = hef;
                                            statusMaxGes[i] = sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax;
                                            statusMax[i] = sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax;
                                        }
                                    }
                                    else
                                    {
                                        if (statusMax[i] > 1)
                                        {
                                            hefListe[i] = hef;
                                            statusMax[i] = sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax;
                                        }
                                    }
                                }
                                else if ((sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax > 1)
                                        && (sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax < statusMax[i]))
                                {
                                    // A failing status that is lower than the best so far is
                                    // recorded with its depth. For example, 1.4 at depth 80 and
                                    // then 1.2 at 81 leave statusMax 1.2 and hefListe 81.
                                    statusMax[i] = sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax;
                                    hefListe[i] = hef;
                                }
                            }
                            // A thickness status of 2 ends the search. Deeper anchors are not
                            // tried.
                            if (sharedMainWindow.mainViewModel.StatusBauteildicke == 2)
                            {
                                fullstatusBT = true;
                                break;
                            }
                            // Stops at the first depth where both spacing checks and every load
                            // case pass. That depth stays in SelectedHef.
                            if ((sharedMainWindow.mainViewModel.StatusRandabstand < 2) &&
                                (sharedMainWindow.mainViewModel.StatusAchsabstand < 2) &&
                                (statusMaxAll <= 1))
                            {
                                fullstatus = true;
                                break;
                            }
                            // Progress is the share of the range covered. Start 80, hefMax 100 and
                            // hef 85 give 5 / 20 * 100 = 25. A range of zero width reports 100.
                            double x = hef - newHefMin;
                            double y = hefMax - newHefMin;
                            double z = 100;
                            if (y > 0)
                            {
                                z = (x / y) * 100;
                            }
                            sharedMainWindow.mainWindow.setProgessbar(z, 4);
                        }
                        // Runs after a search that was not cancelled, and only for variable depth,
                        // where a depth below the last tried one can be chosen.
                        if (!sharedMainWindow.mainViewModel.UserCancel && sharedMainWindow.mainViewModel.SelectedAnchor.Property_variableAnchorageDepth)
                        {
                            // Despite its name, this ends up as the largest hefListe entry among
                            // load cases with statusMax below 1.01, or any entry if the thickness
                            // limit was hit or SelectedHef equals Av_hefMax. For example, hefListe
                            // {82, 90} with statusMax {0.9, 1.3} and neither flag set gives 82.
                            double minimum = 0;
                            for (int i = 0; i < sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe.Count(); i++)
                            {
                                if (hefListe[i] > minimum)
                                {
                                    if ((statusMax[i] < 1.01) || (fullstatusBT) || (sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef == sharedMainWindow.mainViewModel.SelectedAnchor.Av_hefMax))
                                    {
                                        minimum = hefListe[i];
                                    }
                                }
                            }
                            // Applies the chosen depth only if it is positive and below the depth
                            // where the search stopped. Otherwise the last tried depth stays.
                            if ((minimum > 0) && (minimum < (double)sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef))
                            {
                                // The thickness message is dropped when the chosen depth lies more
                                // than 1 below the stop depth. For example, stop 95 and minimum 90
                                // clear the flag, while 94.5 would keep it.
                                if ((double)sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef - minimum > 1)
                                {
                                    fullstatusBT = false;
                                }
                                // Same rebuild order as in the loop: write Av_hef, then construct
                                // the new anchor from it.
                                sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef = minimum;
                                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength != null)
                                {
                                    sharedMainWindow.mainViewModel.SelectedAnchor = new Zulassungswerte(
                                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID,
                                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID,
                                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength.StahlfestigkeitID,
                                        0,
                                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID,
                                        sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef);
                                }
                                else if (sharedMainWindow.mainViewModel.InputViewModel.SelectedKopfform != null)
                                {
                                    sharedMainWindow.mainViewModel.SelectedAnchor = new Zulassungswerte(
                                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID,
                                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID,
                                        0,
                                        sharedMainWindow.mainViewModel.InputViewModel.SelectedKopfform.KopfformID,
                                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID,
                                        sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef);
                                }
                                else
                                {
                                    sharedMainWindow.mainViewModel.SelectedAnchor = new Zulassungswerte(
                                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID,
                                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID,
                                        0,
                                        0,
                                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID,
                                        sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef);
                                }
                                // The final depth is copied to SelectedHef and HefText, then
                                // recalculated with "calcStress" so the results match the applied
                                // depth rather than the last tried one.
                                sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef = sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef;
                                sharedMainWindow.mainViewModel.InputViewModel.HefText = sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef;
                                new EingabeActionAbt().Execute(new CommandParams { calcFlag = "calcStress", BatchID = localBatchID });
                                // Only one message is added, in this priority: thickness limit,
                                // then several load cases, then a single load case whose
                                // StatusBerechnung is set. Each message goes to both lists.
                                if (fullstatusBT)
                                {
                                    sharedMainWindow.mainViewModel.MeldungenListe.Add(new Meldungen(1, "Maximale_Verankerungstiefe_fuer_vorhandene_Bauteildicke_erreicht.", "", ""));
                                    sharedMainWindow.mainViewModel.MeldungenListePrg.Add(new Meldungen(1, "Maximale_Verankerungstiefe_fuer_vorhandene_Bauteildicke_erreicht.", "", ""));
                                }
                                else if (sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe.Count() > 1)
                                {
                                    sharedMainWindow.mainViewModel.MeldungenListe.Add(new Meldungen(1, "Optimale_Verankerungstiefe_erreicht_In_weiteren_Lastfaellen_ist_keine_Verbesserung_durch_die_Erhoehung_der_Verankerungstiefe_mehr_moeglich.", "", ""));
                                    sharedMainWindow.mainViewModel.MeldungenListePrg.Add(new Meldungen(1, "Optimale_Verankerungstiefe_erreicht_In_weiteren_Lastfaellen_ist_keine_Verbesserung_durch_die_Erhoehung_der_Verankerungstiefe_mehr_moeglich.", "", ""));
                                }
                                else if (sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[0].StatusBerechnung)
                                {
                                    sharedMainWindow.mainViewModel.MeldungenListe.Add(new Meldungen(1, "Optimale_Verankerungstiefe_erreicht_Es_ist_keine_Verbesserung_durch_die_Erhoehung_der_Verankerungstiefe_mehr_moeglich.", "", ""));
                                    sharedMainWindow.mainViewModel.MeldungenListePrg.Add(new Meldungen(1, "Optimale_Verankerungstiefe_erreicht_Es_ist_keine_Verbesserung_durch_die_Erhoehung_der_Verankerungstiefe_mehr_moeglich.", "", ""));
                                }
                            }
                            else
                            {
                                // The last tried depth is kept and shown in the input field.
                                sharedMainWindow.mainViewModel.InputViewModel.HefText = sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef;
                                // The stress calculation is repeated only when stress verification
                                // is checked and the selected action's Id is below 2. The single &
                                // evaluates both operands.
                                if (sharedMainWindow.mainViewModel.InputViewModel.SpannungsnachweisChecked & sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.SelectedEinwirkung.Id < 2)
                                {
                                    new EingabeActionAbt().Execute(new CommandParams { calcFlag = "calcStress", BatchID = localBatchID });
                                }
                                // Added in addition to any message from the chain below.
                                if (sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef >= sharedMainWindow.mainViewModel.SelectedAnchor.Av_hefMax)
                                {
                                    sharedMainWindow.mainViewModel.MeldungenListe.Add(new Meldungen(1, "Maximale_Verankerungstiefe_erreicht.", "", ""));
                                    sharedMainWindow.mainViewModel.MeldungenListePrg.Add(new Meldungen(1, "Maximale_Verankerungstiefe_erreicht.", "", ""));
                                }
                                if (fullstatusBT)
                                {
                                    sharedMainWindow.mainViewModel.MeldungenListe.Add(new Meldungen(1, "Maximale_Verankerungstiefe_fuer_vorhandene_Bauteildicke_erreicht.", "", ""));
                                    sharedMainWindow.mainViewModel.MeldungenListePrg.Add(new Meldungen(1, "Maximale_Verankerungstiefe_fuer_vorhandene_Bauteildicke_erreicht.", "", ""));
                                }
                                else if ((sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe.Count() > 1) && (sharedMainWindow.mainViewModel.StatusBerechnung > 20))
                                {
                                    sharedMainWindow.mainViewModel.MeldungenListe.Add(new Meldungen(1, "Optimale_Verankerungstiefe_erreicht_In_weiteren_Lastfaellen_ist_keine_Verbesserung_durch_die_Erhoehung_der_Verankerungstiefe_mehr_moeglich.", "", ""));
                                    sharedMainWindow.mainViewModel.MeldungenListePrg.Add(new Meldungen(1, "Optimale_Verankerungstiefe_erreicht_In_weiteren_Lastfaellen_ist_keine_Verbesserung_durch_die_Erhoehung_der_Verankerungstiefe_mehr_moeglich.", "", ""));
                                }
                                else if (sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[0].StatusBerechnung && !fullstatus)
                                {
                                    sharedMainWindow.mainViewModel.MeldungenListe.Add(new Meldungen(1, "Optimale_Verankerungstiefe_erreicht_Es_ist_keine_Verbesserung_durch_die_Erhoehung_der_Verankerungstiefe_mehr_moeglich.", "", ""));
                                    sharedMainWindow.mainViewModel.MeldungenListePrg.Add(new Meldungen(1, "Optimale_Verankerungstiefe_erreicht_Es_ist_keine_Verbesserung_durch_die_Erhoehung_der_Verankerungstiefe_mehr_moeglich.", "", ""));
                                }
                            }
                        }
                        // Sets progress to 100 after the search, including after a cancel.
                        sharedMainWindow.mainWindow.setProgessbar(100, 4);
                    }
                }
                else
                {
                    // Manual depth: input is enabled, and one stress calculation runs with the
                    // depth already set on the anchor.
                    sharedMainWindow.mainViewModel.InputViewModel.HefUserChecked = true;
                    sharedMainWindow.mainViewModel.HefTextEnabled = true;
                    new EingabeActionAbt().Execute(new CommandParams { calcFlag = "calcStress", BatchID = localBatchID });
                }
            }
            else
            {
                // Without automatic calculation, only manual depth entry is enabled or disabled,
                // and one calculation runs with a null flag.
                if (sharedMainWindow.mainViewModel.InputViewModel.HefOptimiertChecked)
                {
                    sharedMainWindow.mainViewModel.InputViewModel.HefUserChecked = false;
                    sharedMainWindow.mainViewModel.HefTextEnabled = false;
                }
                else
                {
                    sharedMainWindow.mainViewModel.InputViewModel.HefUserChecked = true;
                    sharedMainWindow.mainViewModel.HefTextEnabled = true;
                }
                new EingabeActionAbt().Execute(new CommandParams { calcFlag = null, BatchID = localBatchID });
            }
        }
    }
}
