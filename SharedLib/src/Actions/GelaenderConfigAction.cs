/*
 * Narrows the railing setup in two steps. An Anwendungstyp parameter picks the balcony or stair
 * list of ground geometries. A Geometrietyp parameter picks the matching list of fastening
 * variants. Each step selects the first entry of the new list. Every non-null parameter ends in
 * the VerankerungstiefeAction depth check when both view models exist. A null parameter, or a
 * missing main or input view model, stops before any change.
 */
using SharedLib.SharedViews.CustomMessageBox;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using static SharedLib.sharedMainWindow;

namespace SharedLib.Actions
{
    class GelaenderConfigAction : ICommand
    {
        /// <summary>
        /// The event is declared but never raised here; CanExecute is always true regardless.
        /// </summary>
        public event EventHandler CanExecuteChanged;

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

            ViewModels.MainViewModel MainVM = mainViewModel;  // Using statt MainVM.InputViewModel geht nicht. Deswegen die Variante hier
            ViewModels.InputViewModel InputVM = mainViewModel.InputViewModel;

            // InputVM is read from MainVM before MainVM is checked, so a null main view model
            // fails on that read rather than at this check.
            if (MainVM == null || InputVM == null)
            {
                return;
            }

            /// Anwendung ausgewählt
            if (parameter is Statics.Anwendungstyp)
            {
                // Switch top actionn
                switch ((Statics.Anwendungstyp)parameter)
                {
                    case Statics.Anwendungstyp.Balkon:
                        MainVM.GeometrieAnkergrundDataList = Statics.AppStatics.GeometrieAnkergrundDataList_Balkon;
                        break;
                    case Statics.Anwendungstyp.Treppe:
                        MainVM.GeometrieAnkergrundDataList = Statics.AppStatics.GeometrieAnkergrundDataList_Treppe;
                        break;
                }
                // FirstOrDefault yields null for an empty list. An enum value with no case keeps
                // the previous list and re-selects that list's first item.
                InputVM.GeometrieAnkergrundDataListSelectedItem = MainVM.GeometrieAnkergrundDataList.FirstOrDefault();
            }
            
            /// Geometrie oder Befestigung wurde ausgewählt
            if (parameter is Statics.Geometrietyp)
            {
                // Switch top action
                switch ((Statics.Geometrietyp)parameter)
                {
                    // The same parameter cannot hit both blocks, because an object boxes only one
                    // enum type.
                    case Statics.Geometrietyp.BlakonOhneAufkantung:
                        MainVM.BefestigungsvariantenDataList = Statics.AppStatics.BefestigungsvariantenDataList_Balkon_OhneAufkantung;
                        break;
                    case Statics.Geometrietyp.BlakonMitAufkantung:
                        MainVM.BefestigungsvariantenDataList = Statics.AppStatics.BefestigungsvariantenDataList_Balkon_mitAufkantung;
                        break;
                    case Statics.Geometrietyp.TreppeOhneBlockStufe:
                        MainVM.BefestigungsvariantenDataList = Statics.AppStatics.BefestigungsvariantenDataList_Treppe_Stufe;
                        break;
                    case Statics.Geometrietyp.TreppeMitBlockStufe:
                        MainVM.BefestigungsvariantenDataList = Statics.AppStatics.BefestigungsvariantenDataList_Treppe_Blockstufte;
                        break;
                }
                // Selecting the first variant resets any earlier fastening choice whenever the
                // geometry changes.
                InputVM.BefestigungsvariantenDataListSelectedItem = MainVM.BefestigungsvariantenDataList.FirstOrDefault();
            }

            new VerankerungstiefeAction().Execute(null);
        }
    }
}
