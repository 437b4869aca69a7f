/*
 * Part of the DuebelEditor window: three handlers that act on the 2D hole layout drawn on the
 * Koordinatenachsen canvas. The slot-to-round handler swaps the selected marker for a round one,
 * keeping Coordinatelist, DuebelListe2D and textBoxes aligned by list position. It then rebuilds
 * the selected anchor group's Loecher and the x and y axis spacings from the coordinate list. The
 * window-state handler picks a canvas scale and scroll offset from the plate size. The mouse-up
 * handler on the concrete plate hides the three slot buttons when the click lands on the plate.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace SharedLib.SharedViews
{
    public partial class DuebelEditor : Window
    {
        #region LanglochUmwandeln

        /// <summary>
        /// Turns the selected slotted hole back into a round hole. It removes the clicked shape and
        /// its coordinate entry, then reinserts a round marker at the same point and position.
        /// After that it rebuilds the group's hole list and the axis spacings from every
        /// coordinate. Any other coordinate still flagged horizontal in the same column, or vertical
        /// in the same row, is also redrawn as a round hole.
        /// </summary>
        private void BTNLanglochZuRundloch_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The shape in ShapeInfos becomes the active one. Its Uid must be numeric: TryParse
            // falls back to 0, but Convert.ToInt32 below would throw a FormatException on the same
            // text.
            activeRec = ShapeInfos;
            var MainVM = sharedMainWindow.mainViewModel;
            int.TryParse(activeRec.Uid, out int activeID);
            // Both slot sizes are read once here and are used only in the redraw branch further
            // down.
            var langLochLänge = MainVM.LaengeLangloch;
            var langLochBreite = MainVM.DurchmesserRundloch;
            var RectXCoord = 0.0;
            var RectYCoord = 0.0;

            // Holds the round flag copied onto each reinserted entry in the second pass; it is
            // only ever set to true.
            bool rundloch = true;
            var deleteCounter = 0;
            Koordinatenachsen.Children.Remove(activeRec);

            var id = Convert.ToInt32(activeRec.Uid);
            // The loop finds the first entry whose Id matches the shape's Uid and reads its id as
            // the number to keep. It removes that entry and the shape at the same index in
            // DuebelListe2D, so both lists must share index order. If nothing matches, the point
            // stays (0, 0) and deleteCounter stays 0.
            for (var i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
            {
                if (id == viewModel.Coordinatelist[i].Id)
                {

                    RectXCoord = viewModel.Coordinatelist[i].xCoordinate;
                    RectYCoord = viewModel.Coordinatelist[i].yCoordinate;
                    deleteCounter = viewModel.Coordinatelist[i].id;
                    viewModel.Coordinatelist.Remove(viewModel.Coordinatelist[i]);
                    DuebelListe2D.RemoveAt(i);
                    break;
                }

            }

            // The marker is built from the editor's current Duebel2D fields. Its size is then
            // forced to a square of DurchmesserAnker, which is what makes it draw as a round hole.
            Backend.Editoren.Editor2D.Duebel2D d2D = new(duebel2Did, duebel2DXCoords, duebel2DYCoords, width, height, duebelColor);

            d2D.Stroke = Brushes.White;
            d2D.StrokeThickness = 0.8;
            d2D.Fill = Brushes.RoyalBlue;
            d2D.Height = DurchmesserAnker;
            d2D.Width = DurchmesserAnker;

            lochPunkte.Add(new Point(RectXCoord, RectYCoord));

            AnchorCounter = aktiveAnkerGruppe.Loecher.Count;
            // Clamps the insert index so Insert stays in range. Example: 5 entries, one removed
            // leaves 4, and a Uid of 7 inserts at index 4, the end of the list.
            if (activeID > viewModel.Coordinatelist.Count)
            {
                activeID = viewModel.Coordinatelist.Count;

            }
            viewModel.Coordinatelist.Insert(activeID, new Backend.Coordinates(RectXCoord, RectYCoord, deleteCounter));
            // ResetItem raises ListChanged for the new entry so bound views refresh that row.
            viewModel.Coordinatelist.ResetItem(activeID);
            // The handler is removed before it is added, so repeating this action does not
            // attach OnBindingListChanged again.
            viewModel.Coordinatelist.ListChanged -= OnBindingListChanged;
            viewModel.Coordinatelist.ListChanged += OnBindingListChanged;
            uniqueI++;
            // The canvas centre is the origin. Half the diameter is subtracted to turn the centre
            // point into the top-left corner, and y is negated because canvas y grows downward.
            // Example: canvas 1000 by 800, diameter 20, point (50, 30) gives left 500 - 10 + 50 =
            // 540 and top 400 - 10 - 30 = 360.
            var DuebelLinkeObeneEcke_X = (G2DCanvas.Width / 2) - (DurchmesserAnker / 2) + RectXCoord;

            var DuebelLinkeObeneEcke_Y = (G2DCanvas.Height / 2) - (DurchmesserAnker / 2) + (RectYCoord * -1);

            Canvas.SetLeft(d2D, DuebelLinkeObeneEcke_X);
            Canvas.SetTop(d2D, DuebelLinkeObeneEcke_Y);
            // Tooltip and label show the one-based number id + 1, while the Uid keeps the
            // zero-based id that other lookups compare against.
            d2D.ToolTip = (deleteCounter + 1).ToString();
            viewModel.TextDuebelID = (deleteCounter + 1).ToString();
            d2D.Uid = deleteCounter.ToString();

            activeTextBlock = new();
            activeTextBlock.Text = (deleteCounter + 1).ToString();

            // Clamps to the last textBoxes index so RemoveAt stays in range. The clamped value is
            // also the index used for DuebelListe2D.Insert below.
            if (deleteCounter >= textBoxes.Count)
            {
                deleteCounter = textBoxes.Count - 1;
            }
            textBoxes.RemoveAt(deleteCounter);
            activeTextBlock.Uid = d2D.Uid.ToString();
            textBoxes.Insert(deleteCounter, activeTextBlock);
            textBoxes[deleteCounter].Background = Brushes.RoyalBlue;
            textBoxes[deleteCounter].Foreground = Brushes.White;

            activeTextBlock.Padding = new Thickness(1.5);



            activeTextBlock.FontSize = 6;
            activeTextBlock.FontFamily = new FontFamily("Arial");
            // The number's TextBlock is rendered into a bitmap brush and used as the marker's
            // fill, so the label is drawn inside the shape. RenderAtScale 100 renders that bitmap
            // at a hundred times its size, which keeps the 6-point text sharp when the canvas is
            // scaled up.
            BitmapCacheBrush cacheBrush = new();
            cacheBrush.BitmapCache = new();
            cacheBrush.BitmapCache.RenderAtScale = 100;
            cacheBrush.Target = activeTextBlock;
            cacheBrush.BitmapCache.SnapsToDevicePixels = true;

            d2D.Fill = cacheBrush;

            Koordinatenachsen.Children.Add(d2D);
            DuebelListe2D.Insert(deleteCounter, d2D);
            // activeID was clamped above, so this flags the entry that was just inserted.
            viewModel.Coordinatelist[activeID].rundloch = true;

            d2D.MouseRightButtonDown += EditorDuebel_MouseRightButtonDown;
            d2D.MouseRightButtonDown += EditorDuebel_MouseRightButtonDown;
            d2D.MouseLeftButtonDown += EditorDuebel_MouseLeftButtonDown;
            d2D.MouseLeftButtonUp += EditorDuebel_MouseLeftButtoUp;
            d2D.MouseMove += EditorDuebel_Mouse_Move;
            // The conversion uses up the selection, so all three slot buttons are hidden until
            // another hole is picked.
            BTNLanglochHorizontal.Visibility = Visibility.Collapsed;
            BTNLanglochVertikal.Visibility = Visibility.Collapsed;
            BTNLanglochZuRundloch.Visibility = Visibility.Collapsed;

            // Loecher is cleared and then rebuilt in full from Coordinatelist, not patched.
            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Clear();
            // Each distinct x value is one x axis, sorted ascending. sx starts with 0 and then
            // takes the gap to each next axis. Example: x values -50, 0, 0, 50 give keys -50, 0,
            // 50 and sx [0, 50, 50].
            var xCoordinateLists = viewModel.Coordinatelist.OrderBy(x => x.XCoordinate).GroupBy(x => x.XCoordinate).OrderBy(newGroup => newGroup.Key);
            sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx = new ObservableCollection<double>
                {
                    0
                };

            for (int i = 0; i < xCoordinateLists.Count() - 1; i++)
            {
                var distance = xCoordinateLists.ElementAt(i + 1).Key - xCoordinateLists.ElementAt(i).Key;
                sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx.Add(distance);
            }


            // Y keys are sorted descending, so the top axis comes first and key[i] - key[i + 1] is
            // positive. Example: y values 40, 0, -40 give sy [0, 40, 40].
            var yCoordinateLists = viewModel.Coordinatelist.OrderBy(y => y.YCoordinate).GroupBy(y => y.YCoordinate).OrderByDescending(newGroup => newGroup.Key);
            sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy = new ObservableCollection<double>
                {
                    0
                };

            // The y gaps are added once, so sy holds m entries for m y axes.
            foreach (var item in xCoordinateLists.Take(1))
            {
                // Take(1) runs this loop only when at least one x axis exists. With an empty
                // Coordinatelist, sy stays [0].
                for (int i = 0; i < yCoordinateLists.Count() - 1; i++)
                {
                    var distance = yCoordinateLists.ElementAt(i).Key - yCoordinateLists.ElementAt(i + 1).Key;
                    sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy.Add(distance);
                }
            }

            // xIndex walks Coordinatelist in step with the foreach, so the round flag below is
            // read from the same entry as coordinates.
            var xIndex = 0;
            foreach (Backend.Coordinates coordinates in viewModel.Coordinatelist)
            {
                var xIndexCounter = 0;

                // Finds the axis index of this entry's x value by exact double equality. The keys
                // come from the same list, so a match exists; 0 is only the fallback.
                for (int i = 0; i < xCoordinateLists.Count(); i++)
                {
                    if (xCoordinateLists.ElementAt(i).Key.Equals(coordinates.xCoordinate))
                    {
                        xIndexCounter = i;
                        break;
                    }

                }
                var yIndexCounter = 0;
                // The y axis index counts from the top axis, because the keys are sorted
                // descending.
                for (int i = 0; i < yCoordinateLists.Count(); i++)
                {
                    if (yCoordinateLists.ElementAt(i).Key.Equals(coordinates.yCoordinate))
                    {
                        yIndexCounter = i;
                        break;
                    }

                }
                // The y coordinate is stored negated in Loch, and the y axis index is passed
                // before the x axis index.
                if (!viewModel.Coordinatelist[xIndex].rundloch)
                {
                    // Every Loch receives its own coordinate and axis indices.
                    // LochDim(1, 2.5, false) marks a non-round hole and (1, 1, true) marks a
                    // round one.
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Add(new Backend.Loch(new Backend.LochDim(1, 2.5, false), new Backend.LochDim(1, 2.5, false), null, coordinates.xCoordinate, coordinates.yCoordinate * -1, yIndexCounter, xIndexCounter));
                }
                else
                {
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Add(new Backend.Loch(new Backend.LochDim(1, 1, true), new Backend.LochDim(1, 1, true), null, coordinates.xCoordinate, coordinates.yCoordinate * -1, yIndexCounter, xIndexCounter));
                }

                xIndex++;
            }

            // i2 indexes Coordinatelist in step with Loecher. Entries changed in this loop are
            // removed and reinserted at the same index, so the two stay aligned while Loecher is
            // enumerated.
            int i2 = 0;


            foreach (Backend.Loch l2 in sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher)
            {
                // The values are compared after TruncateFunction on their string form: x for the
                // horizontal slots of the column, y for the vertical slots of the row, the same
                // lines along which the slot actions spread a slot.
                double xIndex2 = Convert.ToDouble(TruncateFunction((viewModel.Coordinatelist[i2].xCoordinate).ToString()));
                // RectXCoord and RectYCoord start as the converted hole's point. Once an entry is
                // redrawn, they are reassigned to that entry's point, so the entries after it are
                // compared against the new point.
                double rectXIndex = Convert.ToDouble(TruncateFunction((RectXCoord).ToString()));
                double yIndex2 = Convert.ToDouble(TruncateFunction((viewModel.Coordinatelist[i2].yCoordinate).ToString()));
                double rectYIndex = Convert.ToDouble(TruncateFunction((RectYCoord).ToString()));
                // && binds tighter than ||. This reads as (same x and horizontal) or (same y and
                // vertical).
                if (xIndex2 == rectXIndex && viewModel.Coordinatelist[i2].horizontal || yIndex2 == rectYIndex && viewModel.Coordinatelist[i2].vertikal)
                {
                    // Only entries whose Loch was just built as non-round, from a false rundloch
                    // flag, are redrawn.
                    if (!l2.ApLoch.Rund)
                    {
                        viewModel.Coordinatelist[i2].rundloch = true;

                        viewModel.Coordinatelist[i2].horizontal = false;
                        rundloch = viewModel.Coordinatelist[i2].rundloch;
                        // Canvas children whose Uid is numeric and equals the id of the entry at
                        // list index i2 are collected first. Removing them inside the foreach would alter Children
                        // during the enumeration and throw.
                        Collection<UIElement> borderButtonList = new();

                        foreach (var item in Koordinatenachsen.Children)
                        {
                            // Only elements whose Uid starts with a digit are compared. Elements
                            // with other Uids on the canvas are skipped.
                            if (System.Text.RegularExpressions.Regex.IsMatch(((UIElement)item).Uid, @"^\d+"))
                            {
                                if (((UIElement)item).Uid == viewModel.Coordinatelist[i2].id.ToString())
                                {
                                    borderButtonList.Add((UIElement)item);
                                }
                            }

                        }
                        foreach (UIElement item in borderButtonList)
                        {
                            Koordinatenachsen.Children.Remove(item);

                        }

                        RectXCoord = viewModel.Coordinatelist[i2].xCoordinate;
                        RectYCoord = viewModel.Coordinatelist[i2].yCoordinate;
                        deleteCounter = viewModel.Coordinatelist[i2].id;
                        // The entry and its shape are removed here and reinserted at index i2
                        // below, so list order and the pairing with Loecher stay as they were.
                        viewModel.Coordinatelist.Remove(viewModel.Coordinatelist[i2]);
                        DuebelListe2D.Remove(DuebelListe2D[i2]);

                        // Of the size assignments that follow, the last ones win, so the marker
                        // ends up DurchmesserAnker square, like the first marker.
                        d2D = new(duebel2Did, duebel2DXCoords, duebel2DYCoords, width, height, duebelColor);

                        d2D.Stroke = Brushes.White;
                        d2D.StrokeThickness = 0.8;
                        d2D.Fill = Brushes.RoyalBlue;
                        d2D.Height = langLochBreite;
                        d2D.Width = langLochLänge;

                        d2D.Width = langLochLänge;
                        d2D.Height = langLochBreite;
                        d2D.Height = DurchmesserAnker;
                        d2D.Width = DurchmesserAnker;

                        lochPunkte.Add(new Point(RectXCoord, RectYCoord));

                        AnchorCounter = aktiveAnkerGruppe.Loecher.Count;
                        // A fresh Coordinates object replaces the old one at the same index,
                        // keeping its point and id. The round flag is then set on it.
                        viewModel.Coordinatelist.Insert(i2, new Backend.Coordinates(RectXCoord, RectYCoord, deleteCounter));
                        viewModel.Coordinatelist.ResetItem(i2);
                        viewModel.Coordinatelist[i2].rundloch = rundloch;

                        viewModel.Coordinatelist.ResetItem(i2);
                        viewModel.Coordinatelist.ListChanged -= OnBindingListChanged;
                        viewModel.Coordinatelist.ListChanged += OnBindingListChanged;
                        uniqueI++;
                        // The corner offset uses half of langLochBreite. Example: canvas width
                        // 1000, langLochBreite 18, x 50 gives left 500 - 9 + 50 = 541.
                        DuebelLinkeObeneEcke_X = (G2DCanvas.Width / 2) - (langLochBreite / 2) + RectXCoord;

                        DuebelLinkeObeneEcke_Y = (G2DCanvas.Height / 2) - (langLochBreite / 2) + (RectYCoord * -1);

                        Canvas.SetLeft(d2D, DuebelLinkeObeneEcke_X);
                        Canvas.SetTop(d2D, DuebelLinkeObeneEcke_Y);
                        d2D.ToolTip = (deleteCounter + 1).ToString();
                        viewModel.TextDuebelID = (deleteCounter + 1).ToString();
                        d2D.Uid = deleteCounter.ToString();

                        activeTextBlock = new();
                        activeTextBlock.Text = (deleteCounter + 1).ToString();

                        // textBoxes is addressed by list position, the same as Coordinatelist.
                        textBoxes.RemoveAt(i2);
                        activeTextBlock.Uid = deleteCounter.ToString();
                        textBoxes.Insert(i2, activeTextBlock);
                        textBoxes[i2].Background = Brushes.RoyalBlue;
                        textBoxes[i2].Foreground = Brushes.White;

                        // Padding follows the slot proportions. Example: LaengeLangloch 30 and
                        // DurchmesserRundloch 14 give 14 < 30, so the padding is Thickness(4, 1,
                        // 4, 1), wider on the left and right.
                        if (langLochBreite < langLochLänge)
                            activeTextBlock.Padding = new Thickness(4, 1, 4, 1);
                        else activeTextBlock.Padding = new Thickness(1.5, 4, 1.5, 4);


                        cacheBrush = new();
                        cacheBrush.BitmapCache = new();
                        cacheBrush.BitmapCache.RenderAtScale = 100;
                        cacheBrush.Target = activeTextBlock;
                        cacheBrush.BitmapCache.SnapsToDevicePixels = true;

                        d2D.Fill = cacheBrush;

                        // The marker is inserted at child index i2 rather than appended, which
                        // also sets its place in the canvas drawing order.
                        Koordinatenachsen.Children.Insert(i2, d2D);
                        DuebelListe2D.Insert(i2, d2D);

                        d2D.MouseRightButtonDown += EditorDuebel_MouseRightButtonDown;
                        d2D.MouseRightButtonDown += EditorDuebel_MouseRightButtonDown;
                        d2D.MouseLeftButtonDown += EditorDuebel_MouseLeftButtonDown;
                        d2D.MouseLeftButtonUp += EditorDuebel_MouseLeftButtoUp;
                        d2D.MouseMove += EditorDuebel_Mouse_Move;
                    }
                }
                i2++;
            }
            // The rebuilt list from the selected group is assigned to the active group as well, so
            // both groups show the same holes.
            aktiveAnkerGruppe.Loecher = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher;
        }

        #endregion LanglochUmwandeln


        #region Window
        /// <summary>
        /// Scales the drawing canvas to fit the plate when the window is maximized or restored. A
        /// minimized window changes nothing. Both branches use the same table, so maximizing and
        /// restoring give the same scale and scroll position.
        /// </summary>
        private void Window_StateChanged(object sender, EventArgs e)
        {


            if (WindowState == WindowState.Maximized)
            {
                // The plate size is the larger of twice X and twice Y of the first corner point,
                // so PlattenEckpunkte must hold at least one point. Example: corner (150, 100)
                // gives 300 against 200, so the size is 300.
                var plattenDurchmesser = 0.0;
                if (viewModel.AktiveAnkerplatte.PlattenEckpunkte[0].X * 2 > viewModel.AktiveAnkerplatte.PlattenEckpunkte[0].Y * 2)
                {
                    plattenDurchmesser = viewModel.AktiveAnkerplatte.PlattenEckpunkte[0].X * 2;
                }
                else { plattenDurchmesser = viewModel.AktiveAnkerplatte.PlattenEckpunkte[0].Y * 2; }


                // An existing ScaleTransform is reused. Otherwise a new one is created and set as
                // the canvas layout transform before it is adjusted.
                if (G2DCanvas.LayoutTransform is not ScaleTransform st)
                {
                    st = new ScaleTransform();
                    G2DCanvas.LayoutTransform = st;
                }

                // Larger plates get smaller scales, and each band pairs a scale with scroll
                // offsets multiplied by it. Example: size 300 falls in the 300 to 399 band and
                // gives scale 1.37, a vertical offset of 1.37 * 1080 = 1479.6 and a horizontal
                // offset of 1.37 * 980 = 1342.6. A size of 1 or less, or a value between bands
                // such as 199.5, matches no band and takes the last branch with 0.40.
                if (plattenDurchmesser > 1 && plattenDurchmesser <= 199)
                {
                    st.ScaleX = 1.5;
                    st.ScaleY = 1.5;
                    // ScaleX feeds the vertical offset and ScaleY the horizontal one. Both are set
                    // to the same value, so the result is the same either way.
                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 1100);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 1000);
                }
                else if (plattenDurchmesser >= 200 && plattenDurchmesser <= 299)
                {
                    st.ScaleX = 1.5;
                    st.ScaleY = 1.5;
                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 1100);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 1000);
                }

                else if (plattenDurchmesser >= 300 && plattenDurchmesser <= 399)
                {
                    st.ScaleX = 1.37;
                    st.ScaleY = 1.37;
                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 1080);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 980);
                }

                else if (plattenDurchmesser >= 400 && plattenDurchmesser <= 499)
                {
                    st.ScaleX = 1.22;
                    st.ScaleY = 1.22;
                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 1030);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 900);
                }
                else if (plattenDurchmesser >= 500 && plattenDurchmesser <= 599)
                {
                    st.ScaleX = 1.12;
                    st.ScaleY = 1.12;

                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 987);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 850);
                }
                else if (plattenDurchmesser >= 600 && plattenDurchmesser <= 699)
                {
                    st.ScaleX = 1.02;
                    st.ScaleY = 1.02;
                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 940);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 800);
                }
                else if (plattenDurchmesser >= 700 && plattenDurchmesser <= 799)
                {
                    st.ScaleX = 0.93;
                    st.ScaleY = 0.93;
                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 880);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 720);
                }
                else if (plattenDurchmesser >= 800 && plattenDurchmesser <= 899)
                {
                    st.ScaleX = 0.86;
                    st.ScaleY = 0.86;
                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 835);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 660);
                }
                else if (plattenDurchmesser >= 900 && plattenDurchmesser <= 999)
                {
                    st.ScaleX = 0.80;
                    st.ScaleY = 0.80;
                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 785);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 600);
                }
                else if (plattenDurchmesser >= 1000 && plattenDurchmesser <= 1099)
                {
                    st.ScaleX = 0.75;
                    st.ScaleY = 0.75;
                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 735);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 540);
                }
                else if (plattenDurchmesser >= 1100 && plattenDurchmesser <= 1199)
                {
                    st.ScaleX = 0.70;
                    st.ScaleY = 0.70;
                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 680);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 470);
                }
                else if (plattenDurchmesser >= 1200 && plattenDurchmesser <= 1299)
                {
                    st.ScaleX = 0.66;
                    st.ScaleY = 0.66;
                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 635);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 400);
                }
                else if (plattenDurchmesser >= 1300 && plattenDurchmesser <= 1399)
                {
                    st.ScaleX = 0.62;
                    st.ScaleY = 0.62;
                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 580);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 370);
                }
                else if (plattenDurchmesser >= 1400 && plattenDurchmesser <= 1499)
                {
                    st.ScaleX = 0.58;
                    st.ScaleY = 0.58;
                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 530);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 400);
                }
                else if (plattenDurchmesser >= 1500 && plattenDurchmesser <= 1699)
                {
                    // This band spans 200 units, where the earlier bands span 100.
                    st.ScaleX = 0.52;
                    st.ScaleY = 0.52;
                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 400);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 400);
                }
                else
                {
                    st.ScaleX = 0.40;
                    st.ScaleY = 0.40;
                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 400);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 400);
                }
            }
            // Restoring the window runs the same size-to-scale table as maximizing.
            if (WindowState == WindowState.Normal)
            {
                var plattenDurchmesser = 0.0;
                if (viewModel.AktiveAnkerplatte.PlattenEckpunkte[0].X * 2 > viewModel.AktiveAnkerplatte.PlattenEckpunkte[0].Y * 2)
                {
                    plattenDurchmesser = viewModel.AktiveAnkerplatte.PlattenEckpunkte[0].X * 2;
                }
                else { plattenDurchmesser = viewModel.AktiveAnkerplatte.PlattenEckpunkte[0].Y * 2; }


                if (G2DCanvas.LayoutTransform is not ScaleTransform st)
                {
                    st = new ScaleTransform();
                    G2DCanvas.LayoutTransform = st;
                }

                if (plattenDurchmesser > 1 && plattenDurchmesser <= 199)
                {
                    st.ScaleX = 1.5;
                    st.ScaleY = 1.5;
                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 1100);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 1000);
                }
                else if (plattenDurchmesser >= 200 && plattenDurchmesser <= 299)
                {
                    st.ScaleX = 1.5;
                    st.ScaleY = 1.5;
                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 1100);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 1000);
                }

                else if (plattenDurchmesser >= 300 && plattenDurchmesser <= 399)
                {
                    st.ScaleX = 1.37;
                    st.ScaleY = 1.37;
                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 1080);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 980);
                }

                else if (plattenDurchmesser >= 400 && plattenDurchmesser <= 499)
                {
                    st.ScaleX = 1.22;
                    st.ScaleY = 1.22;
                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 1030);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 900);
                }
                else if (plattenDurchmesser >= 500 && plattenDurchmesser <= 599)
                {
                    st.ScaleX = 1.12;
                    st.ScaleY = 1.12;

                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 987);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 850);
                }
                else if (plattenDurchmesser >= 600 && plattenDurchmesser <= 699)
                {
                    st.ScaleX = 1.02;
                    st.ScaleY = 1.02;
                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 940);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 800);
                }
                else if (plattenDurchmesser >= 700 && plattenDurchmesser <= 799)
                {
                    st.ScaleX = 0.93;
                    st.ScaleY = 0.93;
                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 880);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 720);
                }
                else if (plattenDurchmesser >= 800 && plattenDurchmesser <= 899)
                {
                    st.ScaleX = 0.86;
                    st.ScaleY = 0.86;
                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 835);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 660);
                }
                else if (plattenDurchmesser >= 900 && plattenDurchmesser <= 999)
                {
                    st.ScaleX = 0.80;
                    st.ScaleY = 0.80;
                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 785);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 600);
                }
                else if (plattenDurchmesser >= 1000 && plattenDurchmesser <= 1099)
                {
                    st.ScaleX = 0.75;
                    st.ScaleY = 0.75;
                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 735);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 540);
                }
                else if (plattenDurchmesser >= 1100 && plattenDurchmesser <= 1199)
                {
                    st.ScaleX = 0.70;
                    st.ScaleY = 0.70;
                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 680);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 470);
                }
                else if (plattenDurchmesser >= 1200 && plattenDurchmesser <= 1299)
                {
                    st.ScaleX = 0.66;
                    st.ScaleY = 0.66;
                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 635);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 400);
                }
                else if (plattenDurchmesser >= 1300 && plattenDurchmesser <= 1399)
                {
                    st.ScaleX = 0.62;
                    st.ScaleY = 0.62;
                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 580);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 370);
                }
                else if (plattenDurchmesser >= 1400 && plattenDurchmesser <= 1499)
                {
                    st.ScaleX = 0.58;
                    st.ScaleY = 0.58;
                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 530);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 400);
                }
                else if (plattenDurchmesser >= 1500 && plattenDurchmesser <= 1699)
                {
                    st.ScaleX = 0.52;
                    st.ScaleY = 0.52;
                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 400);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 400);
                }
                else
                {
                    st.ScaleX = 0.40;
                    st.ScaleY = 0.40;
                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 400);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 400);
                }
            }
        }
        #endregion Window

        #region Betonplatte
        /// <summary>
        /// Acts only while LanglochEditor is set. A click on the plate itself, rather than on a
        /// hole marker, hides the slot buttons, so a slot action cannot be applied to a stale
        /// selection.
        /// </summary>
        private void BetonPolygon_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (LanglochEditor)
            {

                // OriginalSource is the innermost element hit. When it is not a Shape, a is null,
                // matches no branch and takes the final return.
                var a = e.OriginalSource as Shape;
                // Hole markers are tested first and left alone, so a click on a marker never
                // reaches the hiding branches and its buttons stay visible.
                if (a is Backend.Editoren.Editor2D.Duebel2D)
                {

                }
                else if (a is Rectangle b)
                {
                    // Only rectangles taller than 100 hide the buttons. Smaller rectangles leave
                    // them as they are.
                    if (b.ActualHeight > 100)
                    {
                        if (BTNLanglochVertikal.Visibility == Visibility.Visible)
                            BTNLanglochVertikal.Visibility = Visibility.Collapsed;

                        if (BTNLanglochHorizontal.Visibility == Visibility.Visible)
                            BTNLanglochHorizontal.Visibility = Visibility.Collapsed;

                        if (BTNLanglochZuRundloch.Visibility == Visibility.Visible)
                            BTNLanglochZuRundloch.Visibility = Visibility.Collapsed;
                    }
                }
                else if (a is Polygon)
                {
                    if (BTNLanglochVertikal.Visibility == Visibility.Visible)
                        BTNLanglochVertikal.Visibility = Visibility.Collapsed;

                    if (BTNLanglochHorizontal.Visibility == Visibility.Visible)
                        BTNLanglochHorizontal.Visibility = Visibility.Collapsed;

                    if (BTNLanglochZuRundloch.Visibility == Visibility.Visible)
                        BTNLanglochZuRundloch.Visibility = Visibility.Collapsed;
                }
                else
                    return;
            }
        }

        #endregion Betonplatte
    }
}
