/*
 * Renders a numeric input box or a fixed text label as a flat rectangle in a WPF 3D scene, by
 * hosting a TextBox or Label inside a Viewport2DVisual3D that is kept as the only child of this
 * ModelVisual3D. draw builds the editable box. It sizes the rectangle from the measured text,
 * rotates it by angles bound to the camera rotation properties of sharedMainWindow.mainViewModel,
 * moves it to the stored position, and binds the box text two-way to the Inhalt dependency
 * property. Key, text-input, mouse and focus handlers limit what can be typed, show raw values for
 * editing and restore the previous text on Escape. When an edited value reaches Inhalt,
 * OnInhaltChanged resizes the rectangle and, unless the box is one of six named force fields, runs
 * a VerankerungstiefeAction. drawLabel shows a Label instead, and ubersetze turns tooltip keys
 * into text taken from application resources.
 */
using MigraDocCore.DocumentObjectModel.Tables;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using SharedLib.Actions;
using SharedLib.Models;
using SharedLib.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using MessageBox = System.Windows.MessageBox;
using Point = System.Windows.Point;
using SharedLib.Converter;

namespace SharedLib.Models
{
    public class Textfeld : ModelVisual3D
    {

        #region Nur für TextBlock
        /// <summary>
        /// Text shown in the shared tooltip when the pointer enters an editable box. It is passed
        /// through ubersetze first, and an empty or null value hides the tooltip instead.
        /// </summary>
        public string ToolTipText
        {
            get { return (string)GetValue(ToolTipTextProperty); }
            set { SetValue(ToolTipTextProperty, value); }
        }
        public static readonly DependencyProperty ToolTipTextProperty =
           DependencyProperty.Register("ToolTipText", typeof(string), typeof(Textfeld), new PropertyMetadata("", OnToolTipTextChanged));


        /// <summary>
        /// Static, so every Textfeld shows, moves and hides one and the same ToolTip object. It is
        /// taken from the viewport's ToolTip the first time any instance needs it.
        /// </summary>
        private static ToolTip? toolTip;
        private static void OnToolTipTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

        }
        #endregion

        #region Dependency-Property für Inhalt
        //https://stackoverflow.com/questions/19253742/databinding-wpf-multibinding-with-negative-validation-support

        public static readonly DependencyProperty InhaltProperty =
            DependencyProperty.Register("Inhalt", typeof(double), typeof(Textfeld), new PropertyMetadata(0.0, OnInhaltChanged));


        /// <summary>
        /// Numeric value behind the box. draw binds the TextBox text to it two-way, so user edits
        /// arrive here when the box loses focus, and values set in code appear in the box.
        /// </summary>
        public double Inhalt
        {
            get { return (double)GetValue(InhaltProperty); }
            set { SetValue(InhaltProperty, value); }
        }
        /// <summary>
        /// Text of the box as it was on the first click into it. Escape restores it, and
        /// LostKeyboardFocus compares against it to decide whether the user actually changed
        /// anything.
        /// </summary>
        private string oldValue = "";

        /// <summary>
        /// Runs only when the effective value of Inhalt changes. It re-measures the formatted text,
        /// rebuilds the rectangle at that size and puts the existing TextBox back into the
        /// viewport. If the focus-loss handler flagged a real edit, it runs VerankerungstiefeAction
        /// once.
        /// </summary>
        private static void OnInhaltChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

            var myTF = (Textfeld)d;
            if (myTF.viewport2D == null)
            {
                myTF.viewport2D = new Viewport2DVisual3D();
            }
            // e.NewValue is a double, so ToString uses the current culture. After this line text
            // is a string, and a numeric format item in stringFormat such as {0:0.00} has no
            // effect on it; only literal parts such as a unit suffix are added for measuring.
            string text = e.NewValue.ToString();
            if (!myTF.stringFormat.Equals(""))
            {
                text = String.Format(myTF.stringFormat, text);

            }
            // groesseBerechnen uses the textSize that the last draw or drawLabel call set, so the
            // measurement matches the font currently shown.
            Size textSize = myTF.groesseBerechnen(text);
            myTF.width = textSize.Width;
            myTF.height = textSize.Height;
            MeshGeometry3D myTextGeometry = CreateRectangle(myTF.height, myTF.width);
            myTF.textbox.Width = myTF.width;
            myTF.textbox.TextAlignment = TextAlignment.Center;

            myTF.viewport2D.Geometry = myTextGeometry;
            myTF.viewport2D.Visual = myTF.textbox;
            // Clearing before adding keeps exactly one child, so repeated changes do not stack
            // copies of the viewport.
            myTF.Children.Clear();
            myTF.Children.Add(myTF.viewport2D);
            // These six names never trigger the action, because the flag is cleared here before it
            // is tested below.
            if (myTF.Name == "NzdText")
                myTF.eingabeVerlassen = false;
            else if (myTF.Name == "VxdText")
                myTF.eingabeVerlassen = false;
            else if (myTF.Name == "VydText")
                myTF.eingabeVerlassen = false;
            else if (myTF.Name == "MxdText")
                myTF.eingabeVerlassen = false;
            else if (myTF.Name == "MydText")
                myTF.eingabeVerlassen = false;
            else if (myTF.Name == "MzdText")
                myTF.eingabeVerlassen = false;

            // The flag is cleared before Execute so that a value change caused by the action
            // itself does not start the action again.
            if (myTF.eingabeVerlassen)
            {
                myTF.eingabeVerlassen = false;
                var myAction = new VerankerungstiefeAction();
                myAction.Execute(null);
            }
        }
        #endregion


        #region Parameters
        // position der geschlossene Textbox um den Text zu speichern
        private Point3D position;

        // Start- und Endposition der Linie, die die Textbox und den Anfang des 
        // Stabes verbindet. Wird nur verwendet, wenn die Textbox eine Ausnahmetextfeld
        // ist.
        private Point3D start;
        private Point3D end;

        // Sonstige Variablen
        private Color color;

        // Die Höhe und die Breite der Textbox
        private double height;
        /// <summary>
        /// Used as the full size by draw and CreateRectangle, but as half the size by drawLabel,
        /// whose mesh spans from -width to +width.
        /// </summary>
        private double width;
        private string text;
        private string name;
        /// <summary>
        /// Replaced with a new instance on every draw call, together with all its event handlers
        /// and the binding.
        /// </summary>
        public TextBox textbox;
        /// <summary>
        /// Created by drawLabel and drawLabelOriginal; it is not touched by draw.
        /// </summary>
        public Label textLabel;
        public Label textLabel2;
        private string labelText;
        public double dimtText;
        /// <summary>
        /// Font size recomputed by each draw method from the model dimensions; groesseBerechnen
        /// measures with it.
        /// </summary>
        public double textSize;
        /// <summary>
        /// Recreated by each draw method. OnInhaltChanged creates one only if none exists yet.
        /// </summary>
        private Viewport2DVisual3D viewport2D;
        /// <summary>
        /// False turns the box built by draw into a disabled, read-only box that shows labelText
        /// instead of the bound number.
        /// </summary>
        private bool textAenderbar;

        // Wichtig für TextBox-Texte, die ein bestimmtes Format haben müssen
        private string stringFormat;

        /// <summary>
        /// Set by the focus-loss handler when the text differs from oldValue. It is consumed and
        /// reset by OnInhaltChanged.
        /// </summary>
        private bool eingabeVerlassen;

        #endregion

        /// <summary>
        /// In design mode it returns at once and leaves every field at its default. Otherwise it
        /// sets defaults and builds an editable box showing 0.
        /// </summary>
        public Textfeld()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
                return;
            if (textbox != null)
                textbox.Width = width;
            height = 15;
            width = 20;
            name = "";
            // Inhalt already defaults to 0.0 in the property metadata, so this assignment does not
            // change the value and does not call OnInhaltChanged.
            Inhalt = 0.0;
            color = Colors.Black;
            position = new Point3D(0, 0, 0);
            start = new Point3D(0, 0, 0);
            end = new Point3D(0, 0, 0);
            textAenderbar = true;
            stringFormat = "";
            draw();

        }

        /// <summary>
        /// Chains to the parameterless constructor, so draw first builds a TextBox with the default
        /// position and color. drawLabel then replaces that child with a Label built from the
        /// values assigned here.
        /// </summary>
        public Textfeld(string labelText, Point3D position, Color color, string name = "unbenannt", double height = 15.0, double width = 20.0) : this()
        {


            this.position = position;
            this.height = height;
            this.width = width;
            this.color = color;
            this.labelText = labelText;
            this.textAenderbar = false;
            this.name = name;
            this.stringFormat = "";
            // drawLabel clears Children, so the TextBox that this() added is discarded.
            drawLabel();
        }

        /// <summary>
        /// Does not chain to this(), so height and width start at 0 and Inhalt keeps its default of
        /// 0. draw then derives the size from the measured text.
        /// </summary>
        public Textfeld(Point3D start, Point3D end, Point3D position, Color color, string name = "unbenannt", string StringFormat = "", string toolTipText = "")
        {
            this.position = position;
            this.start = start;
            this.end = end;
            this.color = color;
            this.textAenderbar = true;
            this.name = name;
            this.stringFormat = StringFormat;
            this.ToolTipText = toolTipText;
            draw();

        }

        #region Functions
        public string Name { get => name; set => name = value; }
        public string LabelText { get => labelText; set => labelText = value; }

        /// <summary>
        /// Builds the editable box from scratch each time it is called. It sets the font size,
        /// text, mesh, transform, TextBox, input handlers and binding, and then makes the new
        /// viewport the only child. Handler state such as lastTB starts fresh on every call.
        /// </summary>
        public void draw()
        {
            // Example: DimxText 700 and DimyText 500 give (700 - 200) / 100 = 5. Concrete margins
            // summing to 300 give (300 - 200) / 100 = 1. Sizes below 200 give a negative term.
            int dim = (int)((Math.Max(sharedMainWindow.mainViewModel.InputViewModel.DimxText, sharedMainWindow.mainViewModel.InputViewModel.DimyText) - 200) / 100);
            int beton = (int)((Math.Max((sharedMainWindow.mainViewModel.BetonrandYpos + sharedMainWindow.mainViewModel.BetonrandYneg), (sharedMainWindow.mainViewModel.BetonrandXpos + sharedMainWindow.mainViewModel.BetonrandXneg)) - 200) / 100);
            // With the numbers above zoom = min(25, max(5, 1)) = 5 and the font becomes 17. If
            // both terms are 0 or less, the font stays at 12, and it never grows beyond 12 + 25 =
            // 37.
            double zoom = Math.Min(25, Math.Max(dim, beton));
            textSize = 12;
            if (zoom > 0)
            {
                textSize += zoom;
            }
            //	https://stackoverflow.com/questions/24833752/get-size-of-text-in-textblock

            // Setzen des Textes
            text = Inhalt.ToString();
            // Only the literal parts of stringFormat matter here because text is a string. The
            // result is used only for measuring; the binding below shows the formatted number.
            if (!this.stringFormat.Equals(""))
            {
                text = String.Format(stringFormat, text);

            }
            // The returned size overwrites width and height, so the default values set in the
            // constructors do not survive this call.
            Size groesse = groesseBerechnen(text);
            width = groesse.Width;
            height = groesse.Height;


            // Erstellen des MeshGeometrie3D, um später die Textbox in den 3D-Raum zu zeichnen
            viewport2D = new Viewport2DVisual3D();
            var myTextGeometry = CreateRectangle(height, width);
            viewport2D.Geometry = myTextGeometry;

            // IsVisualHostMaterial marks this material as the one the hosted TextBox is rendered
            // onto. The transparent brush lets the scene show through outside the text.
            var viewport2DMaterial1 = new DiffuseMaterial(Brushes.Transparent);
            viewport2DMaterial1.AmbientColor = Colors.White;
            Viewport2DVisual3D.SetIsVisualHostMaterial(viewport2DMaterial1, true);

            viewport2D.Material = viewport2DMaterial1;

            // Erstellen des Transformationsobjekts, das in den Konstruktor von Viewport2DVisual3D übergeben wird
            var transform = new Transform3DGroup();

            // The translation is added last to the group, so the rotations turn the rectangle
            // about its own centre before it is moved to position.
            var translation = new TranslateTransform3D
            {
                OffsetX = position.X,
                OffsetY = position.Y,
                OffsetZ = position.Z
            };

            var rotation1 = new RotateTransform3D();
            var axisAngle1 = new AxisAngleRotation3D
            {
                Axis = new Vector3D(0, 1, 0)
            };
            // OneWay bindings make the angle follow the view model as the camera turns, without
            // rebuilding the box. Note that CameraRotationX drives the rotation about the Y axis,
            // and CameraRotationY the rotation about X below.
            Binding myBinding = new Binding("CameraRotationX")
            {
                Source = sharedMainWindow.mainViewModel,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Mode = BindingMode.OneWay,
            };
            BindingOperations.SetBinding(axisAngle1, AxisAngleRotation3D.AngleProperty, myBinding);
            rotation1.Rotation = axisAngle1;

            var rotation2 = new RotateTransform3D();
            var axisAngle2 = new AxisAngleRotation3D
            {
                Axis = new Vector3D(1, 0, 0)
            };
            Binding myBinding2 = new Binding("CameraRotationY")
            {
                Source = sharedMainWindow.mainViewModel,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Mode = BindingMode.OneWay,
            };
            BindingOperations.SetBinding(axisAngle2, AxisAngleRotation3D.AngleProperty, myBinding2);
            rotation2.Rotation = axisAngle2;

            var rotationz = new RotateTransform3D();
            var axisAnglez = new AxisAngleRotation3D
            {
                Axis = new Vector3D(0, 0, 1)
            };
            Binding myBindingz = new Binding("CameraRotationZ")
            {
                Source = sharedMainWindow.mainViewModel,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Mode = BindingMode.OneWay,
            };
            BindingOperations.SetBinding(axisAnglez, AxisAngleRotation3D.AngleProperty, myBindingz);
            rotationz.Rotation = axisAnglez;

            // A 360-degree turn about Z leaves the rectangle unchanged.
            var rotationx = new RotateTransform3D();
            var axisAnglex = new AxisAngleRotation3D
            {
                Axis = new Vector3D(0, 0, 1),
                Angle = 360
            };
            rotationx.Rotation = axisAnglex;

            // Transform3DGroup applies its children in order: the Z turn of 360 degrees, then the
            // X axis turn, the Y axis turn, the Z axis turn, and last the move to position.
            transform.Children.Add(rotationx);
            transform.Children.Add(rotation2);
            transform.Children.Add(rotation1);
            transform.Children.Add(rotationz);
            transform.Children.Add(translation);

            viewport2D.Transform = transform;

            // Erstellen der Textbox und ihres Materials, um den Text in die 3D-Szene zu schreiben.
            var brush = new SolidColorBrush(color);
            // The transparent background and border let only the colored digits show on the 3D
            // rectangle.
            textbox = new TextBox
            {
                Background = Brushes.Transparent,
                Foreground = brush,
                BorderThickness = new System.Windows.Thickness(1),
                BorderBrush = Brushes.Transparent,
                FontFamily = new System.Windows.Media.FontFamily("Arial"),
                FontSize = textSize,
            };
            // Label-style instances keep the box disabled, so no edit handler below can change its
            // text.
            if (!textAenderbar)
            {
                textbox.IsReadOnly = true;
                textbox.IsEnabled = false;
                textbox.Text = labelText;

            }
            textbox.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            // Limits the number of decimals for two groups of names. Other names are not checked
            // here, and the key handler below still filters which characters get in.
            textbox.PreviewTextInput += (sender, e) =>
            {
                // Validate text input here
                var textBox = sender as TextBox;
                // Builds the text as it would look with the typed characters inserted at the
                // caret, so the decimal check sees the result before it is applied.
                var proposedText = textBox.Text.Insert(textBox.SelectionStart, e.Text);
                // These names allow at most one decimal digit.
                if (name == "DimyText" || name == "DimxText" || name == "DimtText" || name == "AbstandEText" || name == "DurchmesserText" || name == "DickehText" || name == "RandCxMinusText" || name == "RandCxPlusText" || name == "RandCyMinusText" || name == "RandCyPlusText"
                        || name == "Text_achs_sy1" || name == "Text_achs_sy2" || name == "Text_achs_sx1" || name == "Text_achs_sx2")
                {
                    if (!IsValidDecimalInput(proposedText, 1))
                    {
                        e.Handled = true;
                    }
                }
                // These names allow at most two decimal digits.
                if (name == "ExzentricXText" || name == "ExzentricYText" || name == "Rand_lyPosText" || name == "Rand_lyNegText" || name == "Rand_lxPosText" || name == "Rand_lxNegText")
                {
                    if (!IsValidDecimalInput(proposedText, 2))
                    {
                        e.Handled = true;

                    }
                }
            };

            // Decides which keys reach the box. Return or Tab fills an empty box with 0 and moves
            // focus on; Escape restores oldValue and selects all. Digits, Backspace, Delete,
            // arrows, Home and End pass; Shift combinations and any other key are blocked. Because
            // the Return/Tab test comes first, Shift+Tab also moves focus forward.
            textbox.PreviewKeyDown += (sender, e) =>
            {
                var key = e.Key;
                UIElement elementWithFocus = (UIElement)sender;
                // Writing 0 into an empty box keeps the binding converter from receiving an empty
                // string when focus leaves.
                if (e.Key == Key.Return || e.Key == Key.Tab)
                {
                    if (((TextBox)sender).Text == "")
                    {
                        ((TextBox)sender).Text = "0";
                    }

                    elementWithFocus.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    e.Handled = true;
                }
                else if (e.Key == Key.Escape)
                {
                    ((TextBox)elementWithFocus).Text = oldValue;
                    ((TextBox)elementWithFocus).SelectAll();
                    e.Handled = true;
                }
                else if (e.Key == Key.OemPeriod || e.Key == Key.OemComma || e.Key == Key.Decimal)
                {
                    // With a selection, typing a separator clears the whole text first. Otherwise
                    // a second separator is rejected when the text already holds a dot or a comma.
                    if (((TextBox)sender).SelectedText != "")
                    {
                        ((TextBox)sender).Text = "";
                    }
                    if (((TextBox)elementWithFocus).Text.Contains(".") || ((TextBox)elementWithFocus).Text.Contains(","))
                    {
                        e.Handled = true;
                    }
                }
                else if (key == Key.OemMinus || key == Key.Subtract)//Subtract for numpad
                {
                    // The same clearing on a selection happens for minus. What follows depends on
                    // the name.
                    if (((TextBox)sender).SelectedText != "")
                    {
                        ((TextBox)sender).Text = "";
                    }

                    // For these names a minus passes only when the text already contains one;
                    // otherwise it is blocked.
                    if (name == "DimyText" || name == "DimxText" || name == "DimtText" || name == "AbstandEText" || name == "DickehText" || name == "RandCxMinusText" || name == "RandCxPlusText" || name == "RandCyMinusText" || name == "RandCyPlusText"
                        || name == "Rand_lyPosText" || name == "Rand_lyNegText" || name == "Rand_lxPosText" || name == "Rand_lxNegText"
                        || name == "Text_achs_sy1" || name == "Text_achs_sy2" || name == "Text_achs_sx1" || name == "Text_achs_sx2")
                    {
                        if (((TextBox)sender).Text.Contains("-"))
                            e.Handled = false;
                        else
                            e.Handled = true;
                    }
                    else if (((TextBox)sender).SelectionStart == 0)
                    {
                        // For other names a minus passes only at the start of the text and only if
                        // there is no minus yet. Example: with the caret at 0 in "12" the result
                        // is "-12".
                        if (((TextBox)sender).Text.Contains("-"))
                        {
                            e.Handled = true;
                        }
                        else
                            e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
                //shift key check
                else if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift)
                {
                    // Blocks Shift plus a digit key, so symbols on the digit row cannot be
                    // entered.
                    e.Handled = true;
                }

                //Number Check
                else if ((key >= Key.D0 && key <= Key.D9) || (key >= Key.NumPad0 && key <= Key.NumPad9) || key == Key.Back || key == Key.Delete || key == Key.Left || key == Key.Right || key == Key.Home || key == Key.End)
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            };
            // Local to this draw call and captured by the handlers below. It records which box was
            // clicked last, so a second click in the same box can be told apart from the first.
            string lastTB = "";
            // Moving focus away fills an empty box with 0. A changed text sets eingabeVerlassen
            // and resets lastTB. An unchanged text rebuilds the box through draw, which narrows it
            // back to the measured width and restores the formatted display.
            textbox.LostKeyboardFocus += (sender, e) =>
            {
                System.Console.WriteLine("Enter/Tab event-4 triggered: 'LostKeyboardFocus':" + e.NewFocus);
                UIElement elementWithFocus = (UIElement)sender;
                if (((TextBox)sender).Text == "")
                {
                    ((TextBox)sender).Text = "0";
                }
                // Only the flag is set here. OnInhaltChanged reads it once the binding pushes the
                // new number into Inhalt.
                if (oldValue != ((TextBox)elementWithFocus).Text)
                {
                    eingabeVerlassen = true;
                    lastTB = "";
                }
                else
                {
                    e.Handled = true;
                    // draw replaces this TextBox and its handlers, so no code after this point may
                    // rely on sender staying in the scene.
                    draw();
                }
            };
            textbox.PreviewMouseLeftButtonUp += (sender, e) =>
            {
                // Clicks are ignored while DruckvorgangAktiv or UserCancel is set on the view
                // model.
                var tb = sender as TextBox;
                if (tb is null)
                    return;
                // Wenn gerade gerechnet wird oder abgebrochen wurde, nichts tun
                if (sharedMainWindow.mainViewModel.DruckvorgangAktiv || sharedMainWindow.mainViewModel.UserCancel)
                {
                    Console.WriteLine("event-2 triggered: PreviewMouseLeftButtonUp on {0} ignored (calc running or cancelled).", tb.Name);
                    return;
                }
                System.Console.WriteLine("event-2 triggered: 'PreviewMouseLeftButtonUp' left clicked on" + tb.Name + "source " + e.Source);
                if (tb is not null)
                {
                    // Widens the box to at least 50 units while it is being edited, so short
                    // values such as 0 still leave room to type.
                    double labelBreite = Math.Max(50, width);
                    // A second click in the same box: if the text was edited and nothing is
                    // selected, focus moves on; otherwise the selection is dropped.
                    if (lastTB == name)
                    {
                        if (!oldValue.Equals(tb.Text) && tb.SelectionLength == 0)
                        {
                            tb.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                        }
                        else
                        {
                            tb.SelectionLength = 0;
                        }
                        labelBreite = Math.Max(50, width);
                    }
                    else
                        labelBreite = Math.Max(50, width);
                    // The mesh is rebuilt with the wider width so the rendered rectangle matches
                    // the new TextBox width.
                    MeshGeometry3D myTextGeometry = CreateRectangle(height, labelBreite);
                    viewport2D.Geometry = myTextGeometry;
                    tb.Width = labelBreite;

                    if (!tb.IsReadOnly)
                    {
                        // For these six names the box shows the raw view model value with at most
                        // two decimals, for example 12.5 instead of the formatted text.
                        if (name == "NzdText")
                            tb.Text = sharedMainWindow.mainViewModel.NzdText.ToString("0.##");
                        else if (name == "VxdText")
                            tb.Text = sharedMainWindow.mainViewModel.VxdText.ToString("0.##");
                        else if (name == "VydText")
                            tb.Text = sharedMainWindow.mainViewModel.VydText.ToString("0.##");
                        else if (name == "MxdText")
                            tb.Text = sharedMainWindow.mainViewModel.MxdText.ToString("0.##");
                        else if (name == "MydText")
                            tb.Text = sharedMainWindow.mainViewModel.MydText.ToString("0.##");
                        else if (name == "MzdText")
                            tb.Text = sharedMainWindow.mainViewModel.MzdText.ToString("0.##");


                        if (!stringFormat.Equals(""))
                        {
                            // The unit is cut off for editing. "} kNm" is tested first because "}
                            // kN" is also contained in it. Example: "{0} kNm" removes its last
                            // four characters, " kNm", and "{0} kN" removes its last three, " kN".
                            if (stringFormat.Contains("} kNm"))
                                tb.Text = tb.Text.Replace(stringFormat.Substring(stringFormat.Length - 4), "");
                            else if (stringFormat.Contains("} kN"))
                                tb.Text = tb.Text.Replace(stringFormat.Substring(stringFormat.Length - 3), "");
                        }
                        // Only the first click into a box stores oldValue and selects all, so
                        // later clicks can place the caret without losing the saved text.
                        if (lastTB != name)
                        {
                            lastTB = name;
                            oldValue = tb.Text;
                            tb.SelectAll();
                        }
                    }
                    else
                    {
                        // Read-only boxes pass focus on at once.
                        tb.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    }


                }
            };

            // Return moves focus on once the key is released. For other keys it formats the text
            // into a local value that is then dropped.
            textbox.KeyUp += (sender, e) =>
            {
                if (e.Key == Key.Return)
                {
                    var tb = sender as TextBox;


                    if (tb != null)
                    {
                        tb.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    }
                }
                else
                {
                    var tb = sender as TextBox;
                    if (tb is not null)
                    {
                        var tbValue = tb.Text;
                        if (!stringFormat.Equals(""))
                        {
                            tbValue = String.Format(stringFormat, tbValue);
                        }
                    }
                }
            };


            // Binding des Textes der Textbox an die inhalt-Variable dieser Klasse
            Binding bind = new Binding("Inhalt")
            {
                Source = this,
                UpdateSourceTrigger = UpdateSourceTrigger.LostFocus,
                Mode = BindingMode.TwoWay,
                ConverterCulture = System.Threading.Thread.CurrentThread.CurrentCulture,
                Converter = new StringToDoubleConverter()
            };
            // Setzen eines StringFormats
            if (!stringFormat.Equals(""))
            {
                //	Einstellen der Nachkommastellen
                bind.StringFormat = stringFormat;
            }



            // The binding updates on LostFocus, so Inhalt changes only when the user leaves the
            // box, and the converter reads the text in the current culture. With a stringFormat
            // set, the box displays the number with that format and its unit.
            BindingOperations.SetBinding(textbox, TextBox.TextProperty, bind);
            // Only editable boxes show a tooltip. It is placed relative to the pointer position in
            // myViewport3D, 5 units below the pointer.
            textbox.MouseEnter += (sender, args) =>
            {
                if (!textbox.IsReadOnly)
                {
                    if (this.ToolTipText == null || this.ToolTipText.Equals(""))
                    {
                        if (toolTip != null)
                            toolTip.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        // The ToolTip is created on the viewport the first time any box needs it
                        // and is then reused by every instance through the static field.
                        if (sharedMainWindow.mainWindow.myViewport3D.ToolTip == null)
                        {
                            sharedMainWindow.mainWindow.myViewport3D.ToolTip = new ToolTip { Placement = System.Windows.Controls.Primitives.PlacementMode.RelativePoint };
                        }
                        var posX = args.GetPosition(sharedMainWindow.mainWindow.myViewport3D).X;
                        var posY = args.GetPosition(sharedMainWindow.mainWindow.myViewport3D).Y;
                        if (toolTip == null)
                        {
                            toolTip = sharedMainWindow.mainWindow.myViewport3D.ToolTip as ToolTip;
                        }
                        toolTip.Visibility = Visibility.Visible;
                        toolTip.Content = ubersetze(this.ToolTipText);
                        toolTip.VerticalOffset = posY + 5;
                        toolTip.HorizontalOffset = posX;
                    }
                }
            };
            // Hides the shared tooltip whatever box it last belonged to.
            textbox.MouseLeave += (sender, args) =>
            {
                if (toolTip != null)
                    toolTip.Visibility = Visibility.Hidden;
            };

            // Assigning the TextBox as the hosted Visual makes it render on the rectangle and
            // receive input there.
            viewport2D.Visual = textbox;

            // Replacing the children means a redraw leaves exactly one viewport, without any
            // earlier box or label.
            Children.Clear();
            Children.Add(viewport2D);


        }

        /// <summary>
        /// Builds a Label on a full-size rectangle with a transparent material, using the same zoom
        /// rule as draw but a base font of 16. Unlike drawLabel, it sets no light and keeps width
        /// and height as full sizes.
        /// </summary>
        public void drawLabelOriginal()
        {
            int dim = (int)((Math.Max(sharedMainWindow.mainViewModel.InputViewModel.DimxText, sharedMainWindow.mainViewModel.InputViewModel.DimyText) - 200) / 100);
            int beton = (int)((Math.Max((sharedMainWindow.mainViewModel.BetonrandYpos + sharedMainWindow.mainViewModel.BetonrandYneg), (sharedMainWindow.mainViewModel.BetonrandXpos + sharedMainWindow.mainViewModel.BetonrandXneg)) - 200) / 100);
            double zoom = Math.Min(25, Math.Max(dim, beton));
            textSize = 16;
            if (zoom > 0)
            {
                textSize += zoom;
            }
            var label = new TextBlock()
            {
                Text = labelText,
                FontFamily = new System.Windows.Media.FontFamily("Arial"),
                FontSize = textSize,
            };

            // Measuring with unlimited space gives the natural single-line size of the text at the
            // chosen font.
            label.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));

            Size labelGroesse = label.DesiredSize;
            // Adds 4 to the measured width for the Label's horizontal padding of 2 on each side.
            width = labelGroesse.Width + 4;
            height = labelGroesse.Height;


            // Erstellen des MeshGeometrie3D, um später die Textbox in den 3D-Raum zu zeichnen
            viewport2D = new Viewport2DVisual3D();
            var myTextGeometry = CreateRectangle(height, width);
            viewport2D.Geometry = myTextGeometry;

            var viewport2DMaterial1 = new DiffuseMaterial(Brushes.Transparent);
            viewport2DMaterial1.AmbientColor = Colors.White;
            Viewport2DVisual3D.SetIsVisualHostMaterial(viewport2DMaterial1, true);

            viewport2D.Material = viewport2DMaterial1;

            // Erstellen des Transformationsobjekts, das in den Konstruktor von Viewport2DVisual3D übergeben wird
            var transform = new Transform3DGroup();

            var translation = new TranslateTransform3D
            {
                OffsetX = position.X,
                OffsetY = position.Y,
                OffsetZ = position.Z
            };

            var rotation1 = new RotateTransform3D();
            var axisAngle1 = new AxisAngleRotation3D
            {
                Axis = new Vector3D(0, 1, 0)
            };
            Binding myBinding = new Binding("CameraRotationX")
            {
                Source = sharedMainWindow.mainViewModel,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Mode = BindingMode.OneWay,
            };
            BindingOperations.SetBinding(axisAngle1, AxisAngleRotation3D.AngleProperty, myBinding);
            rotation1.Rotation = axisAngle1;

            var rotation2 = new RotateTransform3D();
            var axisAngle2 = new AxisAngleRotation3D
            {
                Axis = new Vector3D(1, 0, 0)
            };
            Binding myBinding2 = new Binding("CameraRotationY")
            {
                Source = sharedMainWindow.mainViewModel,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Mode = BindingMode.OneWay,
            };
            BindingOperations.SetBinding(axisAngle2, AxisAngleRotation3D.AngleProperty, myBinding2);
            rotation2.Rotation = axisAngle2;

            var rotationz = new RotateTransform3D();
            var axisAnglez = new AxisAngleRotation3D
            {
                Axis = new Vector3D(0, 0, 1)
            };
            Binding myBindingz = new Binding("CameraRotationZ")
            {
                Source = sharedMainWindow.mainViewModel,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Mode = BindingMode.OneWay,
            };
            BindingOperations.SetBinding(axisAnglez, AxisAngleRotation3D.AngleProperty, myBindingz);
            rotationz.Rotation = axisAnglez;

            var rotationx = new RotateTransform3D();
            var axisAnglex = new AxisAngleRotation3D
            {
                Axis = new Vector3D(0, 0, 1),
                Angle = 360
            };
            rotationx.Rotation = axisAnglex;

            transform.Children.Add(rotationx);
            transform.Children.Add(rotation2);
            transform.Children.Add(rotation1);
            transform.Children.Add(rotationz);
            transform.Children.Add(translation);

            viewport2D.Transform = transform;

            // Erstellen der Textbox und ihres Materials, um den Text in die 3D-Szene zu schreiben.

            textLabel = new Label
            {
                Content = labelText,
            };
            // Axis letters get no background so they do not cover the model; all other labels get
            // a white backing.
            if (labelText == "x" || labelText == "y" || labelText == "z")
            {
                textLabel.Background = Brushes.Transparent;
            }
            else
            {
                textLabel.Background = Brushes.White;
            }
            textLabel.Padding = new System.Windows.Thickness(2, 0, 2, 0);
            var brush = new SolidColorBrush(color);
            textLabel.Foreground = brush;
            textLabel.FontFamily = new System.Windows.Media.FontFamily("Arial");
            textLabel.FontSize = textSize;

            viewport2D.Visual = textLabel;

            Children.Clear();
            Children.Add(viewport2D);
        }

        /// <summary>
        /// Builds a read-only Label panel with a white material. It also sets this visual's Content
        /// to a directional light, which is replaced on every call. width and height are stored as
        /// half sizes because the mesh below spans from -width to +width.
        /// </summary>
        public void drawLabel()
        {
            int dim = (int)((Math.Max(sharedMainWindow.mainViewModel.InputViewModel.DimxText, sharedMainWindow.mainViewModel.InputViewModel.DimyText) - 200) / 100);
            int beton = (int)((Math.Max((sharedMainWindow.mainViewModel.BetonrandYpos + sharedMainWindow.mainViewModel.BetonrandYneg), (sharedMainWindow.mainViewModel.BetonrandXpos + sharedMainWindow.mainViewModel.BetonrandXneg)) - 200) / 100);
            double zoom = Math.Min(25, Math.Max(dim, beton));
            textSize = 16;
            if (zoom > 0)
            {
                textSize += zoom;
            }
            // light
            var light = new DirectionalLight
            {
                Color = (Color)ColorConverter.ConvertFromString("#303030"),
                Direction = new Vector3D(-1000, -500, -1000)
            };

            // Setting Content replaces any model this visual held before; here it holds only the
            // light.
            Content = light;
            //	https://stackoverflow.com/questions/24833752/get-size-of-text-in-textblock

            // Setzen des Textes
            var label = new TextBlock()
            {
                Text = labelText,
                FontFamily = new System.Windows.Media.FontFamily("Arial"),
                FontSize = textSize,
            };

            label.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));

            Size labelGroesse = label.DesiredSize;
            // Example: a text measured at 40 by 20 gives width 22 and height 10, so the panel
            // spans 44 by 20 in scene units.
            width = (labelGroesse.Width + 4) / 2;
            height = labelGroesse.Height / 2;


            // Erstellen des MeshGeometrie3D, um später die Textbox in den 3D-Raum zu zeichnen
            viewport2D = new Viewport2DVisual3D();


            // 1. Geometry erstellen (Rechteck in der XY-Ebene)
            var myMesh = new MeshGeometry3D
            {
                // Die Indices geben an, wie die Dreiecke aus den Punkten gebildet werden.
                // drei Punkte = ein Dreieck
                // Bitte 'Rechte-Hand-Regel' beachten: Reihenfolge der Indices ergeben
                // den Normalenvektor der Dreiecke.
                TriangleIndices = new Int32Collection(new[]
                {
                    // bestimmt das linke Dreieck
                    // 0,1,2 ergibt -y im Bild
                    // 0,2,1 ergibt +y im Bild
                    // das heißt, der Normalenvektor des Panels zeigt in -y
                    0,1,2,
                    // bestimmt das rechte Dreieck
                    // 0,1,2 ergibt -y im Bild
                    // 0,2,1 ergibt +y im Bild
                    // das heißt, der Normalenvektor des Panels zeigt in -y
                    2,3,0
                }),

                // Zuordnung der Punkte auf der Panel-Fläche zu den Punkten in der Textur (Image)
                TextureCoordinates = new PointCollection(new[]
                {
                    new System.Windows.Point(1,0),
                    new System.Windows.Point(0,0),
                    new System.Windows.Point(0,1),
                    new System.Windows.Point(1,1)
                }),

                // Die Positionen der 4 Ecken des Panels im Raum 
                Positions = new Point3DCollection(new[]
                {
                    new Point3D(-width, height, 0),
                    new Point3D(width, height, 0),
                    new Point3D(width, -height, 0),
                    new Point3D(-width, -height, 0),
                })
            };

            // Seen from +z, both triangles run clockwise, so their front face points toward -z.
            // The texture coordinates are mirrored left to right, so the Label reads the right way
            // round from that side.
            viewport2D.Geometry = myMesh;

            // A white diffuse material is the host for the Label visual; it also colors the panel
            // itself.
            var viewport2DMaterial1 = new DiffuseMaterial(Brushes.White);
            viewport2DMaterial1.AmbientColor = Colors.White;
            Viewport2DVisual3D.SetIsVisualHostMaterial(viewport2DMaterial1, true);
            viewport2D.Material = viewport2DMaterial1;

            // Erstellen des Transformationsobjekts, das in den Konstruktor von Viewport2DVisual3D übergeben wird
            var transform = new Transform3DGroup();

            var translation = new TranslateTransform3D
            {
                OffsetX = position.X,
                OffsetY = position.Y,
                OffsetZ = position.Z
            };

            var rotation1 = new RotateTransform3D();
            var axisAngle1 = new AxisAngleRotation3D
            {
                Axis = new Vector3D(0, 1, 0)
            };
            Binding myBinding = new Binding("CameraRotationX")
            {
                Source = sharedMainWindow.mainViewModel,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Mode = BindingMode.OneWay,
            };
            BindingOperations.SetBinding(axisAngle1, AxisAngleRotation3D.AngleProperty, myBinding);
            rotation1.Rotation = axisAngle1;

            var rotation2 = new RotateTransform3D();
            var axisAngle2 = new AxisAngleRotation3D
            {
                Axis = new Vector3D(1, 0, 0)
            };
            Binding myBinding2 = new Binding("CameraRotationY")
            {
                Source = sharedMainWindow.mainViewModel,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Mode = BindingMode.OneWay,
            };
            BindingOperations.SetBinding(axisAngle2, AxisAngleRotation3D.AngleProperty, myBinding2);
            rotation2.Rotation = axisAngle2;

            var rotationz = new RotateTransform3D();
            var axisAnglez = new AxisAngleRotation3D
            {
                Axis = new Vector3D(0, 0, 1)
            };
            Binding myBindingz = new Binding("CameraRotationZ")
            {
                Source = sharedMainWindow.mainViewModel,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Mode = BindingMode.OneWay,
            };
            BindingOperations.SetBinding(axisAnglez, AxisAngleRotation3D.AngleProperty, myBindingz);
            rotationz.Rotation = axisAnglez;

            var rotationx = new RotateTransform3D();
            var axisAnglex = new AxisAngleRotation3D
            {
                Axis = new Vector3D(0, 0, 1),
                Angle = 360
            };
            rotationx.Rotation = axisAnglex;

            // Same order as in draw: the rotations about the panel's centre come first and the
            // move to position comes last.
            transform.Children.Add(rotationx);
            transform.Children.Add(rotation2);
            transform.Children.Add(rotation1);
            transform.Children.Add(rotationz);
            transform.Children.Add(translation);

            viewport2D.Transform = transform;

            // Erstellen der Textbox und ihres Materials, um den Text in die 3D-Szene zu schreiben.

            textLabel = new Label
            {
                Content = labelText,
            };
            // Same background rule as in drawLabelOriginal: transparent for x, y and z, white
            // otherwise.
            if (labelText == "x" || labelText == "y" || labelText == "z")
            {
                textLabel.Background = Brushes.Transparent;
            }
            else
            {
                textLabel.Background = Brushes.White;
            }
            textLabel.Padding = new System.Windows.Thickness(2, 0, 2, 0);
            var brush = new SolidColorBrush(color);
            textLabel.Foreground = brush;
            textLabel.FontFamily = new System.Windows.Media.FontFamily("Arial");
            textLabel.FontSize = textSize;

            viewport2D.Visual = textLabel;

            Children.Clear();
            Children.Add(viewport2D);
        }

        /*
         * https://stackoverflow.com/questions/1469449/linq-usage-to-search-multiple-dictionaries
         */
        private string ubersetze(String key)
        {
            // Translates a tooltip key into display text. The key is either one plain resource key
            // or a series of [txt]...[/txt] segments. Each segment may carry a placeholder value
            // after "::" or inside [1]...[/1], and a second value inside [2]...[/2]. Each segment
            // is looked up with TryFindResource, and the results are joined with a leading space
            // each.
            List<String> list = new List<String>();
            string placeholder2;
            // Without [txt] markers, the whole key is treated as a single segment.
            if (key.Contains("[txt]"))
            {
                string text;
                // Each pass cuts the first [txt]...[/txt] pair out of key, so the loop ends once
                // key has been used up segment by segment.
                while (key.Length > 0)
                {
                    text = key;
                    int posStart = key.IndexOf("[txt]", 0) + 5;
                    int posEnde = key.IndexOf("[/txt]", 0);
                    int length = posEnde - posStart;
                    text = text.Substring(posStart, length);
                    posStart = key.IndexOf("[txt]", 0);
                    posEnde = key.IndexOf("[/txt]", 0) + 6;
                    key = key.Remove(posStart, (posEnde - posStart));
                    list.Add(text);
                }
            }
            else
            {
                list.Add(key);
            }
            string ergebnis = "";
            string text2;
            for (int i = 0; i < list.Count(); i++)
            {
                string txt = list[i];
                // Example: "Kraft:::" splits at the first "::", so txt is "Kraft" and text2 is
                // ":", which later appends ": " to the translation.
                if (txt.Contains(":::"))
                {
                    text2 = txt;
                    int pos = text2.IndexOf("::", 0);
                    text2 = text2.Substring((pos + 2));
                    txt = txt.Substring(0, pos);
                }
                else if (txt.Contains("::"))
                {
                    text2 = txt;
                    int pos = text2.IndexOf("::", 0);
                    text2 = text2.Substring((pos + 2));
                    txt = txt.Substring(0, pos);
                }
                else if (txt.Contains("[1]"))
                {
                    // Example: "Wert[1]5 kN[/1]" gives text2 "5 kN" and leaves "Wert" as the
                    // resource key.
                    text2 = txt;
                    int posStart = text2.IndexOf("[1]", 0) + 3;
                    int posEnde = text2.IndexOf("[/1]", 0);
                    int length = posEnde - posStart;
                    text2 = text2.Substring(posStart, length);
                    txt = txt.Replace("[1]" + text2 + "[/1]", "");
                }
                else
                    text2 = "";

                // placeholder2 wird für globale Textblöcke gebraucht
                if (txt.Contains("[2]"))
                {
                    // [2]...[/2] is removed from the key in the same way, and its inner text fills
                    // [placeholder2] in the translation.
                    placeholder2 = txt;
                    int posStart = placeholder2.IndexOf("[2]", 0) + 3;
                    int posEnde = placeholder2.IndexOf("[/2]", 0);
                    int length = posEnde - posStart;
                    placeholder2 = placeholder2.Substring(posStart, length);
                    txt = txt.Replace("[2]" + placeholder2 + "[/2]", "");
                }
                else
                    placeholder2 = "";

                // If no resource matches, the untranslated segment, markers included, is shown as
                // is.
                String uebersetzterText = list[i];
                // TryFindResource returns null instead of throwing when the key is missing.
                object result = Application.Current.TryFindResource(txt);
                if (result != null)
                {
                    uebersetzterText = result.ToString();
                    // Both this test and the next one apply when text2 is ":", so the colon is
                    // appended and also replaces any [placeholder] in the resource text.
                    if (text2 == ":")
                    {
                        uebersetzterText = uebersetzterText + ": ";
                    }
                    if (text2 != "")
                    {
                        uebersetzterText = uebersetzterText.Replace("[placeholder]", text2);
                    }
                    if (placeholder2 != "")
                    {
                        uebersetzterText = uebersetzterText.Replace("[placeholder2]", placeholder2);
                    }
                }

                // Every part is prefixed with a space, so the result starts with a space, for
                // example " A B" for two parts.
                ergebnis = ergebnis + " " + uebersetzterText;
            }
            return ergebnis;
        }

        /*
         *  https://stackoverflow.com/questions/10849513/wpf-textblock-return-actual-width-and-height
         */
        public Size groesseBerechnen(string text)
        {
            // Measures text in Arial at the current textSize and returns that size enlarged by 7
            // in width and 5 in height. It also raises a stored width below 7.1 to 10 and a stored
            // height below 6 to 15. Both callers overwrite these fields with the returned size
            // right afterwards.
            var label = new TextBlock()
            {
                Text = text,
                FontFamily = new System.Windows.Media.FontFamily("Arial"),
                FontSize = textSize,
            };
            label.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
            Size groesse = label.DesiredSize;
            // Example: text measured at 30 by 14 returns 37 by 19.
            groesse.Width += 7;
            if (this.width < 7.1)
            {
                this.width = 10;
            }
            groesse.Height += 5;
            if (this.height < 6)
            {
                this.height = 15;
            }
            return groesse;
        }

        /// <summary>
        /// The color changes only when newName matches this instance's name, but the box is redrawn
        /// in every case. draw builds a TextBox even for instances first drawn as labels; with
        /// textAenderbar false that box is read-only and shows labelText.
        /// </summary>
        public void setFarbe(string newName, Color newValue)
        {
            if (name.Equals(newName))
            {
                color = newValue;
            }
            draw();
        }

        /// <summary>
        /// Returns a rectangle of the given size centred on the origin in the z = 0 plane. It holds
        /// four corners and two triangles, with texture coordinates that stretch the hosted visual
        /// over the whole face.
        /// </summary>
        public static MeshGeometry3D CreateRectangle(double height, double width)
        {
            // Corner order is bottom-left, top-left, bottom-right, top-right; the index and
            // texture lists below depend on it.
            Point3DCollection corners = new Point3DCollection();
            Vector3DCollection vectors = new Vector3DCollection();
            Int32Collection indices = new Int32Collection();
            PointCollection textureCoordinates = new PointCollection();

            // create corner points for polygons
            corners.Add(new Point3D(-width / 2, -height / 2, 0));
            corners.Add(new Point3D(-width / 2, height / 2, 0));
            corners.Add(new Point3D(width / 2, -height / 2, 0));
            corners.Add(new Point3D(width / 2, height / 2, 0));

            // create vectors
            vectors.Add(new Vector3D(0, 0, 1));
            vectors.Add(new Vector3D(0, 0, 1));
            vectors.Add(new Vector3D(0, 0, 1));
            vectors.Add(new Vector3D(0, 0, 1));

            // create textureCoordinates
            textureCoordinates.Add(new Point(1, 1));
            // The u values are mirrored relative to x (the left corners get u = 1), which matches
            // the triangle winding below, whose front face points toward -z.
            textureCoordinates.Add(new Point(1, 0));
            textureCoordinates.Add(new Point(0, 1));
            textureCoordinates.Add(new Point(0, 0));
            // order is important! first triangle
            indices.Add(0);
            // Both triangles, 0-1-2 and 3-2-1, wind the same way and together cover the rectangle
            // without overlap.
            indices.Add(1);
            indices.Add(2);

            // order is important! second triangle
            indices.Add(3);
            indices.Add(2);
            indices.Add(1);

            return new MeshGeometry3D
            {
                Positions = corners,
                Normals = vectors,
                TriangleIndices = indices,
                TextureCoordinates = textureCoordinates
            };
        }

        /// <summary>
        /// Euclidean distance between two points, for example 5 for (0,0,0) and (3,4,0).
        /// </summary>
        private static double getLaenge(Point3D pA, Point3D pB)
        {
            Point3D vektor = new Point3D(pB.X - pA.X, pB.Y - pA.Y, pB.Z - pA.Z);
            return Math.Sqrt(Math.Pow(vektor.X, 2) + Math.Pow(vektor.Y, 2) + Math.Pow(vektor.Z, 2));
        }

        /// <summary>
        /// Read once when the type is first used, so it keeps the decimal separator of the culture
        /// active at that time.
        /// </summary>
        private static char cultureSeparator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0];
        /// <summary>
        /// Returns false only when the part after the first decimal separator has more than digit
        /// characters. Group separators are removed first, and input without a separator always
        /// passes. Example in a comma-decimal culture: "12,345" with digit 2 gives "345", which is
        /// too long, while "12,34" passes.
        /// </summary>
        private bool IsValidDecimalInput(string input, int digit)
        {

            var culture = Thread.CurrentThread.CurrentCulture;
            char decimalSeparator = culture.NumberFormat.NumberDecimalSeparator[0];
            char groupSeparator = culture.NumberFormat.NumberGroupSeparator[0];
            string groupSeparatorStr = groupSeparator.ToString();
            // Removing group separators first keeps a character like the comma in "1,234" from
            // being taken as a decimal point in cultures where it groups thousands.
            string checkingInput = input.Replace(groupSeparatorStr, "");
            if (checkingInput.Contains(cultureSeparator))
            {
                // Split uses the current separator, while the test above uses the cached one.
                // Index 1 is the text between the first and any second separator.
                var checkingInputSplitted = checkingInput.Split(decimalSeparator);
                if (checkingInputSplitted[1].Length > digit)
                    return false;
            }
            return true;
        }

        #endregion
    }
}
