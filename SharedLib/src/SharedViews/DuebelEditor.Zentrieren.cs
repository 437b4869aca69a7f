/*
 * Turns the anchor coordinates entered in the 2D editor into an anchor group on the main view
 * model, and positions and zooms the editor canvas. Button_Click first checks every pair of
 * coordinates for overlap and stops with red text boxes if it finds one. Otherwise it derives x
 * and y axis spacings from the distinct coordinate values and fills SelectedAnkerGruppe with holes
 * from the coordinates. It then sets the edge distances, rebuilds DuebelListe and closes the
 * window. Zentrieren_MouseLeftButtonDown sets the canvas scale and scroll position: from the
 * window and canvas sizes when maximized, and from a size table based on the active plate when
 * normal.
 */
using SharedLib.Actions;
using SharedLib.Backend;
using SharedLib.Models;
using SharedLib.Statics;
using SharedLib.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace SharedLib.SharedViews
{
    public partial class DuebelEditor : Window
    {
        #region 2D Anker Eingabe

        /// <summary>
        /// Reads viewModel.Coordinatelist and writes into sharedMainWindow.mainViewModel and its
        /// InputViewModel. The window closes only when the overlap check passes, so a red highlight
        /// leaves the dialog open for correction.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Nested loops compare each coordinate with every entry, including itself, which the
            // non-zero condition below skips. textBoxes must be indexable both by list position i
            // and by coord.id.
            foreach (var coord in viewModel.Coordinatelist)
            {
                for (int i = 0; i < viewModel.Coordinatelist.Count(); i++)
                {
                    var xdistance = coord.xCoordinate - viewModel.Coordinatelist[i].xCoordinate;
                    var ydistance = coord.yCoordinate - viewModel.Coordinatelist[i].yCoordinate;

                    // Turns both distances into absolute values, e.g. 10 - 25 = -15 becomes 15.
                    if (xdistance <= 0)
                    {
                        xdistance = xdistance * -1;
                    }

                    if (ydistance <= 0)
                    {
                        ydistance = ydistance * -1;
                    }

                    // Two holes count as overlapping when both axis distances are below
                    // DurchmesserAnker + 1 and at least one of them is non-zero. With diameter 20,
                    // dx 15 and dy 10 is flagged. Holes sharing an x or a y value are flagged as
                    // well, and every pair is visited twice.
                    if (xdistance < DurchmesserAnker + 1 && ydistance < DurchmesserAnker + 1 &&
                        (xdistance != 0 || ydistance != 0))
                    {
                        textBoxes[i].Foreground = Brushes.Red;
                        textBoxes[coord.id].Foreground = Brushes.Red;
                        // Returning here stops at the first overlapping pair, so later pairs are
                        // not marked and nothing in the main view model has been changed yet.
                        return;
                    }
                }
            }

            // Distinct x values sorted ascending, as a deferred query: every Count() and
            // ElementAt() below re-runs it over the current list. Example: x values -50, 50, 0, 50
            // give keys -50, 0, 50.
            var sortetGroupsx = viewModel.Coordinatelist.OrderBy(x => x.XCoordinate).GroupBy(x => x.XCoordinate)
                .OrderBy(newGroup => newGroup.Key);
            // Distinct y values sorted descending, so index 0 is the topmost row. Example: y
            // values 50, -50, 0 give keys 50, 0, -50.
            var sortetGroupsy = viewModel.Coordinatelist.OrderBy(y => y.YCoordinate).GroupBy(y => y.YCoordinate)
                .OrderByDescending(newGroup => newGroup.Key);

            // Each spacing list starts with 0 for the first axis, followed by the gap between each
            // neighbouring pair of keys. The x keys -50, 0, 50 give 0, 50, 50, so for a non-empty
            // list there is one entry per distinct value.
            sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx = new ObservableCollection<double>()
                { 0 };
            for (int i = 0; i < sortetGroupsx.Count() - 1; i++)
            {
                var number = sortetGroupsx.ElementAt(i + 1).Key - sortetGroupsx.ElementAt(i).Key;
                sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx.Add(number);
            }

            sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy = new ObservableCollection<double>()
                { 0 };
            for (int i = 0; i < sortetGroupsy.Count() - 1; i++)
            {
                // Subtracting the next key from the current one keeps the spacing positive for the
                // descending y keys: 50, 0, -50 give 0, 50, 50.
                var number = sortetGroupsy.ElementAt(i).Key - sortetGroupsy.ElementAt(i + 1).Key;
                sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy.Add(number);
            }

            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe = new AnkerGruppe();
            // The last entry of AppStatics.AnkerGruppenListe becomes the selected group and gets
            // ID 90000, the same value passed to AnkerGruppenAction below.
            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe =
                AppStatics.AnkerGruppenListe.Last();
            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID = 90000;

            new AnkerGruppenAction().Execute(90000);
            // Picture, spacing counts and hole list are assigned after Execute(90000), so these
            // are the values in place once the action has run. AnzSx and AnzSy count gaps, one
            // less than the number of distinct values; three x keys give AnzSx 2.
            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Picture =
                "Images/Ankerplatten/Ankereditor/AnkerEditor.png";
            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.AnzSx = sortetGroupsx.Count() - 1;
            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.AnzSy = sortetGroupsy.Count() - 1;
            // Fresh hole list, filled in the loop below in Coordinatelist order.
            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher = new List<Loch>();

            var counter = 0;
            // Collapsed by default; it becomes Visible only if at least one slotted hole is added
            // below.
            sharedMainWindow.mainViewModel.LanglochTbVisible = Visibility.Collapsed;
            foreach (var coord in viewModel.Coordinatelist)
            {
                // Column index is the position of the coordinate's x value among the ascending x
                // keys; with keys -50, 0, 50, x = 0 gives 1. If no key matches, the index stays 0.
                var SelectedItemIndexSx = 0;
                for (int i = 0; i < sortetGroupsx.Count(); i++)
                {
                    if (sortetGroupsx.ElementAt(i).Key.Equals(coord.xCoordinate))
                    {
                        SelectedItemIndexSx = i;
                        break;
                    }
                }

                // Row index comes from the descending y keys, so the largest y gets row 0; y = -50
                // with keys 50, 0, -50 gives 2.
                var SelectedItemIndexSy = 0;
                for (int i = 0; i < sortetGroupsy.Count(); i++)
                {
                    if (sortetGroupsy.ElementAt(i).Key.Equals(coord.yCoordinate))
                    {
                        SelectedItemIndexSy = i;
                        break;
                    }
                }

                // counter follows the foreach position, so Coordinatelist[counter] is the same
                // entry as coord.
                if (counter <= viewModel.Coordinatelist.Count)
                {
                    // A non-round entry adds one hole per flag. Setting both horizontal and
                    // vertical gives two holes at the same point, and setting neither gives none.
                    if (viewModel.Coordinatelist[counter].rundloch == false)
                    {
                        if (viewModel.Coordinatelist[counter].horizontal == true)
                        {
                            // y is negated when stored, so a point at y = 50 becomes a hole at
                            // -50. The row index is passed before the column index.
                            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Add(
                                new Loch(new LochDim(2.5, 1, false), new LochDim(2.5, 1, false), null , coord.XCoordinate,
                                    -1 * coord.YCoordinate, SelectedItemIndexSy, SelectedItemIndexSx));
                            sharedMainWindow.mainViewModel.LanglochTbVisible = Visibility.Visible;
                        }

                        if (viewModel.Coordinatelist[counter].vertikal == true)
                        {
                            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Add(
                                new Loch(new LochDim(1, 2.5, false), new LochDim(1, 2.5, false), null ,coord.XCoordinate,
                                    -1 * coord.YCoordinate, SelectedItemIndexSy, SelectedItemIndexSx));
                            sharedMainWindow.mainViewModel.LanglochTbVisible = Visibility.Visible;
                        }
                    }
                    else
                    {
                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Add(
                            new Loch(new LochDim(1, 1, true), new LochDim(1, 1, true), null, coord.XCoordinate,
                                -1 * coord.YCoordinate, SelectedItemIndexSy, SelectedItemIndexSx));
                    }
                }

                counter++;
            }

            // A zero 2D dimension leaves the existing DimxText or DimyText unchanged.
            if (viewModel.DimX2D != 0)
            {
                sharedMainWindow.mainViewModel.InputViewModel.DimxText = viewModel.DimX2D;
            }

            if (viewModel.DimY2D != 0)
            {
                sharedMainWindow.mainViewModel.InputViewModel.DimyText = viewModel.DimY2D;
            }

            // Edge distance from half the plate width and the smallest x key: DimxText 300 and
            // smallest x -100 give 150 + -100 = 50. An empty Coordinatelist makes First() throw
            // here.
            sharedMainWindow.mainViewModel.InputViewModel.Rand_lxNegText =
                sharedMainWindow.mainViewModel.InputViewModel.DimxText / 2 +
                sortetGroupsx.First().Key;
            // sortetGroupsy.First() is the largest y, so the top edge distance is half the
            // dimension minus that value. For plate Id 60000 the half comes from DimxText instead
            // of DimyText. Example: DimyText 300 and largest y 100 give 150 - 100 = 50.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 60000)
            {
                sharedMainWindow.mainViewModel.InputViewModel.Rand_lyPosText =
                    sharedMainWindow.mainViewModel.InputViewModel.DimxText / 2 +
                    -1 * sortetGroupsy.First().Key;
            }
            else
            {
                sharedMainWindow.mainViewModel.InputViewModel.Rand_lyPosText =
                    sharedMainWindow.mainViewModel.InputViewModel.DimyText / 2 +
                    -1 * sortetGroupsy.First().Key;
            }


            // Creates one Duebel per hole, numbered by its position in Loecher and linked to that
            // Loch; gapSizeChanged runs on each pass.
            ObservableCollection<Duebel> DuebelList = new ObservableCollection<Duebel>();
            for (int i = 0; i < sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Count; i++)
            {
                sharedMainWindow.mainViewModel.gapSizeChanged();   
                    DuebelList.Add(new Duebel(i));
                    DuebelList.Last().Loch = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i];
            }

            // Replaces the whole list rather than editing it, then sets SelectedAnkeranordnung to
            // 2 and runs VerankerungstiefeAction before the window closes.
            sharedMainWindow.mainViewModel.DuebelListe = DuebelList;
            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung = 2;
            new VerankerungstiefeAction().Execute(null);
            this.Close();
        }

        #endregion

        /// <summary>
        /// Handles only the Maximized and Normal states; in any other state nothing changes.
        /// </summary>
        private void Zentrieren_MouseLeftButtonDown(object sender, MouseButtonEventArgs eo)
        {
            if (WindowState == WindowState.Maximized)
            {
                // Computes an offset that centres the window over the canvas, shifted by half the
                // coordinate list width minus half the Lochform_aendern height. The same shift is
                // used for both axes; the offsets are stored on the view model, the scale is reset
                // to 1, and the view then scrolls to them.
                double WindowWidth = ((G2DCanvas.ActualWidth - this.ActualWidth) / 2) +
                                     ((KoordinatenListe.ActualWidth / 2) - (Lochform_aendern.ActualHeight / 2));
                double WindowHeight = ((G2DCanvas.ActualHeight - this.ActualHeight) / 2) +
                                      ((KoordinatenListe.ActualWidth / 2) - (Lochform_aendern.ActualHeight / 2));

                viewModel.WindowSizewidth = WindowWidth;
                viewModel.WindowSizeHeight = WindowHeight;

                ScaleTransform scale = new ScaleTransform();
                if (scale != null)
                {
                    scale = new ScaleTransform();
                    G2DCanvas.LayoutTransform = scale;

                    scale.ScaleX = 1;
                    scale.ScaleY = 1;
                }

                CanvasScroll.ScrollToVerticalOffset(WindowHeight);
                CanvasScroll.ScrollToHorizontalOffset(WindowWidth);
            }

            if (WindowState == WindowState.Normal)
            {
                // width is the larger of twice the X and twice the Y of the first plate corner, so
                // PlattenEckpunkte must hold at least one point. A corner at (200, 150) gives 400.
                var width = 0.0;


                ScaleTransform scale = new ScaleTransform();
                if (scale != null)
                {
                    if (viewModel.AktiveAnkerplatte.PlattenEckpunkte[0].X * 2 >
                        viewModel.AktiveAnkerplatte.PlattenEckpunkte[0].Y * 2)
                    {
                        width = viewModel.AktiveAnkerplatte.PlattenEckpunkte[0].X * 2;
                    }
                    else
                    {
                        width = viewModel.AktiveAnkerplatte.PlattenEckpunkte[0].Y * 2;
                    }

                    scale = new ScaleTransform();
                    G2DCanvas.LayoutTransform = scale;
                    // Each width band picks a scale, and each scroll offset is that scale times a
                    // fixed value for the band. Every band returns at once. Width 450 gives scale
                    // 1.22, a vertical offset of 1.22 × 1030 = 1256.6 and a horizontal offset of
                    // 1.22 × 900 = 1098.
                    if (width > 1 && width <= 199)
                    {
                        scale.ScaleX = 1.5;
                        scale.ScaleY = 1.5;
                        CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 1100);
                        CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 1000);
                        return;
                    }

                    if (width >= 200 && width <= 299)
                    {
                        scale.ScaleX = 1.5;
                        scale.ScaleY = 1.5;
                        CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 1100);
                        CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 1000);
                        return;
                    }

                    if (width >= 300 && width <= 399)
                    {
                        scale.ScaleX = 1.37;
                        scale.ScaleY = 1.37;
                        CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 1080);
                        CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 980);
                        return;
                    }

                    if (width >= 400 && width <= 499)
                    {
                        scale.ScaleX = 1.22;
                        scale.ScaleY = 1.22;
                        CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 1030);
                        CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 900);
                        return;
                    }

                    if (width >= 500 && width <= 599)
                    {
                        scale.ScaleX = 1.12;
                        scale.ScaleY = 1.12;
                        CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 987);
                        CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 850);
                        return;
                    }

                    if (width >= 600 && width <= 699)
                    {
                        scale.ScaleX = 1.02;
                        scale.ScaleY = 1.02;
                        CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 940);
                        CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 800);
                        return;
                    }

                    if (width >= 700 && width <= 799)
                    {
                        scale.ScaleX = 0.93;
                        scale.ScaleY = 0.93;
                        CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 880);
                        CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 720);
                        return;
                    }

                    if (width >= 800 && width <= 899)
                    {
                        scale.ScaleX = 0.86;
                        scale.ScaleY = 0.86;
                        CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 835);
                        CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 660);
                        return;
                    }

                    if (width >= 900 && width <= 999)
                    {
                        scale.ScaleX = 0.8;
                        scale.ScaleY = 0.8;
                        CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 785);
                        CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 600);

                        return;
                    }

                    if (width >= 1000 && width <= 1099)
                    {
                        scale.ScaleX = 0.75;
                        scale.ScaleY = 0.75;
                        CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 735);
                        CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 540);
                        return;
                    }

                    if (width >= 1100 && width <= 1199)
                    {
                        scale.ScaleX = 0.70;
                        scale.ScaleY = 0.70;
                        CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 680);
                        CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 470);
                        return;
                    }

                    if (width >= 1200 && width <= 1299)
                    {
                        scale.ScaleX = 0.66;
                        scale.ScaleY = 0.66;
                        CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 635);
                        CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 400);
                        return;
                    }

                    if (width >= 1300 && width <= 1399)
                    {
                        scale.ScaleX = 0.62;
                        scale.ScaleY = 0.62;
                        CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 580);
                        CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 370);
                        return;
                    }

                    if (width >= 1400 && width <= 1499)
                    {
                        scale.ScaleX = 0.58;
                        scale.ScaleY = 0.58;
                        CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 530);
                        CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 400);
                        return;
                    }

                    if (width >= 1500 && width <= 1699)
                    {
                        scale.ScaleX = 0.52;
                        scale.ScaleY = 0.52;
                        CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 400);
                        CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 400);
                        return;
                    }

                    // Reached by widths of 1 or less and of 1700 and above: scale 0.4 and both
                    // offsets 0.4 × 400 = 160.
                    scale.ScaleX = 0.4;
                    scale.ScaleY = 0.4;
                    CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 400);
                    CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 400);
                }
            }
        }
    }
}
