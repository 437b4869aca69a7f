/*
 * Switches the input screen between two modes when the selected Bemessungsverfahren changes, by
 * setting visibility flags and load settings on the shared main view model. Id 2 shows the
 * multiple-group layout, clears the moments of every action and re-applies an anchor group through
 * AnkerGruppenAction. Any other Id shows the single-group layout and recomputes through
 * VerankerungstiefeAction.
 */
using SharedLib.Backend;
using SharedLib.Statics;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace SharedLib.Actions {
    public class CalcMethodAction : ICommand {
        #region ICommandMember
        /// <summary>
        /// Handlers are discarded, so bound controls never re-query CanExecute and the command
        /// stays enabled.
        /// </summary>
        public event System.EventHandler CanExecuteChanged {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter) {
            return true;
        }

        public void Execute(object parameter) {

            // In mode Id 2, Mxd, Myd and Mzd of every Einwirkungen entry are set to 0 before the
            // anchor group is re-applied.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id == 2) {
                sharedMainWindow.mainViewModel.AnkergruppeMehrfachVisible = Visibility.Visible;
                sharedMainWindow.mainViewModel.AnkergruppeVisible = Visibility.Collapsed;
                sharedMainWindow.mainViewModel.AnkergruppeEditorVisible = Visibility.Collapsed;
                sharedMainWindow.mainViewModel.LastenRedundant = false;
                foreach (Einwirkungen einwirkungen in sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe) {
                    einwirkungen.Mxd = 0;
                    einwirkungen.Myd = 0;
                    einwirkungen.Mzd = 0;
                }

                // The computed IDs are 11101, 12101 to 12104, and 14101 to 14104. A selected group
                // in this set is kept; any other is replaced by the first entry of
                // AppStatics.AnkerGruppenListe, which therefore must not be empty.
                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID == Convert.ToInt32(1000 * 11 + 1 * 100 + 1) || (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID >= Convert.ToInt32(1000 * 12 + 1 * 100 + 1) && sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID <= Convert.ToInt32(1000 * 12 + 1 * 100 + 4)) || (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID >= Convert.ToInt32(1000 * 14 + 1 * 100 + 1) && sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID <= Convert.ToInt32(1000 * 14 + 1 * 100 + 4))) {
                    new AnkerGruppenAction().Execute(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID);
                } else {
                    new AnkerGruppenAction().Execute(AppStatics.AnkerGruppenListe.ElementAt(0).ID);
                }
                sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung = 0;
            } else {
                sharedMainWindow.mainViewModel.LastenRedundant = true;
                sharedMainWindow.mainViewModel.AnkergruppeVisible = Visibility.Visible;
                // Outside internal mode the editor visibility is left unchanged and keeps its
                // earlier value.
                if (AppStatics.intern) {
                    sharedMainWindow.mainViewModel.AnkergruppeEditorVisible = Visibility.Visible;
                }

                sharedMainWindow.mainViewModel.AnkergruppeMehrfachVisible = Visibility.Collapsed;
                new VerankerungstiefeAction().Execute(null);
            }
        }
        #endregion
    }
}
