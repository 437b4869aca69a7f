/*
 * Switches the selected profile series to the ID passed as the command parameter and reloads the
 * dependent profile inputs. The parameter's text is parsed as an integer. A null or unparsable
 * parameter, or the ID already selected, leaves everything unchanged. Otherwise the matching entry
 * from AppStatics.ProfilreiheDataList is selected, and its first dimension fills the user profile
 * fields. Some user fields are then disabled depending on the series ID, and
 * VerankerungstiefeAction runs.
 */
using SharedLib;
using SharedLib.Backend;
using SharedLib.Statics;
using System;
using System.Linq;
using System.Windows.Input;

namespace SharedLib.Actions
{
    public class ProfilreiheAction : ICommand
    {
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
            if (parameter == null)
            {
                return;
            }
            int profilreiheID = -1;
            int out_profilreiheID = -1;
            try
            {
                // For example, "12000" parses to 12000, while "abc" throws FormatException, which
                // is caught and ends the command.
                out_profilreiheID = int.Parse(parameter.ToString() ?? "");
            }
            catch (Exception)
            {
                return;
            }
            profilreiheID = out_profilreiheID;
            // Reselecting the current series does nothing, including no recalculation.
            if (!(sharedMainWindow.mainViewModel.InputViewModel.SelectedProfilreihe.Id == profilreiheID))
            {
                // All three user-profile inputs are enabled first, so the switch below only has to
                // disable fields.
                sharedMainWindow.mainViewModel.ProfileUserEnabled = true;
                sharedMainWindow.mainViewModel.ProfileUserStegEnabled = true;
                sharedMainWindow.mainViewModel.ProfileUserFlanschEnabled = true;
                sharedMainWindow.mainViewModel.InputViewModel.ProfilUserChecked = false;
                // Linear search by Id. If no entry matches, the profile fields keep their values,
                // but VerankerungstiefeAction still runs.
                for (int i = 0; i < AppStatics.ProfilreiheDataList.Count; i++)
                {
                    if (profilreiheID == AppStatics.ProfilreiheDataList.ElementAt(i).Id)
                    {
                        sharedMainWindow.mainViewModel.InputViewModel.SelectedProfilreihe = AppStatics.ProfilreiheDataList.ElementAt(i);
                        sharedMainWindow.mainViewModel.InputViewModel.Profildimensionen = sharedMainWindow.mainViewModel.InputViewModel.SelectedProfilreihe.ProfilDimensionen;
                        // The first dimension of the series becomes the default, and its height,
                        // width, web and flange thickness are copied into the user fields.
                        sharedMainWindow.mainViewModel.InputViewModel.SelectedProfildimension = sharedMainWindow.mainViewModel.InputViewModel.Profildimensionen.FirstOrDefault();
                        sharedMainWindow.mainViewModel.InputViewModel.UserProfilhoehe = sharedMainWindow.mainViewModel.InputViewModel.SelectedProfildimension.Hoehe;
                        sharedMainWindow.mainViewModel.InputViewModel.UserProfilbreite = sharedMainWindow.mainViewModel.InputViewModel.SelectedProfildimension.Breite;
                        sharedMainWindow.mainViewModel.InputViewModel.UserProfilStegdicke = sharedMainWindow.mainViewModel.InputViewModel.SelectedProfildimension.Stegdicke;
                        sharedMainWindow.mainViewModel.InputViewModel.UserProfilFlanschdicke = sharedMainWindow.mainViewModel.InputViewModel.SelectedProfildimension.Flanschdicke;
                        // 1000 disables the whole user profile. The 12000 to 20000 group disables
                        // only the flange input. 14000, 15000 and 16000 disable web and flange.
                        // Any other ID leaves everything enabled.
                        switch (profilreiheID)
                        {
                            case 1000:
                                {
                                    sharedMainWindow.mainViewModel.ProfileUserEnabled = false;
                                    break;
                                }
                            case 12000:
                            case 12100:
                            case 13000:
                            case 17000:
                            case 18000:
                            case 19000:
                            case 20000:
                                {
                                    sharedMainWindow.mainViewModel.ProfileUserFlanschEnabled = false;
                                    break;
                                }
                            case 14000:
                            case 15000:
                            case 16000:
                                {
                                    sharedMainWindow.mainViewModel.ProfileUserStegEnabled = false;
                                    sharedMainWindow.mainViewModel.ProfileUserFlanschEnabled = false;
                                    break;
                                }
                        }
                    }
                }
                // Runs once after any change of series, whether or not a matching entry was found.
                new VerankerungstiefeAction().Execute(null);
            }
        }
    }
}
