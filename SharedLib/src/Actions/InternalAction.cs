/*
 * Asks for a password and switches between three modes: internal mode for firma 0, a second
 * internal mode for firma 1, and normal mode. A fixed string unlocks each internal mode only for
 * its firma value; any other dialog result resets to normal. Every branch first stores the
 * selected anchor IDs, then calls intern_reload and rebuilds the anchor list and selection from
 * those IDs. LadevorgangAktiv is true during the rebuild. Every branch ends by rerunning
 * VerankerungstiefeAction.
 */
using SharedLib.SharedViews;
using SharedLib.SharedViews.CustomMessageBox;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using static SharedLib.sharedMainWindow;

namespace SharedLib.Actions
{
    /// <summary>
    /// CanExecute is always true and CanExecuteChanged ignores every subscriber.
    /// </summary>
    public class InternalAction : ICommand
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
            // FindResource throws when a key is missing, so each of these resource keys must exist
            // in the application resources.
            string text = Application.Current.FindResource("Passwort_eingeben!").ToString();
            string caption = Application.Current.FindResource("Dialogfeld_Passwort").ToString();
            SharedViews.PasswordBox passwordBox = new PasswordBox(text, caption) { };
            // The returned text is compared exactly and case-sensitively with the fixed strings
            // below.
            string x = passwordBox.ShowDialog();

            // Both parts must hold. The right string with the wrong firma value falls through to
            // the reset branch.
            if (Statics.AppStatics.firma == 0 && x == "<INTERNAL_PASSWORD_1>")
            {
                string msg_ok_txt = Application.Current.FindResource("Die_interne_Version_wurde_erfolgreich_eingeschaltet.").ToString();
                string msg_ok = Application.Current.FindResource("Info").ToString();
                CustomMessageBox.Show(msg_ok_txt, msg_ok);
                mainViewModel.InternVisible = Visibility.Visible;
                // The anchor-force column width is set to 200 here; the reset branch sets it back
                // to 0.
                mainViewModel.SpalteAnkerkraefte = 200d;
                Statics.AppStatics.intern = true;
                // Entering this mode sets intern and clears EltanoIntern.
                Statics.AppStatics.EltanoIntern = false;

                // IDs are read before intern_reload, so the numbers survive the reload and can
                // restore the current choice afterwards. Type, material and dimension are read
                // without a null check and must be selected. Strength, head form and rod fall back
                // to 0 when nothing is selected.
                int id_ak = mainViewModel.InputViewModel.SelectedAnchorType.AnkerID;
                int id_ake = mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID;
                int id_ad = mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID;
                int id_as = 0;
                if(mainViewModel.InputViewModel.SelectedAnchorStrength != null)
                {
                    id_as = mainViewModel.InputViewModel.SelectedAnchorStrength.StahlfestigkeitID;
                }
                int id_on = 0;
                if (mainViewModel.InputViewModel.SelectedKopfform != null)
                {
                    id_on = mainViewModel.InputViewModel.SelectedKopfform.KopfformID;
                }
                int  id_ms = 0;
                if (mainViewModel.InputViewModel.SelectedAnkerstange != null)
                {
                    id_ms = mainViewModel.InputViewModel.SelectedAnkerstange.AnkerstangeID;
                }
                string name_ad = mainViewModel.InputViewModel.SelectedAnchorDimension.Name;

                mainViewModel.AnkergruppeEditorVisible = Visibility.Visible;
                Statics.AppStatics.intern_reload();

                // falls Schreibrecht vorhanden erfolgt automatisch Berechnung dz_direkt
                if (Statics.Miscellaneous.HasWriteAccess(Environment.GetFolderPath(Environment.SpecialFolder.Personal)) && mainViewModel.AusgabeShearTensionTxt == true)
                {
                    Statics.AppStatics.dll_druck = true;
                }

                // Only this branch first loads the full anchor list with "AlleAnker", before the
                // loading flag is raised. It then reloads by the saved anchor ID.
                new AnkerListeAction().Execute("AlleAnker");
                mainViewModel.LadevorgangAktiv = true;
                new AnkerListeAction().LadeAnkerListe(id_ak);
                new AnkerAuswahlAction().LadeAnkerAuswahl(id_ake, id_as, id_on, id_ad, id_ms);                

                // The flag is lowered before the depth check, so that check runs outside the
                // loading state.
                mainViewModel.LadevorgangAktiv = false;
                // These console lines are diagnostic output only.
                System.Console.WriteLine("------------------------------------------");
                System.Console.WriteLine("SaveValues löst VerankerungstiefeAction aus");
                new VerankerungstiefeAction().Execute(null);
            }
            else if(Statics.AppStatics.firma == 1 && x == "<INTERNAL_PASSWORD_2>")
            {
                // The message joins two resource texts with a newline.
                string msg_ok_txt = Application.Current.FindResource("Die_interne_Version_wurde_erfolgreich_eingeschaltet.").ToString()+"\n" + Application.Current.FindResource("Die_interne_Version_enthält_Produkte_die_nicht_Teil_des_Eltano_Lieferprogrammes_sind!").ToString();
                string msg_ok = Application.Current.FindResource("Info").ToString();
                CustomMessageBox.Show(msg_ok_txt, msg_ok);
                // This branch sets only EltanoIntern; intern, visibility and the editor are left
                // as they are.
                Statics.AppStatics.EltanoIntern = true;

                int id_ak = mainViewModel.InputViewModel.SelectedAnchorType.AnkerID;
                int id_ake = mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID;
                int id_ad = mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID;
                int id_as = 0;
                if (mainViewModel.InputViewModel.SelectedAnchorStrength != null)
                {
                    id_as = mainViewModel.InputViewModel.SelectedAnchorStrength.StahlfestigkeitID;
                }
                int id_on = 0;
                if (mainViewModel.InputViewModel.SelectedKopfform != null)
                {
                    id_on = mainViewModel.InputViewModel.SelectedKopfform.KopfformID;
                }
                int id_ms = 0;
                if (mainViewModel.InputViewModel.SelectedAnkerstange != null)
                {
                    id_ms = mainViewModel.InputViewModel.SelectedAnkerstange.AnkerstangeID;
                }

                // Compared with the firma 0 branch, this branch loads no "AlleAnker" list and does
                // not touch dll_druck.
                Statics.AppStatics.intern_reload();

                mainViewModel.LadevorgangAktiv = true;
                new AnkerListeAction().LadeAnkerListe(id_ak);
                new AnkerAuswahlAction().LadeAnkerAuswahl(id_ake, id_as, id_on, id_ad, id_ms);
                mainViewModel.LadevorgangAktiv = false;

                System.Console.WriteLine("------------------------------------------");
                System.Console.WriteLine("SaveValues löst VerankerungstiefeAction aus");
                new VerankerungstiefeAction().Execute(null);
            }
            else
            {
                // Trailing spaces are appended to the message text.
                string txt = Application.Current.FindResource("Falsches_Passwort!").ToString()+ "                   ";
                string msg_ok = Application.Current.FindResource("Info").ToString();

                CustomMessageBox.Show(txt, msg_ok);

                // The reset clears both internal flags, hides the internal controls and the group
                // editor, and clears dll_druck.
                mainViewModel.InternVisible = Visibility.Collapsed ;
                Statics.AppStatics.intern = false;
                Statics.AppStatics.EltanoIntern = false;

                // An Id above 2 is replaced by 1 and then used as a zero-based index into
                // BemessungsverfahrenDataList. For example, Id 3 selects the second entry and Id 2
                // the third. ElementAt throws if the list is shorter than the index.
                int id_bv = mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id;
                if (id_bv > 2)
                {
                    id_bv = 1; 
                }
                mainViewModel.InputViewModel.SelectedBemessungsverfahren = Statics.AppStatics.BemessungsverfahrenDataList.ElementAt(id_bv);

                int id_ak = mainViewModel.InputViewModel.SelectedAnchorType.AnkerID;
                int id_ake = mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID;
                int id_as = 0;
                if (mainViewModel.InputViewModel.SelectedAnchorStrength != null)
                {
                    id_as = mainViewModel.InputViewModel.SelectedAnchorStrength.StahlfestigkeitID;
                }
                int id_on = 0;
                if (mainViewModel.InputViewModel.SelectedKopfform != null)
                {
                    id_on = mainViewModel.InputViewModel.SelectedKopfform.KopfformID;
                }
                int id_ms = 0;
                if (mainViewModel.InputViewModel.SelectedAnkerstange != null)
                {
                    id_ms = mainViewModel.InputViewModel.SelectedAnkerstange.AnkerstangeID;
                }
                // This branch also keeps the dimension name, so after the reload the dimension can
                // be found again by name instead of by ID.
                int id_ad = mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID;
                string name_ad = mainViewModel.InputViewModel.SelectedAnchorDimension.Name;

                mainViewModel.AnkergruppeEditorVisible = Visibility.Collapsed;
                Statics.AppStatics.intern_reload();

                Statics.AppStatics.dll_druck = false;
                // The load type is reset to the first entry of AnkerLastDataList, which must not
                // be empty.
                mainViewModel.InputViewModel.SelectedEinwirkungen.SelectedTypEinwirkung = Statics.AppStatics.AnkerLastDataList[0];
                mainViewModel.SpalteAnkerkraefte = 0d;
                mainViewModel.LadevorgangAktiv = true;
                new AnkerListeAction().LadeAnkerListe(id_ak);
                new AnkerAuswahlAction().LadeAnkerAuswahl(id_ake, id_as, id_on, id_ad, id_ms);

                // A saved name is looked up with getAnkerName. A null name falls back to
                // getAnkerdimension(0).
                if(name_ad != null)
                {
                    mainViewModel.InputViewModel.SelectedAnchorDimension = new AnkerAuswahlAction().getAnkerName(name_ad);
                }
                else
                {
                    mainViewModel.InputViewModel.SelectedAnchorDimension = new AnkerAuswahlAction().getAnkerdimension(0);
                }

                // The flag drops only after the dimension is re-selected, so that assignment still
                // happens while loading is marked active.
                mainViewModel.LadevorgangAktiv = false;


                System.Console.WriteLine("------------------------------------------");
                System.Console.WriteLine("SaveValues löst VerankerungstiefeAction aus");
                new VerankerungstiefeAction().Execute(null);
            }
        }
    }
}
