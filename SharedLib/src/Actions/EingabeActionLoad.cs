/*
 * Runs the anchor-force and design calculation for every load case in the input view model when
 * triggered as a WPF command. Execute selects each load case in turn, because every helper reads
 * ivm.SelectedEinwirkungen and the shared anchor list rather than taking the case as an argument.
 * For each case it computes per-anchor tension (rigid plate through the RUN|TENSION job, elastic
 * plate through RUN|ELASTIC, or manual entry) and then shear and resultants, runs plausibility
 * checks that can clear StatusBerechnung, and hands the ErgebnisViewModel to the Bemessung
 * routines. Results are written onto each anchor's per-load-case entry in DuebelListe and into an
 * ErgebnisViewModel stored on the load case. Static fields carry state between helpers, and each
 * job is tied to a batch id: once JobHandler reports a different active batch, the run stops at
 * once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using SharedLib.Backend;
using SharedLib.Calculation;
using SharedLib.Messages;
using SharedLib.Models;
using SharedLib.Statics;
using SharedLib.ViewModels;
using Point = System.Windows.Point;
using DrLiElastic;

namespace SharedLib.Actions
{
    /// <summary>
    /// Command whose working state lives in static fields, so every instance shares mvm, ivm, the
    /// progress values and the success flags; creating an instance only refreshes the two
    /// view-model references.
    /// </summary>
    public class EingabeActionLoad : ICommand
    {
        /// <summary>
        /// Add and remove are empty, so handlers are never stored; together with CanExecute always
        /// returning true, the command is never disabled through this event.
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
        /// Cleared by getZuglast, getZuglastElast or getQuerlast when a force calculation fails;
        /// Execute resets it to true for each load case that passes Kontrolle.checkLoad and reads
        /// it after the forces are in, to decide whether the anchor-force error is reported.
        /// </summary>
        private static bool ankerkraefteOkay = true;

        /// <summary>
        /// Shared view-model references used by every static helper; ivm is set only in the
        /// constructor, while mvm is also re-read at the start of Execute and of
        /// berechneLayerEckpunkte.
        /// </summary>
        private static MainViewModel mvm;
        private static InputViewModel ivm;

        /// <summary>
        /// Holds the boolean returned by the latest JobHandler.RunService call, so it can be merged
        /// with, or can replace, the success flag in the output payload.
        /// </summary>
        private static bool replyfromServer = default;
        private static double fortschritt = 0;
        private static double maxFortschritt = 0;

        /// <summary>
        /// Percentage and divisor for the progress bar, shared by Execute and the dynamic sub-case
        /// loops, which overwrite both while they run.
        /// </summary>
        private static double progessValue;
        private static double maxProgress;
        /// <summary>
        /// When the main window has no view model yet, mvm and ivm keep whatever an earlier
        /// construction stored.
        /// </summary>
        public EingabeActionLoad()
        {
            if (sharedMainWindow.mainViewModel == null) { return; }
            mvm = sharedMainWindow.mainViewModel;
            ivm = mvm.InputViewModel;

        }

        /// <summary>
        /// Entry point that builds a fresh instance first, so the constructor re-reads the main
        /// view model before the calculation runs.
        /// </summary>
        public static void Execute(object Parameter, bool y)
        {
            var action = new EingabeActionLoad();
            action.Execute(Parameter);
        }

        /// <summary>
        /// Recalculates all load cases, restores the case selected on entry and rebuilds the main
        /// message list and overall status. The parameter is expected to be a CommandParams whose
        /// BatchID is set, because the force calculations read it through BatchId.Value. A calcFlag
        /// of "calcStress" switches the stress-check branch to the elastic calculation.
        /// </summary>
        public void Execute(object parameter)
        {
            mvm = sharedMainWindow.mainViewModel;
            // A null or empty load-case list ends the command before any event is published or any
            // state is changed.
            if (ivm.EinwirkungenListe == null || ivm.EinwirkungenListe.Count() == 0) { return; }

            if (sharedMainWindow.mainViewModel.UserCancel) { return; }

            // Stays empty unless the parameter is a CommandParams; only the exact value
            // "calcStress" changes behaviour below.
            string calcFlag = "";
            if (parameter is CommandParams)
            {
              // The as cast gives null rather than throwing when calcFlag holds something other
              // than a string, and null never equals "calcStress".
              calcFlag = ((CommandParams)parameter).calcFlag as string;
            }
            // Null when the parameter is not a CommandParams; each later BatchId.Value then throws
            // InvalidOperationException.
            int? BatchId = (parameter as CommandParams)?.BatchID;

            // Published before any load case is recalculated, so listeners get the change notice
            // ahead of the new results.
            EventAggregator.Instance.Publish(new EinwirkungenChangedEvent());
            // Built from the selection at entry: its Id restores the selection after the loop, and
            // its StatusLF and StatusBerechnung are pushed onto every load case below.
            var currentLF = new Einwirkungen(ivm.SelectedEinwirkungen);

            for (int j = 0; j < ivm.EinwirkungenListe.Count(); j++)
            {
                // Set again on every iteration because getZuglastDynamic and getQuerlastDynamic
                // replace maxProgress with their own sub-case counts.
                maxProgress = ivm.EinwirkungenListe.Count();
                // Selecting case j here is what points every helper at it, since they all read
                // ivm.SelectedEinwirkungen; j is passed separately where a helper writes back to
                // EinwirkungenListe[j].
                ivm.SelectedEinwirkungen = ivm.EinwirkungenListe[j];
                Console.WriteLine("\tivm.EinwirkungenListe[j] = " + ivm.EinwirkungenListe[j].Id);

                // A fresh result object per load case; several helpers add into it with +=, so
                // totals stay separate between cases.
                ErgebnisViewModel erg = new ErgebnisViewModel
                {
                    LastfallID = ivm.SelectedEinwirkungen.Id
                };

                // Maps the design method to CalcMethTyp: 0 gives "A", 1 gives "Aplus", 2 lets the
                // anchor's Property_Bemessungsverfahren decide (1 gives "B", 2 gives "C", anything
                // else "A"); any other id leaves the ErgebnisViewModel default. Later steps
                // compare these exact strings, for example "B" selects calcEC2_VerfahrenB.
                int locIndex = ivm.SelectedBemessungsverfahren.Id;

                switch (locIndex)
                {
                    case 0:
                        erg.CalcMethTyp = "A";
                        break;
                    case 1:
                        erg.CalcMethTyp = "Aplus";
                        break;
                    case 2:
                        if (mvm.SelectedAnchor.Property_Bemessungsverfahren is 1)
                        {
                            erg.CalcMethTyp = "B";
                        }
                        else if (mvm.SelectedAnchor.Property_Bemessungsverfahren is 2)
                        {
                            erg.CalcMethTyp = "C";
                        }
                        else
                        {
                            erg.CalcMethTyp = "A";
                        }

                        break;
                    default:
                        break;
                }
                // Status values from the entry selection can only raise a case's StatusLF and can
                // only clear StatusBerechnung: with currentLF.StatusLF 2, a case at 1 becomes 2
                // but a case at 3 stays at 3.
                if (currentLF.StatusLF > ivm.SelectedEinwirkungen.StatusLF)
                {
                    ivm.SelectedEinwirkungen.StatusLF = currentLF.StatusLF;
                }
                if (!currentLF.StatusBerechnung)
                {
                    ivm.SelectedEinwirkungen.StatusBerechnung = currentLF.StatusBerechnung;
                }

                // Kontrolle.checkLoad decides whether this case gets a force calculation at all;
                // when it returns false, only the User* display values are zeroed and the
                // otherwise empty erg is still stored on the case.
                if (Kontrolle.checkLoad(ref erg, j))
                {
                    // Reset per case so that a failure in an earlier case does not mark this one.
                    ankerkraefteOkay = true;

                    // Action id 3 is the fatigue case (see its messages below): tension and shear
                    // are computed once per dynamic sub-case and reduced to per-anchor min/max
                    // ranges.
                    if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id is 3)
                    {
                        // If JobHandler has moved on to another batch, the whole command stops
                        // here, so later load cases, the selection restore and the message rebuild
                        // are all left undone.
                        getZuglastDynamic(ref erg, BatchId.Value);
                        if (JobHandler._activeBatchID != BatchId.Value)
                        {
                            Console.WriteLine("Information : EingabeActionLoad - dynamisch - abgebrochener Job");
                            return;
                        }
                        // Shear for fatigue runs only after tension has finished for all
                        // sub-cases.
                        getQuerlastDynamic(ref erg);
                    }
                    else if (ivm.SelectedEinwirkungen.SelectedTypEinwirkung.Id is not 1)
                    {
                        #region automatische Einwirkung

                        // Elastic-plate branch for action ids 0 and 1: the elastic run fills the
                        // main tension fields and the anchor forces on lf 0, then the rigid run on
                        // lf 1 fills only MaxZuglastStat and SummeZuglastStat, because
                        // SelectedEinwirkungAnker is now 2, so both results are kept for the
                        // linearity check.
                        if (ivm.ElastAPChecked && ivm.SelectedEinwirkungen.SelectedEinwirkung.Id < 2)
                        {
                            ivm.EinwirkungenListe[j].SelectedEinwirkungAnker = 2; // EBP->Elastische Bettung der Ankerplatte
                            // Each calculation is skipped once the user has cancelled; the cancel
                            // itself is acted on by the break further down.
                            if (!sharedMainWindow.mainViewModel.UserCancel)
                            {
                                getZuglastElast(ref erg, 0, BatchId.Value);
                            }

                            if (!sharedMainWindow.mainViewModel.UserCancel)
                            {
                                getZuglast(ref erg, 1, BatchId.Value);
                            }
                        }
                        else if (ivm.SpannungsnachweisChecked &&
                                 !(ivm.SelectedEinwirkungen.SelectedEinwirkung.Id is 2))
                        {
                            if (calcFlag == "calcStress") //Im diesem Zweig wird der Spannungsnachweis nach ETAG Anhang C gerechnet, wenn auf der Seite bedanungsmeldun der Button Spannungsnachweis berechnen gedrückt wird.
                            {
                                ivm.EinwirkungenListe[j].SelectedEinwirkungAnker = 1; //EBP->Elastische Bettung der Ankerplatte
                                // With SelectedEinwirkungAnker 1 the elastic run supplies only
                                // MaxStressZug and the stress images; the anchor forces then come
                                // from the rigid run on lf 0 that follows.
                                getZuglastElast(ref erg, 0, BatchId.Value);
                            }
                            else
                            {
                                ivm.EinwirkungenListe[j].SelectedEinwirkungAnker = 0; //Starre Ankerplatte
                            }
                            // Runs in both sub-branches, so in this branch the rigid forces on lf
                            // 0 are the ones carried into the design.
                            getZuglast(ref erg, 0, BatchId.Value);
                        }
                        else
                        {
                            ivm.EinwirkungenListe[j].SelectedEinwirkungAnker = 0; //Starre Ankerplatte
                            getZuglast(ref erg, 0, BatchId.Value);
                        }
                        // Checked once after the tension step; getQuerlast and getResultierende
                        // are not given the batch id.
                        if (JobHandler._activeBatchID != BatchId.Value) 
                        {
                            Console.WriteLine("Information : EingabeActionLoad - automatisch - abgebrochener Job");
                            return; 
                        }
                        // getResultierende must follow getQuerlast, because it combines the lf 0
                        // Nzd with the shear that getQuerlast has just written.
                        getQuerlast(ref erg);
                        getResultierende(ref erg);

                        // Copies the totals and centroids into the User* fields of the load case;
                        // the manual branch skips this copy because getZuglastManuell writes those
                        // fields itself.
                        ivm.SelectedEinwirkungen.UserZuglast = erg.SummeZuglast;
                        ivm.SelectedEinwirkungen.UserDrucklast = erg.SummeDrucklast;
                        ivm.SelectedEinwirkungen.UserZx = erg.SchwerpunktZuglast[0];
                        ivm.SelectedEinwirkungen.UserZy = erg.SchwerpunktZuglast[1];
                        ivm.SelectedEinwirkungen.UserDx = erg.SchwerpunktDrucklast[0];
                        ivm.SelectedEinwirkungen.UserDy = erg.SchwerpunktDrucklast[1];
                        #endregion
                    }
                    else
                    {
                        #region manuelle Eingabe
                        // Manual entry: the per-anchor Nzd come from the user values, and the
                        // rigid run on lf 1 then fills only the Stat fields, because
                        // SelectedTypEinwirkung 1 routes getZuglast's totals there.
                        getZuglastManuell(ref erg, 0);
                        getZuglast(ref erg, 1, BatchId.Value); //ist mit 1 für Momentenberechnung zum Abgleich mit Manueller Eingabe
                        if (JobHandler._activeBatchID != BatchId.Value) 
                        {
                            Console.WriteLine("Information : EingabeActionLoad - manuell - abgebrochener Job");
                            return; 
                        }
                        getQuerlast(ref erg);
                        getResultierende(ref erg);
                        #endregion
                    }

                    // Manual input counts as having tension only when both the user total and the
                    // rigid comparison total are positive, so SummeZuglast 12 with
                    // SummeZuglastStat 0 gives false; other input needs only SummeZuglast above 0.
                    if (ivm.SelectedEinwirkungen.SelectedTypEinwirkung.Id == 1)
                    {
                        if (erg.SummeZuglast > 0 && erg.SummeZuglastStat > 0)
                        {
                            erg.ZugkraefteVorhanden = true;
                        }
                        else
                        {
                            erg.ZugkraefteVorhanden = false;
                        }
                    }
                    else
                    {
                        if (erg.SummeZuglast > 0)
                        {
                            erg.ZugkraefteVorhanden = true;
                        }
                        else
                        {
                            erg.ZugkraefteVorhanden = false;
                        }
                    }

                    // Replaces the QuerkraefteVorhanden value that getQuerlast set, so from here
                    // on shear presence depends only on MaxQuerlast being above 0.
                    if (erg.MaxQuerlast > 0)
                    {
                        erg.QuerkraefteVorhanden = true;
                    }
                    else
                    {
                        erg.QuerkraefteVorhanden = false;
                    }

                    if (erg.ZugkraefteVorhanden)
                    {
                        // The linearity check runs only where a second distribution exists to
                        // compare against: the elastic plate or manual input.
                        if (ivm.SelectedEinwirkungen.SelectedEinwirkungAnker is 2 ||
                            ivm.SelectedEinwirkungen.SelectedTypEinwirkung.Id is 1)
                        {
                            // A non-linear distribution always sets LineareVerteilung to false,
                            // but it blocks the calculation and adds the message only when
                            // mvm.StdAnkergruppe is false.
                            if (Bemessung.checkLinearitaet(ref erg) == false)
                            {

                                if (!mvm.StdAnkergruppe)
                                {
                                    erg.MeldungenListe.Add(new Meldungen(30, "Befestigungen_mit_einer_nicht-linearen_Zuglastverteilung_sind_bei_dieser_Ankeranordnung_nicht_durch_das_angewendete_Nachweisverfahren_abgedeckt."));
                                    ivm.EinwirkungenListe[j].StatusBerechnung = false;
                                }
                                erg.LineareVerteilung = false;
                            }
                        }
                    }

                    // Breaking here skips storing erg for this case and the progress update; after
                    // the loop the selection and message list are still restored, but the overall
                    // status is not recomputed.
                    if (sharedMainWindow.mainViewModel.UserCancel)
                    {
                        break;
                    }

                    // The branches are exclusive and ordered: a failed force calculation wins over
                    // the no-load messages, and only a case with some load and working forces
                    // reaches the checks and the design.
                    if (!ankerkraefteOkay)
                    {
                        erg.MeldungenListe.Add(new Meldungen(30, "Fehler_bei_der_Ermittlung_der_Ankerkraefte.", "Bitte_pruefen_Sie_die_Dimensionen_Zu_schlanke_Ankerplatten_zu_große_Plattenueberstaende_oder_Achsabstaende_koennen_dazu_fuehren_dass_keine_passende_Iteration_gefunden_wird.", "Bitte_wenden_Sie_sich_an_unsere_technische_Abteilung."));

                        // The raw error texts from the calculations are added only when
                        // AppStatics.intern is true; an empty text adds nothing.
                        if (AppStatics.intern == true)
                        {

                            if (erg.FehlerTextZug != "")
                            {
                                erg.MeldungenListe.Add(new Meldungen(30, "Fehler Zugkraftberechnung: ", erg.FehlerTextZug, ""));
                            }
                            if (erg.FehlerTextQuerzug != "")
                            {
                                erg.MeldungenListe.Add(new Meldungen(30, "Fehler Querkraftberechnung: ", erg.FehlerTextQuerzug, ""));
                            }
                        }

                        ivm.EinwirkungenListe[j].StatusBerechnung = false;
                    }
                    else if (!erg.ZugkraefteVorhanden && ivm.SelectedEinwirkungen.SelectedTypEinwirkung.Id == 1)
                    {
                        // Manual input without tension is reported, but StatusBerechnung is left
                        // as it is.
                        erg.MeldungenListe.Add(new Meldungen(20, "Es_wurde_keine_Belastung_eingegeben!",
                            "Im Fall von manueller Eingabe der Kräfte sind auch Kräfte an der Ankerplatte notwendig für die Berechnung der starren Ankerkräfte."));
                    }
                    else if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id is 3 && erg.ZugkraefteVorhanden is false &&
                        erg.QuerkraefteVorhanden is false && erg.SummeDrucklast <= 0)
                    {
                        // For a fatigue case without any fatigue-relevant load, the longer text
                        // asking for a static check is used only when static tension or static
                        // shear is present.
                        if (erg.MaxQuerlastStat > 0 || erg.SummeZuglastStat > 0)
                        {
                            erg.MeldungenListe.Add(new Meldungen(20, "Es_wurden_keine_ermuedungsrelevanten_Einwirkungen_eingegeben.",
                                "Die_Bemessung_enthaelt_Einwirkungen_ohne_ermuedungsrelevanten_Anteil_fuer_die_ein_zusaetzlicher_statischer_quasistatischer_Nachweis_erforderlich_ist."));
                        }
                        else
                        {
                            erg.MeldungenListe.Add(new Meldungen(20, "Es_wurden_keine_ermuedungsrelevanten_Einwirkungen_eingegeben.",
                                ""));
                        }
                        ivm.EinwirkungenListe[j].StatusBerechnung = false;
                    }
                    else if (erg.ZugkraefteVorhanden is false && erg.QuerkraefteVorhanden is false && erg.SummeDrucklast <= 0)
                    {
                        erg.MeldungenListe.Add(new Meldungen(20, "Es_wurde_keine_Belastung_eingegeben!",
                            ""));
                        ivm.EinwirkungenListe[j].StatusBerechnung = false;
                    }
                    else
                    {
                        // Fatigue cases first get the static-load notice; then every case goes
                        // through the standoff and bending checks, which may clear
                        // StatusBerechnung before the design call below.
                        if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id is 3)
                        {
                            checkStatLasten(ref erg, j);
                        }

                        checkAbstandsmontage(ref erg, j);
                        
                        // Reads the flag on EinwirkungenListe[j], where checkAbstandsmontage and
                        // the branches above write it.
                        if (ivm.EinwirkungenListe[j].StatusBerechnung == true)
                        {
                            // Method B takes precedence even for a fatigue case; calcEC2_TR061
                            // covers the remaining fatigue cases and calcEC2 everything else.
                            if (erg.CalcMethTyp == "B")
                            {  // Globaler Sicherheitsfaktor!
                                Bemessung.calcEC2_VerfahrenB(ref erg);
                            }
                            else if (ivm.EinwirkungenListe[j].SelectedEinwirkung.Id is 3)
                            {
                                Bemessung.calcEC2_TR061(ref erg);
                            }
                            else
                            {
                                Bemessung.calcEC2(ref erg);
                            }
                        }
                    }
                }
                else
                {
                    // habe ich eigefügt um in ermittleKraefteDialog nach der Kraertteermittlung wenigstens wenigstens die Bemessungskraefte zu sehen!
                    ivm.SelectedEinwirkungen.UserZuglast = 0;
                    ivm.SelectedEinwirkungen.UserDrucklast = 0;
                    ivm.SelectedEinwirkungen.UserZx = 0;
                    ivm.SelectedEinwirkungen.UserZy = 0;
                    ivm.SelectedEinwirkungen.UserDx = 0;
                    ivm.SelectedEinwirkungen.UserDy = 0;
                }
                if (ivm.EinwirkungenListe[j].Ergebnis == null)
                {
                    ivm.EinwirkungenListe[j].Ergebnis = new ErgebnisViewModel();
                }

                // The result replaces whatever the case held, even when checkLoad failed, so each
                // processed case carries the result of this run.
                ivm.EinwirkungenListe[j].Ergebnis = erg;

                if (!sharedMainWindow.mainViewModel.InputViewModel.HefOptimiertChecked || !sharedMainWindow.mainViewModel.SelectedAnchor.Property_variableAnchorageDepth)
                    // Der unten stehende Block dient der Anzeige der Fortschrittsanzeige. Davon ausgeschlossen ist nur 
                    // HEF optimieren und zgleichzeit im der Kombo Spannungsnachweis auswählen. Dann wird nicht der Wert für progessValue = (j + 1) / maxProgress * 100; gesetzt.
                {
                    // maxProgress is a double, so the int j + 1 is divided in floating point: with
                    // 4 load cases, j = 1 gives 2 / 4 * 100 = 50.
                    progessValue = (j + 1) / maxProgress * 100;
                }
                else if (calcFlag == "calcStress" && ivm.SpannungsnachweisChecked)
                {
                    // Takes the main window's progress value and maximum only at the first load
                    // case.
                    if (j == 0)
                    {
                        fortschritt = sharedMainWindow.mainWindow.getProgessValue();
                        maxFortschritt = sharedMainWindow.mainWindow.getMaxValue();
                    }
                }

                // With HefOptimiertChecked the bar is not set here.
                if (!ivm.HefOptimiertChecked)
                {
                    sharedMainWindow.mainWindow.setProgessbar(progessValue, 4);
                }
            }

            // Restores the selection by Id to the case selected on entry; if no case carries that
            // Id, the last processed case stays selected.
            for (int j = 0; j < ivm.EinwirkungenListe.Count(); j++)
            {
                if (ivm.EinwirkungenListe[j].Id == currentLF.Id)
                {
                    ivm.SelectedEinwirkungen = ivm.EinwirkungenListe[j];
                    break;
                }
            }

            // Rebuilds the main message list from scratch: the entries of MeldungenListeAbt first,
            // then those of the selected case's result.
            sharedMainWindow.mainViewModel.MeldungenListe.Clear();

            for (int i = 0; i < sharedMainWindow.mainViewModel.MeldungenListeAbt.Count; i++)
            {
                sharedMainWindow.mainViewModel.MeldungenListe.Add(sharedMainWindow.mainViewModel.MeldungenListeAbt[i]);
            }

            // After a cancel, the selected case's messages and the overall status are left out, so
            // only the MeldungenListeAbt entries appear.
            if (!sharedMainWindow.mainViewModel.UserCancel)
            {
                if (ivm.SelectedEinwirkungen.Ergebnis != null)
                {
                    for (int i = 0; i < ivm.SelectedEinwirkungen.Ergebnis.MeldungenListe.Count(); i++)
                    {
                        sharedMainWindow.mainViewModel.MeldungenListe.Add(ivm.SelectedEinwirkungen.Ergebnis.MeldungenListe[i]);
                    }
                }


                // Berechnungsstatus des Gesamtpaketes (=höchste vorhandene Bermessungsstufe) übernehmen
                sharedMainWindow.mainViewModel.StatusBerechnung = 0; // Mit 0 initialisieren
                // The overall status is the highest StatusLF over all cases, unless a case has
                // StatusVdsM equal to positive infinity; that sets -1, and the != -1 guard keeps
                // it there. For example StatusLF 1, 3, 2 gives 3, but an infinite StatusVdsM on
                // the second case gives -1. Each case holds an Ergebnis at this point because the
                // loop completed without a break.
                for (int i = 0; i < ivm.EinwirkungenListe.Count(); i++)
                {
                    if (sharedMainWindow.mainViewModel.StatusBerechnung != -1 && ivm.EinwirkungenListe[i].StatusLF > sharedMainWindow.mainViewModel.StatusBerechnung)
                    {
                        sharedMainWindow.mainViewModel.StatusBerechnung = ivm.EinwirkungenListe[i].StatusLF;
                    }

                    if (ivm.EinwirkungenListe[i].Ergebnis.StatusVdsM == double.PositiveInfinity)
                    {
                        sharedMainWindow.mainViewModel.StatusBerechnung = -1;
                    }
                }
            }

            Console.WriteLine("leaving EingabeActionLoad");
        }

        /// <summary>
        /// Adds at most one notice, and only for fatigue: first when the fatigue tension is absent
        /// but static tension exists, otherwise when the fatigue shear is absent but static shear
        /// exists.
        /// </summary>
        private static void checkStatLasten(ref ErgebnisViewModel evm, int lf)
        {
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3 && evm.ZugkraefteVorhanden is false && evm.SummeZuglastStat > 0)
            {
                evm.MeldungenListe.Add(new Meldungen(1, "Die_Bemessung_enthaelt_Einwirkungen_ohne_ermuedungsrelevanten_Anteil_fuer_die_ein_zusaetzlicher_statischer_quasistatischer_Nachweis_erforderlich_ist."));
            }
            else if(ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3 && evm.QuerkraefteVorhanden is false && evm.MaxQuerlastStat > 0)
            {
                evm.MeldungenListe.Add(new Meldungen(1, "Die_Bemessung_enthaelt_Einwirkungen_ohne_ermuedungsrelevanten_Anteil_fuer_die_ein_zusaetzlicher_statischer_quasistatischer_Nachweis_erforderlich_ist."));
            }
        }

        /// <summary>
        /// Decides whether bending of the anchor under shear with a lever arm is calculated,
        /// records the reason when it is not in NoCalcBiegung (1 no standoff installation, 2
        /// Bedingung6223Checked, 3 no shear), and adds messages for setups the design method cannot
        /// cover. The local b collects every blocking finding; at the end it can only clear
        /// EinwirkungenListe[lf].StatusBerechnung, never set it.
        /// </summary>
        private static void checkAbstandsmontage(ref ErgebnisViewModel evm, int lf)
        {
            bool b = true;

            // Equals(0) is an exact comparison, so any non-zero maximum shear, however small,
            // enters the bending logic.
            if (!evm.MaxQuerlast.Equals(0))
            {
                // && binds tighter than ||, so this reads: any standoff installation, or
                // attachment type 1 on a plate other than 30000.
                if (ivm.AbstandsmontageSelectedItem.ID > 0 || ivm.SelectedTypAnbauteil.Id == 1 && ivm.SelectedAnkerPlatte.Id != 30000)
                {
                    //nur DHW, DWW, CHW, DWC, DWC_ECO
                    if (ivm.AbstandsmontageSelectedItem.ID is 1 && ivm.SelectedTypAnbauteil.Id is 0)
                    {
                        //nur Stahl
                        if (ivm.AbstandEText > mvm.SelectedAnchor.Av_MGewinde / 2d) //Bedeutet e ist > als d/2
                        {
                            // Av_MGewinde is an int divided by 2d, so for M12 any grout layer e
                            // above 6 reaches this branch; seismic (id 1) and fatigue (id 3) then
                            // block the case, while other actions still calculate bending.
                            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id is 1)
                            {
                                evm.MeldungenListe.Add(new Meldungen(30, "Unter_seismischer_Beanspruchung_sind_nur_Befestigungen_mit_einer_Moertelausgleichsschicht_mit_einer_Dicke_e_kleiner_d_halbe_durch_das_Bemessungsverfahren_abgedeckt."));
                                evm.BoolCalcBiegung = false;
                                b = false;
                            }
                            else if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id is 3)
                            {
                                evm.MeldungenListe.Add(new Meldungen(30, "Unter_Ermuedungsbeanspruchung_sind_nur_Befestigungen_mit_einer_Moertelausgleichsschicht_mit_einer_Dicke_e_kleiner_d_halbe_durch_das_Bemessungsverfahren_abgedeckt."));
                                evm.BoolCalcBiegung = false;
                                b = false;
                            }
                            else
                            {
                                evm.BoolCalcBiegung = true;
                            }
                        }
                        else if (!ivm.Bedingung6223Checked)
                        {
                            // For e within d/2, bending is calculated unless Bedingung6223Checked
                            // is set; in that case it is left out with NoCalcBiegung 2.
                            evm.BoolCalcBiegung = true;
                        }
                        else
                        {
                            evm.BoolCalcBiegung = false;
                            evm.NoCalcBiegung = 2; // Abaqus FEA Bemessung anbieten
                        }
                    }
                    else
                    {
                        evm.BoolCalcBiegung = true;
                    }
                }
                // entfällt, da in ETAG-001 und EC2 so vorgesehen
                else if (ivm.SelectedAnchorType.AnkerID is 41000 or 42000 or 43000) //HBC Serie
                {
                    //Thru setting allowable in ETAG 001  5.2.2.3 b) Right away
                    if (ivm.SelectedMontageart.Id is 0)
                    {
                        // For these anchor types, bending is switched on only for Montageart 0
                        // with a plate thinner than Av_tfixmin; otherwise BoolCalcBiegung keeps
                        // the value it already had.
                        if (ivm.DimtText < mvm.SelectedAnchor.Av_tfixmin)
                        {
                            //non-linear PP-F
                            evm.BoolCalcBiegung = true;
                        }
                    }
                }
                else
                {
                    evm.BoolCalcBiegung = false;
                    evm.NoCalcBiegung = 1; // Bedeutet Biegung nicht gerechnet und das liegt daran, das man keine Abstandsmontage eingegeben hat.
                }

            }
            else
            {
                evm.BoolCalcBiegung = false;
                evm.NoCalcBiegung = 3; // Bedeutet Biegung nicht gerechnet und das liegt daran, das keine Querkräfte vorhanden sind.
            }


            // The edge checks apply only when bending is on and the method is not "Aplus"; a
            // second concrete edge or any torsion moment Mzd blocks the case outright, with
            // message wording that depends on whether the method is "A".
            if (evm.BoolCalcBiegung && evm.CalcMethTyp != "Aplus")
            {
                // Vorprüfung, ob bereits von Anfher auszuschließen ist.
                if (ivm.AnzahlRaender > 1 || ivm.SelectedEinwirkungen.Mzd != 0) //Mehr als ein Betonrand zeigt ist im Layer-Eckpunkte-Algorythmus nicht abgedeckt. MittAbt und Zentr sehr ähnlich.
                {
                    b = false;
                    if (evm.CalcMethTyp is "A")
                    {
                        //Dübelgruppen, die mehr als einen Betonrand berühren und bei denen die Querlast mit einem Hebelarm einwirkt, sind mit dem angewendeten Bemessungsverfahren ohne den Zusatz „Fachpublikationen“ nicht durch das Bemessungsverfahren abgedeckt."
                        evm.MeldungenListe.Add(new Meldungen(30, "Befestigungen_bei_denen_die_Querlast_mit_einem_Hebelarm_einwirkt", "Die_Bemessung_nach_EN_1992-4_Fachpublikationen_bietet_eine_ingenieursmaeßige_Loesung.", ""));
                    }
                    else
                    {
                        evm.MeldungenListe.Add(new Meldungen(30, "Befestigungen_bei_denen_die_Querlast_mit_einem_Hebelarm_einwirkt_koennen_randnah_nicht_nachgewiesen_werden", "", ""));
                    }
                }
                else if (ivm.AnzahlRaender > 0)
                {
                    // Shear counts as pointing at a checked edge when its own component points
                    // that way or the perpendicular component is non-zero: with Vxd -5 and Vyd 0
                    // only a checked left edge triggers, while any non-zero Vyd triggers a checked
                    // right or left edge.
                    if ((ivm.SelectedEinwirkungen.Vxd > 0 || ivm.SelectedEinwirkungen.Vyd != 0) && ivm.RandRechtsChecked ||
                        (ivm.SelectedEinwirkungen.Vxd < 0 || ivm.SelectedEinwirkungen.Vyd != 0) && ivm.RandLinksChecked ||
                        (ivm.SelectedEinwirkungen.Vyd > 0 || ivm.SelectedEinwirkungen.Vxd != 0) && ivm.RandObenChecked ||
                        (ivm.SelectedEinwirkungen.Vyd < 0 || ivm.SelectedEinwirkungen.Vxd != 0) && ivm.RandUntenChecked)
                    {
                        b = false;
                        if (evm.CalcMethTyp is "A")
                        {
                            //Dübelgruppen, die mehr als einen Betonrand berühren und bei denen die Querlast mit einem Hebelarm einwirkt, sind mit dem angewendeten Bemessungsverfahren ohne den Zusatz „Fachpublikationen“ nicht durch das Bemessungsverfahren abgedeckt."
                            evm.MeldungenListe.Add(new Meldungen(30, "Befestigungen_bei_denen_die_Querlast_mit_einem_Hebelarm_einwirkt", "Die_Bemessung_nach_EN_1992-4_Fachpublikationen_bietet_eine_ingenieursmaeßige_Loesung.", ""));
                        }
                        else
                        {
                            evm.MeldungenListe.Add(new Meldungen(30, "Befestigungen_bei_denen_die_Querlast_mit_einem_Hebelarm_einwirkt_koennen_randnah_nicht_nachgewiesen_werden", "", ""));
                        }
                    }
                }
            }

            // For anchor types 51000 and 52000 under fire (action id 2), any bending calculation
            // blocks the case.
            if (ivm.SelectedAnchorType.AnkerID is 51000 or 52000) //Nur Stahl
            {
                if (evm.BoolCalcBiegung == true && ivm.SelectedEinwirkungen.SelectedEinwirkung.Id is 2)
                {
                    b = false;
                    evm.MeldungenListe.Add(new Meldungen(30, "Der_ausgewaehlte_Duebel_kann_unter_Brandeinwirkung_mit_einer_Moertelausgleichsschicht_nur_mit_einer_Dicke_e_kleinergleich_d/2_bemessen_werden.", "", ""));
                }
            }

            if (!evm.MaxQuerlast.Equals(0))
            {
                // With shear and method id 1 or 3, a user clearance hole larger than the assessed
                // df combined with AlphaText above 1 blocks the case; the message quotes the
                // assessed df.
                if (ivm.SelectedBemessungsverfahren.Id == 1 || ivm.SelectedBemessungsverfahren.Id == 3) //EC2-B or ETAG-001
                {
                    if (ivm.AbstandsmontageSelectedItem.ID > 0 && ivm.DfUserChecked && mvm.InputViewModel.User_dfText > mvm.SelectedAnchor.Av_df &&
                        ivm.AlphaText > 1) //Alpha für deutsche Zeichen entfernt, da es KEIN Alpha ist, sondern AlphaM (= Itaretionsfaktor) Also >1 sind hier deutsche Zeichen
                    {
                        b = false;
                        var df = mvm.SelectedAnchor.Av_df.ToString();
                        evm.MeldungenListe.Add(new Meldungen(30, "Der_gewaehlte_Durchmesser_df_des_Durchgangslochs_im_Anbauteil_entspricht_nicht_den_Vorgaben_in_der_Bewertung.", "Durchgangsloch_laut_Bewertung::" + df, "Eine_Bemessung_ist_nur_bei_einem_Einspanngrad_αM=1_ moeglich."));
                    }
                }
            }

            // Only clears the flag: a case already blocked elsewhere stays blocked even when every
            // check here passes.
            if (!b)
            {
                ivm.EinwirkungenListe[lf].StatusBerechnung = b;
            }
        }

        /// <summary>
        /// For manual input with shear, any checked concrete edge adds a message and clears
        /// StatusBerechnung of case lf.
        /// </summary>
        private static void checkLastEingabe(ref ErgebnisViewModel evm, int lf)
        {
            bool b = true;
            if (ivm.SelectedEinwirkungen.SelectedTypEinwirkung.Id == 1 && evm.QuerkraefteVorhanden == true)
            {
                if (ivm.RandLinksChecked || ivm.RandRechtsChecked || ivm.RandObenChecked || ivm.RandUntenChecked)
                {
                    evm.MeldungenListe.Add(new Meldungen(30,
                        "Bei manuellen Lasten ist noch kein Betonkantenbruch programmiert und kann demzufolge auch noch nicht bemessen werden."));
                    b = false;
                }
            }

            if (!b)
            {
                ivm.EinwirkungenListe[lf].StatusBerechnung = b;
            }
        }

        /// <summary>
        /// Builds per-anchor resultants from the lf force entry, counting negative Nzd as 0: Nzd 3,
        /// Vxd 4, Vyd 0 gives 5, and Nzd -2 with Vxd 4 gives 4. Each resultant is written as Fresd
        /// on the lf 0 entry, added into the group sums, tracked as MaxSchraegzuglast and counted
        /// in AnzahlAnkerMF when above 0.
        /// </summary>
        private static void getResultierende(ref ErgebnisViewModel evm, int lf = 0)
        {
            evm.AnzahlAnkerMF = 0;
            for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count; i++)
            {
                double tempNzdMin = sharedMainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Nzd > 0 ? sharedMainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Nzd : 0;
                double tempVxd = sharedMainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vxd;
                double tempVyd = sharedMainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vyd;

                var fastTempFresd = Math.Sqrt(Math.Pow(tempNzdMin, 2) + Math.Pow(tempVxd, 2) + Math.Pow(tempVyd, 2));
                sharedMainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).Fresd = fastTempFresd;

                // The group sums add to what erg already holds, which relies on erg being fresh
                // for each load case.
                evm.NgEd += tempNzdMin;
                evm.VxgEd += tempVxd;
                evm.VygEd += tempVyd;

                if (fastTempFresd > evm.MaxSchraegzuglast)
                {
                    evm.MaxSchraegzuglast = fastTempFresd;
                }

                if (fastTempFresd > 0)
                {
                    evm.AnzahlAnkerMF++;
                }
            }

            for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
            {

                // FgEd is the resultant of the load case's own Nzd, Vxd and Vyd, not of the anchor
                // forces: 6, 8 and 0 give 10. It is set only when the anchor list is not empty.
                evm.FgEd =
                    Math.Sqrt(Math.Pow(ivm.SelectedEinwirkungen.Nzd, 2) + Math.Pow(ivm.SelectedEinwirkungen.Vxd, 2) +
                              Math.Pow(ivm.SelectedEinwirkungen.Vyd, 2));

            }
        }
        /// <summary>
        /// For fatigue: runs the rigid tension calculation once per Dyna_LF_Zug sub-case with lf
        /// set to its DynaId, keeps each anchor's minimum and maximum Nzd across the sub-cases, and
        /// writes that range to the lf 0 entry. The per-anchor lists are filled on the first
        /// sub-case and indexed by anchor position afterwards, so every sub-case must see the same
        /// anchor list.
        /// </summary>
        private static void getZuglastDynamic(ref ErgebnisViewModel evm, int BatchID = 0)
        {
            List<double> DuebelNzdMin = new List<double>();
            List<double> DuebelNzdMax = new List<double>();

            int counting = 0;

            maxProgress = ivm.SelectedEinwirkungen.Dyna_LF_Zug.Count();

            foreach (Einwirkungen lf in ivm.SelectedEinwirkungen.Dyna_LF_Zug)
            {
                getZuglast(ref evm, lf.DynaId, BatchID);
                for (int j = 0; j < sharedMainWindow.mainViewModel.DuebelListe.Count(); j++)
                {
                    // Iteration für dynamische Einwirkungen können vereinfacht werden. Zugkräfte sind damit ohne Unterscheidung möglich
                    double locNzd = mvm.DuebelListe.ElementAt(j).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf.DynaId).Nzd;
                    // DeltaNEd on a sub-case entry is simply that sub-case's Nzd; the actual range
                    // is written to lf 0 below.
                    sharedMainWindow.mainViewModel.DuebelListe.ElementAt(j).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf.DynaId).DeltaNEd = locNzd;

                    if (counting == 0)
                    {
                        DuebelNzdMin.Add(locNzd);
                        DuebelNzdMax.Add(locNzd);
                    }

                    DuebelNzdMin[j] = Math.Min(DuebelNzdMin[j], locNzd);
                    DuebelNzdMax[j] = Math.Max(DuebelNzdMax[j], locNzd);
                }

                counting++;

                // counting is an int and maxProgress a double, so after 2 of 5 sub-cases the bar
                // reads 40.
                progessValue = counting / maxProgress * 100;
                sharedMainWindow.mainWindow.setProgessbar(progessValue, 4);
            }

            // The load type is "pulsating" when at most one of N, Mx and My has non-zero bounds
            // and that one keeps a single sign (both bounds at least 0 or both at most 0);
            // all-zero bounds also count. NzdMin -10 with NzdMax 20 and zero moments gives
            // "alternating", as does any case with two non-zero components.
            if (ivm.SelectedEinwirkungen.NzdMin.Equals(0) && ivm.SelectedEinwirkungen.NzdMax.Equals(0) &&
                (ivm.SelectedEinwirkungen.MxdMin >= 0 && ivm.SelectedEinwirkungen.MxdMax >= 0) &&
                ivm.SelectedEinwirkungen.MydMin.Equals(0) && ivm.SelectedEinwirkungen.MydMax.Equals(0) ||
                ivm.SelectedEinwirkungen.NzdMin.Equals(0) && ivm.SelectedEinwirkungen.NzdMax.Equals(0) &&
                (ivm.SelectedEinwirkungen.MxdMin <= 0 && ivm.SelectedEinwirkungen.MxdMax <= 0) &&
                ivm.SelectedEinwirkungen.MydMin.Equals(0) && ivm.SelectedEinwirkungen.MydMax.Equals(0) ||
                (ivm.SelectedEinwirkungen.NzdMin <= 0 && ivm.SelectedEinwirkungen.NzdMax <= 0) &&
                ivm.SelectedEinwirkungen.MxdMin.Equals(0) && ivm.SelectedEinwirkungen.MxdMax.Equals(0) &&
                ivm.SelectedEinwirkungen.MydMin.Equals(0) && ivm.SelectedEinwirkungen.MydMax.Equals(0) ||
                (ivm.SelectedEinwirkungen.NzdMin >= 0 && ivm.SelectedEinwirkungen.NzdMax >= 0) &&
                ivm.SelectedEinwirkungen.MxdMin.Equals(0) && ivm.SelectedEinwirkungen.MxdMax.Equals(0) &&
                ivm.SelectedEinwirkungen.MydMin.Equals(0) && ivm.SelectedEinwirkungen.MydMax.Equals(0) ||
                ivm.SelectedEinwirkungen.NzdMin.Equals(0) && ivm.SelectedEinwirkungen.NzdMax.Equals(0) &&
                ivm.SelectedEinwirkungen.MxdMin.Equals(0) && ivm.SelectedEinwirkungen.MxdMax.Equals(0) &&
                (ivm.SelectedEinwirkungen.MydMin >= 0 && ivm.SelectedEinwirkungen.MydMax >= 0) ||
                ivm.SelectedEinwirkungen.NzdMin.Equals(0) && ivm.SelectedEinwirkungen.NzdMax.Equals(0) &&
                ivm.SelectedEinwirkungen.MxdMin.Equals(0) && ivm.SelectedEinwirkungen.MxdMax.Equals(0) &&
                ivm.SelectedEinwirkungen.MydMin <= 0 && ivm.SelectedEinwirkungen.MydMax <= 0)
            {
                ivm.SelectedEinwirkungen.LoadTypeN = "pulsating";
            }
            else
            {
                ivm.SelectedEinwirkungen.LoadTypeN = "alternating";
            }

            for (int i = 0; i < mvm.DuebelListe.Count(); i++)
            {
                // At lf 0, Nzd holds the maximum, NzdMin and NElod the minimum, and DeltaNEd the
                // range: min 2 and max 7 give DeltaNEd 5, adding 5 to SummeZuglast and 7 to
                // SummeZuglastStat.
                sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).NzdMin = DuebelNzdMin[i];
                sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).Nzd = DuebelNzdMax[i];
                sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).NElod = DuebelNzdMin[i];
                sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).DeltaNEd = DuebelNzdMax[i] - DuebelNzdMin[i];

                evm.SummeZuglast += sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).DeltaNEd;
                evm.SummeZuglastStat += DuebelNzdMax[i];
            }
        }

        /// <summary>
        /// Prepares the same inputs as getZuglast but passes them directly to a Zug.Tension object,
        /// retries GetTension up to ten times on exceptions, and reads the results from that
        /// object's fields. Here localX and localY are the raw extents of the bounding box, not
        /// divided into grid cells.
        /// </summary>
        private static void getZuglast_Orig(ref ErgebnisViewModel evm, int lf = 0) //die Kraftberechnung
        {
            // damit die starren Ankerkräfte berechnet werden. Diese werden unter in der Bemessungsdlg angezeigt.
            // sind wichtig, um die bemessungrelevante Anteil der dynamischen Kräfte zu berechnen.
            double startX = 0;
            double startY = 0;

            List<Point2D> layerKoordinaten = berechneLayerEckpunkte("starr"); //Z-Koordinaten werden noch nicht vom Layeralgorythmus berechnet. Die sind aber nicht nötig wegen Erweiterung der Planflächen bis zum Betonrand

            double minX = 0;
            double maxX = 0;
            double minY = 0;
            double maxY = 0;

            int numberPoints;
            numberPoints = layerKoordinaten.Count();

            Point[] LayerEckpunkte = new Point[numberPoints];

            for (int j = 0; j < numberPoints; j++)
            {
                LayerEckpunkte[j] = new Point(layerKoordinaten[j].X, -1.0 * layerKoordinaten[j].Y); //(+X nach rechts, +Z nach hinten) // Y-Achse vorzeichenrichtig, damit Plattenkoordinaten übereinsteimmen, jedoch entgegengesetzte Drehreihenfolge
                minX = Math.Min(minX, layerKoordinaten[j].X);
                maxX = Math.Max(maxX, layerKoordinaten[j].X);
                minY = Math.Min(minY, layerKoordinaten[j].Y);
                maxY = Math.Max(maxY, layerKoordinaten[j].Y);
            }

            // nur zu Test ausgegeben - nicht zu verwenden!!!!
            int localX = (int)(maxX - minX);
            int localY = (int)(maxY - minY);


            Point[] duebelPunkte = new Point[sharedMainWindow.mainViewModel.DuebelListe.Count]; //auch die Dübelpunkte gegenüber der Berechnungsreihenfolge einfach spiegeln
            for (int j = 0; j < sharedMainWindow.mainViewModel.DuebelListe.Count; j++)
            {
                duebelPunkte[j] = new Point(sharedMainWindow.mainViewModel.DuebelListe.ElementAt(j).MyPosition.X, -1 * sharedMainWindow.mainViewModel.DuebelListe.ElementAt(j).MyPosition.Z);
            }
            int duebelGewinde1 = mvm.SelectedAnchor.Av_MGewinde;
            double duebelNzd1 = ivm.SelectedEinwirkungen.Nzd;
            double duebelMx1 = ivm.SelectedEinwirkungen.MxdSP; //fängt immer bei 0 Grad an mit Druckachse zu zählen
            double duebelMy1 = ivm.SelectedEinwirkungen.MydSP; //Mit Durckachse an der x-Achse deswegen wird getestest ob sie im der Achsenkreuzung ist.

            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id is 3)
            {
                foreach (Einwirkungen lasterwin in ivm.SelectedEinwirkungen.Dyna_LF_Zug)
                {
                    if (lasterwin.DynaId == lf)
                    {
                        duebelNzd1 = lasterwin.Nzd;
                        duebelMx1 = lasterwin.MxdSP;
                        duebelMy1 = lasterwin.MydSP;
                        break;
                    }
                }
            }

            var verschiebung = new Point(mvm.VerschiebungDlx, mvm.VerschiebungDly); //Die Mittelpunkte der Platte wird nicht mehr im Nullpunkt gesetzt. Stattdessen wird die ganze Platte verschoben solange, bis die Zugkräft an den Dübeln passen.

            double maxbetonDruckzone = 0;

            if (ivm.AbstandsmontageSelectedItem.ID is 1) //Verguss“
            {
                if (sharedMainWindow.mainViewModel.MoertelFestigkeit < 20.0) //C(32,5/40);44;768; „Vergussmörtel nach EN206“; 27;000 
                {
                    maxbetonDruckzone = 27000;
                }
                else if (sharedMainWindow.mainViewModel.MoertelFestigkeit < 25.0) //C(40/50);50;768; „Vergussmörtel nach EN206“; 30;000 
                {
                    maxbetonDruckzone = 30000;
                }
                else if (sharedMainWindow.mainViewModel.MoertelFestigkeit < 30.0) //C(45/55);55;657;	„Vergussmörtel nach EN206“; 31;000  
                {
                    maxbetonDruckzone = 31000;
                }
                else if (sharedMainWindow.mainViewModel.MoertelFestigkeit < 35.0) //C(50/60);60;185;	„Vergussmörtel nach EN206“; 33;000  
                {
                    maxbetonDruckzone = 33000;
                }
                else if (sharedMainWindow.mainViewModel.MoertelFestigkeit < 40.0) //C(55/67);66;803;	„Vergussmörtel nach EN206“; 34;000  
                {
                    maxbetonDruckzone = 34000;
                }
                else if (sharedMainWindow.mainViewModel.MoertelFestigkeit < 45.0) //C(60/75);72;951;	„Vergussmörtel nach EN206“; 35;000  
                {
                    maxbetonDruckzone = 35000;
                }
                else if (sharedMainWindow.mainViewModel.MoertelFestigkeit < 50.0) //C(70/85);83;259;	„Vergussmörtel nach EN206“; 36;000  
                {
                    maxbetonDruckzone = 36000;
                }
                else
                {
                    maxbetonDruckzone = 37000; // Ist > als 80/95.
                }
            }

            // Same concrete modulus and grout cap as in getZuglast.
            var localFck = ivm.Fck + 8;

            double betonE = Math.Round((22 * Math.Pow(localFck / 10, (0.3)))) * 1000;

            double localmaxbetonDruckzone;
            if (maxbetonDruckzone > 0)
            {
                localmaxbetonDruckzone = Math.Min(betonE, maxbetonDruckzone); ////Die Begrenzung der Betondruckzone muss noch ergänzt werden
            }
            else
            {
                localmaxbetonDruckzone = betonE;
            }

            double eModulStahl = 210000;
            int abstandsmontage;
            switch (ivm.AbstandsmontageSelectedItem.ID)
            {
                case 1:
                    {
                        //Verguss (Beton, Vergussmörtel)
                        abstandsmontage = 3;
                        break;
                    }
                case 2:
                    {
                        //Nachträglicher Abstand
                        abstandsmontage = 1;
                        break;
                    }
                case 3:
                case 4:
                    {
                        //Abstand vor Ort eingestellt oder Vorgefertigt, nicht in Guss enthalten
                        abstandsmontage = 2;
                        break;
                    }
                default:
                    {
                        abstandsmontage = 0; // Einmontieren, bündig oder vergossen
                        break;
                    }
            }

            var localPassword = 62836915; //Mit call_code_meter richtige Passwort abfragen.

            int localDuebelTyp;
            if (sharedMainWindow.mainViewModel.SelectedAnchor.Type_Rebar)
            {
                localDuebelTyp = 2;
            }
            else if (sharedMainWindow.mainViewModel.SelectedAnchor.Type_Screw)
            {
                localDuebelTyp = 3;
            }
            else
            {
                localDuebelTyp = 1;
            }

            var localTextAusgabe = false;
            if (AppStatics.dll_druck)
            {
                localTextAusgabe = true;
            }

            var localDuebeldurchmesser = 0.0;

            if (localDuebelTyp == 3) { localDuebeldurchmesser = sharedMainWindow.mainViewModel.SelectedAnchor.Av_d0; }


            // Zero loads return before any Tension object is built; fatigue sub-cases get zero
            // entries appended, as in getZuglast.
            if ((NearlyEqual(duebelNzd1, 0) && NearlyEqual(duebelMx1, 0) && NearlyEqual(duebelMy1, 0)))
            {
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id is 3)
                {
                    for (int i = 0; i < mvm.DuebelListe.Count(); i++)
                    {
                        var einwirkungTemp = new EinwirkungDuebel(lf, 0, 0, 0, 0, 0);
                        foreach (var lfTemp in mvm.DuebelListe[i].Lf_einwirkungenDuebel)
                        {
                            if (lfTemp.Id == ivm.SelectedEinwirkungen.Id)
                            {
                                lfTemp.Lastfall.Add(einwirkungTemp);
                            }
                        }
                    }
                    return;
                }
                else
                {
                    for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
                    {
                        sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Nzd = 0;
                    }

                    evm.MaxZuglast = 0;
                    evm.SummeZuglast = 0;
                    evm.SummeDrucklast = 0;
                    evm.DistanzZugDruckpunkt = 0;

                    return;
                }
            }

            var tension = new Zug.Tension();

            #region Eingabeparameter für die blackBox

            if (numberPoints == 0)
            {
                // Without layer points, GetParameter_1 is used with start coordinates and a point
                // count; otherwise the corner array goes to GetParameter_2.
                tension.GetParameter_1(1068, startX, startY, numberPoints, duebelPunkte, duebelGewinde1, duebelNzd1, duebelMx1, duebelMy1, verschiebung, localmaxbetonDruckzone, eModulStahl, abstandsmontage, localPassword, localTextAusgabe, localDuebelTyp, localDuebeldurchmesser, localX, localY);
            }
            else
            {
                tension.GetParameter_2(LayerEckpunkte, duebelPunkte, duebelGewinde1, duebelNzd1, duebelMx1, duebelMy1, verschiebung, localmaxbetonDruckzone, eModulStahl, abstandsmontage, localPassword, localTextAusgabe, localDuebelTyp, localDuebeldurchmesser, localX, localY); // wird an neuer Zugkraftberechnung angepasst.
            }
            #endregion //Die blackBox
            bool serverWorksFine = false;
            int serverTry = 0;

            // Only an exception triggers another attempt; after ten failures serverTry reaches 10
            // and the result below is treated as failed.
            while (serverWorksFine != true && serverTry < 10) //Wegen verpätete Kommunikation
            {
                try
                {
                    tension.GetTension();
                    serverWorksFine = true;
                }
                catch (Exception)
                {
                    serverTry++;
                }
            }

            if (!tension.a1 || serverTry == 10)
            {
                ankerkraefteOkay = false;
                evm.FehlerTextZug = tension.a2;
                return;
            }

            // Fatigue sub-cases get a new EinwirkungDuebel for lf appended to every matching
            // per-case list of each anchor; other actions overwrite Nzd on the lf entry.
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id is 3)
            {
                for (int i = 0; i < mvm.DuebelListe.Count(); i++)
                {
                    var einwirkungTemp = new EinwirkungDuebel(lf, Math.Round(tension.a7[i], 4), 0, 0, 0, 0);
                    foreach (var lfTemp in mvm.DuebelListe[i].Lf_einwirkungenDuebel)
                    {

                        if (lfTemp.Id == ivm.SelectedEinwirkungen.Id)
                        {
                            lfTemp.Lastfall.Add(einwirkungTemp);
                        }
                    }
                }
                return;
            }
            else
            {
                for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
                {
                    sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Nzd = Math.Round(tension.a7[i], 4);
                }
                if (ivm.SelectedEinwirkungen.SelectedEinwirkungAnker is 2 || ivm.SelectedEinwirkungen.SelectedTypEinwirkung.Id is 1)
                {
                    // Same split between Stat and main fields as in getZuglast.
                    evm.MaxZuglastStat = Math.Max(0, Math.Round(tension.a8, 4));
                    evm.SummeZuglastStat = Math.Round(tension.a9, 3);
                }
                else
                {
                    evm.MaxZuglast = Math.Max(0, Math.Round(tension.a8, 4));
                    evm.SummeZuglast = Math.Round(tension.a9, 3);
                    evm.SchwerpunktZuglast[0] = tension.a10[0];
                    evm.SchwerpunktZuglast[1] = tension.a10[1];
                    evm.SummeDrucklast = Math.Round(tension.a14, 3);
                    evm.SchwerpunktDrucklast[0] = tension.a15[0];
                    evm.SchwerpunktDrucklast[1] = tension.a15[1];
                    evm.DistanzZugDruckpunkt = Math.Sqrt(Math.Pow(evm.SchwerpunktZuglast[0] - evm.SchwerpunktDrucklast[0], 2) + Math.Pow(evm.SchwerpunktZuglast[1] - evm.SchwerpunktDrucklast[1], 2));
                    evm.ZugkraftSchwerpunktvorhanden = tension.a5;
                    evm.DruckkraftSchwerpunktvorhanden = tension.a6;
                    evm.Betondehnung_max = tension.a11;
                    evm.Druckspannung_max = tension.a12;
                    evm.Druckspannung_max_Koord_x[0] = tension.a13[0];
                    evm.Druckspannung_max_Koord_x[1] = tension.a13[1];
                    evm.NullinieA = tension.a3;
                    evm.NullinieB = tension.a4;
                }
            }
        }
        /// <summary>
        /// Rigid-plate tension: builds the clipped plate outline, anchor positions, loads, concrete
        /// modulus and installation codes, saves them as a payload, runs the RUN|TENSION job for
        /// BatchID and reads the output payload back. Results go onto the anchors' lf entries and,
        /// depending on the case, into erg's main or Stat fields. Fatigue sub-cases append a new
        /// per-anchor entry instead of overwriting one.
        /// </summary>
        private static void getZuglast(ref ErgebnisViewModel evm, int lf = 0, int BatchID = 0) //die Kraftberechnung
        {
            // damit die starren Ankerkräfte berechnet werden. Diese werden unter in der Bemessungsdlg angezeigt.
            // sind wichtig, um die bemessungrelevante Anteil der dynamischen Kräfte zu berechnen.
            double startX = 0;
            double startY = 0;

            // The "starr" type sorts the outline by descending angle, the reverse of the elastic
            // order.
            List<Point2D> layerKoordinaten = berechneLayerEckpunkte("starr"); //Z-Koordinaten werden noch nicht vom Layeralgorythmus berechnet. Die sind aber nicht nötig wegen Erweiterung der Planflächen bis zum Betonrand

            double minX = 0;
            double maxX = 0;
            double minY = 0;
            double maxY = 0;

            int numberPoints;
            numberPoints = layerKoordinaten.Count();

            Point[] LayerEckpunkte = new Point[numberPoints];

            // The bounding box starts at 0 on every side, so it always contains the origin: corner
            // x values from 50 to 200 give minX 0 and maxX 200. The box uses the Y values before
            // mirroring.
            for (int j = 0; j < numberPoints; j++)
            {
                LayerEckpunkte[j] = new Point(layerKoordinaten[j].X, -1.0 * layerKoordinaten[j].Y); //(+X nach rechts, +Z nach hinten) // Y-Achse vorzeichenrichtig, damit Plattenkoordinaten übereinsteimmen, jedoch entgegengesetzte Drehreihenfolge
                minX = Math.Min(minX, layerKoordinaten[j].X);
                maxX = Math.Max(maxX, layerKoordinaten[j].X);
                minY = Math.Min(minY, layerKoordinaten[j].Y);
                maxY = Math.Max(maxY, layerKoordinaten[j].Y);
            }

            // The grid step is the thread size divided by 9, so the counts are cells per side: M12
            // gives 12 / 9 ≈ 1.333, and a box 300 wide gives (int)(300 / 1.333) = 225. The 9.0
            // keeps the division in double although Av_MGewinde is an int.
            double teilung = sharedMainWindow.mainViewModel.SelectedAnchor.Av_MGewinde / 9.0;
            int localX = (int)((maxX - minX) / teilung);
            int localY = (int)((maxY - minY) / teilung);


            Point[] duebelPunkte = new Point[sharedMainWindow.mainViewModel.DuebelListe.Count]; //auch die Dübelpunkte gegenüber der Berechnungsreihenfolge einfach spiegeln
            for (int j = 0; j < sharedMainWindow.mainViewModel.DuebelListe.Count; j++)
            {
                // Anchor Z is negated like the plate Y values, so anchors and outline share one
                // mirrored frame; the per-anchor output is later read back by this same index
                // order.
                duebelPunkte[j] = new Point(sharedMainWindow.mainViewModel.DuebelListe.ElementAt(j).MyPosition.X, -1 * sharedMainWindow.mainViewModel.DuebelListe.ElementAt(j).MyPosition.Z);
            }
            int duebelGewinde1 = mvm.SelectedAnchor.Av_MGewinde;
            double duebelNzd1 = ivm.SelectedEinwirkungen.Nzd;
            double duebelMx1 = ivm.SelectedEinwirkungen.MxdSP; //fängt immer bei 0 Grad an mit Druckachse zu zählen
            double duebelMy1 = ivm.SelectedEinwirkungen.MydSP; //Mit Durckachse an der x-Achse deswegen wird getestest ob sie im der Achsenkreuzung ist.

            // For fatigue, the loads of the Dyna_LF_Zug entry whose DynaId equals lf replace the
            // case loads; with no match, the case's own Nzd, MxdSP and MydSP stay.
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id is 3)
            {
                foreach (Einwirkungen lasterwin in ivm.SelectedEinwirkungen.Dyna_LF_Zug)
                {
                    if (lasterwin.DynaId == lf)
                    {
                        duebelNzd1 = lasterwin.Nzd;
                        duebelMx1 = lasterwin.MxdSP;
                        duebelMy1 = lasterwin.MydSP;
                        break;
                    }
                }
            }

            var verschiebung = new Point(mvm.VerschiebungDlx, mvm.VerschiebungDly); //Die Mittelpunkte der Platte wird nicht mehr im Nullpunkt gesetzt. Stattdessen wird die ganze Platte verschoben solange, bis die Zugkräft an den Dübeln passen.

            double maxbetonDruckzone = 0;

            // Only grout installation (id 1) sets a cap from MoertelFestigkeit, taken at the first
            // threshold the strength falls under: 27 is not under 20 or 25 but is under 30, giving
            // 31000; 50 and above gives 37000.
            if (ivm.AbstandsmontageSelectedItem.ID is 1) //Verguss“
            {
                if (sharedMainWindow.mainViewModel.MoertelFestigkeit < 20.0) //C(32,5/40);44;768; „Vergussmörtel nach EN206“; 27;000 
                {
                    maxbetonDruckzone = 27000;
                }
                else if (sharedMainWindow.mainViewModel.MoertelFestigkeit < 25.0) //C(40/50);50;768; „Vergussmörtel nach EN206“; 30;000 
                {
                    maxbetonDruckzone = 30000;
                }
                else if (sharedMainWindow.mainViewModel.MoertelFestigkeit < 30.0) //C(45/55);55;657;	„Vergussmörtel nach EN206“; 31;000  
                {
                    maxbetonDruckzone = 31000;
                }
                else if (sharedMainWindow.mainViewModel.MoertelFestigkeit < 35.0) //C(50/60);60;185;	„Vergussmörtel nach EN206“; 33;000  
                {
                    maxbetonDruckzone = 33000;
                }
                else if (sharedMainWindow.mainViewModel.MoertelFestigkeit < 40.0) //C(55/67);66;803;	„Vergussmörtel nach EN206“; 34;000  
                {
                    maxbetonDruckzone = 34000;
                }
                else if (sharedMainWindow.mainViewModel.MoertelFestigkeit < 45.0) //C(60/75);72;951;	„Vergussmörtel nach EN206“; 35;000  
                {
                    maxbetonDruckzone = 35000;
                }
                else if (sharedMainWindow.mainViewModel.MoertelFestigkeit < 50.0) //C(70/85);83;259;	„Vergussmörtel nach EN206“; 36;000  
                {
                    maxbetonDruckzone = 36000;
                }
                else
                {
                    maxbetonDruckzone = 37000; // Ist > als 80/95.
                }
            }

            // Adds 8 to Fck for the mean strength and applies Ecm = 22·(fcm/10)^0.3, rounded to a
            // whole number before scaling by 1000: Fck 25 gives fcm 33, 22·3.3^0.3 ≈ 31.48,
            // rounded to 31, so 31000.
            var localFck = ivm.Fck + 8;

            double betonE = Math.Round((22 * Math.Pow(localFck / 10, (0.3)))) * 1000;

            double localmaxbetonDruckzone;
            // With grout, the smaller of the concrete modulus and the grout cap is sent: a grout
            // strength of 15 caps 31000 at 27000.
            if (maxbetonDruckzone > 0)
            {
                localmaxbetonDruckzone = Math.Min(betonE, maxbetonDruckzone); ////Die Begrenzung der Betondruckzone muss noch ergänzt werden
            }
            else
            {
                localmaxbetonDruckzone = betonE;
            }

            double eModulStahl = 210000;
            int abstandsmontage;
            // Installation code sent to the service: grout id 1 becomes 3, id 2 becomes 1, ids 3
            // and 4 become 2, anything else 0.
            switch (ivm.AbstandsmontageSelectedItem.ID)
            {
                case 1:
                    {
                        //Verguss (Beton, Vergussmörtel)
                        abstandsmontage = 3;
                        break;
                    }
                case 2:
                    {
                        //Nachträglicher Abstand
                        abstandsmontage = 1;
                        break;
                    }
                case 3:
                case 4:
                    {
                        //Abstand vor Ort eingestellt oder Vorgefertigt, nicht in Guss enthalten
                        abstandsmontage = 2;
                        break;
                    }
                default:
                    {
                        abstandsmontage = 0; // Einmontieren, bündig oderr vergossen
                        break;
                    }
            }

            var localPassword = 62836915; //Mit call_code_meter richtige Passwort abfragen.

            // Anchor type code: rebar 2, screw 3, otherwise 1; rebar is tested first, so an anchor
            // flagged as both is sent as 2. Only screws send a drill diameter (Av_d0); all others
            // send 0.
            int localDuebelTyp;
            if (sharedMainWindow.mainViewModel.SelectedAnchor.Type_Rebar)
            {
                localDuebelTyp = 2;
            }
            else if (sharedMainWindow.mainViewModel.SelectedAnchor.Type_Screw)
            {
                localDuebelTyp = 3;
            }
            else
            {
                localDuebelTyp = 1;
            }

            var localTextAusgabe = false;
            if (AppStatics.dll_druck)
            {
                localTextAusgabe = true;
            }
            var localDuebeldurchmesser = 0.0;

            if (localDuebelTyp == 3) { localDuebeldurchmesser = sharedMainWindow.mainViewModel.SelectedAnchor.Av_d0; }

            // All three loads at zero skip the job: fatigue sub-cases get a zero entry appended
            // per anchor, other cases set Nzd 0 on lf and zero erg's tension totals, leaving the
            // Stat fields as they are.
            if ((NearlyEqual(duebelNzd1, 0) && NearlyEqual(duebelMx1, 0) && NearlyEqual(duebelMy1, 0)))
            {
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id is 3)
                {
                    for (int i = 0; i < mvm.DuebelListe.Count(); i++)
                    {
                        var einwirkungTemp = new EinwirkungDuebel(lf, 0, 0, 0, 0, 0);
                        foreach (var lfTemp in mvm.DuebelListe[i].Lf_einwirkungenDuebel)
                        {
                            if (lfTemp.Id == ivm.SelectedEinwirkungen.Id)
                            {
                                lfTemp.Lastfall.Add(einwirkungTemp);
                            }
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
                    {
                        sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Nzd = 0;
                    }

                    evm.MaxZuglast = 0;
                    evm.SummeZuglast = 0;
                    evm.SummeDrucklast = 0;
                    evm.DistanzZugDruckpunkt = 0;
                }
            }
            else
            {
                #region Eingabeparameter für die blackBox

                // Fills the payload with the inputs prepared above; corner and anchor points are
                // copied to serialisable points in the same order.
                int PlateFormId = 1068;
                SimpleSerialPoint[] EckpointsArray = FromPoints2SerialArray(LayerEckpunkte);
                SimpleSerialPoint[] BoltsArray = FromPoints2SerialArray(duebelPunkte);

                var Data = new TensionEingabeDataClass();
                Data.PlateFormId = PlateFormId;
                Data.Eckpoints = EckpointsArray;
                Data.DuebelPositionen = BoltsArray;
                Data.dll_Gewinde = duebelGewinde1;
                Data.dll_Nzd = duebelNzd1;
                Data.dll_Mxd = duebelMx1;
                Data.dll_Myd = duebelMy1;
                // LastPosition carries the plate offset VerschiebungDlx/VerschiebungDly from the
                // main view model.
                Data.LastPosition = new SimpleSerialPoint(verschiebung.X, verschiebung.Y);
                Data.dll_EModul = localmaxbetonDruckzone;
                Data.dll_EModulStahl = eModulStahl;
                Data.dll_Abstandsmontage = abstandsmontage;
                Data.dll_passwort = localPassword;
                Data.dll_textAusgabe = localTextAusgabe;
                Data.dll_duebelTyp = localDuebelTyp;
                Data.dll_bohrDurchmesser = localDuebeldurchmesser;
                Data.dll_xDis = localX;
                Data.dll_yDis = localY;
                Data.dll_x = startX;
                Data.dll_y = startY;
                // dll_Seiten is the number of clipped outline points, 0 when the plate has no
                // corners.
                Data.dll_Seiten = numberPoints;

                int serverTried = 0;

                // The job receives only the command string and BatchID, so the input payload must
                // be saved before RunService and the output payload loaded only after it.
                SharedLib.Backend.Run_GetZugLast.SaveEingangPayload(Data);
                
                // The bar is indeterminate while the job runs; afterwards it shows the percentage
                // text under HefOptimiertChecked, or is set to 100 otherwise.
                sharedMainWindow.mainWindow.pgb.IsIndeterminate = true;
                sharedMainWindow.mainViewModel.PbgText = Application.Current.FindResource("Iteration_laeuft").ToString();
                replyfromServer = JobHandler.RunService("RUN|TENSION", BatchID); //Zugkräfte an der Decke an DLL übergeben.
                sharedMainWindow.mainWindow.pgb.IsIndeterminate = false;
                if (sharedMainWindow.mainViewModel.InputViewModel.HefOptimiertChecked) { sharedMainWindow.mainViewModel.PbgText = $"{sharedMainWindow.mainWindow.pgb.Value:0} %"; }
                else { sharedMainWindow.mainWindow.setProgessbar(100, 4); }
                // A superseded batch returns before the output payload is read, so erg and the
                // anchors keep whatever they held.
                if(JobHandler._activeBatchID != BatchID){ return; }
                #endregion //Die blackBox

                #region Auswertung Ergebnisparameter
                // The output payload is read even when RunService returned false; its values are
                // used only if the merged success flag holds.
                SharedLib.Backend.TensionAusgabeDataClass Ergebnis = SharedLib.Backend.Run_GetZugLast.LoadAusgangPayload();
                // Success needs both the service call and the calculation the payload reports.
                Ergebnis.Erfolg = replyfromServer && Ergebnis.Erfolg;
                // Zugkräft an der Decke erhalten um sie im Programm weiter zu verwenden. Die schädigenden Kräfte müssen an die Dübel ausgegeben werden und die Mittelpunkte der Platte vergrößert werden.
                if (!Ergebnis.Erfolg || serverTried == 10)
                {
                    ankerkraefteOkay = false;
                    evm.FehlerTextZug = Ergebnis.FehlerText;
                }
                else
                {
                    if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id is 3)
                    {
                        for (int i = 0; i < mvm.DuebelListe.Count(); i++)
                        {
                            var einwirkungTemp = new EinwirkungDuebel(lf, Math.Round(Ergebnis.AnkerZugkraft[i], 4), 0, 0, 0, 0);
                            foreach (var lfTemp in mvm.DuebelListe[i].Lf_einwirkungenDuebel)
                            {


                                if (lfTemp.Id == ivm.SelectedEinwirkungen.Id)
                                {
                                    lfTemp.Lastfall.Add(einwirkungTemp);
                                }
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
                        {
                            sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Nzd = Math.Round(Ergebnis.AnkerZugkraft[i], 4);
                        }
                        Console.WriteLine("\tivm.SelectedEinwirkungen.Id = " + ivm.SelectedEinwirkungen.Id);
                        // Elastic-plate (anchor mode 2) and manual cases already have their main
                        // tension fields from the elastic or manual calculation, so the rigid
                        // result fills only the Stat fields; all other cases take the full rigid
                        // result, including centroids, stresses and neutral-axis values.
                        if (ivm.SelectedEinwirkungen.SelectedEinwirkungAnker is 2 || ivm.SelectedEinwirkungen.SelectedTypEinwirkung.Id is 1)
                        {
                            evm.MaxZuglastStat = Math.Max(0, Math.Round(Ergebnis.MaxZuglast, 4));
                            evm.SummeZuglastStat = Math.Round(Ergebnis.SummeZuglast, 3);
                        }
                        else
                        {
                            evm.MaxZuglast = Math.Max(0, Math.Round(Ergebnis.MaxZuglast, 4));
                            evm.SummeZuglast = Math.Round(Ergebnis.SummeZuglast, 3);
                            evm.SchwerpunktZuglast[0] = Ergebnis.SchwerpunktZuglast[0];
                            evm.SchwerpunktZuglast[1] = Ergebnis.SchwerpunktZuglast[1];
                            evm.SummeDrucklast = Math.Round(Ergebnis.SummeDrucklast, 3);
                            evm.SchwerpunktDrucklast[0] = Ergebnis.SchwerpunktDrucklast[0];
                            evm.SchwerpunktDrucklast[1] = Ergebnis.SchwerpunktDrucklast[1];
                            // Lever arm between the tension and compression centroids: (100, 0)
                            // and (-50, 0) give 150.
                            evm.DistanzZugDruckpunkt = Math.Sqrt(Math.Pow(evm.SchwerpunktZuglast[0] - evm.SchwerpunktDrucklast[0], 2) + Math.Pow(evm.SchwerpunktZuglast[1] - evm.SchwerpunktDrucklast[1], 2));
                            evm.ZugkraftSchwerpunktvorhanden = Ergebnis.ZugkraftSchwerpunktvorhanden;
                            evm.DruckkraftSchwerpunktvorhanden = Ergebnis.DruckkraftSchwerpunktvorhanden;
                            evm.Betondehnung_max = Ergebnis.Betondehnung_max;
                            evm.Druckspannung_max = Ergebnis.Druckspannung_max;
                            evm.Druckspannung_max_Koord_x[0] = Ergebnis.Druckspannung_max_Koord[0];
                            evm.Druckspannung_max_Koord_x[1] = Ergebnis.Druckspannung_max_Koord[1];
                            evm.NullinieA = Ergebnis.NullinieA;
                            evm.NullinieB = Ergebnis.NullinieB;
                        }
                    }
                }
                #endregion //Auswertung Ergebnisparameter
            }
            Console.WriteLine("leaving getzuglast");
        }

        /// <summary>
        /// Elastic-plate tension: collects plate shape, thickness and steel modulus, the clipped
        /// outline in "elast" order, anchor positions and axial stiffness, the Bettungsziffer, the
        /// attached profile's geometry and angle, and the loads, saves them as a payload and runs
        /// the RUN|ELASTIC job. A successful run always supplies stresses and images, and anchor
        /// forces and resultants only when SelectedEinwirkungAnker is 2. Execute reaches it only
        /// for non-fatigue cases, so it has no sub-case handling.
        /// </summary>
        private static void getZuglastElast(ref ErgebnisViewModel evm, int lf = 0, int BatchID = 0) //die Kraftberechnung
        {
            int locAnkerAPFormat;
            double locApDicke = 0;
            double locStrEModul = 0;
            double dim_t = ivm.DimtText;
            double epStahlEModul = ivm.SelectedAPStahlsorte.EModul;

            // Steel grade id 10 takes the user's modulus instead of the grade's own.
            if (ivm.SelectedAPStahlsorte.Id == 10)
            {
                epStahlEModul = ivm.UserEModul;
            }

            // Plate format code by plate id; the X and Y fields get DimxText and DimyText only for
            // the formats that use them (20000 sends only DimxText), and format 1768 (ids 40000 to
            // 43000 and 90000) relies on the polygon corners alone.
            switch (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id)
            {
                case 10000:
                    locAnkerAPFormat = 1368;
                    locApDicke = ivm.DimxText;
                    locStrEModul = ivm.DimyText;
                    break;
                case 20000:
                    locAnkerAPFormat = 1168;
                    locApDicke = ivm.DimxText;
                    break;
                case 40000:
                case 41000:
                case 42000:
                case 43000:
                    locAnkerAPFormat = 1768;
                    break;
                case 50000:
                    locAnkerAPFormat = 1468;
                    locApDicke = ivm.DimxText;
                    locStrEModul = ivm.DimyText;
                    break;
                case 60000:
                    locAnkerAPFormat = 1668;
                    locApDicke = ivm.DimxText;
                    locStrEModul = ivm.DimyText;
                    break;
                case 90000:
                    locAnkerAPFormat = 1768;
                    break;
                default:
                    locAnkerAPFormat = 1368;
                    locApDicke = ivm.DimxText;
                    locStrEModul = ivm.DimyText;
                    break;
            }


            #region Eingabeparameter für die blackBox



            // zuvor muss geprüft werden, ob die Ausspitzungen/Ausschnitte gefüllt sind
            List<Point2D> layerKoordinaten = berechneLayerEckpunkte("elast"); //Z-Koordinaten werden noch nicht vom Layeralgorythmus berechnet. Die sind aber nicht nötig wegen Erweiterung der Planflächen bis zum Betonrand

            int numberPoints = layerKoordinaten.Count();
            int numberOfSides = numberPoints;

            Point[] LayerEckpunkte = new Point[numberPoints];

            for (int j = 0; j < numberPoints; j++)
            {
                LayerEckpunkte[j] = new Point(layerKoordinaten[j].X, -1.0 * layerKoordinaten[j].Y); //(+X nach rechts, +Z nach hinten) // Y-Achse vorzeichenrichtig, damit Plattenkoordinaten übereinsteimmen, jedoch entgegengesetzte Drehreihenfolge

            }

            Point[] duebelPunkte = new Point[sharedMainWindow.mainViewModel.DuebelListe.Count]; //auch die Dübelpunkte gegenüber der Berechnungsreihenfolge einfach spiegeln
            for (int j = 0; j < sharedMainWindow.mainViewModel.DuebelListe.Count; j++)
            {
                duebelPunkte[j] = new Point(sharedMainWindow.mainViewModel.DuebelListe.ElementAt(j).MyPosition.X, -1 * sharedMainWindow.mainViewModel.DuebelListe.ElementAt(j).MyPosition.Z);
            }
            int locMGewinde = sharedMainWindow.mainViewModel.SelectedAnchor.Av_MGewinde;
            bool tempAbstmont = false;
            double tempAbstand = 0;
            if (sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID == 1)
            {
                tempAbstand = sharedMainWindow.mainViewModel.InputViewModel.AbstandEText;
            }
            double eModulStahl = 210000;
            double locphi = sharedMainWindow.mainViewModel.SelectedAnchor.Av_Fi;
            if (sharedMainWindow.mainViewModel.InputViewModel.PhiUserChecked)
            {
                locphi = sharedMainWindow.mainViewModel.InputViewModel.User_phi;
            }
            // Anchor axial stiffness Es·As / (hef/phi + t + e), with e counted only for grout
            // installation: As 84, hef 100, phi 2 and t 20 give 210000·84/70 = 252000, stored as
            // Steifigkeit_ka 252. A user phi replaces Av_Fi when PhiUserChecked is set.
            double locInitialStiffness = eModulStahl * sharedMainWindow.mainViewModel.SelectedAnchor.Av_As / (sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef / locphi + dim_t + tempAbstand);
            sharedMainWindow.mainViewModel.Steifigkeit_ka = locInitialStiffness / 1000;

            double betonDruckM = 15;
            double locFck = ivm.Fckcube;
            if (ivm.AbstandsmontageSelectedItem.ID is 1)
            {
                locFck = sharedMainWindow.mainViewModel.MoertelFestigkeit;
            }
            // The Bettungsziffer is 15 times the cube strength, or 15 times the grout strength
            // with grout: 30 gives 450.
            double betonDruck = betonDruckM * locFck;

            double locPlProfilBreite = ivm.SelectedProfildimension.Breite;
            double locPlProfilHoehe = ivm.SelectedProfildimension.Hoehe;
            double locPlProfilStegdicke = ivm.SelectedProfildimension.Stegdicke;
            double locPlProfilFlanschdicke = ivm.SelectedProfildimension.Flanschdicke;
            double locArbethSteife = 0;
            // Turns the user profile angle into the opposite rotation in the range 0 to 359: 90
            // gives 270, and -90 gives 90 because C# % keeps the sign. T-profiles add a half turn:
            // 90 gives 90, 0 gives 180.
            double locPlattenwinkel = (360 - (ivm.WinkelProfilUser % 360)) % 360;
            if (ivm.SelectedProfilreihe.Id is 10000) //T-Profil
            {
                locPlattenwinkel = (180 - (ivm.WinkelProfilUser % 360) + 360) % 360;
            }
            if (ivm.ProfilUserChecked is true)
            {
                locPlProfilHoehe = ivm.UserProfilhoehe;
                locPlProfilBreite = ivm.UserProfilbreite;
                locPlProfilStegdicke = ivm.UserProfilStegdicke;
                locPlProfilFlanschdicke = ivm.UserProfilFlanschdicke;
            }
            // With ProfilConsiderChecked the stiffening length is 0.4 times the larger profile
            // dimension, so 200 by 100 gives 80; otherwise 0 is sent.
            if (sharedMainWindow.mainViewModel.InputViewModel.ProfilConsiderChecked) //60000
            {
                var wch = Math.Max(locPlProfilHoehe, locPlProfilBreite);
                locArbethSteife = 0.4 * wch;
            }

            string locPlProfilFormat;
            // Profile series ids strictly between 1000 and 9000 are I-sections; 1000 sends an
            // empty format and unknown ids fall back to "I".
            if ((ivm.SelectedProfilreihe.Id > 1000 && ivm.SelectedProfilreihe.Id < 9000)) //Alle I-Profile
            {
                locPlProfilFormat = "I";
            }
            else
            {
                switch (ivm.SelectedProfilreihe.Id)
                {
                    case 1000:
                        locPlProfilFormat = "";
                        break;
                    case 9000:
                        locPlProfilFormat = "U";
                        break;
                    case 10000:
                        locPlProfilFormat = "T";
                        break;
                    case 11000:
                        locPlProfilFormat = "Z";
                        break;
                    case 12000:
                    case 12100:
                        locPlProfilFormat = "L";
                        break;
                    case 13000:
                        locPlProfilFormat = "X";
                        break;
                    case 14000:
                        locPlProfilFormat = "Rund";
                        break;
                    case 15000:
                    case 16000:
                        locPlProfilFormat = "Rechteck";
                        break;
                    case 17000:
                        locPlProfilFormat = "II";
                        break;
                    case 18000:
                        locPlProfilFormat = "Rohr";
                        break;
                    case 19000:
                    case 20000:
                        locPlProfilFormat = "Rechteckhohl";
                        break;
                    default:
                        locPlProfilFormat = "I";
                        break;
                }
            }

            // Uses Mxd and Myd, not the MxdSP and MydSP values the rigid calculation takes, and
            // places the load at the user eccentricity.
            var locNzd = ivm.SelectedEinwirkungen.Nzd;
            var locMxd = ivm.SelectedEinwirkungen.Mxd;
            var locMyd = ivm.SelectedEinwirkungen.Myd;
            Point locProfilPosition = new Point(ivm.ExzentricXText, ivm.ExzentricYText);

            // Zero loads skip the job and zero the lf tension and erg's totals, as in getZuglast.
            if (NearlyEqual(locNzd, 0) && NearlyEqual(locMxd, 0) && NearlyEqual(locMyd, 0))
            {
                for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
                {
                    sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Nzd = 0;
                }

                evm.MaxZuglast = 0;
                evm.SummeZuglast = 0;
                evm.SummeDrucklast = 0;
                evm.DistanzZugDruckpunkt = 0;

                return;
            }
            #endregion //Die blackBox

            try
            {
                // Rendering is switched to software for the job and set back to default once the
                // output has been loaded.
                RenderOptions.ProcessRenderMode = RenderMode.SoftwareOnly;

                SharedLib.Backend.EbpFromPayload.SaveEingangPayload(
                 new SharedLib.Backend.EbpEingabeDataClass()
                 {
                     AnkerplattenForm = locAnkerAPFormat,
                     Plattendicke = dim_t,
                     EModulAP = epStahlEModul,
                     PlateIsPolygon = locAnkerAPFormat == 1768, //is 1768, using polygon points to evalauation
                     X = locApDicke,
                     Y = locStrEModul,
                     Seiten = numberOfSides,
                     PlattenEckpunkte = FromPoints2SerialArray(LayerEckpunkte),
                     DuebelPositionen = FromPoints2SerialArray(duebelPunkte),
                     Gewinde = locMGewinde,
                     AbstandsmontageJN = tempAbstmont,
                     Cg = locInitialStiffness,
                     Bettungsziffer = betonDruck,
                     ProfilForm = locPlProfilFormat,
                     ProfilBreite = locPlProfilBreite,
                     ProfilHoehe = locPlProfilHoehe,
                     ProfilFlanschdicke = locPlProfilFlanschdicke,
                     ProfilStegdicke = locPlProfilStegdicke,
                     ProfilLaenge = locArbethSteife,
                     LastPosition = new SimpleSerialPoint(locProfilPosition.X, locProfilPosition.Y),
                     ProfilWinkel = locPlattenwinkel,

                     Nzd = locNzd,
                     Mxd = locMxd,
                     Myd = locMyd
                 });

                sharedMainWindow.mainWindow.pgb.IsIndeterminate = true;
                sharedMainWindow.mainViewModel.PbgText = Application.Current.FindResource("Iteration_laeuft").ToString();
                replyfromServer = JobHandler.RunService("RUN|ELASTIC", BatchID);
                sharedMainWindow.mainWindow.pgb.IsIndeterminate = false;
                // After the elastic job the bar always shows the percentage text, whatever
                // HefOptimiertChecked says.
                sharedMainWindow.mainViewModel.PbgText = $"{sharedMainWindow.mainWindow.pgb.Value:0} %";

                if (JobHandler._activeBatchID != BatchID)
                {
                    return;
                }
            }
            catch (Exception e)
            {
                // Any exception from saving the payload or running the job ends up as
                // replyfromServer false, so the output below is still read but treated as failed.
                Console.WriteLine(e.Message);
                replyfromServer = false;
            }

            SharedLib.Backend.EbpAusgabeDataClass Ergebnis = SharedLib.Backend.EbpFromPayload.LoadAusgangPayload();
            // The payload's own success flag is replaced by the job reply, so RunService alone
            // decides success here.
            Ergebnis.FEA_Erfolg = replyfromServer;

            RenderOptions.ProcessRenderMode = RenderMode.Default;

            if (!Ergebnis.FEA_Erfolg)
            {
                ankerkraefteOkay = false;
                evm.FehlerTextZug = "Zugkräfte können nicht berechnet werden";
                return;
            }
            else
            {
                evm.MaxStressZug = Ergebnis.MaxStress;
                // The images are loaded from the file paths reported in the output payload.
                evm.PlateStressImage = SharedLib.Backend.EbpFromPayload.LoadImageSource(Ergebnis.PlateStressImagePath);
                evm.ConcreteStressImage = SharedLib.Backend.EbpFromPayload.LoadImageSource(Ergebnis.ConcreteStressImagePath);

                // Only anchor mode 2 takes forces from the elastic run; mode 1 keeps just
                // MaxStressZug and the images, and its forces come from the rigid run that
                // follows. MaxZuglast is only raised from erg's current value, never lowered.
                if (ivm.SelectedEinwirkungen.SelectedEinwirkungAnker is 2)
                {
                    for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
                    {
                        sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Nzd = Math.Round(Ergebnis.AnkerZugkraft[i], 4);
                        evm.MaxZuglast = Math.Max(evm.MaxZuglast, Math.Round(Ergebnis.AnkerZugkraft[i], 4));
                    }
                    Console.WriteLine("\tivm.SelectedEinwirkungen.Id = " + ivm.SelectedEinwirkungen.Id);
                    // The resultant vectors carry the centroid in X and Y and the force total in
                    // Z.
                    evm.SchwerpunktZuglast[0] = Ergebnis.ResultierendZugkraft.X;
                    evm.SchwerpunktZuglast[1] = Ergebnis.ResultierendZugkraft.Y;
                    evm.SummeZuglast = Math.Round(Ergebnis.ResultierendZugkraft.Z, 3);
                    evm.SummeDrucklast = Math.Round(Ergebnis.ResultierendDruckkraft.Z, 3);
                    evm.SchwerpunktDrucklast[0] = Ergebnis.ResultierendDruckkraft.X;
                    evm.SchwerpunktDrucklast[1] = Ergebnis.ResultierendDruckkraft.Y;
                    evm.DistanzZugDruckpunkt = Math.Sqrt(Math.Pow(evm.SchwerpunktZuglast[0] - evm.SchwerpunktDrucklast[0], 2) + Math.Pow(evm.SchwerpunktZuglast[1] - evm.SchwerpunktDrucklast[1], 2));
                    evm.ProfilDeformation = Ergebnis.ProfilDeformation;
                    evm.MaxPlattenVerschiebung = new Point3D(Ergebnis.MaxPlatteVerschiebungImBeton.X, Ergebnis.MaxPlatteVerschiebungImBeton.Y, Ergebnis.MaxPlatteVerschiebungImBeton.Z);
                    evm.Druckspannung_max = Ergebnis.MaxBetondruckspannung;
                    evm.Druckspannung_mittel = Ergebnis.MittelBetondruckspannung;
                }
            }
        }

        /// <summary>
        /// Copies X and Y of each point one to one, keeping the order; null gives an empty array.
        /// </summary>
        private static SimpleSerialPoint[] FromPoints2SerialArray(Point[] pts)
        {
            if (pts is null) { return Array.Empty<SimpleSerialPoint>(); }
            SimpleSerialPoint[] ers = new SimpleSerialPoint[pts.Length];
            for (int i = 0; i < pts.Length; i++)
            {
                ers[i] = new SimpleSerialPoint(pts[i].X, pts[i].Y);
            }
            return ers;
        }

        /// <summary>
        /// Runs the elastic plate calculation in-process on a DrLiElastic.ElasticBasePlate, feeding
        /// it in the order plate data, anchor data, concrete Bettungsziffer, then profile and
        /// loads, before Get_FEA_BoltForce. Success and results are read from the object's
        /// properties afterwards.
        /// </summary>
        private static void getZuglastElast_Orig(ref ErgebnisViewModel evm, int lf = 0) //die Kraftberechnung
        {
            int duebelGewinde1 = 1;
            string passwort = "PASSWORD_PLACEHOLDER";
            string typ = "SELRANEX";

            int locAnkerAPFormat;
            double locApDicke = 0;
            double locStrEModul = 0;
            double dim_t = ivm.DimtText;
            double epStahlEModul = ivm.SelectedAPStahlsorte.EModul;

            if (ivm.SelectedAPStahlsorte.Id == 10)
            {
                epStahlEModul = ivm.UserEModul;
            }

            DrLiElastic.ElasticBasePlate ep = new DrLiElastic.ElasticBasePlate(duebelGewinde1, typ, passwort);

            switch (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id)
            {
                case 10000:
                    locAnkerAPFormat = 1368;
                    locApDicke = ivm.DimxText;
                    locStrEModul = ivm.DimyText;
                    break;
                case 20000:
                    locAnkerAPFormat = 1168;
                    locApDicke = ivm.DimxText;
                    break;
                case 40000:
                case 41000:
                case 42000:
                case 43000:
                    locAnkerAPFormat = 1768;
                    break;
                case 50000:
                    locAnkerAPFormat = 1468;
                    locApDicke = ivm.DimxText;
                    locStrEModul = ivm.DimyText;
                    break;
                case 60000:
                    locAnkerAPFormat = 1668;
                    locApDicke = ivm.DimxText;
                    locStrEModul = ivm.DimyText;
                    break;
                case 90000:
                    locAnkerAPFormat = 1768;
                    break;
                default:
                    locAnkerAPFormat = 1368;
                    locApDicke = ivm.DimxText;
                    locStrEModul = ivm.DimyText;
                    break;
            }

            // zuvor muss geprüft werden, ob die Ausspitzungen/Ausschnitte gefüllt sind
            List<Point2D> layerKoordinaten = berechneLayerEckpunkte("elast"); //Z-Koordinaten werden noch nicht vom Layeralgorythmus berechnet. Die sind aber nicht nötig wegen Erweiterung der Planflächen bis zum Betonrand

            int numberPoints = layerKoordinaten.Count();
            int numberOfSides = numberPoints;

            Point[] LayerEckpunkte = new Point[numberPoints];

            for (int j = 0; j < numberPoints; j++)
            {
                LayerEckpunkte[j] = new Point(layerKoordinaten[j].X, -1.0 * layerKoordinaten[j].Y); //(+X nach rechts, +Z nach hinten) // Y-Achse vorzeichenrichtig, damit Plattenkoordinaten übereinsteimmen, jedoch entgegengesetzte Drehreihenfolge

            }

            if (locAnkerAPFormat == 1768) //wird vom Ebpslv nicht abgedeckt daher Sonderfall hier.
            {
                // Polygon plates pass the corner array; other plates pass format 1 with the X and
                // Y dimensions, the side count, the thickness and the modulus.
                ep.InputAnkerplatteDaten(locAnkerAPFormat, LayerEckpunkte, dim_t, epStahlEModul);
            }
            else
            {
                ep.InputAnkerplatteDaten(1, locApDicke, locStrEModul, numberOfSides, dim_t, epStahlEModul);
            }

            Point[] duebelPunkte = new Point[sharedMainWindow.mainViewModel.DuebelListe.Count]; //auch die Dübelpunkte gegenüber der Berechnungsreihenfolge einfach spiegeln
            for (int j = 0; j < sharedMainWindow.mainViewModel.DuebelListe.Count; j++)
            {
                duebelPunkte[j] = new Point(sharedMainWindow.mainViewModel.DuebelListe.ElementAt(j).MyPosition.X, -1 * sharedMainWindow.mainViewModel.DuebelListe.ElementAt(j).MyPosition.Z);
            }
            int locMGewinde = sharedMainWindow.mainViewModel.SelectedAnchor.Av_MGewinde;
            bool tempAbstmont = false;
            double tempAbstand = 0;
            if (sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID == 1)
            {
                tempAbstand = sharedMainWindow.mainViewModel.InputViewModel.AbstandEText;
            }
            double eModulStahl = 210000;
            double locphi = sharedMainWindow.mainViewModel.SelectedAnchor.Av_Fi;
            if (sharedMainWindow.mainViewModel.InputViewModel.PhiUserChecked)
            {
                locphi = sharedMainWindow.mainViewModel.InputViewModel.User_phi;
            }
            double locInitialStiffness = eModulStahl * sharedMainWindow.mainViewModel.SelectedAnchor.Av_As / (sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef / locphi + dim_t + tempAbstand);
            sharedMainWindow.mainViewModel.Steifigkeit_ka = locInitialStiffness / 1000;

            // Anchors are given positions, thread size, the standoff flag tempAbstmont (false
            // here) and the axial stiffness computed above.
            ep.InputAnkerDaten(duebelPunkte, locMGewinde, tempAbstmont, locInitialStiffness);

            double betonDruckM = 15;
            double locFck = ivm.Fckcube;
            if (ivm.AbstandsmontageSelectedItem.ID is 1)
            {
                locFck = sharedMainWindow.mainViewModel.MoertelFestigkeit;
            }
            double betonDruck = betonDruckM * locFck;



            ep.InputBetonDaten(betonDruck);

            double locPlProfilBreite = ivm.SelectedProfildimension.Breite;
            double locPlProfilHoehe = ivm.SelectedProfildimension.Hoehe;
            double locPlProfilStegdicke = ivm.SelectedProfildimension.Stegdicke;
            double locPlProfilFlanschdicke = ivm.SelectedProfildimension.Flanschdicke;
            double locArbethSteife = 0;
            double locPlattenwinkel = (360 - (ivm.WinkelProfilUser % 360)) % 360;
            if (ivm.SelectedProfilreihe.Id is 10000) //T-Profil
            {
                locPlattenwinkel = (180 - (ivm.WinkelProfilUser % 360) + 360) % 360;
            }
            if (ivm.ProfilUserChecked is true)
            {
                locPlProfilHoehe = ivm.UserProfilhoehe;
                locPlProfilBreite = ivm.UserProfilbreite;
                locPlProfilStegdicke = ivm.UserProfilStegdicke;
                locPlProfilFlanschdicke = ivm.UserProfilFlanschdicke;
            }
            if (sharedMainWindow.mainViewModel.InputViewModel.ProfilConsiderChecked) //60000
            {
                var wch = Math.Max(locPlProfilHoehe, locPlProfilBreite);
                locArbethSteife = 0.4 * wch;
            }

            string locPlProfilFormat;
            if ((ivm.SelectedProfilreihe.Id > 1000 && ivm.SelectedProfilreihe.Id < 9000)) //Alle I-Profile
            {
                locPlProfilFormat = "I";
            }
            else
            {
                switch (ivm.SelectedProfilreihe.Id)
                {
                    case 1000:
                        locPlProfilFormat = "";
                        break;
                    case 9000:
                        locPlProfilFormat = "U";
                        break;
                    case 10000:
                        locPlProfilFormat = "T";
                        break;
                    case 11000:
                        locPlProfilFormat = "Z";
                        break;
                    case 12000:
                    case 12100:
                        locPlProfilFormat = "L";
                        break;
                    case 13000:
                        locPlProfilFormat = "X";
                        break;
                    case 14000:
                        locPlProfilFormat = "Rund";
                        break;
                    case 15000:
                    case 16000:
                        locPlProfilFormat = "Rechteck";
                        break;
                    case 17000:
                        locPlProfilFormat = "II";
                        break;
                    case 18000:
                        locPlProfilFormat = "Rohr";
                        break;
                    case 19000:
                    case 20000:
                        locPlProfilFormat = "Rechteckhohl";
                        break;
                    default:
                        locPlProfilFormat = "I";
                        break;
                }
            }

            var locNzd = ivm.SelectedEinwirkungen.Nzd;
            var locMxd = ivm.SelectedEinwirkungen.Mxd;
            var locMyd = ivm.SelectedEinwirkungen.Myd;
            Point locProfilPosition = new Point(ivm.ExzentricXText, ivm.ExzentricYText);

            // Profile and loads are set before the zero-load check, so the object is fully
            // configured even when that check returns.
            ep.InputProfil_NzMxMy(locPlProfilFormat, locPlProfilBreite, locPlProfilHoehe, locPlProfilFlanschdicke, locPlProfilStegdicke, locArbethSteife, locProfilPosition, locPlattenwinkel, locNzd, locMxd, locMyd);

            if (NearlyEqual(locNzd, 0) && NearlyEqual(locMxd, 0) && NearlyEqual(locMyd, 0))
            {
                for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
                {
                    sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Nzd = 0;
                }

                evm.MaxZuglast = 0;
                evm.SummeZuglast = 0;
                evm.SummeDrucklast = 0;
                evm.DistanzZugDruckpunkt = 0;

                return;
            }

            try
            {
                RenderOptions.ProcessRenderMode = RenderMode.SoftwareOnly;
                ep.Get_FEA_BoltForce();

                RenderOptions.ProcessRenderMode = RenderMode.Default;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }


            if (!ep.FEA_Erfolg)
            {
                ankerkraefteOkay = false;
                evm.FehlerTextZug = "Zugkräfte können nicht berechnet werden";
                return;
            }
            else
            {
                evm.MaxStressZug = ep.MaxStress;
                evm.PlateStressImage = ep.PlateStressImageSource;
                evm.ConcreteStressImage = ep.ConcreteStressImageSource;

                if (ivm.SelectedEinwirkungen.SelectedEinwirkungAnker is 2)
                {
                    for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
                    {
                        sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Nzd = Math.Round(ep.AnkerZugkraft[i], 4);
                        evm.MaxZuglast = Math.Max(evm.MaxZuglast, Math.Round(ep.AnkerZugkraft[i], 4));
                    }

                    evm.SchwerpunktZuglast[0] = ep.ResultierendZugkraft.X;
                    evm.SchwerpunktZuglast[1] = ep.ResultierendZugkraft.Y;
                    evm.SummeZuglast = Math.Round(ep.ResultierendZugkraft.Z, 3);
                    evm.SummeDrucklast = Math.Round(ep.ResultierendDruckkraft.Z, 3);
                    evm.SchwerpunktDrucklast[0] = ep.ResultierendDruckkraft.X;
                    evm.SchwerpunktDrucklast[1] = ep.ResultierendDruckkraft.Y;
                    evm.DistanzZugDruckpunkt = Math.Sqrt(Math.Pow(evm.SchwerpunktZuglast[0] - evm.SchwerpunktDrucklast[0], 2) + Math.Pow(evm.SchwerpunktZuglast[1] - evm.SchwerpunktDrucklast[1], 2));
                    evm.ProfilDeformation = ep.ProfilDeformation;
                    evm.MaxPlattenVerschiebung = ep.MaxPlatteVerschiebungImBeton;
                    evm.Druckspannung_max = ep.MaxBetondruckspannung;
                    evm.Druckspannung_mittel = ep.MittelBetondruckspannung;
                }
            }
        }

        /// <summary>
        /// Starts Get_FEA_BoltForce on the thread pool and returns to the caller at once; a
        /// background task waits for whichever finishes first, the FEA or a two-minute delay, and
        /// awaits the FEA only when it finishes first. The caller gets no task to wait on, so any
        /// results are on EBP.
        /// </summary>
        private static void RunGet_FEA_BoltForceAsync(ElasticBasePlate EBP)
        {
            var _isRunning = false;
            if (_isRunning) return;

            _isRunning = true;

            Task.Run(async () =>
            {
                // Run the actual FEA in the background (thread-pool thread)
                var task = Task.Run(() => EBP.Get_FEA_BoltForce());

                // Add a 2-minute timeout
                var timeout = Task.Delay(TimeSpan.FromMinutes(2));

                // Whichever finishes first
                var completed = await Task.WhenAny(task, timeout);

                if (completed == timeout)
                {
                    return;
                }

                // If it finished before the timeout, await the result
                await task;
                _isRunning = false;
            });
        }

        /// <summary>
        /// Takes each anchor's user-entered Nzd from SelectedEinwirkungDuebel, copies it to the lf
        /// 0 entry, and derives the maximum, the sum of positive values and the tension centroid.
        /// Compression is set to 0 at the origin, so the lever arm becomes the centroid's distance
        /// from the origin.
        /// </summary>
        private static void getZuglastManuell(ref ErgebnisViewModel evm, int lf)
        {
            evm.MaxZuglast = 0;
            evm.SummeZuglast = 0;
            evm.SummeDrucklast = 0;


            double radiusX = 0;
            double radiusY = 0;
            for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count; i++)
            {
                double locNzd = sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).SelectedEinwirkungDuebel.Nzd;
                sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).Nzd = locNzd;
                // The maximum starts at 0, so all-negative input leaves MaxZuglast at 0.
                if (locNzd > evm.MaxZuglast)
                {
                    evm.MaxZuglast = locNzd;
                }

                if (locNzd > 0)
                {
                    evm.SummeZuglast += locNzd;
                }
                // The moment sums include negative forces but are divided by the positive sum
                // only: anchors at x -100 with 10 and at x 100 with 30 give (-1000 + 3000) / 40 =
                // 50. Y uses negated Z like the other calculations.
                radiusX += locNzd * sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).MyPosition.X;
                radiusY += locNzd * (sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).MyPosition.Z * -1);
            }

            // With no positive force, the centroid keeps the values erg already had.
            if (evm.SummeZuglast > 0)
            {
                evm.SchwerpunktZuglast[0] = radiusX / evm.SummeZuglast;
                evm.SchwerpunktZuglast[1] = radiusY / evm.SummeZuglast;
            }

            ivm.SelectedEinwirkungen.UserZuglast = evm.SummeZuglast;
            ivm.SelectedEinwirkungen.UserZx = evm.SchwerpunktZuglast[0];
            ivm.SelectedEinwirkungen.UserZy = evm.SchwerpunktZuglast[1];
            ivm.SelectedEinwirkungen.UserDrucklast = 0;
            ivm.SelectedEinwirkungen.UserDx = 0;
            ivm.SelectedEinwirkungen.UserDy = 0;

            evm.SummeDrucklast = ivm.SelectedEinwirkungen.UserDrucklast;
            evm.SchwerpunktDrucklast[0] = ivm.SelectedEinwirkungen.UserDx;
            evm.SchwerpunktDrucklast[1] = ivm.SelectedEinwirkungen.UserDy;
            evm.DistanzZugDruckpunkt = Math.Sqrt(Math.Pow(evm.SchwerpunktZuglast[0] - evm.SchwerpunktDrucklast[0], 2) + Math.Pow(evm.SchwerpunktZuglast[1] - evm.SchwerpunktDrucklast[1], 2));
        }

        /// <summary>
        /// For fatigue shear: runs getQuerlast per Dyna_LF_Querzug sub-case, keeps each anchor's
        /// min and max Vxd and Vyd, and from them derives the lower load VElod and the range
        /// DeltaVEd on the lf 0 entry, plus MaxQuerlast as the largest range and MaxQuerlastStat as
        /// the largest peak.
        /// </summary>
        private static void getQuerlastDynamic(ref ErgebnisViewModel evm)
        {
            int counting = 0;

            List<double> DuebelVxdMin = new List<double>();
            List<double> DuebelVxdMax = new List<double>();

            List<double> DuebelVydMin = new List<double>();
            List<double> DuebelVydMax = new List<double>();

            maxProgress = ivm.SelectedEinwirkungen.Dyna_LF_Querzug.Count();

            foreach (var lf in ivm.SelectedEinwirkungen.Dyna_LF_Querzug)
            {
                getQuerlast(ref evm, lf.DynaId);

                for (int j = 0; j < sharedMainWindow.mainViewModel.DuebelListe.Count(); j++)
                {
                    var locVxd = mvm.DuebelListe.ElementAt(j).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf.DynaId).Vxd;
                    var locVyd = mvm.DuebelListe.ElementAt(j).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf.DynaId).Vyd;

                    // Each sub-case entry's DeltaVEd is that sub-case's shear magnitude, so 3 and
                    // 4 give 5.
                    var globalVEdTemp = Math.Sqrt(Math.Pow(locVxd, 2) + Math.Pow(locVyd, 2));

                    sharedMainWindow.mainViewModel.DuebelListe.ElementAt(j).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf.DynaId).DeltaVEd = globalVEdTemp;

                    if (counting == 0)
                    {
                        DuebelVxdMin.Add(locVxd);
                        DuebelVxdMax.Add(locVxd);

                        DuebelVydMin.Add(locVyd);
                        DuebelVydMax.Add(locVyd);
                    }

                    DuebelVxdMin[j] = Math.Min(DuebelVxdMin[j], locVxd);
                    DuebelVxdMax[j] = Math.Max(DuebelVxdMax[j], locVxd);

                    DuebelVydMin[j] = Math.Min(DuebelVydMin[j], locVyd);
                    DuebelVydMax[j] = Math.Max(DuebelVydMax[j], locVyd);
                }

                counting++;

                progessValue = counting / maxProgress * 100;
                sharedMainWindow.mainWindow.setProgessbar(progessValue, 4);
            }

            for (int i = 0; i < mvm.DuebelListe.Count(); i++)
            {
                sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).VxdMin = DuebelVxdMin[i];
                // At lf 0, Vxd and Vyd hold the maxima and VxdMin and VydMin the minima.
                sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).Vxd = DuebelVxdMax[i];

                sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).VydMin = DuebelVydMin[i];
                sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).Vyd = DuebelVydMax[i];
            }

            // Starts as "pulsating" and turns "alternating" below as soon as any anchor's lower
            // load is negative.
            ivm.SelectedEinwirkungen.LoadTypeV = "pulsating";

            for (int i = 0; i < mvm.DuebelListe.Count(); i++)
            {
                // The peak shear combines the larger absolute bound of each component: Vx from 2
                // to 8 with Vy 0 gives 8.
                var globalVEd = Math.Sqrt(Math.Pow(Math.Max(Math.Abs(DuebelVxdMin[i]), Math.Abs(DuebelVxdMax[i])), 2) + Math.Pow(Math.Max(Math.Abs(DuebelVydMin[i]), Math.Abs(DuebelVydMax[i])), 2));
                var phiDyn = 1.0;

                // Each phi is the smaller absolute bound over the larger one, negative when the
                // bounds have opposite signs, and 1 for a zero component: Vx from 2 to 8 gives
                // 0.25, Vx from -4 to 8 gives -0.5.
                if (!Math.Max(Math.Abs(DuebelVxdMin[i]), Math.Abs(DuebelVxdMax[i])).Equals(0))
                {
                    phiDyn = Math.Min(Math.Abs(DuebelVxdMin[i]), Math.Abs(DuebelVxdMax[i])) / Math.Max(Math.Abs(DuebelVxdMin[i]), Math.Abs(DuebelVxdMax[i])) * Math.Sign(DuebelVxdMin[i] * DuebelVxdMax[i]);
                }

                double phi = 1.0;
                if (!Math.Max(Math.Abs(DuebelVydMin[i]), Math.Abs(DuebelVydMax[i])).Equals(0))
                {
                    phi = Math.Min(Math.Abs(DuebelVydMin[i]), Math.Abs(DuebelVydMax[i])) / Math.Max(Math.Abs(DuebelVydMin[i]), Math.Abs(DuebelVydMax[i])) * Math.Sign(DuebelVydMin[i] * DuebelVydMax[i]);
                }

                // The smaller phi scales the peak: 0.25 · 8 gives VElod 2 and DeltaVEd 6, while
                // -0.5 · 8 gives VElod -4 and DeltaVEd 12.
                double locVElod = Math.Min(phi, phiDyn) * globalVEd; //settet phi auf den kleineren der zwei Phi-Werte
                var locDeltaVEd = globalVEd - locVElod;

                sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).VElod = locVElod;
                sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).DeltaVEd = locDeltaVEd;

                // Anchors without Property_fatigueBemI get VElod 0 and DeltaVEd equal to the peak
                // plus the size of a negative lower load: VElod -4 gives 12, VElod 2 gives 8.
                if (!mvm.SelectedAnchor.Property_fatigueBemI)
                {
                    sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).VElod = 0;
                    sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).DeltaVEd = globalVEd - Math.Min(0, locVElod);
                }

                // MaxQuerlast takes locDeltaVEd rounded to 4 places; MaxQuerlastStat takes the
                // peak.
                if (evm.MaxQuerlast < locDeltaVEd)
                {
                    evm.MaxQuerlast = Math.Round(locDeltaVEd, 4);
                }

                if (evm.MaxQuerlastStat < globalVEd)
                {
                    evm.MaxQuerlastStat = Math.Round(globalVEd, 4);
                }

                if (locVElod < 0)
                {
                    ivm.SelectedEinwirkungen.LoadTypeV = "alternating";
                }
            }
        }

        /// <summary>
        /// Shear distribution: sends anchor positions, slotted-hole flags, Vxd, Vyd, Mzd, the load
        /// eccentricity and the gap setting to a Quer.Shear object, retries on exceptions, and
        /// stores per-anchor Vresd, Vxd and Vyd on the lf entry, or appends them as a new entry for
        /// fatigue sub-cases. It also sets erg.QuerkraefteVorhanden and, outside fatigue,
        /// MaxQuerlast.
        /// </summary>
        private static void getQuerlast(ref ErgebnisViewModel evm, int lf = 0) //Die Kraftberechnung
        {
            //Die Dübelkoordinaten werden an die DLL übergeben.
            Point[] DuebelPointsPivot2 = new Point[sharedMainWindow.mainViewModel.DuebelListe.Count];
            for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count; i++)
            {
                DuebelPointsPivot2[i] = new Point(sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).MyPosition.X, -1 * sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).MyPosition.Z);
            }

            //Langlöcher werden an die DLL übergeben.
            bool[,] shearSlottedArray = new bool[ivm.SelectedAnkerGruppe.Loecher.Count, 2];
            for (int i = 0; i < ivm.SelectedAnkerGruppe.Loecher.Count; i++)
            {
                if (NearlyEqual(ivm.SelectedAnkerGruppe.Loecher[i].LangLoch.Breite, 2.5))
                {
                    shearSlottedArray[i, 0] = true;
                    shearSlottedArray[i, 1] = false;
                }
                else if (NearlyEqual(ivm.SelectedAnkerGruppe.Loecher[i].LangLoch.Hoehe, 2.5))
                {
                    shearSlottedArray[i, 0] = false;
                    shearSlottedArray[i, 1] = true;
                }
                else
                {
                    shearSlottedArray[i, 0] = false;
                    shearSlottedArray[i, 1] = false;
                }
            }

            double shearV1 = ivm.SelectedEinwirkungen.Vxd;
            double shearV2 = ivm.SelectedEinwirkungen.Vyd;
            double shearM1 = ivm.SelectedEinwirkungen.Mzd;

            // For fatigue, the loads of the Dyna_LF_Querzug entry whose DynaId equals lf replace
            // the case loads; with no match, the case's own values stay.
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id is 3)
            {
                foreach (Einwirkungen lasterwin in ivm.SelectedEinwirkungen.Dyna_LF_Querzug)
                {
                    if (lasterwin.DynaId == lf)
                    {
                        shearV1 = lasterwin.Vxd;
                        shearV2 = lasterwin.Vyd;
                        shearM1 = lasterwin.Mzd;
                        break;
                    }
                }
            }
            // The shear pivot is the load eccentricity ExzentricXText/ExzentricYText, the same
            // point the elastic calculation uses as load position.
            Point pivotVerschiebung = new Point(ivm.ExzentricXText, ivm.ExzentricYText);

            bool gapFilledshear = ivm.GapFilled;

            // Gap filling is turned off when LanglochTbVisible converts to 0, GapFilledChecked is
            // set and GapLLfilled is false; otherwise ivm.GapFilled is used.
            if ((byte)sharedMainWindow.mainViewModel.LanglochTbVisible is 0 && ivm.GapFilledChecked && !ivm.GapLLfilled)
            {
                gapFilledshear = false;
            }



            //Passwortsicherheit
            int passShear = 23671850; //Mit call_code_meter richtige Passwort abfragen.
            bool textAusgabeShear = false;
            if (AppStatics.dll_druck)
            {
                textAusgabeShear = true;
            }

            // Zero shear skips the Shear object entirely and marks the case as having no shear.
            if (NearlyEqual(shearV1, 0) && NearlyEqual(shearV2, 0) && NearlyEqual(shearM1, 0))
            {
                evm.QuerkraefteVorhanden = false;
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id is 3)
                {
                    for (int i = 0; i < mvm.DuebelListe.Count(); i++)
                    {
                        var einwirkungTemp = new EinwirkungDuebel(lf, 0, 0, 0, 0, 0);
                        foreach (var lfTemp in mvm.DuebelListe[i].Lf_einwirkungenDuebel)
                        {
                            if (lfTemp.Id == ivm.SelectedEinwirkungen.Id)
                            {
                                lfTemp.Lastfall.Add(einwirkungTemp);
                            }
                        }
                    }
                    return;
                }
                else
                {
                    for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
                    {
                        // Outside fatigue, the lf entry gets zero shear and MaxQuerlast becomes 0;
                        // erg's other shear fields are left untouched.
                        sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vresd = 0;
                        sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vxd = 0;
                        sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vyd = 0;
                    }

                    evm.MaxQuerlast = 0;

                    return;
                }
            }
            else
            {
                evm.QuerkraefteVorhanden = true;
            }
            var shear = new Quer.Shear();

            shear.GetParameter(DuebelPointsPivot2, shearSlottedArray, shearV1, shearV2, shearM1, pivotVerschiebung, gapFilledshear, passShear, textAusgabeShear);

            bool serverWorksFine = false;
            int serverTry = 0;

            // An exception counts as one retry, up to ten; a false return sets serverTry to 10, so
            // the loop stops at once and the call is treated as failed.
            while (serverWorksFine != true && serverTry < 10) //Wegen verpätete Kommunikation
            {
                try
                {
                    serverWorksFine = shear.GetShear();
                    if (!serverWorksFine) { serverTry = 10; }
                }
                catch (Exception)
                {
                    serverTry++;
                }
            }

            // Only the failure path clears ankerkraefteOkay and stores the error text from a2; a
            // successful call falls through to storing the results.
            if (!serverWorksFine && serverTry >= 10)
            {
                ankerkraefteOkay = false;
                evm.FehlerTextQuerzug = shear.a2;
                return;
            }

            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id is 3)
            {
                for (int i = 0; i < mvm.DuebelListe.Count(); i++)
                {
                    // Here the break stops after the first matching per-case list of each anchor,
                    // unlike the zero-shear path, which appends to every match.
                    var einwirkungTemp = new EinwirkungDuebel(lf, 0, Math.Round(shear.a4[i], 5), Math.Round(shear.a5[i], 5), Math.Round(shear.a3[i], 5), 0);
                    foreach (var lfTemp in mvm.DuebelListe[i].Lf_einwirkungenDuebel)
                    {
                        if (lfTemp.Id == ivm.SelectedEinwirkungen.Id)
                        {
                            lfTemp.Lastfall.Add(einwirkungTemp);
                            break;
                        }
                    }
                }
                return;
            }
            else
            {
                for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
                {
                    sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vresd = Math.Round(shear.a3[i], 5);
                    sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vxd = Math.Round(shear.a4[i], 5);
                    sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vyd = Math.Round(shear.a5[i], 5);

                    // Compared at 3 decimals but stored at 4: an a3 value of 1.23456 compares as
                    // 1.235 and is stored as 1.2346.
                    if (evm.MaxQuerlast < Math.Round(shear.a3[i], 3))
                    {
                        evm.MaxQuerlast = (Math.Round(shear.a3[i], 4));
                    }
                }
                return;
            }
        }

        /// <summary>
        /// Returns the part of the plate outline that lies on the concrete, bounded by
        /// BetonrandXneg, BetonrandXpos, BetonrandYpos and BetonrandYneg. Plates 10000, 20000 and
        /// 60000 clamp each corner into those limits; other plates are clipped edge by edge against
        /// the concrete rectangle. Except for plate 60000, the points are then sorted by angle
        /// around their mean, descending for "starr" and ascending otherwise, so the two
        /// calculations get opposite winding.
        /// </summary>
        private static List<Point2D> berechneLayerEckpunkte(string typ)
        {
            // Reads mvm fresh from the main window before the edge distances are used.
            mvm = sharedMainWindow.mainViewModel;

            double x;
            double y;

            var ret = new List<Point2D>();

            // No plate corners gives an empty list, which the callers send as zero sides.
            if (ivm.SelectedAnkerPlatte.PlattenEckpunkte.Count < 1) { return ret; }

            switch (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id)
            {
                case 10000:
                case 20000:
                case 60000:
                    #region Langlochplatte
                    foreach (var i in ivm.SelectedAnkerPlatte.PlattenEckpunkte)
                    {
                        // Negative X is limited by -BetonrandXneg and positive X by BetonrandXpos,
                        // while negative Y is limited by -BetonrandYpos and positive Y by
                        // BetonrandYneg; x -150 with BetonrandXneg 100 becomes -100.
                        if (i.X < 0)
                        {
                            x = Math.Max(i.X, -1 * mvm.BetonrandXneg); // weil i.X eine negative Zahl ist
                        }
                        else
                        {
                            x = Math.Min(i.X, mvm.BetonrandXpos);
                        }
                        if (i.Y < 0)
                        {
                            y = Math.Max(i.Y, -1 * mvm.BetonrandYpos);
                        }
                        else
                        {
                            y = Math.Min(i.Y, mvm.BetonrandYneg);
                        }
                        ret.Add(new Point2D(x, y));
                    }
                    #endregion
                    break;
                default:
                    // The concrete rectangle repeats its first corner at the end, because
                    // ContainsPoint2D tests consecutive pairs and does not close the polygon
                    // itself.
                    var _localBetonBorderPoints = new List<Point2D>()
                    {
                        new Point2D(-1 * mvm.BetonrandXneg, -1 * mvm.BetonrandYpos),
                        new Point2D(mvm.BetonrandXpos, -1 * mvm.BetonrandYpos),
                        new Point2D(mvm.BetonrandXpos, mvm.BetonrandYneg),
                        new Point2D(-1 * mvm.BetonrandXneg, mvm.BetonrandYneg),
                        new Point2D(-1 * mvm.BetonrandXneg, -1 * mvm.BetonrandYpos)
                    };


                    // For each plate edge from i to i+1, the end corner is kept when it lies on
                    // the concrete; if either end is off the concrete, the crossings of the edge's
                    // line with the four concrete borders are added when they lie both on the
                    // concrete and on the plate. Keeping only end corners adds each corner once
                    // when the plate list repeats its first corner.
                    for (int i = 0; i < ivm.SelectedAnkerPlatte.PlattenEckpunkte.Count - 1; i++)
                    {
                        int j = i + 1;
                        bool a = true;
                        if (!ContainsPoint2D(new Point2D(ivm.SelectedAnkerPlatte.PlattenEckpunkte[i].X, ivm.SelectedAnkerPlatte.PlattenEckpunkte[i].Y), _localBetonBorderPoints))
                        {
                            a = false;
                        }

                        if (ContainsPoint2D(new Point2D(ivm.SelectedAnkerPlatte.PlattenEckpunkte[i + 1].X, ivm.SelectedAnkerPlatte.PlattenEckpunkte[i + 1].Y), _localBetonBorderPoints))
                        {
                            ret.Add(new Point2D(ivm.SelectedAnkerPlatte.PlattenEckpunkte[i + 1].X, ivm.SelectedAnkerPlatte.PlattenEckpunkte[i + 1].Y));
                        }
                        else
                        {
                            a = false;
                        }

                        if (!a)
                        {
                            // findeX gives the crossing with the infinite line through the edge,
                            // so the two ContainsPoint2D tests are what keep only crossings on
                            // both concrete and plate; NaN marks an edge parallel to that border.
                            double temp1 = findeX(ivm.SelectedAnkerPlatte.PlattenEckpunkte[i], ivm.SelectedAnkerPlatte.PlattenEckpunkte[j], (-1 * mvm.BetonrandYpos));
                            if (!double.IsNaN(temp1))
                            {
                                if (ContainsPoint2D(new Point2D(temp1, -1 * mvm.BetonrandYpos), _localBetonBorderPoints))
                                {
                                    if (ContainsPoint2D(new Point2D(temp1, -1 * mvm.BetonrandYpos), ivm.SelectedAnkerPlatte.PlattenEckpunkte))
                                    {
                                        ret.Add(new Point2D(temp1, -1 * mvm.BetonrandYpos));
                                    }
                                }
                            }

                            double temp2 = findeX(ivm.SelectedAnkerPlatte.PlattenEckpunkte[i], ivm.SelectedAnkerPlatte.PlattenEckpunkte[j], (mvm.BetonrandYneg));
                            if (!double.IsNaN(temp2))
                            {
                                if (ContainsPoint2D(new Point2D(temp2, mvm.BetonrandYneg), _localBetonBorderPoints))
                                {
                                    if (ContainsPoint2D(new Point2D(temp2, mvm.BetonrandYneg), ivm.SelectedAnkerPlatte.PlattenEckpunkte))
                                    {
                                        ret.Add(new Point2D(temp2, mvm.BetonrandYneg));
                                    }
                                }
                            }

                            double temp3 = findeY(ivm.SelectedAnkerPlatte.PlattenEckpunkte[i], ivm.SelectedAnkerPlatte.PlattenEckpunkte[j], (-1 * mvm.BetonrandXneg));
                            if (!double.IsNaN(temp3))
                            {
                                if (ContainsPoint2D(new Point2D(-1 * mvm.BetonrandXneg, temp3), _localBetonBorderPoints))
                                {
                                    if (ContainsPoint2D(new Point2D(-1 * mvm.BetonrandXneg, temp3), ivm.SelectedAnkerPlatte.PlattenEckpunkte))
                                    {
                                        ret.Add(new Point2D(-1 * mvm.BetonrandXneg, temp3));
                                    }
                                }
                            }

                            double temp4 = findeY(ivm.SelectedAnkerPlatte.PlattenEckpunkte[i], ivm.SelectedAnkerPlatte.PlattenEckpunkte[j], (mvm.BetonrandXpos));
                            if (!double.IsNaN(temp4))
                            {
                                if (ContainsPoint2D(new Point2D(mvm.BetonrandXpos, temp4), _localBetonBorderPoints))
                                {
                                    if (ContainsPoint2D(new Point2D(mvm.BetonrandXpos, temp4), ivm.SelectedAnkerPlatte.PlattenEckpunkte))
                                    {
                                        ret.Add(new Point2D(mvm.BetonrandXpos, temp4));
                                    }
                                }
                            }
                        }
                    }

                    // Concrete corners inside the plate complete the clipped outline where the
                    // plate reaches past a concrete corner.
                    foreach (var i in _localBetonBorderPoints)
                    {
                        if (ContainsPoint2D(i, ivm.SelectedAnkerPlatte.PlattenEckpunkte))
                        {
                            ret.Add(i);
                        }
                    }
                    break;
            }

            // Atan2 takes the X offset as its first argument, so the angle is measured from +Y
            // toward +X; sorting on it orders the points around their mean.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id != 60000)
            {
                //Mittelpunkt des konvexen Polygons berechnen
                Point2D avgPoint = new Point2D(ret.Average(t => (double)t.X), ret.Average(t => (double)t.Y));

                //Anschließend sortieren
                if (typ == "starr")
                {
                    ret = ret
                        .OrderByDescending(x => Math.Atan2(x.X - avgPoint.X, x.Y - avgPoint.Y))
                        .ToList();
                }
                else
                {
                    ret = ret
                        .OrderBy(x => Math.Atan2(x.X - avgPoint.X, x.Y - avgPoint.Y))
                        .ToList();
                }
            }

            return ret;
        }

        /// <summary>
        /// Ray test toward +X over the pairs points[i] and points[i+1]: each crossed segment flips
        /// the sign of result, which starts at -1, and a point on a segment makes it 0, so the
        /// answer is true inside or on the boundary. For (0,0) against the square (-1,-1), (1,-1),
        /// (1,1), (-1,1), (-1,-1), only the right edge is crossed, giving -1 · -1 = 1, so true.
        /// </summary>
        public static bool ContainsPoint2D(Point2D Point2D, List<Point2D> points)
        {
            var result = -1;
            List<Point2D> localpoints = new List<Point2D>();
            localpoints.AddRange(points);
            for (int i = 0; i < localpoints.Count - 1; i++)
            {
                result = result * ContainsPoint2DInternal(Point2D, localpoints[i], localpoints[i + 1]);
            }
            return result >= 0 ? true : false;
        }
        /// <summary>
        /// Returns 0 when A lies on segment BC, -1 when a ray from A toward +X crosses it and 1
        /// otherwise. B and C are swapped so B is the lower end, and a crossing counts only for B.Y
        /// &lt; A.Y ≤ C.Y, so a vertex shared by two edges is counted once.
        /// </summary>
        private static int ContainsPoint2DInternal(Point2D A, Point2D B, Point2D C)
        {
            // A horizontal segment on A's own line gives only 0 (A between its ends) or 1.
            if (NearlyEqual(A.Y, B.Y) && NearlyEqual(A.Y, C.Y))
            {
                if (B.X <= A.X && A.X <= C.X || C.X <= A.X && A.X <= B.X)
                    return 0;
                return 1;
            }
            if (B.Y > C.Y)
            {
                var temp = B;
                B = C;
                C = temp;
            }
            // A equal to the lower end counts as on the boundary.
            if (NearlyEqual(A.Y, B.Y) && NearlyEqual(A.X, B.X))
                return 0;
            if (A.Y <= B.Y || A.Y > C.Y)
                return 1;
            // A positive cross product means A lies left of the upward edge, so the rightward ray
            // crosses it: A (0,0), B (1,-1), C (1,1) gives 1·1 - (-1)·1 = 2.
            var det = (B.X - A.X) * (C.Y - A.Y) - (B.Y - A.Y) * (C.X - A.X);
            if (NearlyEqual(det, 0.0))
                return 0;
            if (det > 0)
                return -1;
            if (det < 0)
                return 1;
            return 0;
        }

        /// <summary>
        /// Y of the line through P1 and P2 at AbstX, truncated toward zero to two decimals: P1
        /// (0,0) and P2 (10,25) at 3 give 7.5, and a raw -1.239 becomes -1.23. A vertical line
        /// gives NaN, which survives the truncation so callers can test it.
        /// </summary>
        private static double findeY(Point2D P1, Point2D P2, double AbstX)
        {
            double AbstY;
            if (NearlyEqual(P2.X - P1.X, 0))
            {
                AbstY = double.NaN;
            }
            else
            {
                AbstY = ((P2.Y - P1.Y) / (P2.X - P1.X) * (AbstX - P1.X)) + P1.Y;
            }
            return Math.Truncate(AbstY * 100) / 100;
        }

        /// <summary>
        /// X of the line through P1 and P2 at AbstY, with the same truncation: P1 (0,0) and P2
        /// (10,20) at 5 give 2.5; a horizontal line gives NaN.
        /// </summary>
        private static double findeX(Point2D P1, Point2D P2, double AbstY)
        {
            double AbstX;
            if (NearlyEqual(P2.Y - P1.Y, 0))
            {
                AbstX = double.NaN;
            }
            else
            {
                AbstX = ((P2.X - P1.X) / (P2.Y - P1.Y) * (AbstY - P1.Y)) + P1.X;
            }
            return Math.Truncate(AbstX * 100) / 100;
        }

        /// <summary>
        /// The 1e-36 tolerance is far below the spacing of doubles at ordinary magnitudes, so apart
        /// from values within 1e-36 of each other near zero this acts as exact equality: 0.1 + 0.2
        /// against 0.3 returns false.
        /// </summary>
        private static bool NearlyEqual(double d1, double d2)
        {
            const double TOLERANCE = 1e-36;
            if (d1 <= d2 + TOLERANCE && d1 >= d2 - TOLERANCE)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

}
