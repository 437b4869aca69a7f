/*
 * Runs when the pointer leaves a variant area and undoes FlaecheActionMouseEnter. It empties the
 * live red-marked list, refills it from the copy in Meldungen.alteMeldungen, then flips
 * NeuZeichnen. The copy is kept, so repeated leaves restore the same state. A null copy leaves the
 * list empty.
 */
using SharedLib.Backend;
using SharedLib.ViewModels;
using System;
using System.Windows.Input;
using static SharedLib.sharedMainWindow;

namespace SharedLib.Actions
{
    public class FlaecheActionMouseLeave : ICommand
    {

        private static SharedLib.ViewModels.MainViewModel mvm = sharedMainWindow.mainViewModel;
        
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }


        public FlaecheActionMouseLeave()
        {
            mvm = SharedLib.sharedMainWindow.mainViewModel;
        }

        public void Execute(object parameter)
        {
            // Meldungsliste löschen in Messagepanel
            mvm.ListeRotMarkierteTextfelder.Clear();

            // The copy is null only if no enter has run yet.
            if (Meldungen.alteMeldungen != null)
            {
                foreach (var element in Meldungen.alteMeldungen)
                {
                    mvm.ListeRotMarkierteTextfelder.Add(element);
                }
            }

            mainViewModel.NeuZeichnen = !mainViewModel.NeuZeichnen;
        }
    }
}
