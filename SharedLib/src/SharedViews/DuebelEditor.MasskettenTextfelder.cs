/*
 * Draws the inner dimension chains between the selected shape and the outline's edges, and handles
 * the editable labels that belong to them. ArrowInside first clears and redraws the Massketten2D
 * canvas, then takes the outline's extents from eckPoints. For each axis it draws one
 * double-headed arrow toward the nearer edge and one transparent Textfeld2D showing that distance.
 * The key and focus handlers record which label is active in shared fields such as
 * SelectedTextfeldId and textbox_1, then call PerMaskettenVerschieben to move the anchor.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;


using SharedLib.Backend;
using SharedLib.Backend.Editoren.Editor2D;
using SharedLib.ViewModels;
using PdfSharpCore.Pdf;
using PdfSharpCore.Drawing;
using System.Windows.Media.Media3D;



namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaction logic for DuebelEditor.xaml
    /// </summary>
    public partial class DuebelEditor : Window
    {

        #region Masskette Innen

        public void ArrowInside()
        {
            // Clearing and redrawing first means each call starts from the base chains, so
            // repeated calls do not stack inner arrows and labels.
            RemoveObjects(ref Massketten2D);
            drawMassketten(ref Massketten2D, ref G2DCanvas);

            // This holds the view model's zero point, not a pointer position; every outline edge
            // below is this origin plus an extent taken from eckPoints.
            System.Windows.Point MousePosition = new System.Windows.Point();
            MousePosition.X = viewModel.NullPunktX;
            MousePosition.Y = viewModel.NullPunktY;


            Masskette2D i = new Masskette2D(StartLineXCoordinate,StartLineYCoordinate,EndLineXCoordinate,EndLineYCoordinate, LineThickness,LineID);

            // The extents are stored in shared fields. First() throws InvalidOperationException
            // when eckPoints is empty, so at least one corner point is required.
            maxXMK = eckPoints.OrderByDescending(t => t.X).First().X;
            minXMK = eckPoints.OrderBy(t => t.X).First().X;
            maxYMK = eckPoints.OrderByDescending(t => t.Y).First().Y;
            minYMK = eckPoints.OrderBy(t => t.Y).First().Y;

            // zwx_1 and zwx_2 are the shape's distances to the left and right edges. For example,
            // with origin X 100, minX 0, maxX 500 and shape X 450, they are 350 and 150, so the
            // right edge wins.
            double zwx_1 = Math.Abs(MousePosition.X + minXMK - ShapesPositionXY.X);
            double zwx_2 = Math.Abs(MousePosition.X + (maxXMK) - ShapesPositionXY.X);

            double zwx_3 = Math.Abs(MousePosition.Y + minYMK - ShapesPositionXY.Y);
            double zwx_4 = Math.Abs(MousePosition.Y + maxYMK - ShapesPositionXY.Y);

            // Inner arrows are drawn only when both marking flags are false; otherwise the method
            // ends after the redraw.
            if (MarkiereAN == false & MarkierenSwitch == false)
            {
                // On a tie the right edge is chosen. The else-if that follows is reached only when
                // zwx_1 is smaller, so exactly one horizontal arrow is added.
                if (zwx_1 >= zwx_2)
                {
                    Masskette2D.ArrowLine arrowLine1 = new Masskette2D.ArrowLine();
                    arrowLine1.ArrowEnds = Masskette2D.ArrowEnds.Both;
                    arrowLine1.Stroke = System.Windows.Media.Brushes.Black;
                    arrowLine1.StrokeThickness = 1;

                    // A coordinate of zero counts as unset and is replaced by the origin. The
                    // replacement stays in the shared field for the later branches and later
                    // calls.
                    if (ShapesPositionXY.X == 0)
                    {
                        ShapesPositionXY.X = viewModel.NullPunktX;
                    }
                    if (ShapesPositionXY.Y == 0)
                    {
                        ShapesPositionXY.Y = viewModel.NullPunktY;
                    }

                    // The arrow starts at the shape's right side, half the clicked anchor's width
                    // from its centre.
                    arrowLine1.X1 = ShapesPositionXY.X + viewModel.ClickedAnchorW / 2;
                    arrowLine1.Y1 = ShapesPositionXY.Y;


                    arrowLine1.X2 = MousePosition.X + maxXMK;
                    arrowLine1.Y2 = ShapesPositionXY.Y;

                    // ZwX2 is the midpoint between shape and edge. With shape X 450 and edge 600,
                    // ZwX is -75 and ZwX2 is 525, so the label's left lands at 513.
                    double ZwX = (ShapesPositionXY.X - (MousePosition.X + maxXMK)) / 2;
                    double ZwX2 = MousePosition.X + maxXMK - (ZwX * -1);
                    // The label shows the distance from the shape's centre, not from the arrow's
                    // start. In the example that is 150.
                    double ZwX3 = (MousePosition.X + maxXMK - ShapesPositionXY.X);

                    textfeld2D = new Textfeld2D( TextBoxWidth, TextBoxHeight, TextSize , ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                    // The ids 1336 to 1339 mark which of the four arrow cases a label belongs to;
                    // the key handlers read this back as TextBoxId.
                    textfeld2D.TextBoxId = 1336;
                    textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                    Canvas.SetLeft(textfeld2D, ZwX2 - 12);
                    Canvas.SetTop(textfeld2D, ShapesPositionXY.Y + 5);

                    textfeld2D.KeyDown += new KeyEventHandler(MassketteInnen_TextChanged);
                    textfeld2D.PreviewKeyDown += new KeyEventHandler(Regex_PreviewTextInput);
                    // The format "0.#" keeps at most one decimal and uses the current culture's
                    // separator, so 150.26 shows as 150.3.
                    textfeld2D.Text = ZwX3.ToString("0.#");
                    Massketten2D.Children.Add(textfeld2D);


                    // The arrow is added after its label, so it renders above the label where they
                    // overlap.
                    Massketten2D.Children.Add(arrowLine1);
                }
                else if (zwx_1 <= zwx_2)
                {
                    Masskette2D.ArrowLine arrowLine2 = new Masskette2D.ArrowLine();
                    arrowLine2.ArrowEnds = Masskette2D.ArrowEnds.Both;
                    arrowLine2.Stroke = System.Windows.Media.Brushes.Black;
                    arrowLine2.StrokeThickness = 1;

                    if (ShapesPositionXY.X == 0)
                    {
                        ShapesPositionXY.X = viewModel.NullPunktX;
                    }
                    if (ShapesPositionXY.Y == 0)
                    {
                        ShapesPositionXY.Y = viewModel.NullPunktY;
                    }

                    // Toward the left edge, the arrow starts at the shape's left side instead.
                    arrowLine2.X1 = ShapesPositionXY.X - viewModel.ClickedAnchorW / 2;
                    arrowLine2.Y1 = ShapesPositionXY.Y;


                    arrowLine2.X2 = MousePosition.X + minXMK;
                    arrowLine2.Y2 = ShapesPositionXY.Y;

                    // The extra 5 moves the midpoint 2.5 units left. With shape X 150 and edge 100
                    // the label's left is 100 + 22.5 - 12 = 110.5.
                    double ZwX = (ShapesPositionXY.X - 5 - (MousePosition.X + minXMK)) / 2;
                    double ZwX2 = MousePosition.X + minXMK + ZwX;
                    // The shape is right of the left edge here, so this difference is positive. In
                    // that example it shows 50.
                    double ZwX3 = (ShapesPositionXY.X - (MousePosition.X + minXMK));


                    textfeld2D = new Textfeld2D( TextBoxWidth, TextBoxHeight, TextSize , ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                    textfeld2D.TextBoxId = 1337;
                    textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                    Canvas.SetLeft(textfeld2D, ZwX2 - 12);
                    Canvas.SetTop(textfeld2D, ShapesPositionXY.Y + 5);
                    textfeld2D.Text = ZwX3.ToString("0.#");

                    textfeld2D.KeyDown += new KeyEventHandler(MassketteInnen_TextChanged);
                    textfeld2D.PreviewKeyDown += new KeyEventHandler(Regex_PreviewTextInput);

                    Massketten2D.Children.Add(textfeld2D);
                    Massketten2D.Children.Add(arrowLine2);
                }

                // The vertical arrow follows the same scheme with the Y extents. On a tie it goes
                // to maxY, which is the lower edge in WPF's downward Y axis.
                if (zwx_3 >= zwx_4)
                {
                    Massketten2D.Children.Remove(i);

                    Masskette2D.ArrowLine arrowLine3 = new Masskette2D.ArrowLine();
                    arrowLine3.ArrowEnds = Masskette2D.ArrowEnds.Both;
                    arrowLine3.Stroke = System.Windows.Media.Brushes.Black;
                    arrowLine3.StrokeThickness = 1;

                    if (ShapesPositionXY.X == 0)
                    {
                        ShapesPositionXY.X = viewModel.NullPunktX;
                    }
                    if (ShapesPositionXY.Y == 0)
                    {
                        ShapesPositionXY.Y = viewModel.NullPunktY;
                    }

                    arrowLine3.X1 = ShapesPositionXY.X;
                    // The arrow starts half the clicked anchor's height below the shape's centre.
                    arrowLine3.Y1 = ShapesPositionXY.Y + viewModel.ClickedAnchorH / 2;


                    arrowLine3.X2 = ShapesPositionXY.X;
                    arrowLine3.Y2 = MousePosition.Y + maxYMK;

                    double ZwX = (ShapesPositionXY.Y - (MousePosition.Y + maxYMK)) / 2;
                    // Like the line, these label values combine MousePosition.Y with the Y extents,
                    // so label position and text agree with the arrow.
                    double ZwX2 = MousePosition.Y + maxYMK - (ZwX * -1);
                    double ZwX3 = (MousePosition.Y + maxYMK - ShapesPositionXY.Y);

                    textfeld2D = new Textfeld2D( TextBoxWidth, TextBoxHeight, TextSize , ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                    textfeld2D.TextBoxId = 1338;
                    textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                    // Vertical labels sit in the shape's X column, with their top 5 above the
                    // midpoint of the arrow.
                    Canvas.SetLeft(textfeld2D, ShapesPositionXY.X);
                    Canvas.SetTop(textfeld2D, ZwX2 - 5);
                    textfeld2D.Text = ZwX3.ToString("0.#");

                    textfeld2D.KeyDown += new KeyEventHandler(MassketteInnen_TextChanged);
                    textfeld2D.PreviewKeyDown += new KeyEventHandler(Regex_PreviewTextInput);

                    Massketten2D.Children.Add(textfeld2D);
                    Massketten2D.Children.Add(arrowLine3);
                }
                else if (zwx_3 <= zwx_4)
                {
                    Massketten2D.Children.Remove(i);

                    Masskette2D.ArrowLine arrowLine4 = new Masskette2D.ArrowLine();
                    arrowLine4.ArrowEnds = Masskette2D.ArrowEnds.Both;
                    arrowLine4.Stroke = System.Windows.Media.Brushes.Black;
                    arrowLine4.StrokeThickness = 1;

                    if (ShapesPositionXY.X == 0)
                    {
                        ShapesPositionXY.X = viewModel.NullPunktX;
                    }
                    if (ShapesPositionXY.Y == 0)
                    {
                        ShapesPositionXY.Y = viewModel.NullPunktY;
                    }

                    arrowLine4.X1 = ShapesPositionXY.X;
                    // Toward the upper edge, the arrow starts half the anchor height above the
                    // centre.
                    arrowLine4.Y1 = ShapesPositionXY.Y - viewModel.ClickedAnchorH / 2;


                    arrowLine4.X2 = ShapesPositionXY.X;
                    arrowLine4.Y2 = MousePosition.Y + minYMK;

                    double ZwX = (ShapesPositionXY.Y - (MousePosition.Y + minYMK)) / 2;
                    double ZwX2 = MousePosition.Y + minYMK + ZwX;
                    // This is the shape's Y minus the upper edge, which is positive while the
                    // shape lies below that edge.
                    double ZwX3 = (ShapesPositionXY.Y - (MousePosition.Y + minYMK));


                    textfeld2D = new Textfeld2D( TextBoxWidth, TextBoxHeight, TextSize , ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                    // The last label created stays referenced by the shared textfeld2D field after
                    // the method returns.
                    textfeld2D.TextBoxId = 1339;
                    textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                    Canvas.SetLeft(textfeld2D, ShapesPositionXY.X);
                    Canvas.SetTop(textfeld2D, ZwX2 - 5);
                    textfeld2D.Text = ZwX3.ToString("0.#");

                    textfeld2D.KeyDown += new KeyEventHandler(MassketteInnen_TextChanged);
                    textfeld2D.PreviewKeyDown += new KeyEventHandler(Regex_PreviewTextInput);

                    Massketten2D.Children.Add(textfeld2D);
                    Massketten2D.Children.Add(arrowLine4);
                }
            }

        }


        #endregion



        #region Masstab/Massketten Textfeld

        private void MaskettenYTextfeld_Clicked(object sender, MouseButtonEventArgs e)
        {
        }


        private void MaskettenTextfeld_Clicked(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// The anchor is moved only if the left mouse button is held when focus leaves, as when
        /// clicking elsewhere. Leaving by keyboard does not move it here.
        /// </summary>
        private void LostFocusTextfeld(object sender, RoutedEventArgs e)
        {
            if(Mouse.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            PerMaskettenVerschieben();
        }



        private void Masketten_TextChaned_Aussen(object sender, KeyEventArgs e)
        {
            // Source must be a TextBox, or this cast throws InvalidCastException.
            TextBox Details = (TextBox)e.Source;
            textbox_1 = (TextBox)e.Source;

            // If OriginalSource is not a Textfeld2D, src is null and reading TextBoxId throws.
            var src = e.OriginalSource as Textfeld2D;
            SelectedTextfeldId = src.TextBoxId;

            uie = e.OriginalSource as UIElement;

            var elem = e.Source as FrameworkElement;
            // The source's DataContext is kept in DataFromE alongside the other selection fields.
            this.DataFromE = elem.DataContext;

            src = e.OriginalSource as Textfeld2D;
            SelectedTextfeldId = src.TextBoxId;

            // Return or Tab confirms the value and moves the anchor. Other keys only update the
            // recorded selection, and so does empty or non-numeric text, which
            // PerMaskettenVerschieben could not convert.
            if ((e.Key == Key.Return || e.Key == Key.Tab) && double.TryParse(textbox_1.Text, out _))
            {
                // All selection fields are assigned above before this call, so they describe the
                // box that received the key.
                PerMaskettenVerschieben();
            }
        }
        #endregion
    }
}
