/*
 * Switches the selected anchor group to the group whose ID is passed as the command parameter, or
 * rotates the current group a quarter turn when the parameter is 1. For a rotation, Execute
 * derives the partner ID from Direction, swaps the x and y spacing lists and remaps each hole's
 * grid indices. It then looks that ID up in AppStatics.AnkerGruppenListe and copies the match into
 * InputViewModel.SelectedAnkerGruppe. It then sets panel visibility, labels and default spacings,
 * and for ID 18301 lays the holes on a circle through setAnkerlayout and createAnchorCircle. All
 * state lives in the shared main view model, so the spacing lists must be final before the sums,
 * AnkerPosAction and VerankerungstiefeAction run at the end.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace SharedLib.Actions
{
    /// <summary>
    /// Command object whose state is read and written entirely through
    /// sharedMainWindow.mainViewModel and its InputViewModel rather than through its own fields.
    /// </summary>
    public class AnkerGruppenAction : ICommand
    {

        /// <summary>
        /// Public field that callers can set; none of the methods shown here read it.
        /// </summary>
        public SharedLib.ViewModels.AnkergruppenEditorViewModel viewModel;

        /// <summary>
        /// The accessors are empty, so subscribers are dropped and the command never signals a
        /// change in availability.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { } remove { }
        }
        /// <summary>
        /// The command is always available, whatever the parameter.
        /// </summary>
        public bool CanExecute(object parameter)
        {

            return true;
        }
        /// <summary>
        /// Handles the anchor-group selection command, with the parameter holding a group ID or 1
        /// for a rotation.
        /// </summary>
        public void Execute(object parameter)
        {

            // A null parameter leaves every view-model value untouched.
            if (parameter == null)
            {
                return;
            }

            int mode = -1;

            // Text that is not an integer, such as "x", throws here and the method returns before
            // any state changes.
            try
            {
                mode = int.Parse(parameter?.ToString() ?? "");
            }
            catch (Exception ex)
            {
                return;
            }

            // Default for the long-hole gap flag taken from GapFilled; the rotation branch
            // replaces it with the current GapLLfilled so a rotation keeps that setting.
            bool GapLLChecked = sharedMainWindow.mainViewModel.InputViewModel.GapFilled;

            // Mode 1 rotates the current group: it computes the target ID and turns the stored
            // spacings and hole indices by 90 degrees.
            if (mode == 1)
            {
                mode = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID;
                // Direction below 4 gives ID + 1 and any other Direction gives ID − 3; for
                // example, ID 5000 with Direction 2 becomes 5001, and with Direction 4 becomes
                // 4997.
                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Direction < 4)

                {
                    mode = mode += 1;
                }
                else
                {
                    mode = mode -= 3;
                }
                // For a circular group, the current WinkelText is added to the user angle so the
                // circle layout keeps its rotation.
                if (sharedMainWindow.mainViewModel.RundeAnkergruppeVisible == Visibility.Visible) { sharedMainWindow.mainViewModel.InputViewModel.WinkelUser = sharedMainWindow.mainViewModel.InputViewModel.WinkelUser + sharedMainWindow.mainViewModel.WinkelText; }

                // Snapshot of the old y spacings, needed because Achsabstaende_sy is cleared on
                // the next line.
                var AX = new ObservableCollection<double>(sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy);


                // The new y spacings are the old x spacings in the same order.
                sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy.Clear();
                for (int i = 0; i < sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx.Count(); i++)
                {
                    sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy.Add(sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx[i]);
                }

                // The new x spacings start with 0.0 and then take the old y spacings in reverse,
                // skipping their leading entry; old sy [0, 40, 60] gives sx [0, 60, 40].
                sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx.Clear();
                sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx.Add(0.0);

                for (int i = AX.Count() - 1; i > 0; i--)
                {
                    sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx.Add(AX[i]);
                }
                // Largest hole column and row index; both start at 0, so a group without holes
                // yields a 1×1 grid.
                int MaxX = 0;
                int MaxY = 0;
                List<Point> Input = new List<Point>();
                for (int i = 0; i < sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Count; i++)
                {
                    if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].AchsX > MaxX)
                    { MaxX = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].AchsX; }
                    if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].AchsY > MaxY)
                    { MaxY = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].AchsY; }
                    Input.Add(new Point(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].AchsX, sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].AchsY));
                }
                // Builds every grid cell row by row: cell k is (k mod (MaxX+1), k div (MaxX+1)).
                var m = new List<Point>();

                for (int i = 0; i <= MaxY; i++)
                {
                    for (int j = 0; j <= MaxX; j++)
                    {
                        m.Add(new Point(j, i));
                    }
                }
                // For each hole, in Loecher order, the position of its cell in the grid; since
                // grid cells are distinct, each hole normally adds one index, keeping indexes
                // aligned with Loecher.
                List<int> indexes = new List<int>();
                for (int j = 0; j < Input.Count(); j++)
                {
                    for (int i = 0; i < m.Count(); i++)
                    {
                        if (m[i].Equals(Input[j])) { indexes.Add(i); }
                    }
                }



                List<double> xIndex = new List<double>();
                List<double> yIndex = new List<double>();
                for (int i = 0; i < m.Count; i++)
                {
                    xIndex.Add(m[i].X);
                    yIndex.Add(m[i].Y);
                }
                m.Clear();
                int cnt = 0;

                // Rebuilds the grid so that entry k becomes (yIndex[n−1−k], xIndex[k]), which maps
                // cell (x, y) to (MaxY − y, x). With MaxX 2 and MaxY 1, hole (0,0) moves to (1,0)
                // and hole (2,1) to (0,2).
                for (int i = yIndex.Count() - 1; i >= 0; i--)
                {
                    m.Add(new Point(yIndex[i], xIndex[cnt]));
                    cnt++;
                }


                // Writes the rotated column and row back onto each hole through its stored grid
                // position.
                for (int i = 0; i < sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Count; i++)
                {
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].AchsX = (int)m[indexes[i]].X;
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].AchsY = (int)m[indexes[i]].Y;
                }
                // After a quarter turn, the column and row counts swap places.
                sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.AnzSx = MaxY;
                sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.AnzSy = MaxX;

                GapLLChecked = sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled;
            }

            // Hides every spacing panel and text box first; only the branches below make the ones
            // needed visible again.
            sharedMainWindow.mainViewModel.AchsabstaendeVisible = System.Windows.Visibility.Collapsed;
            sharedMainWindow.mainViewModel.PanelS1Visible = Visibility.Collapsed;
            sharedMainWindow.mainViewModel.PanelS2Visible = Visibility.Collapsed;

            sharedMainWindow.mainViewModel.AchsSx1TextVisible = Visibility.Collapsed;
            sharedMainWindow.mainViewModel.AchsSx2TextVisible = Visibility.Collapsed;
            sharedMainWindow.mainViewModel.AchsSy1TextVisible = Visibility.Collapsed;
            sharedMainWindow.mainViewModel.AchsSy2TextVisible = Visibility.Collapsed;

            // Default labels; the two-spacing branches replace them with the "-" and "+" variants.
            sharedMainWindow.mainViewModel.LabelAchsSx1 = Application.Current.FindResource("Achsabstand_sx")?.ToString();
            sharedMainWindow.mainViewModel.LabelAchsSy1 = Application.Current.FindResource("Achsabstand_sy")?.ToString();

            // ID before replacement; after a rotation this is still the old ID, because only holes
            // and counts were changed.
            var ActualAnkergruppe = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID;

            // Linear search for the target ID; every path that finds a match ends the loop with
            // break or return, so only the first match is used.
            for (int i = 0; i < Statics.AppStatics.AnkerGruppenListe.Count; i++)
            {
                if (mode == Statics.AppStatics.AnkerGruppenListe.ElementAt(i).ID)
                {
                    // The selection is replaced by a new AnkerGruppe built from the list entry, so
                    // the hole changes made above apply only to the old object.
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe = new Backend.AnkerGruppe(Statics.AppStatics.AnkerGruppenListe.ElementAt(i));
                    int Langloch;
                    try
                    {
                        // Takes the fourth decimal digit of the ID; for 18301 that is '0', so
                        // Langloch is 0. IDs below 1000 throw here, and the method returns with
                        // the group already replaced and the panels collapsed.
                        char last = mode.ToString().ToArray()[3];
                        Langloch = int.Parse(last.ToString() ?? "");
                    }
                    catch (Exception ex)
                    {
                        return;
                    }



                    sharedMainWindow.mainViewModel.RundeAnkergruppeVisible = Visibility.Collapsed;

                    sharedMainWindow.mainViewModel.WinkelText = 90.0;



                    // Group 90000 clears the standard flag and skips the spacing setup, though the
                    // sums and position actions below still run.
                    if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID == 90000)
                    {
                        sharedMainWindow.mainViewModel.StdAnkergruppe = false;
                        sharedMainWindow.mainViewModel.WinkelText = 90.0;
                        break;
                    }


                    // Group 18301 is the circular layout; its spacings and holes are generated
                    // from diameter, anchor count and angle, not from the list entry.
                    if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID == 18301)
                    {
                        sharedMainWindow.mainViewModel.StdAnkergruppe = false;

                        // The diameter and user angle are reset only when switching into this
                        // group from another one, so reselecting it keeps user edits.
                        if (ActualAnkergruppe != 18301)
                        {
                            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id != 60000)
                            {
                                // Diameter is the smaller plate side minus 2.4 round-hole
                                // diameters, rounded to one decimal; for 300 × 200 with 20 this
                                // gives 200 − 48 = 152.
                                sharedMainWindow.mainViewModel.InputViewModel.DurchmesserText = Math.Round((Math.Min(sharedMainWindow.mainViewModel.InputViewModel.DimxText, sharedMainWindow.mainViewModel.InputViewModel.DimyText) - sharedMainWindow.mainViewModel.DurchmesserRundloch * 2.4), 1);
                            }
                            else
                            {
                                // For plate 60000 the diameter is the mean of both sides; for 300
                                // × 200 that is 50 + 200 = 250.
                                sharedMainWindow.mainViewModel.InputViewModel.DurchmesserText = Math.Round(((sharedMainWindow.mainViewModel.InputViewModel.DimxText - sharedMainWindow.mainViewModel.InputViewModel.DimyText) / 2.0 + sharedMainWindow.mainViewModel.InputViewModel.DimyText), 1);
                            }
                            // The user angle is reset too, before the layout is built, so the
                            // circle starts without extra rotation.
                            sharedMainWindow.mainViewModel.InputViewModel.WinkelUser = 0.0;
                        }


                        sharedMainWindow.mainViewModel.RundeAnkergruppeVisible = Visibility.Visible;
                        // Arrangement 1 is set before setAnkerlayout, which then replaces both
                        // spacing lists and all holes of the new group.
                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung = 1;
                        setAnkerlayout();

                        break;
                    }


                    // Standard groups turn arrangement 2 into 0, so the edge-swap branch near the
                    // end is reached only when this path did not run.
                    if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung == 2)
                    {
                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung = 0;
                    }

                    // The long-hole input is shown only when the fourth ID digit is non-zero.
                    if (Langloch > 0)
                    {
                        sharedMainWindow.mainViewModel.LanglochTbVisible = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                        sharedMainWindow.mainViewModel.LanglochTbVisible = System.Windows.Visibility.Collapsed;
                    }


                    sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled = GapLLChecked;

                    // Availability of the long-hole gap option follows GapFilledChecked.
                    sharedMainWindow.mainViewModel.FilledLLEnabled = sharedMainWindow.mainViewModel.InputViewModel.GapFilledChecked;
                    sharedMainWindow.mainViewModel.StdAnkergruppe = true;


                    int Anzsx = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.AnzSx;
                    int Anzsy = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.AnzSy;

                    double Achsabstand_sx;
                    double Achsabstand_sy;

                    double Achsabstand_sx1;
                    double Achsabstand_sx2;

                    double Achsabstand_sy1;
                    double Achsabstand_sy2;


                    // Rebuilds the x spacings for 0, 1 or 2 spacings; for any other count the
                    // existing collection is left as it is.
                    if (Anzsx == 0)
                    {

                        sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx = new ObservableCollection<double>
                    {
                        0.0
                    };

                    }
                    else if (Anzsx == 1)
                    {

                        sharedMainWindow.mainViewModel.AchsabstaendeVisible = System.Windows.Visibility.Visible;
                        sharedMainWindow.mainViewModel.PanelS1Visible = Visibility.Visible;
                        sharedMainWindow.mainViewModel.AchsSx1TextVisible = Visibility.Visible;
                        Achsabstand_sx = 50.0;
                        // An existing second entry is reused unless it is below 35, in which case
                        // 50 is used; [0, 20] gives [0, 50] and [0, 80] stays [0, 80]. The count
                        // check avoids an index error when the previous group had fewer spacings.
                        if (sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx.Count >= 2)
                        {
                            if (sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx[1] < 35.0)
                            {
                                Achsabstand_sx = 50.0;
                            }
                            else
                            {
                                Achsabstand_sx = sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx[1];
                            }
                        }
                        sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx = new ObservableCollection<double>
                    {
                        0.0,
                       Achsabstand_sx
                     };

                    }
                    else if (Anzsx == 2)
                    {
                        sharedMainWindow.mainViewModel.AchsabstaendeVisible = System.Windows.Visibility.Visible;
                        sharedMainWindow.mainViewModel.PanelS1Visible = Visibility.Visible;
                        sharedMainWindow.mainViewModel.PanelS2Visible = Visibility.Visible;
                        sharedMainWindow.mainViewModel.AchsSx1TextVisible = Visibility.Visible;
                        sharedMainWindow.mainViewModel.AchsSx2TextVisible = Visibility.Visible;

                        // With two x spacings the first label switches to the "-" resource
                        // variant.
                        sharedMainWindow.mainViewModel.LabelAchsSx1 = Application.Current.FindResource("Achsabstand_sx-")?.ToString();

                        Achsabstand_sx1 = 50.0;
                        Achsabstand_sx2 = 50.0;
                        // Each existing spacing is reused on its own, using the same 35 minimum
                        // and 50 default.
                        if (sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx.Count >= 3)
                        {
                            if (sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx[1] < 35.0)
                            {
                                Achsabstand_sx1 = 50.0;
                            }
                            else
                            {
                                Achsabstand_sx1 = sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx[1];
                            }
                            if (sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx[2] < 35.0)
                            {
                                Achsabstand_sx2 = 50.0;
                            }
                            else
                            {
                                Achsabstand_sx2 = sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx[2];
                            }
                        }
                        sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx = new ObservableCollection<double>
                    {
                        0.0,
                       Achsabstand_sx1,
                       Achsabstand_sx2
                     };
                    }

                    // The y spacings follow the same rules as x; each branch ends the search loop.
                    if (Anzsy == 0)
                    {
                        sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy = new ObservableCollection<double>
                    {
                        0.0,
                     };
                        break;
                    }
                    else if (Anzsy == 1)
                    {
                        sharedMainWindow.mainViewModel.AchsabstaendeVisible = System.Windows.Visibility.Visible;
                        sharedMainWindow.mainViewModel.PanelS1Visible = Visibility.Visible;
                        sharedMainWindow.mainViewModel.AchsSy1TextVisible = Visibility.Visible;
                        Achsabstand_sy = 50.0;
                        if (sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy.Count >= 2)
                        {
                            if (sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy[1] < 35.0)
                            {
                                Achsabstand_sy = 50.0;
                            }
                            else
                            {
                                Achsabstand_sy = sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy[1];
                            }
                        }
                        sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy = new ObservableCollection<double>
                    {
                        0.0,
                       Achsabstand_sy
                    };
                        break;
                    }
                    else if (Anzsy == 2)
                    {
                        sharedMainWindow.mainViewModel.AchsabstaendeVisible = System.Windows.Visibility.Visible;
                        sharedMainWindow.mainViewModel.PanelS1Visible = Visibility.Visible;
                        sharedMainWindow.mainViewModel.PanelS2Visible = Visibility.Visible;
                        sharedMainWindow.mainViewModel.AchsSy1TextVisible = Visibility.Visible;
                        sharedMainWindow.mainViewModel.AchsSy2TextVisible = Visibility.Visible;

                        // With two y spacings the first label switches to the "+" resource
                        // variant.
                        sharedMainWindow.mainViewModel.LabelAchsSy1 = Application.Current.FindResource("Achsabstand_sy+")?.ToString();
                        Achsabstand_sy1 = 50.0;
                        Achsabstand_sy2 = 50.0;
                        if (sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy.Count >= 3)
                        {
                            if (sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy[1] < 35.0)
                            {
                                Achsabstand_sy1 = 50.0;
                            }
                            else
                            {
                                Achsabstand_sy1 = sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy[1];
                            }
                            if (sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy[2] < 35.0)
                            {
                                Achsabstand_sy2 = 50.0;
                            }
                            else
                            {
                                Achsabstand_sy2 = sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy[2];
                            }
                        }
                        sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy = new ObservableCollection<double>
                    {
                        0.0,
                      Achsabstand_sy1,
                      Achsabstand_sy2
                    };
                        break;
                    }

                    // Reached when AnzSy is above 2, leaving the y spacings unchanged.
                    break;

                }
            }

            // Totals include the leading 0.0; spacings [0, 50, 60] give a sum of 110.
            sharedMainWindow.mainViewModel.SummeAchsX = 0.0;
            for (int j = 0; j < sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx.Count; j++)
            {
                sharedMainWindow.mainViewModel.SummeAchsX = sharedMainWindow.mainViewModel.SummeAchsX + sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx[j];
            }
            sharedMainWindow.mainViewModel.SummeAchsY = 0.0;
            for (int k = 0; k < sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy.Count; k++)
            {
                sharedMainWindow.mainViewModel.SummeAchsY = sharedMainWindow.mainViewModel.SummeAchsY + sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy[k];
            }



            // For a rotation with arrangement 2, the edge distances are rotated by hand instead:
            // the new positive y edge takes the old negative x edge, the new negative x edge takes
            // the old negative y edge, and both auto flags are cleared.
            if (parameter?.ToString() == "1" && sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung == 2)
            {
                var tmprand = sharedMainWindow.mainViewModel.InputViewModel.Rand_lyNegText;
                sharedMainWindow.mainViewModel.Randly_auto = false;
                sharedMainWindow.mainViewModel.InputViewModel.Rand_lyPosText = sharedMainWindow.mainViewModel.InputViewModel.Rand_lxNegText;
                sharedMainWindow.mainViewModel.Randlx_auto = false;
                sharedMainWindow.mainViewModel.InputViewModel.Rand_lxNegText = tmprand;
            }
            else
            {
                // In every other case, edge positions are recomputed for both axes from the
                // spacings just set.
                new AnkerPosAction().Execute("x");
                new AnkerPosAction().Execute("y");
            }

            // Runs last, after the group, spacings and edge distances have all been updated.
            new VerankerungstiefeAction().Execute(null);
        }

        /// <summary>
        /// Places sectorAnzahl points evenly on a circle of the given diameter around the origin,
        /// each at angle i·(360/sectorAnzahl) − 90 + winkel degrees, with X = r·sin and Y = r·cos.
        /// For diameter 200, 4 sectors and angle 0, this gives (−100,0), (0,100), (100,0) and
        /// (0,−100), up to rounding noise.
        /// </summary>
        private static List<Backend.Point2D> createAnchorCircle(double circleDurchmesser, double sectorAnzahl, double winkel)
        {
            List<Backend.Point2D> Anchor = new List<Backend.Point2D>();

            double cX;
            double cY;

            var radius = circleDurchmesser / 2;
            var circleSegmentPeripheral = (360 / sectorAnzahl);

            for (int i = 0; i < sectorAnzahl; i++)
            {

                // The constant converts degrees to radians (π/180).
                cY = (double)(radius * Math.Cos(0.017453292519943295 * ((double)(circleSegmentPeripheral * i) - 90 + winkel)));
                cX = (double)radius * (double)Math.Sin(0.017453292519943295 * ((double)(circleSegmentPeripheral * i) - 90 + winkel));
                Anchor.Add(new Backend.Point2D(cX, cY));
            }

            return Anchor;
        }

        /// <summary>
        /// Rebuilds the circular group's spacings and holes from DurchmesserText, AnzAnker and
        /// WinkelUser, filling in 8 anchors when the count is 0.
        /// </summary>
        private void setAnkerlayout()
        {
            if (sharedMainWindow.mainViewModel.InputViewModel.AnzAnker == 0) { sharedMainWindow.mainViewModel.InputViewModel.AnzAnker = 8; }
            // Half the angle between neighbouring anchors; with 8 anchors this is 45 / 2 = 22.5.
            sharedMainWindow.mainViewModel.WinkelText = (360 / sharedMainWindow.mainViewModel.InputViewModel.AnzAnker) / 2.0;

            List<Backend.Point2D> Anchor = new List<Backend.Point2D>();

            Anchor = createAnchorCircle(sharedMainWindow.mainViewModel.InputViewModel.DurchmesserText, sharedMainWindow.mainViewModel.InputViewModel.AnzAnker, sharedMainWindow.mainViewModel.InputViewModel.WinkelUser);

            // Groups anchors sharing the same X rounded to 5 decimals, so noise such as 6e-15
            // counts as 0. The query is evaluated lazily on each Count and ElementAt call, so
            // Anchor must not change while it is used.
            var groups = (from g in Anchor
                          group g by Math.Round(g.X, 5) into og
                          orderby og.Key
                          select og);

            sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx = new ObservableCollection<double>
            {
                0.0
            };

            // x spacings are 0.0 followed by the gaps between consecutive distinct X values; X
            // values −100, 0 and 100 give [0, 100, 100].
            for (int i = 0; i < groups.Count() - 1; i++)
            {
                var TmpDistancex = groups.ElementAt(i + 1).Key - groups.ElementAt(i).Key;

                sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx.Add(TmpDistancex);
            }


            // Y groups run from top to bottom, so the row-0 anchors are those with the largest Y.
            var groupsY = (from g in Anchor
                      group g by Math.Round(g.Y, 5) into og
                      orderby og.Key descending
                      select og);


            sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy = new ObservableCollection<double>
            {
                0.0,
            };
            for (int i = 0; i < groupsY.Count() - 1; i++)
            {
                // Each gap is upper minus lower, so every y spacing is positive.
                var TmpDistancey = groupsY.ElementAt(i).Key - groupsY.ElementAt(i + 1).Key;
                sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy.Add(TmpDistancey);
            }

            // The counts are the number of distinct X or Y values minus one; the 4-anchor example
            // gives 2 and 2.
            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.AnzSx = sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx.Count() - 1;
            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.AnzSy = sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy.Count() - 1;

            // The hole list is replaced, not appended to, so holes from the copied list entry are
            // discarded.
            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher = new List<Backend.Loch>();
            int myIndexX;
            int myIndexY;
            foreach (var point in Anchor)
            {
                myIndexX = 0;
                for (int i = 0; i < groups.Count(); i++)
                {
                    // The same 5-decimal rounding is applied as in the grouping, so the exact
                    // Equals match always finds the point's column.
                    if (groups.ElementAt(i).Key.Equals(Math.Round(point.X, 5)))
                    {
                        myIndexX = i;
                        break;
                    }
                }

                myIndexY = 0;
                for (int i = 0; i < groupsY.Count(); i++)
                {
                    if (groupsY.ElementAt(i).Key.Equals(Math.Round(point.Y, 5)))
                    {
                        myIndexY = i;
                        break;
                    }
                }


                // Each hole stores the point's X, the negated Y, and the row index before the
                // column index.
                sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Add(new Backend.Loch(new Backend.LochDim(1.0, 1.0, true), new Backend.LochDim(1.0, 1.0, true), null, point.X, -1.0 * point.Y, myIndexY, myIndexX));
            }
        }


        /// <summary>
        /// True when d1 lies within 1e-11 of d2, both bounds inclusive; for example, 0.1 + 0.2
        /// against 0.3 gives true.
        /// </summary>
        private static bool dEquals(double d1, double d2)
        {
            return d1 <= d2 + 1e-11 && d1 >= d2 - 1e-11;
        }

    }
}
