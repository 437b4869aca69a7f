/*
 * Sets the plate edge distances along one axis, chosen by the string parameter "x" or "y". In
 * arrangement 2 the user fixes one side per axis, and the other side is what remains of the plate
 * dimension after the summed axis spacings. Otherwise both sides are computed from the plate shape
 * so the anchor pattern is centred, and for arrangement 1 they are shifted by the mean position of
 * the selected group's holes. Inputs come from the main and input view models and results are
 * written back there. RandabstaendeVisible shows the edge inputs only in the manual case.
 */
using SharedLib.Backend;
using SharedLib.Statics;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace SharedLib.Actions
{
    public class AnkerPosAction : ICommand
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
            // In both branches, parameter must be a non-null string, since it is cast and Equals
            // is called on it. Any other string changes no edge value.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung == 2)
            {
                // Each axis needs one fixed side to derive the other from. If neither is fixed,
                // the negative x side and the positive y side become fixed.
                if (!sharedMainWindow.mainViewModel.Rand_lxNegFixed && !sharedMainWindow.mainViewModel.Rand_lxPosFixed)
                {
                    sharedMainWindow.mainViewModel.Rand_lxNegFixed = true;
                }
                if (!sharedMainWindow.mainViewModel.Rand_lyPosFixed && !sharedMainWindow.mainViewModel.Rand_lyNegFixed)
                {
                    sharedMainWindow.mainViewModel.Rand_lyPosFixed = true;
                }

                if (((string)parameter).Equals("x"))
                {
                    if (sharedMainWindow.mainViewModel.Rand_lxNegFixed)
                    {
                        sharedMainWindow.mainViewModel.Randlx_auto = true;
                        // Free side = dimension − summed spacings − fixed side, rounded to 3
                        // decimals. Example: DimxText 300, SummeAchsX 200 and Rand_lxNegText 40
                        // give Rand_lxPosText 60. If both sides are fixed, both blocks run, and
                        // the second recomputes the negative side from the new positive one,
                        // giving 40 again.
                        sharedMainWindow.mainViewModel.InputViewModel.Rand_lxPosText = Math.Round(sharedMainWindow.mainViewModel.InputViewModel.DimxText - sharedMainWindow.mainViewModel.SummeAchsX - sharedMainWindow.mainViewModel.InputViewModel.Rand_lxNegText, 3);
                    }
                    if (sharedMainWindow.mainViewModel.Rand_lxPosFixed)
                    {
                        sharedMainWindow.mainViewModel.Randlx_auto = true;
                        sharedMainWindow.mainViewModel.InputViewModel.Rand_lxNegText = Math.Round(sharedMainWindow.mainViewModel.InputViewModel.DimxText - sharedMainWindow.mainViewModel.SummeAchsX - sharedMainWindow.mainViewModel.InputViewModel.Rand_lxPosText, 3);
                    }
                }
                if (((string)parameter).Equals("y"))
                {
                    if (sharedMainWindow.mainViewModel.Rand_lyNegFixed)
                    {
                        sharedMainWindow.mainViewModel.Randly_auto = true;
                        // For plate id 60000 the y remainder is taken from DimxText instead of
                        // DimyText, as in the automatic branch below.
                        if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 60000)
                        {
                            sharedMainWindow.mainViewModel.InputViewModel.Rand_lyPosText = Math.Round(sharedMainWindow.mainViewModel.InputViewModel.DimxText - sharedMainWindow.mainViewModel.SummeAchsY - sharedMainWindow.mainViewModel.InputViewModel.Rand_lyNegText, 3);
                        }
                        else
                        {
                            sharedMainWindow.mainViewModel.InputViewModel.Rand_lyPosText = Math.Round(sharedMainWindow.mainViewModel.InputViewModel.DimyText - sharedMainWindow.mainViewModel.SummeAchsY - sharedMainWindow.mainViewModel.InputViewModel.Rand_lyNegText, 3);
                        }
                    }
                    if (sharedMainWindow.mainViewModel.Rand_lyPosFixed)
                    {
                        sharedMainWindow.mainViewModel.Randly_auto = true;
                        if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 60000)
                        {
                            sharedMainWindow.mainViewModel.InputViewModel.Rand_lyNegText = Math.Round(sharedMainWindow.mainViewModel.InputViewModel.DimxText - sharedMainWindow.mainViewModel.SummeAchsY - sharedMainWindow.mainViewModel.InputViewModel.Rand_lyPosText, 3);
                        }
                        else
                        {
                            sharedMainWindow.mainViewModel.InputViewModel.Rand_lyNegText = Math.Round(sharedMainWindow.mainViewModel.InputViewModel.DimyText - sharedMainWindow.mainViewModel.SummeAchsY - sharedMainWindow.mainViewModel.InputViewModel.Rand_lyPosText, 3);
                        }
                    }
                }
                sharedMainWindow.mainViewModel.RandabstaendeVisible = Visibility.Visible;
            }
            else
            {
                double rand_lx;
                double rand_ly;
                // dim_x and dim_y are the dimensions divided by √3 and rounded to one decimal,
                // used by shapes 40000–43000. Example: DimxText 300 gives 300 / 1.732 ≈ 173.2.
                double dim_y = Math.Round(sharedMainWindow.mainViewModel.InputViewModel.DimyText / Math.Sqrt(3), 1);
                double dim_x = Math.Round(sharedMainWindow.mainViewModel.InputViewModel.DimxText / Math.Sqrt(3), 1);
                double DimZ = 0.0;

                // DimZ is the extent used along y: DimxText when the round or ring field is shown,
                // else DimyText when the thickness field is shown, else 0.
                if (sharedMainWindow.mainViewModel.DimRundTbVisible == Visibility.Visible || sharedMainWindow.mainViewModel.DimRingTbVisible == Visibility.Visible)
                {
                    DimZ = sharedMainWindow.mainViewModel.InputViewModel.DimxText;
                }
                else if (sharedMainWindow.mainViewModel.DimDickeTbVisible == Visibility.Visible)
                {
                    DimZ = sharedMainWindow.mainViewModel.InputViewModel.DimyText;
                }

                switch (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id)
                {
                    // Plate 30000 gets zero edges on both axes.
                    case 30000:
                        rand_ly = 0;
                        rand_lx = 0;
                        break;
                    // For 42000 the y edge is dim_x minus half the y spacing sum. Example:
                    // DimxText 300 and SummeAchsY 100 give 173.2 − 50 = 123.2, with x centred.
                    // 40000 measures the same from DimZ: DimZ − dim_x − SummeAchsY / 2.
                    case 42000:
                        rand_ly = Math.Round((dim_x - sharedMainWindow.mainViewModel.SummeAchsY / 2.0), 3);
                        rand_lx = Math.Round(((sharedMainWindow.mainViewModel.InputViewModel.DimxText - sharedMainWindow.mainViewModel.SummeAchsX) / 2.0), 3);
                        break;
                    case 40000:
                        rand_ly = Math.Round((DimZ - dim_x - sharedMainWindow.mainViewModel.SummeAchsY / 2.0), 3);
                        rand_lx = Math.Round(((sharedMainWindow.mainViewModel.InputViewModel.DimxText - sharedMainWindow.mainViewModel.SummeAchsX) / 2.0), 3);
                        break;
                    // 43000 and 41000 mirror 40000 and 42000 on the x axis, using dim_y, with y
                    // centred on DimZ.
                    case 43000:
                        rand_lx = Math.Round((sharedMainWindow.mainViewModel.InputViewModel.DimxText - dim_y - sharedMainWindow.mainViewModel.SummeAchsX / 2.0), 3);
                        rand_ly = Math.Round(((DimZ - sharedMainWindow.mainViewModel.SummeAchsY) / 2.0), 3);
                        break;
                    case 41000:
                        rand_lx = Math.Round((dim_y - sharedMainWindow.mainViewModel.SummeAchsX / 2.0), 3);
                        rand_ly = Math.Round(((DimZ - sharedMainWindow.mainViewModel.SummeAchsY) / 2.0), 3);
                        break;
                    // The default centres the pattern: (dimension − spacing sum) / 2, e.g. (300 −
                    // 200) / 2 = 50.
                    default:
                        rand_lx = Math.Round(((sharedMainWindow.mainViewModel.InputViewModel.DimxText - sharedMainWindow.mainViewModel.SummeAchsX) / 2.0), 3);
                        rand_ly = Math.Round(((DimZ - sharedMainWindow.mainViewModel.SummeAchsY) / 2.0), 3);
                        break;
                }
                // For each hole, spacings sx[0..AchsX] inclusive are summed to give its x
                // position, and likewise for y. The mean over all holes minus half the total
                // spacing is the group's offset from the pattern centre, and the edge is reduced
                // by it. Example: holes at AchsX 0 and 1 with sx = [0, 100] sit at 0 and 100, mean
                // 50; with SummeAchsX 100 the offset is 0. With no holes, the double division
                // gives NaN.
                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung == 1)
                {
                    double temp_lx = 0;
                    double temp_ly = 0;
                    for (int j = 0; j < sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Count(); j++)
                    {
                        double xsum = 0;
                        for (int i = 0; i <= sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[j].AchsX; i++)
                        {
                            xsum += sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx[i];
                        }

                        temp_lx += xsum;

                        double ysum = 0;
                        for (int i = 0; i <= sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[j].AchsY; i++)
                        {
                            ysum += sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy[i];
                        }
                        temp_ly += ysum;
                    }
                    double summean_grp_x = temp_lx / sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Count() - sharedMainWindow.mainViewModel.SummeAchsX / 2.0;
                    double mittelabstand_grp_y = temp_ly / sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Count() - sharedMainWindow.mainViewModel.SummeAchsY / 2.0;

                    rand_lx -= summean_grp_x;
                    rand_ly -= mittelabstand_grp_y;
                }

                // The negative side is written first and the positive side derived from it, so
                // both add up to DimxText − SummeAchsX. Randlx_auto is held true around the writes
                // and cleared afterwards.
                if (((string)parameter).Equals("x"))
                {
                    sharedMainWindow.mainViewModel.Randlx_auto = true;
                    sharedMainWindow.mainViewModel.InputViewModel.Rand_lxNegText = rand_lx;
                    sharedMainWindow.mainViewModel.Randlx_auto = true;
                    sharedMainWindow.mainViewModel.InputViewModel.Rand_lxPosText = Math.Round(sharedMainWindow.mainViewModel.InputViewModel.DimxText - sharedMainWindow.mainViewModel.SummeAchsX - rand_lx, 3);
                    sharedMainWindow.mainViewModel.Randlx_auto = false;
                }
                // For y the positive side is written first and the negative side derived from it,
                // again using DimxText for plate 60000.
                if (((string)parameter).Equals("y"))
                {
                    sharedMainWindow.mainViewModel.Randly_auto = true;
                    sharedMainWindow.mainViewModel.InputViewModel.Rand_lyPosText = rand_ly;
                    sharedMainWindow.mainViewModel.Randly_auto = true;
                    if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 60000)
                    {
                        sharedMainWindow.mainViewModel.InputViewModel.Rand_lyNegText = Math.Round(sharedMainWindow.mainViewModel.InputViewModel.DimxText - sharedMainWindow.mainViewModel.SummeAchsY - rand_ly, 3);
                    }
                    else
                    {
                        sharedMainWindow.mainViewModel.InputViewModel.Rand_lyNegText = Math.Round(sharedMainWindow.mainViewModel.InputViewModel.DimyText - sharedMainWindow.mainViewModel.SummeAchsY - rand_ly, 3);
                    }
                    sharedMainWindow.mainViewModel.Randly_auto = false;
                }
                sharedMainWindow.mainViewModel.RandabstaendeVisible = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Rounds the magnitude up to the next multiple of fixedBase and keeps the sign. Example:
        /// number −7 with fixedBase 5 gives 7 / 5 = 1.4, ceiling 2, times 5 = 10, so the result is
        /// −10. A zero number or zero base returns the number unchanged.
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
