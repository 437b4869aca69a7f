/*
 * Acts as a WPF command that copies the AlleEigenschaftenListe master flag of the shared input
 * view model into ten anchor-type filter flags, then executes AnkerListeAction with "AlleAnker".
 * The parameter passed to Execute is ignored, CanExecute always returns true, and the class holds
 * no state of its own.
 */
using SharedLib;
using SharedLib.Backend;
using System;
using System.Windows;
using System.Windows.Input;
using SharedLib.Backend.Editoren.Editor2D;

namespace SharedLib.Actions
{
    public class AlleAnkerListeAction : ICommand
    {
        #region ICommand Members

        /// <summary>
        /// Handlers are discarded, so CanExecuteChanged is never raised.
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

        public void Execute(object parameter)
        {
            // When the master flag is on, every filter is switched on; when it is off, every one
            // is switched off, so all ten flags end up equal to it.
            if (sharedMainWindow.mainViewModel.InputViewModel.AlleEigenschaftenListe)
            {
                sharedMainWindow.mainViewModel.InputViewModel.ChemieAnkerListe = true;
                sharedMainWindow.mainViewModel.InputViewModel.MechanischeAnkerListe = true;
                sharedMainWindow.mainViewModel.InputViewModel.VorsteckAnkerListe = true;
                sharedMainWindow.mainViewModel.InputViewModel.DurchsteckAnkerListe = true;
                sharedMainWindow.mainViewModel.InputViewModel.AussenGewindeAnkerListe = true;
                sharedMainWindow.mainViewModel.InputViewModel.InnenGewindeAnkerListe = true;
                sharedMainWindow.mainViewModel.InputViewModel.OhneGewindeAnkerListe = true;
                sharedMainWindow.mainViewModel.InputViewModel.BolzenkopfAnkerListe = true;
                sharedMainWindow.mainViewModel.InputViewModel.SchraubenkopfAnkerListe = true;
                sharedMainWindow.mainViewModel.InputViewModel.SenkkopfAnkerListe = true;
            }
            else
            {
                sharedMainWindow.mainViewModel.InputViewModel.ChemieAnkerListe = false;
                sharedMainWindow.mainViewModel.InputViewModel.MechanischeAnkerListe = false;
                sharedMainWindow.mainViewModel.InputViewModel.VorsteckAnkerListe = false;
                sharedMainWindow.mainViewModel.InputViewModel.DurchsteckAnkerListe = false;
                sharedMainWindow.mainViewModel.InputViewModel.AussenGewindeAnkerListe = false;
                sharedMainWindow.mainViewModel.InputViewModel.InnenGewindeAnkerListe = false;
                sharedMainWindow.mainViewModel.InputViewModel.OhneGewindeAnkerListe = false;
                sharedMainWindow.mainViewModel.InputViewModel.BolzenkopfAnkerListe = false;
                sharedMainWindow.mainViewModel.InputViewModel.SchraubenkopfAnkerListe = false;
                sharedMainWindow.mainViewModel.InputViewModel.SenkkopfAnkerListe = false;
            }

            // Called only after all ten flags are set, so AnkerListeAction runs against the
            // updated filter state.
            new AnkerListeAction().Execute("AlleAnker");
        }

       

        #endregion
    }
}
