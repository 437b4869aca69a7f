/*
 * Handles keyboard entry, mouse input and drawing for a 2D anchor editor window. Return or Tab in
 * a dimension text box moves the clicked anchor to a new X or Y position. The anchor's coordinate
 * entry and its shape on the canvas are updated, then the dimension chains and concrete are
 * redrawn. Return in the plate width or height box resizes the active anchor plate symmetrically
 * about the origin. Each draw method clears and refills its own layer canvas, centred at (cx / 2,
 * cy / 2) and scaled by scale. Panning is a two-step state: a click on the concrete records the
 * start point and sets leftpressedBGMove, which the grid's MouseMove reads until MouseUp clears
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

using SharedLib.ViewModels;
using SharedLib.Backend;
using SharedLib.Backend.Editoren.Editor2D;

namespace SharedLib.SharedViews
{
    public partial class DuebelEditor : Window
    {
        #region MouseMove

        /// <summary>
        /// Runs on a key event, not on a text change. Only Return or Tab with numeric text moves an
        /// anchor. Ids 1337 and 1336 change X, 1338 and 1339 change Y, and any other id does
        /// nothing beyond recording the id.
        /// </summary>
        private void MassketteInnen_TextChanged(object sender, KeyEventArgs e)
        {
            double MassketteXStatus = 0;
            // The original source must be a Textfeld2D; with any other element the 'as' cast gives
            // null and reading TextBoxId throws.
            int TextBoxId = (e.OriginalSource as Textfeld2D).TextBoxId;
            // Recorded on every key press, before the Return/Tab check, so it always holds the id
            // of the last box typed in.
            viewModel.LastChangedTextboxid = TextBoxId;
            string str;
            TextBox tb = (TextBox)e.Source;
            // Empty or non-numeric text ends the handler before anything is moved, so the
            // double.Parse calls in the four branches below always get a number.
            if ((e.Key == Key.Return || e.Key == Key.Tab) && double.TryParse(tb.Text, out _))
            {
                // Read as dynamic and cast to AnkergruppenEditorViewModel further down; any other
                // data context type throws there.
                dynamic dataContext = (e.Source as FrameworkElement).DataContext;

                if (TextBoxId == 1337 || TextBoxId == 1336)
                {
                    // Worked example: canvas width 800, minXMK 100, ClickedAnchorW 20, typed 50
                    // gives 400 + 100 - 10 + 50 = 540. Later, with NullPunktX 400, the model X
                    // becomes 540 + 10 - 400 = 150.
                    if (TextBoxId == 1337)
                    {
                        str = tb.Text;
                        // double.Parse uses the current culture, the same as the TryParse above.
                        ChangedX = double.Parse(str);

                        MassketteXStatus = (G2DCanvas.Width) / 2 + minXMK - viewModel.ClickedAnchorW / 2 + ChangedX;
                        _ = minXMK;
                    }
                    else if (TextBoxId == 1336)
                    {
                        str = tb.Text;
                        ChangedX = double.Parse(str);
                        // Negated so the typed distance is subtracted from maxXMK instead of
                        // added. Typing 50 with maxXMK 300 puts the reference at 400 + 300 - 10 -
                        // 50.
                        ChangedX = (ChangedX * -1);
                        MassketteXStatus = (G2DCanvas.Width) / 2 + maxXMK - viewModel.ClickedAnchorW / 2 + ChangedX;
                        _ = maxXMK;
                    }
                    else
                    {
                        str = tb.Text;
                        MassketteXStatus = 0;
                    }

                    // Convert.ToInt16 throws OverflowException for ids outside the short range. If
                    // no coordinate entry matches, SelectedAnkerY keeps its value from an earlier
                    // call. With duplicate ids the last match wins, because the loop does not
                    // break.
                    int Anker = Convert.ToInt16(((AnkergruppenEditorViewModel)dataContext).IDClickedShape);
                    for (int i = 0; i < viewModel.Coordinatelist.Count; i++)
                    {
                        if (Anker == viewModel.Coordinatelist[i].id)
                        {
                            // The X branch keeps the anchor's existing Y, so the anchor moves only
                            // horizontally.
                            SelectedAnkerY = viewModel.Coordinatelist[i].yCoordinate;
                        }
                    }

                    _ = new Rectangle();
                    _ = activeRec;
                    ((UIElement)sender).MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    viewModel.YCoordinate = SelectedAnkerY;
                    // Turns the canvas-space left edge back into a model X: adding half the anchor
                    // width gives the centre, and subtracting NullPunktX moves the origin to the
                    // drawing's zero point.
                    viewModel.XCoordinate = MassketteXStatus + (viewModel.ClickedAnchorW / 2) - viewModel.NullPunktX;
                    for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
                    {
                        if (Anker == viewModel.Coordinatelist[i].id)
                        {

                            viewModel.Coordinatelist[i].XCoordinate = viewModel.XCoordinate;
                            viewModel.Coordinatelist[i].YCoordinate = viewModel.YCoordinate;
                            // Canvas Y grows downward while model Y grows upward, so the canvas
                            // position is NullPunktY minus the model Y.
                            ShapesPositionXY.X = viewModel.XCoordinate + viewModel.NullPunktX;
                            ShapesPositionXY.Y = (viewModel.NullPunktY - viewModel.YCoordinate);
                            // The shapes are copied and ordered by their Uid strings, so "10"
                            // sorts before "2". The matching below compares by value, not by
                            // position, so the order does not affect which shape is moved.
                            List<Shape> select1 = new List<Shape>();
                            foreach (var item in DuebelListe2D)
                            {
                                select1.Add(item);
                            }
                            var select2 = new List<Shape>();
                            foreach (var item in select1.OrderBy(s => s.Uid))
                            {
                                if (select1.Contains(item))
                                {
                                    select2.Add(item);
                                }
                            }
                            for (int j = 0; j < select1.Count; j++)
                            {
                                // Convert.ToInt32 throws FormatException if a shape's Uid is not
                                // numeric. The shape is matched against TextBoxXId, not against
                                // the clicked anchor id.
                                if (TextBoxXId == Convert.ToInt32(select2[j].Uid))
                                {
                                    // Canvas.Left/Top set the top-left corner, so half the anchor
                                    // size is taken off the centre. With centre 550 and width 20
                                    // the shape's left edge goes to 540.
                                    select2[j].SetValue(Canvas.LeftProperty, viewModel.XCoordinate + viewModel.NullPunktX - viewModel.ClickedAnchorW / 2);
                                    select2[j].SetValue(Canvas.TopProperty, viewModel.NullPunktY - viewModel.YCoordinate - viewModel.ClickedAnchorH / 2);
                                    // Ends any drag in progress and releases the mouse from
                                    // activeRec, which must not be null here.
                                    _isRectDragInProg = false;
                                    activeRec.ReleaseMouseCapture();
                                    break;
                                }
                            }
                        }
                    }
                    // After the move, DefaulMasketten is cleared and the dimension chains and
                    // concrete are rebuilt to match the new position. Then ToLanglochByPosition
                    // runs last, on the updated coordinates.
                    DefaulMasketten = false;
                    StandardMassketten();
                    drawBeton(ref BetonPolygon, ref G2DCanvas, System.Windows.Media.Colors.LightGray, 0.6, System.Windows.Media.Colors.Gray);
                    drawBetonRaender(ref BetonRaender, ref G2DCanvas, System.Windows.Media.Colors.LightGray, 0.6, System.Windows.Media.Colors.LightGray);
                    LostFocusXY = false;

                    ToLanglochByPosition();
                }

                else if (TextBoxId == 1338 || TextBoxId == 1339)
                {
                    // Worked example: canvas height 600, minYMK 50, ClickedAnchorH 20, typed 30
                    // gives 300 + 50 - 10 + 30 = 370. With NullPunktY 300, the model Y becomes 300
                    // - 370 - 10 = -80.
                    if (TextBoxId == 1339)
                    {
                        str = tb.Text;
                        ChangedY = double.Parse(str);

                        // In the Y branch the reference is measured from half the canvas
                        // height. With minYMK, half the anchor height and ChangedY it forms a
                        // position that is then turned into model Y below.
                        MassketteXStatus = (G2DCanvas.Height) / 2 + minYMK - viewModel.ClickedAnchorH / 2 + ChangedY;
                        _ = minYMK;
                    }
                    else if (TextBoxId == 1338)
                    {
                        str = tb.Text;
                        ChangedY = double.Parse(str);
                        // Negated so the value typed here is subtracted from maxYMK, mirroring box
                        // 1336 in the X branch.
                        ChangedY = (ChangedY * -1);
                        MassketteXStatus = (G2DCanvas.Height) / 2 + maxYMK - viewModel.ClickedAnchorH / 2 + ChangedY;
                        _ = maxYMK;
                    }
                    else
                    {
                        str = tb.Text;
                        MassketteXStatus = 0;
                    }

                    int Anker = Convert.ToInt16(((AnkergruppenEditorViewModel)dataContext).IDClickedShape);
                    for (int i = 0; i < viewModel.Coordinatelist.Count; i++)
                    {
                        if (Anker == viewModel.Coordinatelist[i].id)
                        {
                            // The Y branch keeps the anchor's existing X, so the anchor moves only
                            // vertically.
                            SelectedAnkerX = viewModel.Coordinatelist[i].xCoordinate;
                        }
                    }

                    _ = new Rectangle();
                    _ = activeRec;
                    ((UIElement)sender).MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    // Converts the canvas top edge to a model Y. Half the anchor height is taken
                    // off, and the result is subtracted from NullPunktY because the Y axis is
                    // flipped.
                    viewModel.YCoordinate = viewModel.NullPunktY - (MassketteXStatus) - viewModel.ClickedAnchorH / 2;
                    viewModel.XCoordinate = SelectedAnkerX;
                    for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
                    {
                        if (Anker == viewModel.Coordinatelist[i].id)
                        {
                            List<Shape> select1 = new List<Shape>();
                            // Unlike the X branch, select1 refers to DuebelListe2D itself rather
                            // than to a copy.
                            select1 = DuebelListe2D;
                            var select2 = new List<Shape>();
                            foreach (var item in select1.OrderBy(s => s.Uid))
                            {
                                if (select1.Contains(item))
                                {
                                    select2.Add(item);
                                    // Writes each shape's Uid to the console in sorted order.
                                    Console.WriteLine("----------------->  " + item.Uid);
                                }
                            }

                            viewModel.Coordinatelist[i].XCoordinate = viewModel.XCoordinate;
                            viewModel.Coordinatelist[i].YCoordinate = viewModel.YCoordinate;
                            ShapesPositionXY.X = viewModel.XCoordinate + viewModel.NullPunktX;
                            ShapesPositionXY.Y = (viewModel.NullPunktY - viewModel.YCoordinate);
                            // Here the shape is chosen by the coordinate entry's index i within
                            // the Uid-sorted list. This needs the shapes, sorted by Uid, to line
                            // up with Coordinatelist, and at least i + 1 shapes, or the indexer
                            // throws.
                            select2[i].SetValue(Canvas.LeftProperty, viewModel.XCoordinate + viewModel.NullPunktX - viewModel.ClickedAnchorW / 2);
                            select2[i].SetValue(Canvas.TopProperty, viewModel.NullPunktY - viewModel.YCoordinate - viewModel.ClickedAnchorH / 2);
                            _isRectDragInProg = false;
                            activeRec.ReleaseMouseCapture();
                            break;
                        }
                    }
                    DefaulMasketten = false;
                    StandardMassketten();
                    drawBeton(ref BetonPolygon, ref G2DCanvas, System.Windows.Media.Colors.LightGray, 0.6, System.Windows.Media.Colors.Gray);
                    drawBetonRaender(ref BetonRaender, ref G2DCanvas, System.Windows.Media.Colors.LightGray, 0.6, System.Windows.Media.Colors.LightGray);
                    LostFocusXY = false;

                    ToLanglochByPosition();
                }
            }
        }



        /// <summary>
        /// Acts only on Return in the box with id 10000. The entered value becomes the plate width
        /// and the plate is redrawn.
        /// </summary>
        private void TextBoxAnkerX_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                Textfeld2D textBox = e.Source as Textfeld2D;

                SelectedTextfeldIdPlatte = textBox.TextBoxId;
                if (SelectedTextfeldIdPlatte == 10000)
                {
                    double val;
                    double _val;
                    // The dot is replaced by a comma before parsing with the current culture. If
                    // parsing fails, _val is left at 0.
                    double.TryParse(textBox.Text.Replace('.', ','), out _val);
                    val = Math.Round(_val, 2);
                    // A width that rounds to 0 becomes 1. For example, "0,001" rounds to 0 and is
                    // stored as 1, and unparsable text also ends up as 1.
                    if (val == 0)
                    {
                        val = 1;
                    }
                    viewModel.DimX2D = val;
                    // Each corner keeps its side and moves to plus or minus half the width, so the
                    // plate stays centred. With width 200, negative X corners go to -100 and all
                    // others, including X = 0, go to 100.
                    for (int i = 0; i < aktiveAnkerPlatte.PlattenEckpunkte.Count; i++)
                    {
                        if (aktiveAnkerPlatte.PlattenEckpunkte[i].X < 0)
                        {
                            aktiveAnkerPlatte.PlattenEckpunkte[i].X = val / 2 * -1;
                        }
                        else
                        {
                            aktiveAnkerPlatte.PlattenEckpunkte[i].X = val / 2;

                        }
                    }
                    viewModel.DifferenzRechtsAnkerplatte = val / 2;
                    viewModel.DifferenzLinksAnkerplatte = val / 2;
                    viewModel.AnkerplattenRandX = val;
                    StandardMassketten();
                    drawAnkerPlatte(ref Ankerplattenpolygon, ref G2DCanvas, System.Windows.Media.Colors.DarkGray, 5, System.Windows.Media.Colors.Black);
                    drawBeton(ref BetonPolygon, ref G2DCanvas, System.Windows.Media.Colors.LightGray, 0.6, System.Windows.Media.Colors.Black);
                    drawBetonRaender(ref BetonRaender, ref G2DCanvas, System.Windows.Media.Colors.LightGray, 0.6, System.Windows.Media.Colors.LightGray);
                    // Marks the Return key as handled so it goes no further up the element tree.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Mirrors the width handler for the plate height: it acts on Return in the box with id
        /// 20000, and an empty or zero value becomes 1.
        /// </summary>
        private void TextBoxAnkerY_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                Textfeld2D textBox = e.Source as Textfeld2D;

                SelectedTextfeldIdPlatteY = textBox.TextBoxId;

                if (SelectedTextfeldIdPlatteY == 20000)
                {
                    double val;
                    double _val;
                    double.TryParse(textBox.Text.Replace('.', ','), out _val);
                    val = Math.Round(_val, 2);
                    if (val == 0)
                    {
                        val = 1;
                    }
                    viewModel.DimY2D = val;
                    for (int i = 0; i < aktiveAnkerPlatte.PlattenEckpunkte.Count; i++)
                    {
                        // Corners with Y below 0 go to minus half the height, and all others,
                        // including Y = 0, go to plus half.
                        if (aktiveAnkerPlatte.PlattenEckpunkte[i].Y < 0)
                        {
                            aktiveAnkerPlatte.PlattenEckpunkte[i].Y = val / 2 * -1;
                        }
                        else
                        {
                            aktiveAnkerPlatte.PlattenEckpunkte[i].Y = val / 2;
                        }
                    }
                    viewModel.DiffernzObenAnkerplatte = val / 2;
                    viewModel.DiffernzUntenAnkerplatte = val / 2;
                    viewModel.AnkerplattenRandY = val;

                    StandardMassketten();
                    drawAnkerPlatte(ref Ankerplattenpolygon, ref G2DCanvas, System.Windows.Media.Colors.DarkGray, 5, System.Windows.Media.Colors.Black);
                    drawBeton(ref BetonPolygon, ref G2DCanvas, System.Windows.Media.Colors.LightGray, 0.6, System.Windows.Media.Colors.Black);
                    drawBetonRaender(ref BetonRaender, ref G2DCanvas, System.Windows.Media.Colors.LightGray, 0.6, System.Windows.Media.Colors.LightGray);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Returns true when the two values differ by at most 1e-36. For values of ordinary size
        /// this is smaller than the gap between neighbouring doubles, so the result then matches
        /// ==. It returns false when either value is NaN.
        /// </summary>
        private static bool dEquals(double d1, double d2)
        {
            if (d1 <= d2 + (1e-36) && d1 >= d2 - (1e-36))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each wheel notch scales the canvas by 1.25, within the range 0.25 to 64. Starting from
        /// 1, it goes 1.25, then 1.5625. Zooming out from 0.25 gives 0.2, which is clamped back to
        /// 0.25.
        /// </summary>
        private void Zoom_Wheel_UP_DOWN(object sender, MouseWheelEventArgs e)
        {
            // Save Mouseposition on Screen (to keep focus position after zoom)
            var pos = e.GetPosition(G2DCanvas);
            var posScroll = e.GetPosition(CanvasScroll);

            // Get already set Zoom
            if (!((G2DCanvas.LayoutTransform) is ScaleTransform st))
            {

                // Any layout transform that is not a ScaleTransform is replaced. Because it is a
                // LayoutTransform, the scaled canvas changes the scroll viewer's extent.
                st = new ScaleTransform();
                G2DCanvas.LayoutTransform = st;
            }
            // If MouseWheel is    UP     -> ZOOM =>> IN
            if (e.Delta > 0)
            {
                // Apply Zoom
                st.ScaleX = st.ScaleY = st.ScaleX * 1.25;
                if (st.ScaleX > 64)
                {
                    st.ScaleX = st.ScaleY = 64;
                }
            }

            // Otherwise -> ZOOM =>> OUT
            else
            {
                // Apply Zoom
                st.ScaleX = st.ScaleY = st.ScaleX / 1.25;
                if (st.ScaleX < 0.25)
                {
                    st.ScaleX = st.ScaleY = 0.25;
                }
            }

            // Reset Scroll-Position to Zero (Left Top)
            CanvasScroll.ScrollToHorizontalOffset(0);
            // With both offsets at zero, the point translated below is measured in unscrolled
            // content coordinates. Subtracting the pointer's position in the viewer then gives the
            // offset that keeps the same canvas point under the mouse.
            CanvasScroll.ScrollToVerticalOffset(0);

            // Updatelayout forces to redraw the specified measures, which are applied in XAML
            this.UpdateLayout();

            // ReScroll to x,y (Mouseposition) of Canvas, after zoom
            var p = G2DCanvas.TranslatePoint(pos, CanvasScroll) - posScroll;
            CanvasScroll.ScrollToHorizontalOffset(p.X);
            CanvasScroll.ScrollToVerticalOffset(p.Y);

            // Updatelayout forces to redraw the specified measures, which are applied in XAML
            this.UpdateLayout();

            // Handled so the ScrollViewer does not also scroll the content with the same wheel
            // event.
            e.Handled = true;
        }

        #endregion


        #region Canvas

        #region RemoveObject
        /// <summary>
        /// Removes children from the last index down, so removing one never shifts the indices
        /// still to be visited.
        /// </summary>
        private void RemoveObjects(ref Canvas myCanvas)
        {
            for (int i = myCanvas.Children.Count - 1; i >= 0; i--)
            {
                myCanvas.Children.RemoveAt(i);
            }
        }

        #endregion

        /// <summary>
        /// Rebuilds every layer in turn: grid, concrete, concrete edges, axes, plate and dimension
        /// chains. Here the concrete is passed a black line colour, while the text box handlers
        /// pass gray.
        /// </summary>
        private void redrawAll()
        {
            drawCanvasBackGround(0, ref HintergrundRaster, ref G2DCanvas);
            drawBeton(ref BetonPolygon, ref G2DCanvas, System.Windows.Media.Colors.LightGray, 0.6, System.Windows.Media.Colors.Black);
            drawBetonRaender(ref BetonRaender, ref G2DCanvas, System.Windows.Media.Colors.LightGray, 0.6, System.Windows.Media.Colors.LightGray);
            drawMiddleLines(ref Koordinatenachsen, ref G2DCanvas);
            drawAnkerPlatte(ref Ankerplattenpolygon, ref G2DCanvas, System.Windows.Media.Colors.DarkGray, 5, System.Windows.Media.Colors.Black);
            drawMassketten(ref Massketten2D, ref G2DCanvas);
        }

        #region Massketten
        /// <summary>
        /// Only clears the dimension-chain layer; it adds nothing to it.
        /// </summary>
        public void drawMassketten(ref Canvas myCanvas, ref Canvas parentCanvas)
        {
            RemoveObjects(ref myCanvas);
        }
        #endregion

        #region Beton
        public void drawBeton(ref Canvas myCanvas, ref Canvas parentCanvas, System.Windows.Media.Color fillColor, double opacity, System.Windows.Media.Color lineColor)
        {
            _ = viewModel.BetonRaender.RandAbstandLinks;
            _ = viewModel.BetonRaender.RandAbstandRechts;
            _ = viewModel.BetonRaender.RandAbstandOben;
            _ = viewModel.BetonRaender.RandAbstandUnten;

            // Clears the layer first, so repeated calls never stack rectangles.
            RemoveObjects(ref myCanvas);
            foreach (Point2D point in viewModel.BetonRaender.getPoints(400))
            {
                _ = (cx / 2) + scale * point.X;
                _ = (cy / 2) - scale * point.Y;
            }
            // Beton2D builds the rectangle from the concrete outline points, centred at half of cx
            // and cy and scaled by scale. The fill colour is passed as both of the first two
            // colour arguments.
            System.Windows.Shapes.Rectangle rect = Beton2D.getRect(viewModel.BetonRaender.getPoints(400), fillColor, fillColor, opacity, new System.Windows.Point(cx / 2, cy / 2), scale);
            myCanvas.Children.Add(rect);
        }
        #endregion

        #region Betonraender
        /// <summary>
        /// Clears the layer and adds four edge polygons from Beton2D. All four are built from the
        /// same outline points, centre and scale, at opacity 0.6.
        /// </summary>
        public void drawBetonRaender(ref Canvas myCanvas, ref Canvas parentCanvas, System.Windows.Media.Color fillColor, double opacity, System.Windows.Media.Color lineColor)
        {
            RemoveObjects(ref myCanvas);
            {
                System.Windows.Shapes.Polygon rect = Beton2D.getBetonRaender(viewModel.BetonRaender.getPoints(400), lineColor, fillColor, cx, cy, scale, 0.6);
                myCanvas.Children.Add(rect);
                System.Windows.Shapes.Polygon rect2 = Beton2D.getBetonRaenderOben(viewModel.BetonRaender.getPoints(400), lineColor, fillColor, cx, cy, scale, 0.6);
                myCanvas.Children.Add(rect2);
                System.Windows.Shapes.Polygon rect3 = Beton2D.getBetonRaenderUnten(viewModel.BetonRaender.getPoints(400), lineColor, fillColor, cx, cy, scale, 0.6);
                myCanvas.Children.Add(rect3);
                System.Windows.Shapes.Polygon rect4 = Beton2D.getBetonRaenderRechts(viewModel.BetonRaender.getPoints(400), lineColor, fillColor, cx, cy, scale, 0.6);
                myCanvas.Children.Add(rect4);
            }
        }

        #endregion

        #region Ankerplatte
        public void drawAnkerPlatte(ref Canvas myCanvas, ref Canvas parentCanvas, System.Windows.Media.Color fillColor, double opacity, System.Windows.Media.Color strokeColor)
        {
            RemoveObjects(ref myCanvas);
            // The plate always comes from the main window's current selection, so drawing follows
            // that selection rather than a stored copy.
            viewModel.AktiveAnkerplatte = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte;

            // A missing plate, or one with id 30000, leaves the layer empty.
            if (viewModel.AktiveAnkerplatte == null)
            {
                return;
            }

            if (viewModel.AktiveAnkerplatte.Id == 30000)
            {
                return;
            }

           
            // Only the listed ids get a polygon. Any other id leaves the cleared layer empty,
            // although the handler below is still attached.
            if (viewModel.AktiveAnkerplatte.Id == 10000 || viewModel.AktiveAnkerplatte.Id == 20000 || viewModel.AktiveAnkerplatte.Id == 40000 || viewModel.AktiveAnkerplatte.Id == 41000 || viewModel.AktiveAnkerplatte.Id == 42000 || viewModel.AktiveAnkerplatte.Id == 43000 || viewModel.AktiveAnkerplatte.Id == 50000 || viewModel.AktiveAnkerplatte.Id == 60000)
            {
                System.Windows.Shapes.Polygon polygon = Ankerplatten2D.getPolygon(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte, strokeColor, fillColor, cx, cy, scale, 1);
                myCanvas.Children.Add(polygon);
            }

            Ankerplattenpolygon.MouseLeftButtonUp += Ankerplattenpolygon_MouseLeftButtonDown;
        }

        /// <summary>
        /// When MarkiereAN is false, clicking the plate drops the selected anchor and resets the
        /// colours of the first Coordinatelist.Count text boxes. textBoxes must hold at least that
        /// many entries. In every case DefaulMasketten is set to true.
        /// </summary>
        private void Ankerplattenpolygon_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (MarkiereAN == false)
            {
                AusgewaehlterAnker = null;
                //Textbox Highlight
                for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
                {

                    textBoxes[i].Background = Brushes.RoyalBlue;
                    textBoxes[i].Foreground = Brushes.White;

                }
            }
            DefaulMasketten = true;
        }

        #endregion

        /// <summary>
        /// Draws the two axes through (cx / 2, cy / 2), the same centre the concrete and plate are
        /// placed around. Each axis spans the parent canvas's full height or width.
        /// </summary>
        private void drawMiddleLines(ref Canvas myCanvas, ref Canvas parentCanvas)
        {
            RemoveObjects(ref myCanvas);

            double middleX = cx / 2;
            double middleY = cy / 2;

            System.Windows.Shapes.Line lineV = new System.Windows.Shapes.Line();
            lineV.Stroke = Brushes.Black;
            lineV.X1 = middleX;
            lineV.X2 = lineV.X1;
            lineV.Y1 = 0;
            lineV.Y2 = parentCanvas.Height;
            myCanvas.Children.Add(lineV);

            System.Windows.Shapes.Line lineH = new System.Windows.Shapes.Line();
            lineH.Stroke = Brushes.Black;
            lineH.X1 = 0;
            lineH.X2 = parentCanvas.Width;
            lineH.Y1 = middleY;
            lineH.Y2 = lineH.Y1;
            myCanvas.Children.Add(lineH);
        }

        /// <summary>
        /// Fills the layer with a white cx by cy rectangle, then adds grid lines only when
        /// ShowRaster is set. zIndex is not read.
        /// </summary>
        private void drawCanvasBackGround(int zIndex, ref Canvas myCanvas, ref Canvas parentCanvas)
        {
            RemoveObjects(ref myCanvas);

            double middleX = cx / 2;
            double middleY = cy / 2;

            System.Windows.Shapes.Rectangle rect = new System.Windows.Shapes.Rectangle();
            rect.Width = cx;
            rect.Height = cy;
            rect.Fill = new SolidColorBrush(System.Windows.Media.Colors.White);
            myCanvas.Children.Add(rect);

            if (!viewModel.ShowRaster)
            {
                return;
            }

            // A raster size below 1 is written back to the view model as 2, so the loops below
            // always advance.
            if (viewModel.RasterSize < 1)
            {
                viewModel.RasterSize = 2;
            }

            // The grid step is RasterSize * scale. With cx 800 and a step of 20, the left loop
            // draws at 380, 360, ..., 20 and the right loop at 400, 420, ..., 780. The left loop
            // starts one step off centre so the centre line is drawn only once.
            double posX = middleX - viewModel.RasterSize * scale;
            while (posX > 0)
            {
                System.Windows.Shapes.Line lineVLeft = new System.Windows.Shapes.Line();

                lineVLeft.Stroke = Brushes.Gray;
                lineVLeft.X1 = posX;
                lineVLeft.X2 = lineVLeft.X1;
                lineVLeft.Y1 = 0;
                lineVLeft.Y2 = cy;
                myCanvas.Children.Add(lineVLeft);
                posX = posX - viewModel.RasterSize * scale;
            }

            posX = middleX;
            while (posX < cx)
            {
                System.Windows.Shapes.Line lineVRight = new System.Windows.Shapes.Line();

                lineVRight.Stroke = Brushes.Gray;
                lineVRight.X1 = posX;
                lineVRight.X2 = lineVRight.X1;
                lineVRight.Y1 = 0;
                lineVRight.Y2 = cy;
                myCanvas.Children.Add(lineVRight);
                posX = posX + viewModel.RasterSize * scale;
            }

            // Horizontal lines use the same step, going up and down from cy / 2. Both loops start
            // at the centre line.
            double posY = middleY;

            while (posY > 0)
            {
                System.Windows.Shapes.Line lineHTop = new System.Windows.Shapes.Line();

                lineHTop.Stroke = Brushes.Gray;
                lineHTop.X1 = 0;
                lineHTop.X2 = cx;
                lineHTop.Y1 = posY;
                lineHTop.Y2 = lineHTop.Y1;
                myCanvas.Children.Add(lineHTop);
                posY = posY - viewModel.RasterSize * scale;
            }

            posY = middleY;
            while (posY < cy)
            {
                System.Windows.Shapes.Line line = new System.Windows.Shapes.Line();
                line.Stroke = Brushes.Gray;
                line.X1 = 0;
                line.X2 = cx;
                line.Y1 = posY;
                line.Y2 = line.Y1;
                myCanvas.Children.Add(line);
                posY = posY + viewModel.RasterSize * scale;
            }

            // Two short black lines are placed at fixed coordinates times scale, independent of
            // cx, cy and the raster.
            System.Windows.Shapes.Line vL = new System.Windows.Shapes.Line();
            vL.Stroke = System.Windows.Media.Brushes.Black;
            vL.X1 = 897 * scale;
            vL.X2 = 899 * scale;
            vL.Y1 = 1000 * scale;
            vL.Y2 = 1000 * scale;
            myCanvas.Children.Add(vL);

            System.Windows.Shapes.Line hL = new System.Windows.Shapes.Line();
            hL.Stroke = System.Windows.Media.Brushes.Black;
            hL.X1 = 898 * scale;
            hL.X2 = 898 * scale;
            hL.Y1 = 999.1 * scale;
            hL.Y2 = 1000.1 * scale;
            myCanvas.Children.Add(hL);
        }

        #endregion

        #region Eingabe

        /// <summary>
        /// Redraws the grid when the raster size box loses focus, so a new size only takes effect
        /// then.
        /// </summary>
        private void RastergroessenEingabeBox_LostFocus(object sender, RoutedEventArgs e)
        {
            drawCanvasBackGround(0, ref HintergrundRaster, ref G2DCanvas);
        }

        #endregion

        #region Mouse

        /// <summary>
        /// While panning, the offset is the starting offset plus how far the pointer has moved
        /// since the press. Dragging 30 pixels right lowers the horizontal offset by 30, so the
        /// content follows the pointer.
        /// </summary>
        private void HintergrundRaster_MouseMove(object sender, MouseEventArgs e)
        {
            if (leftpressedBGMove)
            {
                CanvasScroll.ScrollToHorizontalOffset(HorizontalOff + (scrollMousePoint.X - e.GetPosition(CanvasScroll).X));
                CanvasScroll.ScrollToVerticalOffset(VerticalOff + (scrollMousePoint.Y - e.GetPosition(CanvasScroll).Y));
                e.Handled = true;
            }
        }

        private void HintergrundRaster_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Releasing the button always ends panning.
            leftpressedBGMove = false;
            if (leftpressedBGMove)
            {
                leftpressedBGMove = false;
                e.Handled = true;
            }
        }

        #endregion

        #region CheckBox

        /// <summary>
        /// Redraws the grid so it reflects the view model's current raster settings.
        /// </summary>
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            drawCanvasBackGround(0, ref HintergrundRaster, ref G2DCanvas);
        }
        #endregion

        #region DefaultMassketten

        /// <summary>
        /// A single left click records the pointer and the current scroll offsets and starts
        /// panning. A double click stores the click position, in canvas coordinates, in
        /// scrollMousePoint and then calls Ankersetzten. A press with the same timestamp as the
        /// last one is ignored by both branches.
        /// </summary>
        private void BetonPolygon_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MarkiereGruppe = true;

            if (e.ClickCount == 1 && e.ChangedButton == MouseButton.Left && e.Timestamp != _LastMouseDownTime && _LastMouseDownWasDoubleClick == false)
            {
                if (leftpressedBGMove == false)
                {
                    scrollMousePoint = e.GetPosition(CanvasScroll);
                    HorizontalOff = CanvasScroll.HorizontalOffset;
                    VerticalOff = CanvasScroll.VerticalOffset;
                    leftpressedBGMove = true;
                    e.Handled = true;
                }

            }

            if (e.ClickCount == 2 && e.ChangedButton == MouseButton.Left && e.Timestamp != _LastMouseDownTime && _LastMouseDownWasDoubleClick == false)
            {
                scrollMousePoint = e.GetPosition(G2DCanvas);
                Ankersetzten();
                StandardMassketten();
            }
            // Stored so the next event can be compared against it by timestamp.
            _LastMouseDownTime = e.Timestamp;
            base.OnMouseDown(e);
            // When MarkiereAN is false, any click also drops the selected anchor and resets the
            // text box colours, as a click on the plate does.
            if (MarkiereAN == false)
            {
                AusgewaehlterAnker = null;
                //Textbox Highlight
                for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
                {

                    textBoxes[i].Background = Brushes.RoyalBlue;
                    textBoxes[i].Foreground = Brushes.White;

                }
            }
            // Runs after every press, so a double click rebuilds the dimension chains twice.
            StandardMassketten();
        }

        #endregion


    }

}
