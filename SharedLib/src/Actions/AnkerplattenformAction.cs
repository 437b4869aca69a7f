/*
 * Switches or rotates the anchor plate shape according to a command parameter parsed as an
 * integer. Parameter 1 rotates the current shape: ids 40000–43000 step through a four-place cycle,
 * and the dimensions are adapted or swapped except for 60000. Any other number is the id of the
 * shape to select. The selected shape then decides which dimension fields are visible and which
 * dimensions are derived, and shape 30000 resets group, profile and dimension state. Finally,
 * AnkerPosAction recomputes both edges and VerankerungstiefeAction runs.
 */
using SharedLib.Backend;
using SharedLib.Statics;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace SharedLib.Actions
{
    public class AnkerplattenformAction : ICommand
    {
        /// <summary>
        /// Handlers are discarded and the event is never raised; CanExecute always returns true.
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
            // A null or non-numeric parameter leaves everything unchanged.
            if(parameter == null)
            {
                return;
            }

            // oldId ends up holding the id of the shape to select. If no entry in
            // AnkerplattenformDataList has that id, the second loop changes nothing, and only the
            // enabled flags are set.
            int oldId = -1;
            int index = -1;

            try
            {
                index = int.Parse(parameter.ToString() ?? "");
            }
            catch (Exception)
            {
                return;
            }

            if (index == 1)
            {
                // Rotation cycle: 40000 → 41000 → 42000 → 43000 → 40000. Other ids stay as they
                // are, so the lookup reselects the same shape.
                oldId = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id;
                if (oldId >= 40000 && oldId <= 42000)
                    oldId += 1000;
                else if (oldId == 43000)
                    oldId = 40000;

                // Every entry is checked, so if several entries share the id, the last one is
                // selected.
                for (int i = 0; i < AppStatics.AnkerplattenformDataList.Count; i++)
                {
                    if (oldId == AppStatics.AnkerplattenformDataList.ElementAt(i).Id)
                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte = AppStatics.AnkerplattenformDataList.ElementAt(i);
                }

                // Dimensions follow the rotated shape. For 40000/42000 DimxText takes DimyText,
                // for 41000/43000 DimyText takes DimxText, and 60000 keeps both. Any other shape
                // swaps them, e.g. 300 × 200 becomes 200 × 300.
                double oldDimx = sharedMainWindow.mainViewModel.InputViewModel.DimxText;
                switch (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id)
                {
                    case 60000:
                        break;
                    case 40000:
                    case 42000:
                        sharedMainWindow.mainViewModel.InputViewModel.DimxText = sharedMainWindow.mainViewModel.InputViewModel.DimyText;
                        break;
                    case 41000:
                    case 43000:
                        sharedMainWindow.mainViewModel.InputViewModel.DimyText = sharedMainWindow.mainViewModel.InputViewModel.DimxText;
                        break;
                    default:
                        sharedMainWindow.mainViewModel.InputViewModel.DimxText = sharedMainWindow.mainViewModel.InputViewModel.DimyText;
                        sharedMainWindow.mainViewModel.InputViewModel.DimyText = oldDimx;
                        break;
                }
            }
            else
            {
                // Any other index is taken directly as the id of the shape to select.
                oldId = index;
            }

            // newId holds the shape selected before the loop below replaces it; in a rotation it
            // equals oldId. newId == 30000 therefore means the previous shape was 30000, whose
            // case zeroes the dimensions, so defaults such as 200 and 10 are restored.
            int newId = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id;
            // Group selection is enabled again for every shape, and profiles only when the
            // attachment type id is 0; case 30000 below disables both.
            sharedMainWindow.mainViewModel.AnkergruppeEnabled = true;
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedTypAnbauteil.Id == 0)
            {
                sharedMainWindow.mainViewModel.ProfileEnabled = true;
            }
            for (int i = 0; i < AppStatics.AnkerplattenformDataList.Count; i++)
            {
                if (oldId == AppStatics.AnkerplattenformDataList.ElementAt(i).Id)
                {
                    // Leaving shape 60000 copies DimxText into DimyText before the new shape's
                    // rules apply.
                    if (newId == 60000)
                    {
                        sharedMainWindow.mainViewModel.InputViewModel.DimyText = sharedMainWindow.mainViewModel.InputViewModel.DimxText;
                    }
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte = AppStatics.AnkerplattenformDataList.ElementAt(i);
                    switch (oldId)
                    {
                        case 20000:
                            // Round shape: the round and thickness fields are shown, and DimyText
                            // becomes twice the selected entry's PlattenRadius.
                            sharedMainWindow.mainViewModel.DimRundTbVisible = Visibility.Visible;
                            sharedMainWindow.mainViewModel.DimDickeTbVisible = Visibility.Visible;
                            sharedMainWindow.mainViewModel.DimRingTbVisible = Visibility.Collapsed;
                            sharedMainWindow.mainViewModel.DimXTbVisible = Visibility.Collapsed;
                            sharedMainWindow.mainViewModel.DimYTbVisible = Visibility.Collapsed;
                            if (newId == 30000)
                            {
                                sharedMainWindow.mainViewModel.InputViewModel.DimxText = 200;
                                sharedMainWindow.mainViewModel.InputViewModel.DimyText = 200;
                                sharedMainWindow.mainViewModel.InputViewModel.DimtText = 10;
                            }
                            sharedMainWindow.mainViewModel.InputViewModel.DimyText = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenRadius * 2;
                            break;
                        case 30000:
                            // Shape 30000 disables the anchor group, resets the arrangement to 0,
                            // clears all four fixed-edge flags and zeroes all dimensions. It then
                            // selects the first attachment type, runs ProfilreiheAction with 1000,
                            // turns profiles off and runs AnkerGruppenAction with 11101.
                            sharedMainWindow.mainViewModel.DimXTbVisible = Visibility.Visible;
                            sharedMainWindow.mainViewModel.DimYTbVisible = Visibility.Visible;
                            sharedMainWindow.mainViewModel.DimRundTbVisible = Visibility.Collapsed;
                            sharedMainWindow.mainViewModel.DimRingTbVisible = Visibility.Collapsed;
                            sharedMainWindow.mainViewModel.DimDickeTbVisible = Visibility.Visible;
                            sharedMainWindow.mainViewModel.AnkergruppeEnabled = false;
                            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung = 0;
                            sharedMainWindow.mainViewModel.Rand_lxNegFixed = false;
                            sharedMainWindow.mainViewModel.Rand_lyNegFixed = false;
                            sharedMainWindow.mainViewModel.Rand_lxPosFixed = false;
                            sharedMainWindow.mainViewModel.Rand_lyPosFixed = false;
                            sharedMainWindow.mainViewModel.InputViewModel.DimxText = 0;
                            sharedMainWindow.mainViewModel.InputViewModel.DimyText = 0;
                            sharedMainWindow.mainViewModel.InputViewModel.DimtText = 0;
                            sharedMainWindow.mainViewModel.InputViewModel.SelectedTypAnbauteil = AppStatics.AnbauteilDataList.ElementAt(0);
                            ProfilreiheAction profilreiheAction = new ProfilreiheAction();
                            profilreiheAction.Execute(1000);
                            sharedMainWindow.mainViewModel.ProfileEnabled = false;
                            var ankerGruppenAction = new AnkerGruppenAction();
                            ankerGruppenAction.Execute(11101);
                            break;
                        case 40000:
                        case 42000:
                            sharedMainWindow.mainViewModel.DimXTbVisible = Visibility.Visible;
                            sharedMainWindow.mainViewModel.DimYTbVisible = Visibility.Collapsed;
                            sharedMainWindow.mainViewModel.DimRundTbVisible = Visibility.Collapsed;
                            sharedMainWindow.mainViewModel.DimRingTbVisible = Visibility.Collapsed;
                            sharedMainWindow.mainViewModel.DimDickeTbVisible = Visibility.Visible;
                            if (newId == 30000)
                            {
                                sharedMainWindow.mainViewModel.InputViewModel.DimxText = 200;
                                sharedMainWindow.mainViewModel.InputViewModel.DimtText = 10;
                            }
                            // DimyText = ½ · √3 · DimxText, rounded to one decimal; e.g. DimxText
                            // 200 gives 173.2.
                            sharedMainWindow.mainViewModel.InputViewModel.DimyText = Math.Round(0.5 * Math.Sqrt(3) * sharedMainWindow.mainViewModel.InputViewModel.DimxText, 1);
                            break;
                        case 41000:
                        case 43000:
                            sharedMainWindow.mainViewModel.DimYTbVisible = Visibility.Visible;
                            sharedMainWindow.mainViewModel.DimXTbVisible = Visibility.Collapsed;
                            sharedMainWindow.mainViewModel.DimRundTbVisible = Visibility.Collapsed;
                            sharedMainWindow.mainViewModel.DimRingTbVisible = Visibility.Collapsed;
                            sharedMainWindow.mainViewModel.DimDickeTbVisible = Visibility.Visible;
                            if (newId == 30000)
                            {
                                sharedMainWindow.mainViewModel.InputViewModel.DimyText = 200;
                                sharedMainWindow.mainViewModel.InputViewModel.DimtText = 10;
                            }
                            // Mirrors the case above: DimxText is derived from DimyText the same
                            // way.
                            sharedMainWindow.mainViewModel.InputViewModel.DimxText = Math.Round(0.5 * Math.Sqrt(3) * sharedMainWindow.mainViewModel.InputViewModel.DimyText, 1);
                            break;
                        case 60000:
                            sharedMainWindow.mainViewModel.DimXTbVisible = Visibility.Collapsed;
                            sharedMainWindow.mainViewModel.DimYTbVisible = Visibility.Collapsed;
                            sharedMainWindow.mainViewModel.DimDickeTbVisible = Visibility.Visible;
                            sharedMainWindow.mainViewModel.DimRundTbVisible = Visibility.Collapsed;
                            sharedMainWindow.mainViewModel.DimRingTbVisible = Visibility.Visible;
                            if (newId == 30000)
                            {
                                sharedMainWindow.mainViewModel.InputViewModel.DimxText = 200;
                                sharedMainWindow.mainViewModel.InputViewModel.DimyText = 100;
                                sharedMainWindow.mainViewModel.InputViewModel.DimtText = 10;
                            }
                            // DimyText becomes half of DimxText, e.g. 200 gives 100.
                            sharedMainWindow.mainViewModel.InputViewModel.DimyText = Math.Round(0.5 * sharedMainWindow.mainViewModel.InputViewModel.DimxText, 1);
                            break;
                        default:
                            sharedMainWindow.mainViewModel.DimXTbVisible = Visibility.Visible;
                            sharedMainWindow.mainViewModel.DimYTbVisible = Visibility.Visible;
                            sharedMainWindow.mainViewModel.DimDickeTbVisible = Visibility.Visible;
                            sharedMainWindow.mainViewModel.DimRundTbVisible = Visibility.Collapsed;
                            sharedMainWindow.mainViewModel.DimRingTbVisible = Visibility.Collapsed;
                            if (newId == 30000)
                            {
                                sharedMainWindow.mainViewModel.InputViewModel.DimxText = 200;
                                sharedMainWindow.mainViewModel.InputViewModel.DimyText = 200;
                                sharedMainWindow.mainViewModel.InputViewModel.DimtText = 10;
                            }
                            break;
                    }
                    // Both edges are recomputed only after the dimensions and visibility flags are
                    // final, because AnkerPosAction reads DimxText, DimyText and the round, ring
                    // and thickness visibility. The depth action runs last.
                    var ankerPosAction = new AnkerPosAction();
                    ankerPosAction.Execute("x");
                    ankerPosAction.Execute("y");
                    var verankerungstiefeAction = new VerankerungstiefeAction();
                    verankerungstiefeAction.Execute(null);
                }
            }
        }

        /// <summary>
        /// Rounds the magnitude up to a multiple of fixedBase and keeps the sign, e.g. 12 with base
        /// 5 gives 15 and −12 gives −15. A zero number or zero base returns the number unchanged.
        /// </summary>
        static double roundUp(double number, double fixedBase)
        {
            if (fixedBase != 0 && number != 0)
            {
                double sign = number > 0 ? 1 : -1;
                number *= sign;
                number /= fixedBase;
                number = ((int)Math.Ceiling(number)) * fixedBase;
                number *= sign;
            }
            return number;
        }
    }
}
