using SharedLib.Backend;
using SharedLib.ViewModels;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace SharedLib.Actions
{
    /// <summary>
    /// The list of load cases: "Neu" adds a load case of the type chosen in SelectedEinwirkung of
    /// the main view model and selects it, "Loeschen" removes the selected one (the last remaining
    /// case stays); any other parameter, e.g. a change of selection, only updates the input
    /// fields, the type buttons and the calculation.
    /// </summary>
    public class LastfallListeAction : ICommand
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
            InputViewModel ivm = sharedMainWindow.mainViewModel.InputViewModel;
            if ((parameter as string) == "Neu")
            {
                int typ = sharedMainWindow.mainViewModel.SelectedEinwirkung?.Id ?? 0;
                ivm.EinwirkungenListe.Add(new Einwirkungen(0, 0, 0, 0, 0, 0, 0.5, typ, true, 0));
                ivm.SelectedEinwirkungen = ivm.EinwirkungenListe.Last();
            }
            else if ((parameter as string) == "Loeschen" && ivm.EinwirkungenListe.Count > 1 && ivm.SelectedEinwirkungen != null)
            {
                int index = ivm.EinwirkungenListe.IndexOf(ivm.SelectedEinwirkungen);
                ivm.EinwirkungenListe.Remove(ivm.SelectedEinwirkungen);
                ivm.SelectedEinwirkungen = ivm.EinwirkungenListe[Math.Min(Math.Max(index, 0), ivm.EinwirkungenListe.Count - 1)];
            }
            if (ivm.SelectedEinwirkungen == null) return;

            setFatigue();
            setEinwirkButtons();
            // The case's action gallery also runs this when the calculation steps through the
            // cases (SelectedEinwirkungen), which must not start a calculation inside the running one.
            if (sharedMainWindow.mainViewModel.IsNotCalculating)
                new VerankerungstiefeAction().Execute(null);
        }

        /// <summary>
        /// After a load case changed to a type with single values (Nzd, Vxd, ...).
        /// </summary>
        public static void setEinwirkungen()
        {
            setFatigue();
        }

        /// <summary>
        /// After a load case changed to the fatigue-relevant type with Min/Max values.
        /// </summary>
        public static void setDynaEinwirkungen()
        {
            setFatigue();
        }

        /// <summary>
        /// Every row shows the fields of its own type; the input panel those of the selected case.
        /// </summary>
        private static void setFatigue()
        {
            InputViewModel ivm = sharedMainWindow.mainViewModel.InputViewModel;
            foreach (Einwirkungen lastfall in ivm.EinwirkungenListe)
            {
                bool dyna = lastfall.SelectedEinwirkung.Id == (int)Einwirkungen.EinwTyp.FR_Ermuedungsrelevant;
                lastfall.IsFatigue = dyna ? Visibility.Visible : Visibility.Collapsed;
                lastfall.IsNotFatigue = dyna ? Visibility.Collapsed : Visibility.Visible;
            }
            sharedMainWindow.mainViewModel.FatigueVisible = ivm.SelectedEinwirkungen?.IsFatigue ?? Visibility.Collapsed;
        }

        /// <summary>
        /// A type button (static, seismic, fire, fatigue) is checked while at least one load case
        /// is of that type.
        /// </summary>
        public static void setEinwirkButtons()
        {
            MainViewModel mvm = sharedMainWindow.mainViewModel;
            mvm.StatischBtChecked = mvm.InputViewModel.EinwirkungenListe.Any(lf => lf.SelectedEinwirkung.Id == 0);
            mvm.SeismischBtChecked = mvm.InputViewModel.EinwirkungenListe.Any(lf => lf.SelectedEinwirkung.Id == (int)Einwirkungen.EinwTyp.EQ_Seismisch);
            mvm.BrandBtChecked = mvm.InputViewModel.EinwirkungenListe.Any(lf => lf.SelectedEinwirkung.Id == (int)Einwirkungen.EinwTyp.FI_Brand);
            mvm.DynaBtChecked = mvm.InputViewModel.EinwirkungenListe.Any(lf => lf.SelectedEinwirkung.Id == (int)Einwirkungen.EinwTyp.FR_Ermuedungsrelevant);
        }
    }
}
