/*
 * Runs when the pointer enters a variant area. It first copies the current list of red-marked text
 * fields into Meldungen.alteMeldungen. It then appends the marks that belong to the hovered
 * variant ("1" to "6") to the live list, so both sets show together. FlaecheActionMouseLeave
 * restores the live list from that copy, so enter and leave must alternate. A second enter without
 * a leave would store a list that is already extended. The final flip of NeuZeichnen is a change
 * signal; only the change matters, not whether the flag ends true or false.
 */
using SharedLib.Backend;
using SharedLib.ViewModels;
using System;
using System.Windows.Input;
using static SharedLib.sharedMainWindow;

namespace SharedLib.Actions
{
    /// <summary>
    /// CanExecute is always true and CanExecuteChanged ignores every subscriber.
    /// </summary>
    public class FlaecheActionMouseEnter : ICommand
    {

        /// <summary>
        /// The static field is shared by all instances and is reassigned by every constructor call.
        /// Unlike the other fields, Execute reads the lists through this field.
        /// </summary>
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


        public FlaecheActionMouseEnter()
        {
            mvm = SharedLib.sharedMainWindow.mainViewModel;
        }

        public void Execute(object parameter)
        {
            // aktuell angezeigte Spalte in Meldungen zwischenspeichern
            Meldungen.alteMeldungen = new System.Collections.ObjectModel.ObservableCollection<string>();

            // A null live list leaves the copy empty.
            if (mvm.ListeRotMarkierteTextfelder != null)
            {
                foreach (string element in mvm.ListeRotMarkierteTextfelder)
                {
                    Meldungen.alteMeldungen.Add(element);
                }
            }


            // Casting with "as" gives null for a non-string parameter, so no case matches and only
            // the NeuZeichnen flip runs.
            switch (parameter as string)
            {
                case "1":
                    // Entries are added without a duplicate check. A field already in the live
                    // list appears twice until the leave command restores the copy.
                    if(mvm.ListeRotMarkierteTextfelder_cxPlus != null)
                    {
                        foreach (string element in mvm.ListeRotMarkierteTextfelder_cxPlus)
                        {
                            mvm.ListeRotMarkierteTextfelder.Add(element);
                        }
                    }
                    break;
                case "2":
                    if (mvm.ListeRotMarkierteTextfelder_cyPlus != null)
                    {
                        foreach (string element in mvm.ListeRotMarkierteTextfelder_cyPlus)
                        {
                            mvm.ListeRotMarkierteTextfelder.Add(element);
                        }
                    }
                    break;
                case "3":
                    if (mvm.ListeRotMarkierteTextfelder_cxMinus != null)
                    {
                        foreach (string element in mvm.ListeRotMarkierteTextfelder_cxMinus)
                        {
                            mvm.ListeRotMarkierteTextfelder.Add(element);
                        }
                    }
                    break;
                case "4":
                    if (mvm.ListeRotMarkierteTextfelder_cyMinus != null)
                    {
                        foreach (string element in mvm.ListeRotMarkierteTextfelder_cyMinus)
                        {
                            mvm.ListeRotMarkierteTextfelder.Add(element);
                        }
                    }
                    break;
                case "5":
                    if (mvm.ListeRotMarkierteTextfelder_sx != null)
                    {
                        foreach (string element in mvm.ListeRotMarkierteTextfelder_sx)
                        {
                            mvm.ListeRotMarkierteTextfelder.Add(element);
                        }
                    }
                    break;
                case "6":
                    if (mvm.ListeRotMarkierteTextfelder_sy != null)
                    {
                        foreach (string element in mvm.ListeRotMarkierteTextfelder_sy)
                        {
                            mvm.ListeRotMarkierteTextfelder.Add(element);
                        }
                    }
                    break;
            }

            // The flip runs for every parameter, including ones that match no case.
            mainViewModel.NeuZeichnen = !mainViewModel.NeuZeichnen;
        }
    }
}
