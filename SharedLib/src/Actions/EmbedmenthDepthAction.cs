/*
 * Rebuilds the selected anchor from the current input choices, then either recalculates once or
 * searches over hef for a depth at which each load case's utilisation is at or below 1. All state
 * is read from and written to sharedMainWindow.mainViewModel and its InputViewModel. The design
 * check itself runs in EingabeActionAbt, and its results are read back from each load case's
 * Ergebnis.StatusMax and from the view model's Status properties. The search starts at a lower
 * bound and steps hef up by 10. It backs up and refines in steps of 1 once utilisation fits or
 * stops improving, and it tracks per load case the hef of the best result. After the loop the
 * anchor is rebuilt at the governing depth and recalculated, and a message in MeldungenListePrg
 * states why the search ended.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using static System.Runtime.CompilerServices.RuntimeHelpers;
using Newtonsoft.Json;
using PdfSharpCore.Pdf;
using PdfSharpCore.Drawing;
using System.Windows.Threading;

namespace SharedLib.Actions
{
    /// <summary>
    /// Keeps no fields, so nothing carries over between runs except what Execute writes back into
    /// the view model. Each run creates its own TempBereichAction and EingabeActionAbt instances.
    /// </summary>
    public class EmbedmenthDepthAction : ICommand
    {
        #region ICommand Members

        /// <summary>
        /// Handlers passed to add are discarded, so subscribers such as WPF command sources never
        /// receive a re-query notification; this fits with CanExecute returning a constant.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        /// <summary>
        /// Returns true for any parameter, so a bound control is never disabled by this command.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Order of work: reset the gap flags, seed SelectedHef, rebuild the anchor, refresh the
        /// temperature and display settings, clear the messages, then branch on AutoCalcChecked and
        /// HefOptimiertChecked. Only auto-calc with optimisation runs the hef search, and both
        /// auto-calc paths return right after their own recalculation.
        /// </summary>
        public void Execute(object parameter)
        {
            Actions.CommandParams cP = parameter as Actions.CommandParams;

            // A missing parameter or one of another type gives a null BatchID. The value is only
            // forwarded unchanged as BatchID to every EingabeActionAbt call below.
            int? calcProcessID = cP?.BatchID;

            // Both gap-filled flags are cleared before anything is recalculated; when
            // GapRecChecked is false they keep their current values.
            if (sharedMainWindow.mainViewModel.InputViewModel.GapRecChecked)
            {
                sharedMainWindow.mainViewModel.InputViewModel.GapFilled = false;
                sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled = false;
            }

            // With optimisation on, -1 is written as SelectedHef; otherwise the user value from
            // HefText is used. It is written to the current anchor so that the rebuild below can
            // pass it on.
            if (sharedMainWindow.mainViewModel.InputViewModel.HefOptimiertChecked == true)
            {
                sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef = -1;
            }
            else
            {
                sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef = sharedMainWindow.mainViewModel.InputViewModel.HefText;
            }

            // The third and fourth constructor arguments exclude each other: the strength ID if a
            // strength is selected, else the Kopfform ID, else both 0. The last argument is read
            // from the anchor being replaced, because C# evaluates all arguments before the
            // assignment. This is how SelectedHef survives the rebuild. The same three-way choice
            // appears again in the loop and after it, so a change here must be made in all three
            // places.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength != null)
            {
                sharedMainWindow.mainViewModel.SelectedAnchor = new Backend.Zulassungswerte(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID,
                sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID,
                sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength.StahlfestigkeitID,
                0,
                sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID,
                sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef);
            }
            else if (sharedMainWindow.mainViewModel.InputViewModel.SelectedKopfform != null)
            {
                sharedMainWindow.mainViewModel.SelectedAnchor = new Backend.Zulassungswerte(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID,
                sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID,
                0,
                sharedMainWindow.mainViewModel.InputViewModel.SelectedKopfform.KopfformID,
                sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID,
                sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef);
            }
            else
            {
                sharedMainWindow.mainViewModel.SelectedAnchor = new Backend.Zulassungswerte(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID,
                sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID,
                0,
                0,
                sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID,
                sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef);
            }

            // Temperaturbereiche ermitteln
            new TempBereichAction().Execute(null);
            
            // These checks read the rebuilt anchor, so they reflect the new selection: 60 for
            // chemical anchors, 0 for all others.
            if (sharedMainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor == true)
                sharedMainWindow.mainViewModel.SpalteAlphaSus = 60;
            else
                sharedMainWindow.mainViewModel.SpalteAlphaSus = 0;

            // The temperature column is shown for chemical anchors and also for the one approval
            // number compared here, and it is collapsed for every other anchor.
            if (sharedMainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor == true || sharedMainWindow.mainViewModel.SelectedAnchor.Av_Nummer == "ETA-04/0092")
            {
                sharedMainWindow.mainViewModel.TempVisible = Visibility.Visible;
            }
            else
            {
                sharedMainWindow.mainViewModel.TempVisible = Visibility.Collapsed;
            }

            // Cleared before any branch runs, so only messages added in this run remain. The paths
            // without the search add none here.
            sharedMainWindow.mainViewModel.MeldungenListePrg.Clear();

            // Four paths: auto-calc with optimisation runs the search; auto-calc without it
            // recalculates once with calcStress; with auto-calc off, the hef entry is only enabled
            // or disabled before one recalculation with a null calcFlag.
            if (sharedMainWindow.mainViewModel.AutoCalcChecked == true)
            {
                if (sharedMainWindow.mainViewModel.InputViewModel.HefOptimiertChecked == true)
                {  // setzen der berechneten Verankerungstife
                    // The user hef entry is switched off because the search writes HefText itself
                    // further down.
                    sharedMainWindow.mainViewModel.InputViewModel.HefUserChecked = false;
                    sharedMainWindow.mainViewModel.HefTextEnabled = false;

                    // If SelectedAnchor is null, this block is skipped and the method ends without
                    // a recalculation or a progress update.
                    if (sharedMainWindow.mainViewModel.SelectedAnchor != null)
                    {
                        double vHef = 0;
                        // Variable-depth anchors start at Av_hefMin. For fixed-depth anchors
                        // Av_hef is used instead, and the loop recalculates them with calcStress.
                        double v0Hef = sharedMainWindow.mainViewModel.SelectedAnchor.Av_hefMin;
                        if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_variableAnchorageDepth == false)
                            v0Hef = sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef;

                        // With seismic checked and Av_hefMinEQ > 0, vHef = Av_hefMinEQ - v0Hef, so
                        // hefStart becomes exactly Av_hefMinEQ. For example, Av_hefMin 60 and
                        // Av_hefMinEQ 80 give vHef 20 and hefStart 80. If Av_hefMinEQ is below
                        // v0Hef, vHef is negative and the start still equals Av_hefMinEQ.
                        if (sharedMainWindow.mainViewModel.SeismischBtChecked == true)
                        {
                            // vorhandene Verankerungstiefe für Seismik vergrößern (max SelectedAnchor.Property_anchorageDepthEQ => v0Hef darf nicht überschritten werden
                            if (sharedMainWindow.mainViewModel.SelectedAnchor.Av_hefMinEQ > 0)
                                vHef = (sharedMainWindow.mainViewModel.SelectedAnchor.Av_hefMinEQ - v0Hef);
                        }
                        // hefStart is the floor of the search: every later step back is clamped
                        // with Math.Max(hefStart, ...).
                        double hefStart = v0Hef + vHef;
                        double hef = hefStart;

                        // nii counts passes, and 0 marks the first pass, which sizes the
                        // per-load-case lists. exitflag and ifoundwas end the loop. iSchritt is
                        // the step added to hef at the end of each pass: 10 for coarse steps, 1
                        // for fine steps, and 0 once hef is clamped to Av_hefMax.
                        int nii = 0;
                        bool exitflag = false;
                        int iSchritt = 10;
                        // iAuslastung holds the largest utilisation of the last non-fitting pass;
                        // a new value at or above it means the extra depth did not help.
                        // iHefBefore is the hef where that last happened, and it serves as a floor
                        // for the next 20 mm step back.
                        double iAuslastung = 0;                       
                        double iHefBefore = 0;
                        bool ifoundwas = false;
                        // ifoundsFull records that the member thickness, not the utilisation,
                        // limited the depth. At the end it selects the thickness message.
                        bool ifoundsFull = false;
                        // hefEnd is the hef evaluated in the current pass. A next hef below it
                        // signals a step back to the progress calculation.
                        double hefEnd;
                        // Progress bookkeeping: HefPrg is the hef where the current progress
                        // segment began, and v0Progress is the percentage already reached there.
                        // HefProgress is recomputed each pass as the remaining range up to
                        // Av_hefMax.
                        double progress = 0;
                        double v0Progress = 0;
                        double HefPrg = hefStart;
                        double HefProgress = hefStart - sharedMainWindow.mainViewModel.SelectedAnchor.Av_hefMin;
                        double ivHefMin = 0;
                        // Per-load-case lists with the same index as EinwirkungenListe: foundwas
                        // marks an observed fit, valuesBefore holds the previous StatusMax,
                        // minValues the best StatusMax, and HefForMinValues its hef. They are
                        // filled only in the first pass, so the number of load cases must stay the
                        // same during the search.
                        List<bool> foundwas = new List<bool>();
                        List<double> valuesBefore = new List<double>();
                        List<double> minValues = new List<double>();
                        List<double> HefForMinValues = new List<double>();

                        // Each pass sets hef, rebuilds the anchor, recalculates, reads the
                        // utilisations and then chooses the next hef and step. The loop ends on
                        // exitflag, ifoundwas, user cancel, or when SelectedHef reaches Av_hefMax.
                        do // mehrere Hef prüfen wegen Opt und Dickeffektverhalten
                        {
                            // Av_hef is written to the old anchor only so that the rebuild below
                            // can read it as its last argument.
                            sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef = hef;
                            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength != null)
                            {
                                sharedMainWindow.mainViewModel.SelectedAnchor = new Backend.Zulassungswerte(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID,
                                sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID,
                                sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength.StahlfestigkeitID,
                                0,
                                sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID,
                                sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef);
                            }
                            else if (sharedMainWindow.mainViewModel.InputViewModel.SelectedKopfform != null)
                            {
                                sharedMainWindow.mainViewModel.SelectedAnchor = new Backend.Zulassungswerte(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID,
                                sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID,
                                0,
                                sharedMainWindow.mainViewModel.InputViewModel.SelectedKopfform.KopfformID,
                                sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID,
                                sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef);
                            }
                            else
                            {
                                sharedMainWindow.mainViewModel.SelectedAnchor = new Backend.Zulassungswerte(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID,
                                sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID,
                                0,
                                0,
                                sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID,
                                sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef);
                            }

                            // SelectedHef follows the Av_hef of the rebuilt anchor. The loop
                            // condition compares this value, not the local hef, with Av_hefMax.
                            sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef = sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef;
                            // Inside the loop, variable-depth anchors are recalculated with a null
                            // calcFlag. The depth they end on is recalculated with calcStress
                            // after the loop.
                            if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_variableAnchorageDepth == false)
                            {
                                // beim ersten Durchlauf auch den Glaseinfluss optimieren
                                new EingabeActionAbt().Execute(new Actions.CommandParams { calcFlag = "calcStress", BatchID = calcProcessID });
                            }
                            else
                            {
                                new EingabeActionAbt().Execute(new Actions.CommandParams { calcFlag = null, BatchID = calcProcessID });
                            }

                            // Largest StatusMax over all load cases at this hef. It stays 0 when
                            // there are no load cases or all values are 0, which sends the pass to
                            // the else branch below.
                            double maxAuslastungDicke = 0;

                            hefEnd = hef;
                            // If the user cancels during the recalculation, the whole evaluation
                            // is skipped. hef still advances by iSchritt, but the loop condition
                            // then ends the search.
                            if (sharedMainWindow.mainViewModel.UserCancel == false)
                            {

                                for (int i = 0; i < sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe.Count(); i++)
                                {
                                    if (sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax > maxAuslastungDicke)
                                        maxAuslastungDicke = sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax;
                                    // The first pass seeds every list with this pass's values, so
                                    // each case starts with its first hef as both the previous
                                    // value and the minimum.
                                    if (nii == 0)
                                    {
                                        valuesBefore.Add(sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax);
                                        minValues.Add(sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax);
                                        foundwas.Add(false);
                                        HefForMinValues.Add(hef);
                                    }
                                    // A value in (0, 1.01) counts as fitting. A fit at a smaller
                                    // hef than the stored one, which happens after a step back,
                                    // replaces the stored entry. At the same or greater hef, a fit
                                    // replaces only a stored minimum above 1 that it undercuts.
                                    // For example, stored 1.20 at hef 100 followed by 0.95 at hef
                                    // 110 stores 0.95 at 110; a later 0.90 at 120 does not replace
                                    // it.
                                    if (sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax > 0 &&
                                        sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax < 1.01)  // Minimum finden was kleiner gleichgroß (1,00) ist 
                                    {
                                        if (HefForMinValues[i] > hef)   // da die Schaftlänge immer größer wird muss das immer minimale Min betrachtet werden wo sie noch passt
                                        {
                                            HefForMinValues[i] = hef;
                                            minValues[i] = sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax;
                                        }
                                        else if (minValues[i] > 1)  // bisher schon was unter 1,00 gefunden aber noch nicht vollständig in der Dicke untergebracht
                                        {
                                            if (minValues[i] > sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax)
                                            {
                                                HefForMinValues[i] = hef;
                                                minValues[i] = sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax;
                                            }
                                        }
                                    }
                                    else if (sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax > 0 &&
                                         sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax < minValues[i])  // wenn schon größer 1,01 Minimum nehmen
                                    {
                                        // A value that does not fit but is lower than the stored
                                        // minimum is recorded with its hef, so a case that never
                                        // fits still keeps the depth of its best result.
                                        minValues[i] = sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax;
                                        HefForMinValues[i] = hef;
                                    }

                                    // foundwas is set here only during fine steps, and only when
                                    // the case fits and has dropped against the previous pass.
                                    if (sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax < valuesBefore[i] && !foundwas[i] &&
                                        sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax <= 1 && iSchritt == 1)
                                        foundwas[i] = true;
                                }

                                // Main branch: all three status values are below 2 and the
                                // utilisation is positive. Otherwise the else branch applies and
                                // additionally flags the thickness limit when StatusBauteildicke
                                // is exactly 2.
                                if (sharedMainWindow.mainViewModel.StatusRandabstand < 2 && sharedMainWindow.mainViewModel.StatusAchsabstand < 2 &&
                                    sharedMainWindow.mainViewModel.StatusBauteildicke < 2 && maxAuslastungDicke > 0)
                                {
                                    // keine Angabe randabstand wird als kleiner 1 geliefert
                                    if (maxAuslastungDicke <= 1)        // Optimum Hef wurde im iHefLast-Schritt schon gefunden jetzt noch fertig prüfen
                                    {
                                        // A fit on the very first pass ends the search at the
                                        // start depth. During coarse steps, a fit backs up one
                                        // step and switches to 1: a fit at hef 100 gives 90, then
                                        // the +1 at the end of the pass, so 91 is tested next. A
                                        // fit during fine steps ends the search at the first
                                        // fitting depth.
                                        if (nii == 0)
                                            exitflag = true;
                                        else
                                        {
                                            if (iSchritt > 1)  // Feinschritt 
                                            {
                                                hef = Math.Max(hefStart, hef - iSchritt);
                                                iSchritt = 1;
                                            }
                                            else
                                                exitflag = true;
                                        }
                                    }
                                    else
                                    {
                                        // A pass that does not fit during coarse steps: the checks
                                        // below decide whether to keep stepping by 10 or to back
                                        // up and refine.
                                        if (iSchritt > 1)  // Feinschritt 
                                        {
                                            // Near Av_hefMax the search switches to fine steps. If
                                            // the next coarse step lands exactly on Av_hefMax, it
                                            // backs up 10 and lowers SelectedHef as well:
                                            // Av_hefMax 200 at hef 190 gives 180, then 181 is
                                            // tested. iHefBefore is reset to 0 so that it no
                                            // longer acts as a floor.
                                            if (hef + iSchritt >= sharedMainWindow.mainViewModel.SelectedAnchor.Av_hefMax)
                                            {
                                                // letzter Schritt kann auch noch passen
                                                if ((hef + iSchritt).Equals(sharedMainWindow.mainViewModel.SelectedAnchor.Av_hefMax))
                                                {
                                                    hef = Math.Max(hefStart, hef - 10);
                                                    sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef = hef;
                                                    iHefBefore = 0;
                                                }
                                                iSchritt = 1;
                                            }
                                            // Member thickness at or below Av_hmin: at exactly
                                            // Av_hmin the search only refines. Below it, hef drops
                                            // by Av_hmin - DickehText + 1. For example, Av_hmin
                                            // 100, thickness 95 and hef 120 give iDiff 6 and hef
                                            // 114, so 115 is tested next.
                                            if (sharedMainWindow.mainViewModel.InputViewModel.DickehText <= sharedMainWindow.mainViewModel.SelectedAnchor.Av_hmin)
                                            {
                                                if (sharedMainWindow.mainViewModel.InputViewModel.DickehText == sharedMainWindow.mainViewModel.SelectedAnchor.Av_hmin)
                                                    iSchritt = 1;
                                                else
                                                {
                                                    double iDiff = sharedMainWindow.mainViewModel.SelectedAnchor.Av_hmin - sharedMainWindow.mainViewModel.InputViewModel.DickehText + 1;
                                                    hef = Math.Max(hefStart, hef - iDiff);
                                                    iSchritt = 1;
                                                }
                                            }
                                            else if (nii == 0)
                                                iAuslastung = maxAuslastungDicke;
                                            else if (maxAuslastungDicke > iAuslastung || maxAuslastungDicke.Equals(iAuslastung))
                                            {
                                                // der Fall tritt auf wenn der Ankerbolzen soweit tief im Bauteil versenkt wird, dass bei 
                                                // unveränderter Auslastung durch Einhängung zusätzliche Widerstände aktiviert werden
                                                double iHefB = iHefBefore;
                                                // Utilisation did not drop with the extra depth, so
                                                // hef backs up 20, but not below hefStart or the
                                                // previous plateau's hef saved in iHefB, and
                                                // switches to fine steps. For example, a plateau at
                                                // 150 with an earlier plateau at 140 gives max(140,
                                                // 130) = 140, so 141 is tested next.
                                                iHefBefore = hef;
                                                hef = Math.Max(iHefB, Math.Max(hefStart, hef - 20));
                                                iSchritt = 1;

                                                if (sharedMainWindow.mainViewModel.InputViewModel.DickehText == sharedMainWindow.mainViewModel.SelectedAnchor.Av_hmin)
                                                {
                                                    ifoundsFull = true;
                                                }
                                            }
                                        }
                                        else   // Feinschritt abgeschlossen Prüfung auf nicht optimiertes Verhalten der Auslastung mit Dickeffekt
                                        {
                                            // A fine-step pass that does not fit marks at most one
                                            // load case in foundwas: the first one whose StatusMax
                                            // changed and now fits.
                                            for (int i = 0; i < sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe.Count(); i++)
                                            {
                                                if (sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax.Equals(valuesBefore[i]) == false  && foundwas[i] == false
                                                    && sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax <= 1)
                                                {
                                                    foundwas[i] = true;
                                                    break;
                                                }
                                            }
                                            // Reaching the previous plateau's hef resumes coarse
                                            // steps of 10, unless two coarse steps would reach
                                            // Av_hefMax; with Av_hefMax 200, hef 185 keeps step 1.
                                            if (hef == iHefBefore)
                                            {
                                                iSchritt = 10;
                                                if (hef + (iSchritt * 2) >= sharedMainWindow.mainViewModel.SelectedAnchor.Av_hefMax)
                                                {
                                                    iSchritt = 1;
                                                }
                                            }
                                            // When the next step would pass Av_hefMax, hef is
                                            // clamped to it, the step becomes 0, and ifoundwas
                                            // ends the loop after this pass.
                                            if (hef + iSchritt > sharedMainWindow.mainViewModel.SelectedAnchor.Av_hefMax)
                                            {
                                                hef = sharedMainWindow.mainViewModel.SelectedAnchor.Av_hefMax;
                                                iSchritt = 0;
                                                ifoundwas = true;
                                            }
                                        }
                                        // valuesBefore and iAuslastung are refreshed only in
                                        // passes that did not fit, so they always describe the
                                        // last non-fitting pass.
                                        valuesBefore.Clear();
                                        for (int i = 0; i < sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe.Count(); i++)
                                        {
                                            valuesBefore.Add(sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax);
                                        }
                                        iAuslastung = maxAuslastungDicke;
                                    }
                                }
                                else
                                {
                                    // max-Länge des EA bei Verankerung im Beton bei Dicke kleiner gefunden
                                    if (sharedMainWindow.mainViewModel.StatusBauteildicke == 2)
                                    {
                                        // StatusBauteildicke 2 marks the thickness as limiting.
                                        // The flag is cleared again just below if the pass fits
                                        // during coarse steps and the search backs up.
                                        ifoundsFull = true;
                                    }
                                    // Same step back as in the main branch, except that a fit
                                    // during fine steps stops the loop through ifoundwas, not
                                    // exitflag; this affects which final message is chosen.
                                    if (maxAuslastungDicke <= 1)        // Optimum Hef wurde im iHefLast-Schritt schon gefunden jetzt noch fertig prüfen
                                    {
                                        if (iSchritt > 1)  // Feinschritt
                                        {
                                            hef = Math.Max(hefStart, hef - iSchritt);
                                            iSchritt = 1;
                                            ifoundsFull = false;
                                        }
                                        else
                                        {
                                            // Merker setzen - hier soll gestoppt werden wenn Auslastung gleich bleibt aber passt
                                            ifoundwas = true;
                                        }
                                    }
                                    else
                                    {
                                        // A pass that does not fit: the same coarse-step handling
                                        // as in the main branch, without the thickness flag on a
                                        // plateau.
                                        if (iSchritt > 1)  // Feinschritt
                                        {
                                            if (hef + iSchritt >= sharedMainWindow.mainViewModel.SelectedAnchor.Av_hefMax)
                                            {
                                                // letzter Schritt kann auch noch passen
                                                if ((hef + iSchritt).Equals(sharedMainWindow.mainViewModel.SelectedAnchor.Av_hefMax))
                                                {
                                                    hef = Math.Max(hefStart, hef - 10);
                                                    sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef = hef;
                                                    iHefBefore = 0;
                                                }
                                                iSchritt = 1;
                                            }
                                            if (sharedMainWindow.mainViewModel.InputViewModel.DickehText <= sharedMainWindow.mainViewModel.SelectedAnchor.Av_hmin)
                                            {
                                                if (sharedMainWindow.mainViewModel.InputViewModel.DickehText == sharedMainWindow.mainViewModel.SelectedAnchor.Av_hmin)
                                                    iSchritt = 1;
                                                else
                                                {
                                                    double iDiff = sharedMainWindow.mainViewModel.SelectedAnchor.Av_hmin - sharedMainWindow.mainViewModel.InputViewModel.DickehText + 1;
                                                    hef = Math.Max(hefStart, hef - iDiff);
                                                    iSchritt = 1;
                                                }
                                            }
                                            else if (nii == 0)
                                                iAuslastung = maxAuslastungDicke;
                                            else if (maxAuslastungDicke > iAuslastung || maxAuslastungDicke.Equals(iAuslastung))
                                            {
                                                // der Fall tritt auf wenn der Ankerbolzen soweit tief im Bauteil versenkt wird, dass bei 
                                                // unveränderter Auslastung durch Einhängung zusätzliche Widerstände aktiviert werden
                                                double iHefB = iHefBefore;
                                                iHefBefore = hef;
                                                hef = Math.Max(iHefB, Math.Max(hefStart, hef - 20));
                                                iSchritt = 1;
                                            }
                                        }
                                        else   // Feinschritt abgeschlossen Prüfung auf nicht optimiertes Verhalten der Auslastung mit Dickeffekt
                                        {
                                            for (int i = 0; i < sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe.Count(); i++)
                                            {
                                                if (sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax.Equals(valuesBefore[i]) == false && foundwas[i] == false
                                                    && sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax <= 1)
                                                {
                                                    foundwas[i] = true;
                                                    break;
                                                }
                                            }
                                            if (hef == iHefBefore)
                                            {
                                                iSchritt = 10;
                                                if (hef + (iSchritt * 2) >= sharedMainWindow.mainViewModel.SelectedAnchor.Av_hefMax)
                                                {
                                                    iSchritt = 1;
                                                }
                                            }
                                            // As in the main branch, passing Av_hefMax during fine
                                            // steps clamps hef and ends the loop through
                                            // ifoundwas.
                                            if (hef + iSchritt > sharedMainWindow.mainViewModel.SelectedAnchor.Av_hefMax)
                                            {
                                                hef = sharedMainWindow.mainViewModel.SelectedAnchor.Av_hefMax;
                                                iSchritt = 0;
                                                ifoundwas = true;
                                            }
                                        }
                                        // The same refresh of the previous-pass values as in the
                                        // main branch.
                                        valuesBefore.Clear();
                                        for (int i = 0; i < sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe.Count(); i++)
                                        {
                                            valuesBefore.Add(sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax);
                                        }
                                        iAuslastung = maxAuslastungDicke;
                                    }
                                }
                            }

                            // Adds the chosen step. After a step back this tests one above the
                            // backed-up value; after clamping with step 0, hef stays at Av_hefMax.
                            hef += iSchritt;

                            // A next hef below this pass's hef means a step back. A new progress
                            // segment then starts at the current percentage over the remaining
                            // range, so the bar does not move backwards.
                            if (hef < hefEnd)
                            {
                                v0Progress = progress;
                                HefPrg = hef;
                            }

                            HefProgress = sharedMainWindow.mainViewModel.SelectedAnchor.Av_hefMax - HefPrg;
                            // Example: hefStart 60 and Av_hefMax 200; hef 100 gives 40/140·100 ≈
                            // 28.6. Backing up to 91 freezes 28.6 and spreads the rest over 109,
                            // so the next step to 92 gives about 29.2.
                            progress = (((hef - HefPrg) / HefProgress) * (100 - v0Progress)) + v0Progress;

                            // The bar is first updated after the second pass.
                            if (nii > 0)
                                sharedMainWindow.mainWindow.setProgessbar(progress, 4);
                            nii++;
                        } while (exitflag == false && (sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef < sharedMainWindow.mainViewModel.SelectedAnchor.Av_hefMax && ifoundwas == false
                        && sharedMainWindow.mainViewModel.UserCancel == false));   // solange wobweins es mehr als einen Lastfall gibt kann die Schleife auch mehrfach bearbeitet werden
                                                                                   // erste Schleife: alle Schritte von z.B. 1mm tunen auf Auslastung = 1 (z.B. wenn die Auslastung bereits Minimum ist bei kleineren Schritten es aber besser zu werden scheint)
                                                                                   // es erfolgt eine vorsichtige Annäherung z.B. 1mm, 10mm
                                                                                   //                                             20mm, 10mm, 1mm 

                        if (sharedMainWindow.mainViewModel.UserCancel == false && sharedMainWindow.mainViewModel.SelectedAnchor.Property_variableAnchorageDepth == true)  // bei Standardanker mit Gewindestange soll nicht optimiert werden
                        {
                            // solange wobweins es mehr als einen Lastfall gibt kann die Schleife auch mehrfach bearbeitet werden
                            for (int i = 0; i < sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe.Count(); i++)
                            {
                                // Runs only for variable-depth anchors when the user did not
                                // cancel. It picks the deepest HefForMinValues among cases whose
                                // minimum fits (below 1.01). If the thickness limit was hit or
                                // SelectedHef reached Av_hefMax, cases that do not fit count as
                                // well. For example, case A fitting at 110 and case B at 130 give
                                // ivHefMin 130.
                                if (HefForMinValues[i] > ivHefMin)
                                {
                                    if (minValues[i] < 1.01 || ifoundsFull == true || sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef == sharedMainWindow.mainViewModel.SelectedAnchor.Av_hefMax)
                                    {
                                        ivHefMin = HefForMinValues[i];
                                    }
                                }
                            }
                            // nach Bestimmung optimaler Verankerungstiefe nochmal mit olver Genauigkeit neu berechnen                            
                            if (ivHefMin > 0 && ivHefMin < sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef)
                            {
                                // The result is recalculated below at a depth more than 1 under
                                // the search end, so ifoundsFull is cleared and the thickness
                                // message is not shown. A gap of 1 or less keeps it.
                                if (sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef - ivHefMin > 1 )
                                {
                                    ifoundsFull = false;
                                }
                                // Rebuilds the anchor at ivHefMin with the same three-way choice
                                // as above, copies the depth into HefText so the input shows the
                                // result, and recalculates with calcStress.
                                sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef = ivHefMin;
                                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength != null)
                                {
                                    sharedMainWindow.mainViewModel.SelectedAnchor = new Backend.Zulassungswerte(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID,
                                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID,
                                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength.StahlfestigkeitID,
                                    0,
                                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID,
                                    sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef);
                                }
                                else if (sharedMainWindow.mainViewModel.InputViewModel.SelectedKopfform != null)
                                {
                                    sharedMainWindow.mainViewModel.SelectedAnchor = new Backend.Zulassungswerte(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID,
                                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID,
                                    0,
                                    sharedMainWindow.mainViewModel.InputViewModel.SelectedKopfform.KopfformID,
                                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID,
                                    sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef);
                                }
                                else
                                {
                                    sharedMainWindow.mainViewModel.SelectedAnchor = new Backend.Zulassungswerte(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID,
                                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID,
                                    0,
                                    0,
                                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID,
                                    sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef);
                                }

                                sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef = sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef;

                                sharedMainWindow.mainViewModel.InputViewModel.HefText = sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef;

                                new EingabeActionAbt().Execute(new Actions.CommandParams { calcFlag = "calcStress", BatchID = calcProcessID });

                                // At most one message, in this priority: the thickness limit, then
                                // several load cases, then a single load case whose
                                // StatusBerechnung is true. In any other case no message is added.
                                if (ifoundsFull == true)
                                {
                                    sharedMainWindow.mainViewModel.MeldungenListePrg.Add(new Backend.Meldungen(1, "Maximale_Verankerungstiefe_fuer_vorhandene_Bauteildicke_erreicht.", "", ""));
                                }
                                else if (sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe.Count() > 1)
                                {
                                    sharedMainWindow.mainViewModel.MeldungenListePrg.Add(new Backend.Meldungen(1, "Optimale_Verankerungstiefe_erreicht_In_weiteren_Lastfaellen_ist_keine_Verbesserung_durch_die_Erhoehung_der_Verankerungstiefe_mehr_moeglich.", "", ""));
                                }
                                else if (sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[0].StatusBerechnung == true)
                                {
                                    sharedMainWindow.mainViewModel.MeldungenListePrg.Add(new Backend.Meldungen(1, "Optimale_Verankerungstiefe_erreicht_Es_ist_keine_Verbesserung_durch_die_Erhoehung_der_Verankerungstiefe_mehr_moeglich.", "", ""));
                                }


                            }
                            else   // die wobweins der optimale Hef - nur ein Schritt
                            {
                                // When no better depth lies below the search end, SelectedHef is
                                // kept, shown in HefText and recalculated with calcStress, unless
                                // the selected Einwirkung has Id 3.
                                sharedMainWindow.mainViewModel.InputViewModel.HefText = sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef;
                                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.SelectedEinwirkung.Id != 3) 
                                    new EingabeActionAbt().Execute(new Actions.CommandParams { calcFlag = "calcStress", BatchID = calcProcessID });

                                // The maximum-depth message is added at or above Av_hefMax,
                                // independent of the messages that follow.
                                if (sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef >= sharedMainWindow.mainViewModel.SelectedAnchor.Av_hefMax)
                                {
                                    sharedMainWindow.mainViewModel.MeldungenListePrg.Add(new Backend.Meldungen(1, "Maximale_Verankerungstiefe_erreicht.", "", ""));
                                }

                                if (ifoundsFull == true)
                                {
                                    sharedMainWindow.mainViewModel.MeldungenListePrg.Add(new Backend.Meldungen(1, "Maximale_Verankerungstiefe_fuer_vorhandene_Bauteildicke_erreicht.", "", ""));
                                }
                                else
                                {
                                    // These two messages need opposite exitflag values, so at most
                                    // one of them is added. exitflag with StatusBerechnung above
                                    // 20 gives the several-cases text. A search that ended without
                                    // exitflag gives the single-case text if the first load case's
                                    // StatusBerechnung is true.
                                    if (exitflag == true && sharedMainWindow.mainViewModel.StatusBerechnung > 20)
                                    {
                                        sharedMainWindow.mainViewModel.MeldungenListePrg.Add(new Backend.Meldungen(1, "Optimale_Verankerungstiefe_erreicht_In_weiteren_Lastfaellen_ist_keine_Verbesserung_durch_die_Erhoehung_der_Verankerungstiefe_mehr_moeglich.", "", ""));
                                    }
                                    if (sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[0].StatusBerechnung == true && exitflag == false)
                                    {
                                        sharedMainWindow.mainViewModel.MeldungenListePrg.Add(new Backend.Meldungen(1, "Optimale_Verankerungstiefe_erreicht_Es_ist_keine_Verbesserung_durch_die_Erhoehung_der_Verankerungstiefe_mehr_moeglich.", "", ""));
                                    }
                                }
                            }
                        }
                        // The bar is completed on every exit from the search, including cancel and
                        // fixed-depth anchors, before returning.
                        sharedMainWindow.mainWindow.setProgessbar(100, 4);
                        return;  // Berechnung wurde bereits veranlasst
                    }
                }
                else
                {
                    // Auto-calc with a user hef enables the entry and recalculates once with
                    // calcStress. SelectedHef was already taken from HefText at the start.
                    sharedMainWindow.mainViewModel.InputViewModel.HefUserChecked = true;
                    sharedMainWindow.mainViewModel.HefTextEnabled = true;

                    new EingabeActionAbt().Execute(new Actions.CommandParams { calcFlag = "calcStress", BatchID = calcProcessID });
                    return;  // Berechnung wurde bereits veranlasst
                }
            }
            else
            {
                // Without auto-calc, only the state of the hef entry follows the optimisation
                // checkbox.
                if (sharedMainWindow.mainViewModel.InputViewModel.HefOptimiertChecked == true)
                {  // setzen der berechneten Verankerungstife
                    sharedMainWindow.mainViewModel.InputViewModel.HefUserChecked = false;
                    sharedMainWindow.mainViewModel.HefTextEnabled = false;
                }
                else
                {
                    sharedMainWindow.mainViewModel.InputViewModel.HefUserChecked = true;
                    sharedMainWindow.mainViewModel.HefTextEnabled = true;
                }
                // Both cases recalculate once with a null calcFlag, and no hef search runs.
                new EingabeActionAbt().Execute(new Actions.CommandParams { calcFlag = null, BatchID = calcProcessID });
            }
        }

        #endregion
    }
}
