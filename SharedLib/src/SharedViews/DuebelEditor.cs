/*
 * Draws the measurement lines and distance text boxes of the 2D editor onto the Massketten2D
 * canvas layer. It first resets that layer and calls drawMassketten. It then builds blue helper
 * lines from Masskette2D instances created from the current Start/End line fields. Anchor
 * coordinates come from viewModel.Coordinatelist and are shifted by the zero point held in
 * viewModel. With more than one anchor, editable text boxes show the spacing between consecutive
 * sorted intersection points along X and Y; otherwise only the lines are drawn. In both cases
 * read-only edge-distance boxes are added for the sides checked in the main window's
 * InputViewModel. The method shares many fields of the partial class (counters x and y, text box
 * indices, sorted point lists, anchor extremes) and resets or clears them itself at fixed points.
 */
using SharedLib.Backend.Editoren.Editor2D;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Shapes;

// INNERE MASSKETTEN
namespace SharedLib.SharedViews
{
    public partial class DuebelEditor
    {
        /// <summary>
        /// Rebuilds the layer in one pass. Every Masskette2D created here is built from
        /// StartLineXCoordinate, EndLineXCoordinate, LineThickness and LineID, so those fields, the
        /// zero point and Coordinatelist must be set before the call.
        /// </summary>
        public void InnereMaskettenDraw()
        {
            // RemoveObjects and drawMassketten receive the layer and the canvas by ref; everything
            // added below goes onto the Massketten2D that exists after these two calls.
            RemoveObjects(ref Massketten2D);
            drawMassketten(ref Massketten2D, ref G2DCanvas);


            // Zero point of the drawing in canvas units; anchor coordinates are treated as offsets
            // from it.
            Point NullPunkt = new Point();
            NullPunkt.X = viewModel.NullPunktX;
            NullPunkt.Y = viewModel.NullPunktY;

            // Only the point lists of this instance are read by the first foreach loops below.
            // Each foreach takes its collection from the instance held when the loop starts, so
            // reassigning the variable inside the loop does not change what is enumerated.
            Masskette2D MasseingabeErgebnis = new Masskette2D(StartLineXCoordinate, StartLineYCoordinate, EndLineXCoordinate, EndLineYCoordinate, LineThickness, LineID);


            // ArrowInside runs before any line or text box of this method is added.
            if (ArrowInsideDraw==true)
            {
                ArrowInside();
            }

            // Two or more anchors are needed for a spacing chain; with zero or one, the else
            // branch draws only the lines and the edge boxes.
            if (viewModel.Coordinatelist.Count > 1)
            {



                // colCount indexes Coordinatelist and colCount1 to colCount3 index the paired
                // start/end lists of the three helper-line loops; all are locals, so they start at
                // 0 on every call.
                var colCount = 0;
                var colCount1 = 0;
                var colCount2 = 0;
                var colCount3 = 0;

                // FirstToLast is a field and is rebuilt from scratch on each call.
                FirstToLast.Clear();

                for (int i = 0; i < viewModel.Coordinatelist.Count; i++)
                {
                    // Y is subtracted from the zero point because canvas Y grows downward: an
                    // anchor at (20, 30) with NullPunkt (400, 300) becomes (420, 270).
                    FirstToLast.Add(new Point(viewModel.Coordinatelist[i].XCoordinate + NullPunkt.X, NullPunkt.Y - viewModel.Coordinatelist[i].YCoordinate));
                }

                // Smallest and largest canvas X and Y of the converted anchors; First() and Last()
                // cannot fail here because Count is at least 2.
                FirstAnker = FirstToLast.OrderBy(t => t.X).First().X;
                LastAnker = FirstToLast.OrderBy(t => t.X).Last().X;
                FirstAnkerY = FirstToLast.OrderBy(t => t.Y).First().Y;
                LastAnkerY = FirstToLast.OrderBy(t => t.Y).Last().Y;

                // Masseingabe Hilfslinien
                foreach (Point pt in MasseingabeErgebnis.HilfslineErweitertStart)
                {
                    // A new Masskette2D per line, whose MassketteGeo becomes that Path's Data.
                    // Line i joins HilfslineErweitertStart[i] and HilfslineErweitertEnde[i], so
                    // the Ende list needs at least as many points as the Start list.
                    MasseingabeErgebnis = new Masskette2D(StartLineXCoordinate, StartLineYCoordinate, EndLineXCoordinate, EndLineYCoordinate, LineThickness, LineID);
                    MasseingabeErgebnis.MassketteGeo.StartPoint = MasseingabeErgebnis.HilfslineErweitertStart[colCount1];
                    MasseingabeErgebnis.MassketteGeo.EndPoint = MasseingabeErgebnis.HilfslineErweitertEnde[colCount1];
                    Path Hilfslinie_Masseingabe1 = new Path();
                    Hilfslinie_Masseingabe1.Stroke = System.Windows.Media.Brushes.Blue;
                    Hilfslinie_Masseingabe1.StrokeThickness = 1;
                    Hilfslinie_Masseingabe1.Data = MasseingabeErgebnis.MassketteGeo;
                    Massketten2D.Children.Add(Hilfslinie_Masseingabe1);
                    
                    colCount1++;
                }

                // Same pattern for the BetonLine start/end pairs, drawn in blue with thickness 1
                // like every helper line here.
                foreach (Point pt in MasseingabeErgebnis.BetonLineStart)
                {
                    MasseingabeErgebnis = new Masskette2D(StartLineXCoordinate, StartLineYCoordinate, EndLineXCoordinate, EndLineYCoordinate, LineThickness, LineID);
                    MasseingabeErgebnis.MassketteGeo.StartPoint = MasseingabeErgebnis.BetonLineStart[colCount2];
                    MasseingabeErgebnis.MassketteGeo.EndPoint = MasseingabeErgebnis.BetonLineEnde[colCount2];
                    Path Hilfslinie_Masseingabe1 = new Path();
                    Hilfslinie_Masseingabe1.Stroke = System.Windows.Media.Brushes.Blue;
                    Hilfslinie_Masseingabe1.StrokeThickness = 1;
                    Hilfslinie_Masseingabe1.Data = MasseingabeErgebnis.MassketteGeo;
                    Massketten2D.Children.Add(Hilfslinie_Masseingabe1);
                    colCount2++;
                }

                for (colCount = 0; colCount < viewModel.Coordinatelist.Count; colCount++)
                {
                    // Unlike FirstToLast, Y is added to the zero point here rather than
                    // subtracted. AnkerPoints is appended to and not cleared in this method.
                    AnkerPoints.Add(new Point(viewModel.Coordinatelist[colCount].XCoordinate + NullPunkt.X, viewModel.Coordinatelist[colCount].YCoordinate + NullPunkt.Y));
                }



                // Recomputes the same X extremes as above; FirstToLast has not changed in between.
                FirstAnker = FirstToLast.OrderBy(t => t.X).First().X;
                LastAnker = FirstToLast.OrderBy(t => t.X).Last().X;


                //First gibt das Element mit dem kleinsten X-Wert, Last das Element mit dem größten X-Wert

                if (FirstAnker != 0 && LastAnker != 0)
                {
                    // Horizontal line from the leftmost to the rightmost anchor, 5 units above the
                    // Y of AnkerHilfsLinieErweitertStart[1], so that list needs at least two
                    // points. An extreme of exactly 0 on either end skips the line.
                    MasseingabeErgebnis = new Masskette2D(StartLineXCoordinate, StartLineYCoordinate, EndLineXCoordinate, EndLineYCoordinate, LineThickness, LineID);
                    MasseingabeErgebnis.MassketteGeo.StartPoint = new Point(FirstAnker, MasseingabeErgebnis.AnkerHilfsLinieErweitertStart[1].Y - 5);
                    MasseingabeErgebnis.MassketteGeo.EndPoint = new Point(LastAnker, MasseingabeErgebnis.AnkerHilfsLinieErweitertStart[1].Y - 5);
                    Path Hilfslinie_Masseingabe2 = new Path();
                    Hilfslinie_Masseingabe2.Stroke = System.Windows.Media.Brushes.Blue;
                    Hilfslinie_Masseingabe2.StrokeThickness = 1;
                    Hilfslinie_Masseingabe2.Data = MasseingabeErgebnis.MassketteGeo;
                    Massketten2D.Children.Add(Hilfslinie_Masseingabe2);
                }

                FirstAnkerY = FirstToLast.OrderBy(t => t.Y).First().Y;
                LastAnkerY = FirstToLast.OrderBy(t => t.Y).Last().Y;

                // Vertical counterpart: runs from the smallest to the largest canvas Y, 5 units
                // right of AnkerHilfsLinieErweitertStart[0]. FirstToLast is cleared only when this
                // line is drawn.
                if (FirstAnkerY != 0 && LastAnkerY != 0)
                {
                    MasseingabeErgebnis = new Masskette2D(StartLineXCoordinate, StartLineYCoordinate, EndLineXCoordinate, EndLineYCoordinate, LineThickness, LineID);
                    MasseingabeErgebnis.MassketteGeo.StartPoint = new Point(MasseingabeErgebnis.AnkerHilfsLinieErweitertStart[0].X + 5, FirstAnkerY);
                    MasseingabeErgebnis.MassketteGeo.EndPoint = new Point(MasseingabeErgebnis.AnkerHilfsLinieErweitertStart[0].X + 5, LastAnkerY);
                    Path Hilfslinie_Masseingabe3 = new Path();
                    Hilfslinie_Masseingabe3.Stroke = System.Windows.Media.Brushes.Blue;
                    Hilfslinie_Masseingabe3.StrokeThickness = 1;
                    Hilfslinie_Masseingabe3.Data = MasseingabeErgebnis.MassketteGeo;
                    Massketten2D.Children.Add(Hilfslinie_Masseingabe3);
                    FirstToLast.Clear();
                }

                // Draws every AnkerHilfsLinieErweitert start/end pair. The list comes from the
                // instance built for the vertical line, or from an earlier one if either line was
                // skipped.
                foreach (Point pt in MasseingabeErgebnis.AnkerHilfsLinieErweitertStart)
                {
                    MasseingabeErgebnis = new Masskette2D(StartLineXCoordinate, StartLineYCoordinate, EndLineXCoordinate, EndLineYCoordinate, LineThickness, LineID);
                    MasseingabeErgebnis.MassketteGeo.StartPoint = MasseingabeErgebnis.AnkerHilfsLinieErweitertStart[colCount3];
                    MasseingabeErgebnis.MassketteGeo.EndPoint = MasseingabeErgebnis.AnkerHilfsLinieErweitertEnde[colCount3];
                    Path Hilfslinie_Masseingabe4 = new Path();
                    Hilfslinie_Masseingabe4.Stroke = System.Windows.Media.Brushes.Blue;
                    Hilfslinie_Masseingabe4.StrokeThickness = 1;
                    Hilfslinie_Masseingabe4.Data = MasseingabeErgebnis.MassketteGeo;
                    Massketten2D.Children.Add(Hilfslinie_Masseingabe4);

                    colCount3++;
                }

                // Copies the X-axis intersection points into the field list
                // SortedSchnittpunkteX_Achse in ascending X order; equal points are all kept.
                foreach (Point pt in MasseingabeErgebnis.SchnittpunkteX_Achse.OrderBy(s => s.X))

                {
                    if (MasseingabeErgebnis.SchnittpunkteX_Achse.Contains(pt))
                    {
                        SortedSchnittpunkteX_Achse.Add(pt);
                    }

                }

                // Same copy for the Y-axis points, in ascending Y order.
                foreach (Point pt in MasseingabeErgebnis.SchnittpunkteY_Achse.OrderBy(s => s.Y))
                {
                    if (MasseingabeErgebnis.SchnittpunkteY_Achse.Contains(pt))
                    {
                        SortedSchnittpunkteY_Achse.Add(pt);
                    }

                }

                // x is a field that survives between calls and indexes SortedSchnittpunkteX_Achse
                // in the loop below. It is set back to 0 here together with indexTextbox and the
                // list of X boxes, so the ids restart at 0 on every redraw.
                if (x > 0)
                {
                    x = 0;
                    indexTextbox = 0;
                    textfeld2DCollectionIDX.Clear();

                }

                foreach (Point pt in SortedSchnittpunkteX_Achse)
                {
                    // These extremes are recomputed on every pass with the same result.
                    // LastpointMassketteY is set only here, so the Y loop further down reads the
                    // value from this loop. With no X points it keeps its earlier value; with X
                    // points but an empty Y list, Last() throws.
                    LastpointMasskette = SortedSchnittpunkteX_Achse.OrderBy(t => t.X).Last().X;
                    FirstpointMasskette = SortedSchnittpunkteX_Achse.OrderBy(t => t.X).First().X;
                    LastpointMassketteY = SortedSchnittpunkteY_Achse.OrderBy(t => t.Y).Last().Y;
                    // Position of the last point, used to detect the final pass. IndexOf returns
                    // the first match, so if the last point also occurs earlier, that earlier
                    // index is treated as the last one.
                    var LastXItem = SortedSchnittpunkteX_Achse.IndexOf(SortedSchnittpunkteX_Achse.Last());
                    // Index 0 has no predecessor, so boxes start at the second point; each box
                    // labels the segment from point x - 1 onward.
                    if (x > 0)

                    {
                        // The strict greater-than skips zero-length segments between points with
                        // equal X. The upper bound keeps the segment that reaches the largest X
                        // out of this branch, because the final-segment block below labels it.
                        if (SortedSchnittpunkteX_Achse[x].X > SortedSchnittpunkteX_Achse[x - 1].X)
                        {
                            if (SortedSchnittpunkteX_Achse[x].X < LastpointMasskette)
                            {
                                TextfeldName = "TextfeldMasskette" + indexTextbox.ToString();
                                // Worked case with sorted X 10, 30, 70: at x = 1 the segment is
                                // 20, and the box is placed at Left 10 + 10 - 10 = 10 showing
                                // "20".
                                double abstand = SortedSchnittpunkteX_Achse[x].X - SortedSchnittpunkteX_Achse[x - 1].X;
                                // Each box is a new Textfeld2D built from the shared size, zoom
                                // and direction fields; position, text and id are set afterwards.
                                textfeld2D = new Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                                textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                                // Left is the segment midpoint minus 10; Top is the Y of the
                                // segment's start point.
                                Canvas.SetLeft(textfeld2D, SortedSchnittpunkteX_Achse[x - 1].X + abstand / 2 - 10);
                                Canvas.SetTop(textfeld2D, SortedSchnittpunkteX_Achse[x - 1].Y);
                                // "0.#" prints at most one decimal place, so 12.34 shows as "12.3"
                                // and 20 as "20".
                                textfeld2D.Text = abstand.ToString("0.#");
                                // Key, focus, preview-key and mouse handlers are attached to every
                                // spacing box. TextBoxId and Name both carry the running index
                                // indexTextbox.
                                textfeld2D.KeyDown += new System.Windows.Input.KeyEventHandler(Masketten_TextChaned_Aussen);
                                textfeld2D.LostFocus += LostFocusTextfeld;
                                textfeld2D.BorderThickness = new System.Windows.Thickness(0);
                                textfeld2D.PreviewKeyDown += Regex_PreviewTextInput;
                                textfeld2D.MouseUp += MaskettenTextfeld_Clicked;
                                textfeld2D.TextBoxId = indexTextbox;
                                textfeld2D.Name = TextfeldName;
                                // Whether the spacing can be edited follows
                                // viewModel.TextFeldReadOnly.
                                textfeld2D.IsReadOnly = viewModel.TextFeldReadOnly;
                                
                                indexTextbox = indexTextbox + 1;
                                // The box goes into textfeld2DCollectionIDX in id order as well as
                                // onto the layer.
                                textfeld2DCollectionIDX.Add(textfeld2D);

                                Massketten2D.Children.Add(textfeld2D);

                                }

                        }

                        // Distance from the previous point to the largest X. With 10, 30, 70 at x
                        // = 2 this is 70 - 30 = 40, placed at Left 30 + 20 - 10 = 40. It is
                        // created only on the last index and only when non-zero, so the closing
                        // segment gets one box.
                        double abstand1 = LastpointMasskette - SortedSchnittpunkteX_Achse[x - 1].X;
                        if (abstand1 != 0 && x == LastXItem)
                        {
                            TextfeldName = "TextfeldMasskette" + indexTextbox.ToString();


                            textfeld2D = new Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                            textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                            Canvas.SetLeft(textfeld2D, SortedSchnittpunkteX_Achse[x - 1].X + abstand1 / 2 - 10);
                            Canvas.SetTop(textfeld2D, SortedSchnittpunkteX_Achse[x - 1].Y);
                            textfeld2D.Text = abstand1.ToString("0.#");
                            textfeld2D.KeyDown += new System.Windows.Input.KeyEventHandler(Masketten_TextChaned_Aussen);
                            textfeld2D.LostFocus += LostFocusTextfeld;
                            textfeld2D.BorderThickness = new System.Windows.Thickness(0);
                            textfeld2D.PreviewKeyDown += Regex_PreviewTextInput;
                            textfeld2D.MouseUp += MaskettenTextfeld_Clicked;
                            textfeld2D.TextBoxId = indexTextbox;
                            textfeld2D.Name = TextfeldName;
                            textfeld2D.IsReadOnly = viewModel.TextFeldReadOnly;
                            indexTextbox = indexTextbox + 1;
                            textfeld2DCollectionIDX.Add(textfeld2D);

                            Massketten2D.Children.Add(textfeld2D);

                        }
                        
                    }

                    // x advances once per point whether or not a box was made, so it stays equal
                    // to the foreach position.
                    x = x + 1;
                }

                // Emptied so that the next call starts with a fresh sorted X list.
                SortedSchnittpunkteX_Achse.Clear();



                //Rande BEIDE PLATTEN SELBE HÖHE

                double Randabstand_rechts = (viewModel.RandAbstandRechts) * -1;
                // The left and right margins are negated while the top and bottom margins are not;
                // the edge-box formulas below depend on these signs.
                double Randabstand_links = (viewModel.RandAbstandLinks) * -1;
                double Randabstand_oben = viewModel.RandAbstandOben;
                double Randabstand_unten = viewModel.RandAbstandUnten;



                // BetonX_Achse and BetonY_Achse are only emptied in this method.
                BetonX_Achse.Clear();
                BetonY_Achse.Clear();

                // The loop body assigns the whole list, so AnkerplattenpunktY and
                // AnkerplattenpunktX are replaced only when the list holds at least one point;
                // otherwise they keep their previous value.
                foreach (Point pt in MasseingabeErgebnis.AnkerPlattenYAchse)
                {
                    AnkerplattenpunktY = MasseingabeErgebnis.AnkerPlattenYAchse;
                }

                foreach (Point pt in MasseingabeErgebnis.AnkerPlattenXAchse)
                {
                    AnkerplattenpunktX = MasseingabeErgebnis.AnkerPlattenXAchse;
                }



                // Edge boxes appear only for sides checked in the main window's InputViewModel.
                // They are disabled, get no id, name or click handler, and are not added to the X
                // or Y collections.
                if (sharedMainWindow.mainViewModel.InputViewModel.RandLinksChecked == true)
                {

                    // Because of the negation above, this is minXMK + RandAbstandLinks; for
                    // example, minXMK -150 and RandAbstandLinks 50 give -100.
                    double abstandLinks = minXMK - Randabstand_links;
                    textfeld2D = new Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                    textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                    Canvas.SetLeft(textfeld2D, NullPunkt.X + minXMK - abstandLinks / 2 - 10);
                    // Placed 100 units below the Y of the first AnkerplattenpunktX point, which
                    // therefore must hold at least one point.
                    Canvas.SetTop(textfeld2D, AnkerplattenpunktX[0].Y + 100);
                    textfeld2D.Text = abstandLinks.ToString("0.#");
                    textfeld2D.KeyDown += new System.Windows.Input.KeyEventHandler(Masketten_TextChaned_Aussen);
                    textfeld2D.LostFocus += LostFocusTextfeld;
                    textfeld2D.IsReadOnly = viewModel.TextFeldReadOnly;
                    textfeld2D.IsEnabled = false;
                    textfeld2D.BorderThickness = new System.Windows.Thickness(0);
                    textfeld2D.PreviewKeyDown += Regex_PreviewTextInput;

                    Massketten2D.Children.Add(textfeld2D);

                }

                if (sharedMainWindow.mainViewModel.InputViewModel.RandRechtsChecked == true)
                {

                    // Works out to -(maxXMK + RandAbstandRechts): with maxXMK -200 and
                    // RandAbstandRechts 80, abstandRechts is -120 and the box shows "120".
                    double abstandRechts = (maxXMK - Randabstand_rechts);
                    double abstandRechts1 = abstandRechts * -1;

                    textfeld2D = new Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                    textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                    // Left is NullPunkt.X + maxXMK plus half the shown distance, minus 10.
                    Canvas.SetLeft(textfeld2D, NullPunkt.X + maxXMK + abstandRechts1 / 2 - 10);
                    Canvas.SetTop(textfeld2D, AnkerplattenpunktX[0].Y + 100);
                    textfeld2D.Text = abstandRechts1.ToString("0.#");
                    textfeld2D.KeyDown += new System.Windows.Input.KeyEventHandler(Masketten_TextChaned_Aussen);
                    textfeld2D.LostFocus += LostFocusTextfeld;
                    textfeld2D.IsEnabled = false;
                    textfeld2D.IsReadOnly = viewModel.TextFeldReadOnly;
                    textfeld2D.BorderThickness = new System.Windows.Thickness(0);
                    textfeld2D.PreviewKeyDown += Regex_PreviewTextInput;

                    Massketten2D.Children.Add(textfeld2D);


                }

                if (sharedMainWindow.mainViewModel.InputViewModel.RandObenChecked == true)
                {
                    // aussenmaxY holds the largest X among the BetonLineStart points and becomes
                    // the box's Left; Max throws on an empty list.
                    double aussenmaxY = MasseingabeErgebnis.BetonLineStart.Max(t => t.X);
                    // abstandoben = RandAbstandOben + minYMK; the box is placed at Top NullPunkt.Y
                    // - maxYMK - abstandoben / 2 - 10.
                    double abstandoben = Randabstand_oben + minYMK;

                    textfeld2D = new Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                    textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                    Canvas.SetLeft(textfeld2D, aussenmaxY);
                    Canvas.SetTop(textfeld2D, NullPunkt.Y - maxYMK - abstandoben / 2 - 10);
                    textfeld2D.Text = abstandoben.ToString("0.#");
                    textfeld2D.KeyDown += new System.Windows.Input.KeyEventHandler(Masketten_TextChaned_Aussen);
                    textfeld2D.LostFocus += LostFocusTextfeld;
                    textfeld2D.IsReadOnly = viewModel.TextFeldReadOnly;
                    textfeld2D.IsEnabled = false;
                    textfeld2D.BorderThickness = new System.Windows.Thickness(0);
                    textfeld2D.PreviewKeyDown += Regex_PreviewTextInput;

                    Massketten2D.Children.Add(textfeld2D);


                }

                if (sharedMainWindow.mainViewModel.InputViewModel.RandUntenChecked == true)
                {
                    double aussenmaxY = MasseingabeErgebnis.BetonLineStart.Max(t => t.X);
                    // abstandUnten = -(RandAbstandUnten + maxYMK); for example, RandAbstandUnten
                    // 40 and maxYMK -100 give 60.
                    double abstandUnten = (Randabstand_unten + maxYMK) * -1;

                    textfeld2D = new Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                    textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                    Canvas.SetLeft(textfeld2D, aussenmaxY);
                    Canvas.SetTop(textfeld2D, NullPunkt.Y + maxYMK + abstandUnten / 2 - 10);
                    textfeld2D.Text = abstandUnten.ToString("0.#");
                    textfeld2D.KeyDown += new System.Windows.Input.KeyEventHandler(Masketten_TextChaned_Aussen);
                    textfeld2D.LostFocus += LostFocusTextfeld;
                    textfeld2D.IsReadOnly = viewModel.TextFeldReadOnly;
                    textfeld2D.IsEnabled = false;
                    textfeld2D.BorderThickness = new System.Windows.Thickness(0);
                    textfeld2D.PreviewKeyDown += Regex_PreviewTextInput;

                    Massketten2D.Children.Add(textfeld2D);


                }



                // Index of the last Y point, computed once before the loop. Last() throws on an
                // empty SortedSchnittpunkteY_Achse, and as with X, the first equal match wins.
                var LastYItem = SortedSchnittpunkteY_Achse.IndexOf(SortedSchnittpunkteY_Achse.Last());

                // y is the field counterpart of x. Y box ids and names restart at 1000, which
                // keeps them apart from the X ids that start at 0 as long as there are fewer than
                // 1000 X boxes.
                if (y > 0)
                {
                    y = 0;
                    indexYTextbox = 1000;
                    textfeld2DCollectionIDY.Clear();
                }

                foreach (Point pt in SortedSchnittpunkteY_Achse)

                {

                    // Here the closing-segment box is checked before the intermediate one. Both
                    // kinds use MaskettenYTextfeld_Clicked and take ids from indexYTextbox.
                    if (y > 0)
                    {

                        // Worked case with sorted Y 100, 140, 200. At y = 1 this is 100, but y is
                        // not the last index, so no box is made. At y = 2 it is 200 - 140 = 60,
                        // placed at Top 140 + 30 - 10 = 160.
                        double abstandY1 = LastpointMassketteY - SortedSchnittpunkteY_Achse[y - 1].Y;


                        if (abstandY1 != 0 && y == LastYItem)
                        {
                            TextfeldName = "TextfeldMasskette" + indexYTextbox.ToString();
                            textfeld2D = new Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                            textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                            // Vertical boxes take Left from the previous point's X and are centred
                            // on the segment in Y.
                            Canvas.SetLeft(textfeld2D, SortedSchnittpunkteY_Achse[y - 1].X);
                            Canvas.SetTop(textfeld2D, SortedSchnittpunkteY_Achse[y - 1].Y + abstandY1 / 2 - 10);
                            textfeld2D.Text = abstandY1.ToString("0.#");
                            textfeld2D.KeyDown += new System.Windows.Input.KeyEventHandler(Masketten_TextChaned_Aussen);
                            textfeld2D.LostFocus += LostFocusTextfeld;
                            textfeld2D.IsReadOnly = viewModel.TextFeldReadOnly;
                            textfeld2D.BorderThickness = new System.Windows.Thickness(0);
                            textfeld2D.PreviewKeyDown += Regex_PreviewTextInput;
                            textfeld2D.MouseUp += MaskettenYTextfeld_Clicked;
                            textfeld2D.TextBoxId = indexYTextbox;
                            textfeld2D.Name = TextfeldName;
                            indexYTextbox = indexYTextbox + 1;
                            textfeld2DCollectionIDY.Add(textfeld2D);

                            Massketten2D.Children.Add(textfeld2D);

                        }

                        // At y = 1 in the same case, 140 > 100 and 140 < 200, so a box showing
                        // "40" goes to Top 100 + 20 - 10 = 110. Equal Y values are skipped, and
                        // the segment reaching the largest Y is left to the branch above.
                        if (SortedSchnittpunkteY_Achse[y].Y > SortedSchnittpunkteY_Achse[y - 1].Y)
                        {
                            if (SortedSchnittpunkteY_Achse[y].Y < LastpointMassketteY)
                            {
                                double abstandY = SortedSchnittpunkteY_Achse[y].Y - SortedSchnittpunkteY_Achse[y - 1].Y;
                                textfeld2D = new Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                                TextfeldName = "TextfeldMasskette" + indexYTextbox.ToString();
                                textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                                Canvas.SetLeft(textfeld2D, SortedSchnittpunkteY_Achse[y - 1].X);
                                Canvas.SetTop(textfeld2D, SortedSchnittpunkteY_Achse[y - 1].Y + abstandY / 2 - 10);
                                textfeld2D.Text = abstandY.ToString("0.#");
                                textfeld2D.KeyDown += new System.Windows.Input.KeyEventHandler(Masketten_TextChaned_Aussen);
                                textfeld2D.LostFocus += LostFocusTextfeld;
                                textfeld2D.IsReadOnly = viewModel.TextFeldReadOnly;
                                textfeld2D.BorderThickness = new System.Windows.Thickness(0);
                                textfeld2D.PreviewKeyDown += Regex_PreviewTextInput;
                                textfeld2D.MouseUp += MaskettenYTextfeld_Clicked;
                                textfeld2D.Name = TextfeldName;
                                textfeld2D.TextBoxId = indexYTextbox;

                                indexYTextbox = indexYTextbox + 1;
                                textfeld2DCollectionIDY.Add(textfeld2D);

                                Massketten2D.Children.Add(textfeld2D);

                            }
                        }
                    }

                    // Advances once per point so that y matches the enumeration position.
                    y = y + 1;
                }

                foreach (Point pt in MasseingabeErgebnis.AnkerPlattenYAchse)
                {
                    AnkerplattenpunktY = MasseingabeErgebnis.AnkerPlattenYAchse;
                }

                // Emptied so that the next call builds a fresh sorted Y list.
                SortedSchnittpunkteY_Achse.Clear();

            }
            else
            {
                // With at most one anchor, no spacing boxes or anchor lines are drawn. The
                // concrete lines are added before the helper lines here, the reverse of the other
                // branch.
                var colCount1 = 0;
                var colCount2 = 0;

                foreach (Point pt in MasseingabeErgebnis.BetonLineStart)
                {
                    // Same per-line Masskette2D pattern as above, pairing BetonLineStart[i] with
                    // BetonLineEnde[i].
                    MasseingabeErgebnis = new Masskette2D(StartLineXCoordinate, StartLineYCoordinate, EndLineXCoordinate, EndLineYCoordinate, LineThickness, LineID);
                    MasseingabeErgebnis.MassketteGeo.StartPoint = MasseingabeErgebnis.BetonLineStart[colCount1];
                    MasseingabeErgebnis.MassketteGeo.EndPoint = MasseingabeErgebnis.BetonLineEnde[colCount1];
                    Path Hilfslinie_Masseingabe1 = new Path();
                    Hilfslinie_Masseingabe1.Stroke = System.Windows.Media.Brushes.Blue;
                    Hilfslinie_Masseingabe1.StrokeThickness = 1;
                    Hilfslinie_Masseingabe1.Data = MasseingabeErgebnis.MassketteGeo;
                    Massketten2D.Children.Add(Hilfslinie_Masseingabe1);
                    colCount1++;
                }

                // Masseingabe Hilfslinien
                foreach (Point pt in MasseingabeErgebnis.HilfslineErweitertStart)
                {
                    MasseingabeErgebnis = new Masskette2D(StartLineXCoordinate, StartLineYCoordinate, EndLineXCoordinate, EndLineYCoordinate, LineThickness, LineID);
                    MasseingabeErgebnis.MassketteGeo.StartPoint = MasseingabeErgebnis.HilfslineErweitertStart[colCount2];
                    MasseingabeErgebnis.MassketteGeo.EndPoint = MasseingabeErgebnis.HilfslineErweitertEnde[colCount2];
                    Path Hilfslinie_Masseingabe2 = new Path();
                    Hilfslinie_Masseingabe2.Stroke = System.Windows.Media.Brushes.Blue;
                    Hilfslinie_Masseingabe2.StrokeThickness = 1;
                    Hilfslinie_Masseingabe2.Data = MasseingabeErgebnis.MassketteGeo;
                    Massketten2D.Children.Add(Hilfslinie_Masseingabe2);
                    colCount2++;
                }

                // Margin signs and edge-box formulas are the same as in the multi-anchor branch.
                double Randabstand_rechts = (viewModel.RandAbstandRechts) * -1;
                double Randabstand_links = (viewModel.RandAbstandLinks) * -1;
                double Randabstand_oben = viewModel.RandAbstandOben;
                double Randabstand_unten = viewModel.RandAbstandUnten;

                BetonX_Achse.Clear();
                BetonY_Achse.Clear();

                foreach (Point pt in MasseingabeErgebnis.AnkerPlattenYAchse)
                {
                    AnkerplattenpunktY = MasseingabeErgebnis.AnkerPlattenYAchse;
                }

                foreach (Point pt in MasseingabeErgebnis.AnkerPlattenXAchse)
                {
                    AnkerplattenpunktX = MasseingabeErgebnis.AnkerPlattenXAchse;
                }

                // In this branch edge boxes are always read-only and stay enabled, and they get no
                // id, name or click handler.
                if (sharedMainWindow.mainViewModel.InputViewModel.RandLinksChecked == true)
                {
                    double abstandLinks = minXMK - Randabstand_links;
                    textfeld2D = new Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                    textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                    Canvas.SetLeft(textfeld2D, NullPunkt.X + minXMK - abstandLinks / 2 - 10);
                    // Requires at least one point in AnkerplattenpunktX, as in the other branch.
                    Canvas.SetTop(textfeld2D, AnkerplattenpunktX[0].Y + 100);
                    textfeld2D.Text = abstandLinks.ToString("0.#");
                    textfeld2D.KeyDown += new System.Windows.Input.KeyEventHandler(Masketten_TextChaned_Aussen);
                    textfeld2D.PreviewKeyDown += Regex_PreviewTextInput;
                    textfeld2D.LostFocus += LostFocusTextfeld;
                    textfeld2D.BorderThickness = new System.Windows.Thickness(0);
                    textfeld2D.IsReadOnly = true;

                    Massketten2D.Children.Add(textfeld2D);
                }

                if (sharedMainWindow.mainViewModel.InputViewModel.RandRechtsChecked == true)
                {
                    // The shown value is again -(maxXMK + RandAbstandRechts).
                    double abstandRechts = (maxXMK - Randabstand_rechts);
                    double abstandRechts1 = abstandRechts * -1;

                    textfeld2D = new Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                    textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                    Canvas.SetLeft(textfeld2D, NullPunkt.X + maxXMK + abstandRechts1 / 2 - 10);
                    Canvas.SetTop(textfeld2D, AnkerplattenpunktX[0].Y + 100);
                    textfeld2D.Text = abstandRechts1.ToString("0.#");
                    textfeld2D.KeyDown += new System.Windows.Input.KeyEventHandler(Masketten_TextChaned_Aussen);
                    textfeld2D.PreviewKeyDown += Regex_PreviewTextInput;
                    textfeld2D.LostFocus += LostFocusTextfeld;
                    textfeld2D.BorderThickness = new System.Windows.Thickness(0);
                    textfeld2D.IsReadOnly = true;

                    Massketten2D.Children.Add(textfeld2D);
                }

                if (sharedMainWindow.mainViewModel.InputViewModel.RandObenChecked == true)
                {
                    // The largest BetonLineStart X becomes Left, as in the other branch; an empty
                    // list makes Max throw.
                    double aussenmaxY = MasseingabeErgebnis.BetonLineStart.Max(t => t.X);
                    double abstandoben = Randabstand_oben + minYMK;

                    textfeld2D = new Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                    textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                    Canvas.SetLeft(textfeld2D, aussenmaxY);
                    Canvas.SetTop(textfeld2D, NullPunkt.Y - maxYMK - abstandoben / 2 - 10);
                    textfeld2D.BorderThickness = new System.Windows.Thickness(0);
                    textfeld2D.IsReadOnly = true;
                    textfeld2D.Text = abstandoben.ToString("0.#");
                    textfeld2D.KeyDown += new System.Windows.Input.KeyEventHandler(Masketten_TextChaned_Aussen);
                    textfeld2D.PreviewKeyDown += Regex_PreviewTextInput;
                    textfeld2D.LostFocus += LostFocusTextfeld;

                    Massketten2D.Children.Add(textfeld2D);
                }

                if (sharedMainWindow.mainViewModel.InputViewModel.RandUntenChecked == true)
                {
                    double aussenmaxY = MasseingabeErgebnis.BetonLineStart.Max(t => t.X);
                    // Same sign handling as above: the box shows -(RandAbstandUnten + maxYMK).
                    double abstandUnten = (Randabstand_unten + maxYMK) * -1;

                    textfeld2D = new Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                    textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                    Canvas.SetLeft(textfeld2D, aussenmaxY);
                    Canvas.SetTop(textfeld2D, NullPunkt.Y + maxYMK + abstandUnten / 2 - 10);
                    textfeld2D.BorderThickness = new System.Windows.Thickness(0);
                    textfeld2D.IsReadOnly = true;
                    textfeld2D.Text = abstandUnten.ToString("0.#");
                    textfeld2D.KeyDown += new System.Windows.Input.KeyEventHandler(Masketten_TextChaned_Aussen);
                    textfeld2D.PreviewKeyDown += Regex_PreviewTextInput;
                    textfeld2D.LostFocus += LostFocusTextfeld;

                    Massketten2D.Children.Add(textfeld2D);
                }
            }





        }


    }




}
