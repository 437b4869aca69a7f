/*
 * Starts or skips the anchorage-depth calculation when the user triggers it, then turns the
 * results into status values and the message list. Execute first checks that the main view model
 * holds a full input set, then asks OldViewModel whether anything differs from the stored
 * snapshot. With no change and no running job, it only shows the stored values of a newly selected
 * load case. Otherwise it stops any running job, starts the job handler under a new batch id and
 * hands off to one of two depth actions chosen by anchor id. Afterwards it restores the UI state
 * and rebuilds MeldungenListe from three sources in a fixed order.
 */
using SharedLib.Backend;
using SharedLib.ViewModels;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace SharedLib.Actions
{
    /// <summary>
    /// CanExecute always returns true and CanExecuteChanged is never raised, so the command stays
    /// enabled whatever the state.
    /// </summary>
    public class VerankerungstiefeAction : ICommand
    {
#pragma warning disable CS0067 // Das Ereignis wird niemals verwendet.
        public event EventHandler CanExecuteChanged;
#pragma warning restore CS0067 // Das Ereignis wird niemals verwendet.

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // Each guard ends the call silently, with nothing calculated or reset: when there is
            // no view model, no profile dimension, no load case, no anchor material or no anchor
            // dimension, or while loading is active.
            if (sharedMainWindow.mainViewModel == null) { return; };
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedProfildimension == null) { return; };
            if (sharedMainWindow.mainViewModel.LadevorgangAktiv) { return;  };
            if (sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe.Count() == 0) { return; };
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial == null) { return; };
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension == null) { return; };

            string EqualValues;
            // An empty string means no input differs from the stored old state; otherwise it names
            // what changed.
            // The first run finds no stored state yet: it takes the snapshot and counts as changed,
            // so the start calculates once.
            if (sharedMainWindow.mainViewModel.OldViewModel == null)
            {
                sharedMainWindow.mainViewModel.OldViewModel = new OldViewModel();
                EqualValues = "OldViewModel";
            }
            else
                EqualValues = sharedMainWindow.mainViewModel.OldViewModel.EqualValues();
            // alreadySet marks the path where the display was filled from stored values, so the
            // recalculation block below is skipped.
            bool alreadySet;
            alreadySet = false;
            
            
            // Nothing changed and no job runs, so only a switch of the selected load case is
            // handled, by copying its stored values into the display fields; selecting the same
            // load case again ends the call with no effect.
            if (sharedMainWindow.mainViewModel.IsNotCalculating == true && EqualValues == "")
            {
                Console.WriteLine("Information : Vergleich ist true");
                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Id != sharedMainWindow.mainViewModel.OldViewModel.SelectedEinwirkungenID)
                {
                    sharedMainWindow.mainViewModel.OldViewModel.SelectedEinwirkungenID = sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Id;
                    // A load case whose SelectedEinwirkung id is 3 fills the min and max text
                    // fields; any other fills the single-value fields.
                    if (sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.SelectedEinwirkung.Id == 3)
                    {
                        sharedMainWindow.mainViewModel.NzdMinText = sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.NzdMin;
                        sharedMainWindow.mainViewModel.VxdMinText = sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.VxdMin;
                        sharedMainWindow.mainViewModel.VydMinText = sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.VydMin;
                        sharedMainWindow.mainViewModel.MzdMinText = sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.MzdMin;
                        sharedMainWindow.mainViewModel.MxdMinText = sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.MxdMin;
                        sharedMainWindow.mainViewModel.MydMinText = sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.MydMin;
                        sharedMainWindow.mainViewModel.NzdMaxText = sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.NzdMax;
                        sharedMainWindow.mainViewModel.VxdMaxText = sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.VxdMax;
                        sharedMainWindow.mainViewModel.VydMaxText = sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.VydMax;
                        sharedMainWindow.mainViewModel.MzdMaxText = sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.MzdMax;
                        sharedMainWindow.mainViewModel.MxdMaxText = sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.MxdMax;                        
                        sharedMainWindow.mainViewModel.MydMaxText = sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.MydMax;
                    }
                    else
                    {
                        sharedMainWindow.mainViewModel.NzdText = sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Nzd;
                        sharedMainWindow.mainViewModel.VxdText = sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Vxd;
                        sharedMainWindow.mainViewModel.VydText = sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Vyd;
                        sharedMainWindow.mainViewModel.MzdText = sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Mzd;
                        sharedMainWindow.mainViewModel.MxdText = sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Mxd;
                        sharedMainWindow.mainViewModel.MydText = sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Myd;
                    }

                    // NeuZeichnen is flipped rather than set, so every call changes its value
                    // whatever it was before.
                    sharedMainWindow.mainViewModel.NeuZeichnen = !sharedMainWindow.mainViewModel.NeuZeichnen;
                    alreadySet = true;
                }
                else
                {
                    return;
                }
            }
            else if (EqualValues == "")
            {
                // No input change, but a job is still running: this is only logged, and the block
                // below then replaces the running job.
                Console.WriteLine("Information : is Calculating");
            }
            else
            {
                // Some input differs, as named by EqualValues; this falls through to a full
                // recalculation.
                Console.WriteLine("Information : Änderung in " + EqualValues);
            }

            if (alreadySet == false) //wenn nix von Hand ausgewählt
            {
                // A running job is stopped first; UserCancel is set for that stop and cleared
                // again right after the new start.
                if (sharedMainWindow.mainViewModel.IsNotCalculating == false) {
                    Console.WriteLine("error :a job was already running. now it will be replaced.");
                    sharedMainWindow.mainViewModel.UserCancel= true;
                    JobHandler.Stop();
                }
                // BatchID is incremented before use, so the job handler and the CommandParams
                // given to the depth action carry the same new id; for example, 4 becomes 5 for
                // both.
                JobHandler.EnsureStarted(++sharedMainWindow.mainViewModel.BatchID);
                sharedMainWindow.mainViewModel.UserCancel = false;
                // The wait cursor, paused drawing and wait screen stay active until the depth
                // action returns; the lines after it undo each of these.
                Mouse.OverrideCursor = Cursors.Wait;
                sharedMainWindow.mainViewModel.ZeichenPause = true;
                sharedMainWindow.mainViewModel.IsNotCalculating = false;
                sharedMainWindow.mainViewModel.RechnetGerade = Visibility.Hidden;
                sharedMainWindow.mainViewModel.WarteBildschirm = Visibility.Visible;
                Console.WriteLine("\tExecuting Verankerungstiefe for new calculation.");
                // Anchor types with AnkerID below 101000 use OptimizedEmbedmentDepthAction, and
                // all others use EmbedmenthDepthAction; the command parameter is passed through as
                // calcFlag.
                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID < 101000)
                {
                    new OptimizedEmbedmentDepthAction().Execute(new CommandParams { 
                            calcFlag = parameter,
                            BatchID = sharedMainWindow.mainViewModel.BatchID
                    });
                }
                else
                {
                    new EmbedmenthDepthAction().Execute(new CommandParams { 
                            calcFlag = parameter,
                            BatchID = sharedMainWindow.mainViewModel.BatchID
                    });
                }   
                sharedMainWindow.mainViewModel.RechnetGerade = Visibility.Visible;
                sharedMainWindow.mainViewModel.WarteBildschirm = Visibility.Collapsed;
                sharedMainWindow.mainViewModel.ZeichenPause = false;
                sharedMainWindow.mainViewModel.IsNotCalculating = true;

                Console.WriteLine("Job done!" + sharedMainWindow.mainViewModel.IsNotCalculating.ToString());
                sharedMainWindow.mainViewModel.NeuZeichnen = !sharedMainWindow.mainViewModel.NeuZeichnen;
                // Each dowel is asked to update its position once the run has finished.
                for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
                {
                    sharedMainWindow.mainViewModel.DuebelListe[i].ankerPositionAendern();
                }
                // The progress bar goes back to 0, and its text then reads "0 %".
                sharedMainWindow.mainWindow.pgb.Value = 0;
                sharedMainWindow.mainViewModel.PbgText = $"{sharedMainWindow.mainWindow.pgb.Value:0} %" ;
                Mouse.OverrideCursor = null;
                JobHandler.Stop();
            }

            // This check runs on both paths. If UserCancel was set during the run, all messages
            // are replaced by a single abort message with status 30, every load case is reset to
            // status 30 with an empty result, the results are hidden, and the call ends before the
            // normal message assembly.
            if(sharedMainWindow.mainViewModel.UserCancel) {
                sharedMainWindow.mainViewModel.MeldungenListe.Clear();
                sharedMainWindow.mainViewModel.MeldungenListe.Add(new Meldungen(30, "Die_Berechnungen_wurden_abgebrochen.", "", ""));

                for (int i = 0; i < sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe.Count(); i++)
                {
                    sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].StatusLF = 30;
                    sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis = new ErgebnisViewModel();
                    sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].StatusBerechnung = false;

                }
                sharedMainWindow.mainViewModel.StatusBerechnung = 30;
                sharedMainWindow.mainViewModel.ErgebnisseVisible = Visibility.Collapsed;
                sharedMainWindow.mainViewModel.ErgebnisseNotVisible = Visibility.Visible;
                return;
            }


            // MeldungenListe is rebuilt in this order: MeldungenListeAbt first, then the selected
            // load case's result messages if a result exists, then MeldungenListePrg last.
            sharedMainWindow.mainViewModel.MeldungenListe.Clear();            

            for (int i = 0; i < sharedMainWindow.mainViewModel.MeldungenListeAbt.Count(); i++)
            {
                sharedMainWindow.mainViewModel.MeldungenListe.Add(sharedMainWindow.mainViewModel.MeldungenListeAbt[i]);
            }

            if (!sharedMainWindow.mainViewModel.UserCancel)
            {
                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Ergebnis != null)
                {
                    for (int i = 0; i < sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Ergebnis.MeldungenListe.Count(); i++)
                    {
                        sharedMainWindow.mainViewModel.MeldungenListe.Add(sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Ergebnis.MeldungenListe[i]);
                    }
                }

                // StatusBerechnung becomes the highest StatusLF of all load cases, starting from
                // 0. Any result with an infinite StatusVdsM sets it to -1, and later load cases no
                // longer raise it. Example: StatusLF values 10, 20 and 30, with the second result
                // infinite, give 10, then -1, and it stays -1.
                sharedMainWindow.mainViewModel.StatusBerechnung = 0;
                for (int i = 0; i < sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe.Count(); i++)
                {
                    if (sharedMainWindow.mainViewModel.StatusBerechnung != -1 && sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].StatusLF > sharedMainWindow.mainViewModel.StatusBerechnung)
                    {
                        sharedMainWindow.mainViewModel.StatusBerechnung = sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].StatusLF;
                    }

                    if (sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusVdsM == double.PositiveInfinity)
                    {
                        sharedMainWindow.mainViewModel.StatusBerechnung = -1;
                    }
                }
            }
            for (int i = 0; i < sharedMainWindow.mainViewModel.MeldungenListePrg.Count(); i++)
            {
                sharedMainWindow.mainViewModel.MeldungenListe.Add(sharedMainWindow.mainViewModel.MeldungenListePrg[i]);
            }
        }
    }

    /// <summary>
    /// Carries the command parameter and the batch id from VerankerungstiefeAction into the depth
    /// action it calls.
    /// </summary>
    public class CommandParams
    {
        public object calcFlag { get; set; }
        public int? BatchID { get; set; }
    }
}
