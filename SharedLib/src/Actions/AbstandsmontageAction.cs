/*
 * Acts as a WPF command that updates the shared view model reached through
 * sharedMainWindow.mainViewModel, based on a string parameter. "Material" switches between the
 * metal and non-metal Abstandsmontage panels and syncs the matching list entry. "Selection"
 * normalizes AbstandEText and the mortar strength fields for the current Abstandsmontage item.
 * Every non-null parameter ends by executing VerankerungstiefeAction with a null parameter. The
 * class keeps no state of its own; everything it reads and writes lives in the shared view model.
 */
using SharedLib;
using SharedLib.Backend;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace SharedLib.Actions
{
    public class AbstandsmontageAction : ICommand
    {
        #region ICommand Members

        /// <summary>
        /// Add and remove discard handlers, so this command never raises CanExecuteChanged and
        /// bound controls get no notice to re-query CanExecute.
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
            // A null parameter does nothing at all, not even the follow-up
            // VerankerungstiefeAction; any non-null parameter must be a string or the cast below
            // throws InvalidCastException.
            if (parameter == null){ return; }

            if (((string)parameter).Equals("Material"))
            {
                // Id 0 of SelectedTypAnbauteil selects the metal branch; any other Id selects the
                // non-metal branch.
                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedTypAnbauteil.Id == 0)
                {
                    sharedMainWindow.mainViewModel.NichtmetallAbstandsmontageVisible = Visibility.Collapsed;
                    sharedMainWindow.mainViewModel.MetallAbstandsmontageVisible = Visibility.Visible;
                    int i = sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID;
                    // Linear search by ID that takes only the first match; if no entry matches,
                    // AbstandsmontageDataListSelectedItem keeps its previous value.
                    foreach (ListAbstandsMontage listAbstandsmontage in sharedMainWindow.mainViewModel.AbstandsmontageDataList)
                    {
                        if (listAbstandsmontage.ID == i)
                        {
                            sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageDataListSelectedItem = listAbstandsmontage;
                            break;
                        }
                    }
                    // Steel grades with Id below 10 copy their Name into MaterialName and show the
                    // non-user material view; Id 10 and above show the user material view and
                    // leave MaterialName unchanged.
                    if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAPStahlsorte.Id < 10)
                    {
                        sharedMainWindow.mainViewModel.InputViewModel.MaterialName = sharedMainWindow.mainViewModel.InputViewModel.SelectedAPStahlsorte.Name.ToString();
                        sharedMainWindow.mainViewModel.UserMaterialNonVisible = Visibility.Visible;
                        sharedMainWindow.mainViewModel.UserMaterialVisible = Visibility.Collapsed;
                    }
                    else
                    {
                        sharedMainWindow.mainViewModel.UserMaterialNonVisible = Visibility.Collapsed;
                        sharedMainWindow.mainViewModel.UserMaterialVisible = Visibility.Visible;
                    }

                    sharedMainWindow.mainViewModel.ProfileEnabled = true;
                }
                else
                {
                    sharedMainWindow.mainViewModel.MetallAbstandsmontageVisible = Visibility.Collapsed;
                    sharedMainWindow.mainViewModel.NichtmetallAbstandsmontageVisible = Visibility.Visible;
                    int i = sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID;
                    // Unlike the metal branch, a match here is also written back to
                    // AbstandsmontageSelectedItem, so both properties refer to the same entry.
                    foreach (ListAbstandsMontage listAbstandsmontage in sharedMainWindow.mainViewModel.AbstandsmontageNichtmetallDataList)
                    {
                        if (listAbstandsmontage.ID == i)
                        {
                            sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageNichtmetallDataListSelectedItem = listAbstandsmontage;
                            sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem = sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageNichtmetallDataListSelectedItem;
                            break;
                        }
                    }

                    // In the non-metal case both material views are hidden.
                    sharedMainWindow.mainViewModel.UserMaterialNonVisible = Visibility.Collapsed;
                    sharedMainWindow.mainViewModel.UserMaterialVisible = Visibility.Collapsed;
                }
            }

            if (((string)parameter).Equals("Selection"))
            {
                // ID 0 forces AbstandEText to 0 and disables both the distance and alpha inputs,
                // e.g. 5.0 becomes 0.0; the 1E-34 threshold treats tiny positive values as already
                // zero.
                if (sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID == 0)
                {
                    if (sharedMainWindow.mainViewModel.InputViewModel.AbstandEText > 1E-34)
                    {
                        sharedMainWindow.mainViewModel.InputViewModel.AbstandEText = 0.0;
                    }

                    sharedMainWindow.mainViewModel.AbstandETextEnabled = false;
                    sharedMainWindow.mainViewModel.AlphaTextEnabled = false;
                }
                else
                {
                    // For any other ID, a value below 1E-34 (zero or negative) is replaced by the
                    // default 3.0, e.g. 0.0 becomes 3.0, while 2.5 is kept.
                    if (sharedMainWindow.mainViewModel.InputViewModel.AbstandEText < 1E-34)
                    {
                        sharedMainWindow.mainViewModel.InputViewModel.AbstandEText = 3.0;
                    }

                    sharedMainWindow.mainViewModel.AbstandETextEnabled = true;
                    sharedMainWindow.mainViewModel.AlphaTextEnabled = true;
                }

                if (sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID != 0)
                {
                    if (sharedMainWindow.mainViewModel.InputViewModel.AbstandEText.Equals(0.0))
                    {
                        sharedMainWindow.mainViewModel.InputViewModel.AbstandEText = 3.0;
                    }
                }

                // Only item ID 1 shows the mortar controls.
                if (sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID == 1)
                {
                    sharedMainWindow.mainViewModel.MoertelVisible = Visibility.Visible;
                }
                else
                {
                    sharedMainWindow.mainViewModel.MoertelVisible = Visibility.Collapsed;
                }

                if (sharedMainWindow.mainViewModel.InputViewModel.Bedingung6223Checked == false)
                {
                    sharedMainWindow.mainViewModel.MoertelFestigkeitTextEnabled = true;

                    // Without Bedingung6223Checked the strength stays editable but is clamped to
                    // at least 12.0, e.g. 8.0 becomes 12.0, and the result is copied to
                    // MoertelFestigkeit.
                    if (sharedMainWindow.mainViewModel.InputViewModel.MoertelFestigkeitText < 12.0)
                    {
                        sharedMainWindow.mainViewModel.InputViewModel.MoertelFestigkeitText = 12.0;
                    }

                    sharedMainWindow.mainViewModel.MoertelFestigkeit = sharedMainWindow.mainViewModel.InputViewModel.MoertelFestigkeitText;
                }
                else
                {
                    // With the condition checked the strength is fixed to the larger of 30.0 and
                    // Fck, e.g. Fck 25 gives 30.0 and Fck 40 gives 40.0, and the input is locked.
                    sharedMainWindow.mainViewModel.InputViewModel.MoertelFestigkeitText = Math.Max(30.0, sharedMainWindow.mainViewModel.InputViewModel.Fck);
                    sharedMainWindow.mainViewModel.MoertelFestigkeitTextEnabled = false;
                    sharedMainWindow.mainViewModel.MoertelFestigkeit = sharedMainWindow.mainViewModel.InputViewModel.MoertelFestigkeitText;
                }
            }

            // Runs for every non-null parameter, including strings other than "Material" and
            // "Selection", after all view model changes above.
            new VerankerungstiefeAction().Execute(null);
        }

        #endregion
    }
}
