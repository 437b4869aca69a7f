/*
 * Checks SelectedSpaltbewehrung when SelectedBetonZustand has Id 0, asks the user to confirm
 * selection Id 1 in a warning box, reverts to the first entry of AppStatics.SpaltbewehrungDataList
 * if they decline, and then reruns VerankerungstiefeAction.
 */
using SharedLib.Statics;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace SharedLib.Actions
{
    public class SpaltbewehrungAction : ICommand
    {
        public event System.EventHandler CanExecuteChanged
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
            // For any other SelectedBetonZustand the method returns early, so neither the warning
            // nor VerankerungstiefeAction runs.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0)
            {
                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedSpaltbewehrung.Id == 1)
                {
                    // Four localized resources are joined with blank lines; FindResource throws if
                    // a key is missing.
                    string NachrichtenText = Application.Current.FindResource("Hinweis_ohne_Spaltbewehrung1").ToString()
                         + "\n\n" + Application.Current.FindResource("Hinweis_ohne_Spaltbewehrung2").ToString()
                         + "\n\n" + Application.Current.FindResource("Hinweis_ohne_Spaltbewehrung3").ToString()
                         + "\n\n" + Application.Current.FindResource("Weiter_ohne_Bewehrung_gegen_Spalten?").ToString();
                    string Titel = sharedMainWindow.mainViewModel.AppTitle;
                    if (SharedViews.CustomMessageBox.CustomMessageBox.Show(NachrichtenText, Titel, MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
                    {
                        // Answering Yes keeps Id 1; either way the flow continues to
                        // VerankerungstiefeAction.
                        sharedMainWindow.mainViewModel.InputViewModel.SelectedSpaltbewehrung = AppStatics.SpaltbewehrungDataList.ElementAt(0);
                    }
                }
            }
            else
            {
                return;
            }

            new VerankerungstiefeAction().Execute(null);
        }
    }
}
