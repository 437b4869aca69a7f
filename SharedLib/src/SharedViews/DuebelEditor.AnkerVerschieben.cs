/*
 * Turns the active anchor group's holes into draggable shapes on a 2D canvas and keeps a bound
 * coordinate list in step while they move. AnkerVon3DÜbernehmen builds one shape per hole, either
 * a slot rectangle or a round Duebel2D. It registers each shape in the coordinate, label and shape
 * lists and wires its mouse handlers. While the left button is held and a drag is flagged, each
 * mouse move calls AnkerVerschieben. That method recentres the shape, widens the recorded margin
 * differences, writes the centred coordinates into the list entry whose Id matches the shape's
 * Uid, and redraws. The key and text-changed handlers filter typing in the coordinate table and
 * cache its current X and Y strings for AnkerVerschieben.
 */
using Newtonsoft.Json;
using SharedLib.Backend;
using SharedLib.Backend.Editoren.Editor2D;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Windows.Shapes;
using Point = System.Windows.Point;
using TextBox = System.Windows.Controls.TextBox;

namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaktionslogik für DuebelEditor.xaml
    /// </summary>
    public partial class DuebelEditor : Window
    {
        /// <summary>
        /// Builds one canvas shape per hole of aktiveAnkerGruppe, using m as a running index so
        /// that each shape, its label and its coordinate entry share the same Uid.
        /// Coordinatelist[m] refers to the entry just added only when the list is empty before the
        /// call. uniqueI is not reset here, so it keeps counting across calls.
        /// </summary>
        public void AnkerVon3DÜbernehmen()
        {
            int m = 0;

            foreach (Loch loch in aktiveAnkerGruppe.Loecher)
            {
                // Round holes take their diameter from the main view model; the value is read
                // again on every pass.
                DurchmesserAnker = sharedMainWindow.mainViewModel.DurchmesserRundloch;

                // Non-round holes become rectangles whose corner radius is half the shorter side,
                // which gives a slot shape.
                if (aktiveAnkerGruppe.Loecher[m].ApLoch.Rund == false)
                {
                    double Breite = aktiveAnkerGruppe.Loecher[m].ApLoch.Breite;
                    double Hoehe = aktiveAnkerGruppe.Loecher[m].ApLoch.Hoehe;

                    Rectangle Qua = new Rectangle();

                    Qua.Stroke = Brushes.White;
                    Qua.StrokeThickness = 0.8;
                    Qua.Height = Hoehe;
                    Qua.Width = Breite;
                    Qua.Width = Breite;
                    Qua.Height = Hoehe;

                    double RadiusEintragen = 0;

                    lochPunkte.Add(new Point(loch.X, loch.Y));


                    AnchorCounter = aktiveAnkerGruppe.Loecher.Count;

                    // The stored Y is negated, while the canvas placement below uses loch.Y
                    // unchanged.
                    viewModel.Coordinatelist.Add(new Coordinates(loch.X, loch.Y * -1, uniqueI));
                    viewModel.Coordinatelist[m].rundloch = false;

                    // Orientation follows the longer side; for example, 20 wide and 10 high gives
                    // radius 5 and horizontal. When both sides are equal neither branch runs, so
                    // the radius stays 0 (sharp corners) and no orientation flag is set.
                    if (Hoehe < Breite)
                    {
                        RadiusEintragen = Hoehe / 2;
                        viewModel.Coordinatelist[m].horizontal = true;
                    }

                    if (Hoehe > Breite)
                    {
                        RadiusEintragen = Breite / 2;
                        viewModel.Coordinatelist[m].vertikal = true;
                    }

                    Qua.RadiusX = RadiusEintragen;
                    Qua.RadiusY = RadiusEintragen;

                    viewModel.Coordinatelist.ListChanged += new ListChangedEventHandler(OnBindingListChanged);
                    uniqueI += 1;
                    // Centres the rectangle on the hole, measured from the canvas centre; for
                    // example, a 400 by 400 canvas and a 20 by 10 slot at X 30, Y -15 give left
                    // 220 and top 180.
                    double left = (G2DCanvas.Width / 2) - (Breite / 2) + loch.X;
                    double top = (G2DCanvas.Height / 2) - (Hoehe / 2) + loch.Y;

                    Canvas.SetLeft(Qua, left);
                    Canvas.SetTop(Qua, top);

                    // uniqueI has already been incremented, so the tooltip and TextDuebelID show
                    // the counter after its increment, while the label text shows m + 1.
                    Qua.ToolTip = uniqueI.ToString();
                    viewModel.TextDuebelID = uniqueI.ToString();
                    Qua.Uid = m.ToString();

                    activeTextBlock = new TextBlock();
                    activeTextBlock.Text = (m + 1).ToString();
                    activeTextBlock.Uid = m.ToString();
                    activeTextBlock.Foreground = Brushes.White;
                    activeTextBlock.Background = Brushes.RoyalBlue;
                    activeTextBlock.Uid = m.ToString();
                    textBoxes.Add(activeTextBlock);
                    // Horizontal slots get wider side padding and all others taller padding, so
                    // the label follows the slot's long axis.
                    if (Hoehe < Breite)
                    {
                        activeTextBlock.Padding = new Thickness(4, 1, 4, 1);
                    }
                    else
                    {
                        activeTextBlock.Padding = new Thickness(1.5, 4, 1.5, 4);
                    }

                    activeTextBlock.FontSize = 6;
                    activeTextBlock.FontFamily = new FontFamily("Arial");

                    // The label is not added to the canvas; it is painted as the shape's fill
                    // through a bitmap cache brush, so it is drawn inside the shape wherever the
                    // shape is placed.
                    BitmapCacheBrush RechteckBrush = new BitmapCacheBrush();
                    RechteckBrush.BitmapCache = new BitmapCache();
                    RechteckBrush.BitmapCache.RenderAtScale = 100; // optionally improve the resolution
                    RechteckBrush.Target = activeTextBlock;
                    RechteckBrush.BitmapCache.SnapsToDevicePixels = true;
                    Qua.Fill = RechteckBrush;

                    Koordinatenachsen.Children.Add(Qua);

                    DuebelListe2D.Add(Qua);

                    // Copies the flag to the same index in the main view model's selected group,
                    // which must hold at least as many holes as the active group.
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[m].ApLoch.Rund = aktiveAnkerGruppe.Loecher[m].ApLoch.Rund;


                    Qua.MouseRightButtonDown += EditorDuebel_MouseRightButtonDown;
                    Qua.MouseRightButtonDown += EditorDuebel_MouseRightButtonDown;
                    Qua.MouseLeftButtonDown += EditorDuebel_MouseLeftButtonDown;
                    Qua.MouseLeftButtonUp += EditorDuebel_MouseLeftButtoUp;
                    Qua.MouseMove += EditorDuebel_Mouse_Move;
                    m++;
                }
                else
                {
                    Ellipse Ell = new Ellipse();

                    // The constructor arguments come from fields and are overwritten right after.
                    // Duebel2Did is set to m here and replaced by uniqueI further down.
                    Duebel2D duebel2D = new Duebel2D(duebel2Did, duebel2DXCoords, duebel2DYCoords, width, height, duebelColor);
                    duebel2D.Stroke = Brushes.White;
                    duebel2D.Duebel2Did = m;
                    duebel2D.Duebel2DXCoords = loch.X;
                    duebel2D.Duebel2DYCoords = loch.Y; ;
                    duebel2D.Height = DurchmesserAnker;
                    duebel2D.Width = DurchmesserAnker;
                    duebel2D.Width = DurchmesserAnker;
                    duebel2D.Height = DurchmesserAnker;
                    DuebelListe2D.Add(duebel2D);

                    lochPunkte.Add(new Point(loch.X, loch.Y));

                    AnchorCounter = aktiveAnkerGruppe.Loecher.Count;

                    viewModel.Coordinatelist.Add(new Coordinates(loch.X, loch.Y * -1, uniqueI));

                    viewModel.Coordinatelist[m].rundloch = true;
                    viewModel.Coordinatelist.ListChanged += new ListChangedEventHandler(OnBindingListChanged);
                    uniqueI += 1;
                    // Uses the same centring as the rectangle, with the diameter for both sides.
                    double left = (G2DCanvas.Width / 2) - (DurchmesserAnker / 2) + loch.X;
                    double top = (G2DCanvas.Height / 2) - (DurchmesserAnker / 2) + loch.Y;

                    Canvas.SetLeft(duebel2D, left);
                    Canvas.SetTop(duebel2D, top);
                    duebel2D.ToolTip = uniqueI.ToString();
                    viewModel.TextDuebelID = uniqueI.ToString();
                    // Unlike the rectangle branch, the label text here is the incremented uniqueI,
                    // and the Duebel2D keeps a reference to its label in TextBox.
                    duebel2D.TextBox = new TextBlock();
                    duebel2D.TextBox.Text = uniqueI.ToString();
                    duebel2D.TextBox.Uid = m.ToString();
                    duebel2D.Uid = m.ToString();
                    duebel2D.Duebel2Did = uniqueI;

                    activeTextBlock = new TextBlock();
                    // activeTextBlock ends up as the last hole's label, which AnkerVerschieben
                    // compares by Uid with the dragged shape.
                    activeTextBlock = duebel2D.TextBox;
                    activeTextBlock.Uid = m.ToString();



                    duebel2D.TextBox.Foreground = Brushes.White;
                    duebel2D.TextBox.Background = Brushes.RoyalBlue;
                    duebel2D.TextBox.Padding = new Thickness(1.5);
            
                    textBoxes.Add(activeTextBlock);


                    duebel2D.TextBox.FontFamily = new FontFamily("Arial");
                    duebel2D.TextBox.FontSize = 6;

                    BitmapCacheBrush ellipseBrush = new BitmapCacheBrush();
                    ellipseBrush.BitmapCache = new BitmapCache();
                    ellipseBrush.BitmapCache.RenderAtScale = 100; // optionally improve the resolution
                    ellipseBrush.Target = activeTextBlock;
                    ellipseBrush.BitmapCache.SnapsToDevicePixels = true;
                    duebel2D.Fill = ellipseBrush;

                    Koordinatenachsen.Children.Add(duebel2D);

                    duebel2D.MouseRightButtonDown += EditorDuebel_MouseRightButtonDown;
                    duebel2D.MouseLeftButtonDown += EditorDuebel_MouseLeftButtonDown;
                    duebel2D.MouseLeftButtonUp += EditorDuebel_MouseLeftButtoUp;
                    duebel2D.MouseMove += EditorDuebel_Mouse_Move;
                    duebel2D.MouseEnter += EditorDuebel_Mouse_Enter;


                    m++;
                }
            }
        }

        private void EditorDuebel_Mouse_Enter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var activeDuebel = e.Source as Duebel2D;
        }

        private void EditorDuebel_Mouse_Move(object sender, MouseEventArgs e)
        {
            // Only a held left button over a Shape counts; OriginalSource becomes the active shape
            // that AnkerVerschieben moves.
            if (sender is Shape && e.LeftButton == MouseButtonState.Pressed)
            {
                activeRec = (Shape)e.OriginalSource;

                MoveableDuebel = activeRec;

                // _isRectDragInProg is set at the end of AnkerVerschieben and cleared by
                // Groupbox_XY_Coordinates_Scroll.
                if (_isRectDragInProg)
                {
                    mousePos = e.GetPosition(G2DCanvas);

                    ShapesPositionXY = e.GetPosition(G2DCanvas);
                    // Only Y is rounded to two decimals; X is passed on unrounded.
                    ShapesPositionXY.Y = Math.Round(ShapesPositionXY.Y, 2);
            
                    AnkerVerschieben();

                }
                else
                {mousePos.X = 0;
                    mousePos.Y = 0;
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Recentres activeRec on mousePos, then turns the same position into margin differences,
        /// table coordinates and a redraw. mousePos and activeRec must be set first, as
        /// EditorDuebel_Mouse_Move does.
        /// </summary>
        public void AnkerVerschieben()
        {

            left = mousePos.X - activeRec.ActualWidth / 2;
            top = mousePos.Y - activeRec.ActualHeight / 2;

            Canvas.SetLeft(activeRec, left);
            Canvas.SetTop(activeRec, top);

            // When the dragged shape's Uid matches the current label, left and top are recomputed
            // for the label, so the values stored in RealAnkerSetX and RealAnkerSetY are the
            // label's, not the shape's.
            if (activeTextBlock.Uid == activeRec.Uid)
            {
                left = mousePos.X - activeTextBlock.ActualWidth / 2;
                top = mousePos.Y - activeTextBlock.ActualHeight / 2;

                Canvas.SetLeft(activeTextBlock, left);
                Canvas.SetTop(activeTextBlock, top);
            }

            viewModel.RealAnkerSetX = left;
            viewModel.RealAnkerSetY = top;

            RealSetAnkerX = viewModel.RealAnkerSetX;
            RealSetAnkerY = viewModel.RealAnkerSetY;

            // Each side check keeps a 100 margin around the region that starts at SmallestX and
            // SmallestY with size RWidht by Rheight; for example, SmallestX 0, RWidht 500 and X
            // 450 give 550 > 500, so DifferenzRechts is 50.
            if (RealSetAnkerX + 100 > (SmallestX + RWidht))    //Wenn neuer, realer Wert grösser als die Breite
            {
                mustChangeSizeRight = true;
                DifferenzRechts = (RealSetAnkerX + 100) - (SmallestX + RWidht);
                // The fields ending in 2 keep the largest overshoot seen so far and are not reset
                // in this method, so the reported differences never shrink here.
                if (DifferenzRechts >= DifferenzRechts2)
                {
                    DifferenzRechts2 = DifferenzRechts;
                }
            }

            if (RealSetAnkerX < (SmallestX + 100))
            {

                mustChangeSizeLeft = true;
                // Example: SmallestX 0 and X 30 give 70.
                DifferenzLinks = (SmallestX - RealSetAnkerX) + 100;
                if (DifferenzLinks >= DifferenzLinks2)
                {
                    DifferenzLinks2 = DifferenzLinks;

                }

            }


            if (RealSetAnkerY < (SmallestY + 100))
            {
                mustChangeSizeTop = true;
                DifferenzOben = (SmallestY + 100) - RealSetAnkerY;
                if (DifferenzOben >= DifferenzOben2)
                {
                    DifferenzOben2 = DifferenzOben;
                }
            }

            // Example: SmallestY 0, Rheight 500 and Y 420 pass the check because 420 > 400, and
            // give -80, which the step below turns into -20.
            if (RealSetAnkerY > ((SmallestY - 100) + Rheight))
            {
                mustChangeSizeBottom = true;
                DifferenzUnten = (RealSetAnkerY - (SmallestY + Rheight));


                // The bottom overshoot is stored as a negative value that includes the 100
                // margin, which is why the comparison below uses <= to keep the most negative one.
                // Example: an overshoot of 20 becomes -120.
                if (DifferenzUnten > -100)
                {
                    DifferenzUnten = (DifferenzUnten + 100) * -1;
                }

                if (DifferenzUnten <= DifferenzUnten2)
                {
                    DifferenzUnten2 = DifferenzUnten;
                }
            }

            viewModel.DifferenzLinks = DifferenzLinks2;
            viewModel.DifferenzRechts = DifferenzRechts2;
            viewModel.DifferenzOben = DifferenzOben2;
            viewModel.DifferenzUnten = DifferenzUnten2;

            viewModel.Coordinatelist.ListChanged += new ListChangedEventHandler(OnBindingListChanged);
            // ResetBindings raises a reset notification, so controls bound to the list reread
            // every entry.
            viewModel.Coordinatelist.ResetBindings();

            _isRectDragInProg = true;
            // Capturing the mouse keeps move events coming to the shape even when the pointer gets
            // ahead of it.
            activeRec.CaptureMouse();

            // The coordinate strings are read with the current culture's decimal separator. An
            // empty or non-numeric one, left in a table box, gives 0 instead of ending the drag
            // with an exception; the key handlers read these fields only after setting them.
            double.TryParse(YCoordinatesTextBox, out enteredPosition_Y);
            double.TryParse(XCoordinatesTextBox, out enteredPosition_X);

            // Converts the canvas point to coordinates with the origin at the canvas centre and Y
            // pointing up, offset by half of HGroesse; for example, a 400 by 400 canvas, HGroesse
            // 10 and the mouse at 250, 150 give X 45 and Y 45.
            leftxProp = ShapesPositionXY.X - (G2DCanvas.Width / 2) - HGroesse / 2;
            TopyProp = (G2DCanvas.Height / 2) - HGroesse / 2 - ShapesPositionXY.Y;

            // Uid holds the loop index m given at creation, so only the entry whose Id equals that
            // number is updated. The loop stops at the first match and leaves the list unchanged
            // when none matches.
            int activeDuebelid = Convert.ToInt32(activeRec.Uid);
            viewModel.XCoordinate = leftxProp;
            viewModel.YCoordinate = TopyProp;

            for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
            {
                if (activeDuebelid == viewModel.Coordinatelist[i].Id)
                {
                    viewModel.Coordinatelist[i].XCoordinate = viewModel.XCoordinate;
                    viewModel.Coordinatelist[i].YCoordinate = viewModel.YCoordinate;
                    break;

                }
            }
            // The redraw calls run last, after the margins and coordinates above are stored.
            StandardMassketten();
            drawBeton(ref BetonPolygon, ref G2DCanvas, Colors.LightGray, 0.6, Colors.Gray);
            drawBetonRaender(ref BetonRaender, ref G2DCanvas, Colors.LightGray, 0.6, Colors.LightGray);
        }

        private void OnBindingListChanged(object sender, ListChangedEventArgs e)
        {
        }

        private void Rueckgaengig_MouseLeftButtonDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Scrolling the coordinate table clears the drag flag, so later mouse moves stop calling
        /// AnkerVerschieben until the flag is set again.
        /// </summary>
        private void Groupbox_XY_Coordinates_Scroll(object sender, System.Windows.Controls.Primitives.ScrollEventArgs e)
        {
            _isRectDragInProg = false;
        }

        /// <summary>
        /// Filters key presses for numeric boxes. A main-keyboard period is inserted by hand at the
        /// caret, minus follows the rule below, and Shift blocks everything else. Otherwise only
        /// digits, numpad digits, comma, numpad decimal and editing or navigation keys pass.
        /// </summary>
        private void Regex_PreviewTextInput(object sender, System.Windows.Input.KeyEventArgs e)
        {

            var key = e.Key;

            // if .
            if (e.Key == Key.OemPeriod)
            {
                // Marking the key handled stops the default input, so the manual insert is its
                // only effect and the caret moves past the new character; any selected text stays
                // in place.
                e.Handled = true;

                int index = ((TextBox)sender).SelectionStart;
                ((TextBox)sender).Text = ((TextBox)sender).Text.Insert(index, ".");
                ((TextBox)sender).SelectionStart = index + 1;
                return;

            }
            // if - or -
            if (key == Key.OemMinus || (key == Key.Subtract))
            {


                // A minus is accepted only at position 0 and only when the text does not contain
                // one yet; in every other case it is blocked.
                if (((TextBox)sender).SelectionStart == 0)
                {

                    if (((TextBox)sender).Text.Contains("-"))
                    {
                        e.Handled = true;
                        return;
                    }

                    e.Handled = false;
                }
                else
                {

                    e.Handled = true;
                }
                return;
            }


            // Shift as the only modifier blocks every remaining key, including Shift+Tab and
            // shifted digits.
            if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift)
            {
                e.Handled = true;
                return;
            }

            if ((key < Key.D0 || key > Key.D9) && (key < Key.NumPad0 || key > Key.NumPad9) &&
                key != Key.Tab && key != Key.Return && key != Key.Back && key != Key.Delete &&
                key != Key.Left && key != Key.Right && key != Key.Right && key != Key.Home && key != Key.End &&
                e.Key != Key.OemComma && e.Key != Key.Decimal)

            {

                e.Handled = true;
            }
            else
            {

                e.Handled = false;
            }
        }


        /// <summary>
        /// Applies the same filter to the X and Y table boxes, with two differences. A minus at
        /// position 0 is also accepted when the existing minus lies inside the selection it will
        /// replace. There is no Shift check or period handling, so a main-keyboard period is
        /// blocked while numpad decimal and comma pass.
        /// </summary>
        private void Regex_PreviewTextInputXY(object sender, System.Windows.Input.KeyEventArgs e)
        {

            var key = e.Key;

            if (key == Key.OemMinus || (key == Key.Subtract))
            {

                if (((TextBox)sender).SelectionStart == 0)
                {

                    if (((TextBox)sender).Text.Contains("-"))
                    {
                        if (((TextBox)sender).SelectedText.Contains("-"))
                        {
                            e.Handled = false;
                            return;
                        }

                        e.Handled = true;
                        return;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {

                    e.Handled = true;
                }
                return;
            }

            if ((key < Key.D0 || key > Key.D9) && (key < Key.NumPad0 || key > Key.NumPad9) &&
                key != Key.Tab && key != Key.Return && key != Key.Back && key != Key.Delete &&
                key != Key.Left && key != Key.Right && key != Key.Right && key != Key.Home && key != Key.End &&
                e.Key != Key.OemComma && e.Key != Key.Decimal && e.Key != Key.OemMinus) 

            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Runs on each edit in an X box of the table. The row's Coordinates item comes from the
        /// DataContext, and its Id and Classid are remembered. The typed X text is paired with the
        /// row's stored Y, formatted in the current culture so that the TryParse in
        /// AnkerVerschieben reads it back the same way.
        /// </summary>
        public void XCoordinateTextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            Coordinates GetItem = (e.Source as FrameworkElement).DataContext as Coordinates;
            TextBoxXId = GetItem.Id;
            viewModel.TextBoxClicked = TextBoxXId;
            ClickedClassID = GetItem.Classid;
            XCoordinatesTextBox = ((TextBox)sender).Text;
            YCoordinatesTextBox = GetItem.YCoordinate.ToString();
        }
 
        /// <summary>
        /// Mirrors the X handler for Y edits, pairing the typed Y with the row's stored X. It does
        /// not update TextBoxXId, TextBoxClicked or ClickedClassID.
        /// </summary>
        public void YCoordinateTextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {

            Coordinates GetItem = (e.Source as FrameworkElement).DataContext as Coordinates;
            XCoordinatesTextBox = GetItem.XCoordinate.ToString();
            YCoordinatesTextBox = ((TextBox)sender).Text;
        }
    }
}
