/*
 * Handles user interaction for the main window's ribbon, custom title bar, docking panels and
 * numeric text boxes. Most handlers read or write state on sharedMainWindow.mainViewModel and its
 * InputViewModel, or start an action object whose Execute takes a string, a number or null.
 * Several handlers tell controls apart by their Name or Uid instead of by separate event wiring.
 * Key handling for ribbon text boxes records the old bound value on an undo stack before the new
 * value is written to the source. The validation handlers change input values, run the anchor
 * depth calculation and then write a result file for each step.
 */
using System.Windows;
using System.IO;
using SharedLib.Actions;
using System.Diagnostics;
using System.Reflection;
using System;
using SharedLib.SharedViews.CustomMessageBox;
using System.Linq;
using SharedLib.ViewModels;
using Xceed.Wpf.AvalonDock.Layout;
using SharedLib;
using SharedLib.Backend;
using System.Windows.Controls.Ribbon;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using SharedLib.Statics;
using Screen = System.Windows.Forms.Screen;
using Extensions = Xceed.Wpf.AvalonDock.Layout.Extensions;

namespace AnchorDesign
{
    /// <summary>
    /// Interaktionslogik für MainWindow.xaml
    /// </summary>
    public partial class MainWindow 
    {

        /// <summary>
        /// Allgemeine Methode um alle AvalonDock Panele neu zu übersetzen. Aufgerufen wird die Methode im Model von dem Language Setter.
        /// </summary>
        private void avalondockLanguageChanged(object sender, EventArgs e)
        {
            // Visits every LayoutContent below the dock layout root and sets its Title from the
            // application resources, so titles follow whichever resource dictionary is active when
            // the event fires.
            foreach (var s in Extensions.Descendents(_dockingManager.Layout).OfType<LayoutContent>())
            {
                // Only contents whose ContentId starts with "panel" are retitled; any other
                // content keeps its current title.
                if (s.ContentId.StartsWith("panel"))
                {
                    // Any content with a "panel" id must be a LayoutAnchorable, or this cast
                    // throws InvalidCastException.
                    LayoutAnchorable ap = (LayoutAnchorable)s;
                    // Each known id maps to one resource key. A "panel" id missing from this list
                    // keeps its title, and FindResource throws if a listed key is absent from the
                    // resources.
                    switch (ap.ContentId)
                    {
                        case "panelErgebnisse": { ap.Title = Application.Current.FindResource("Ergebnisse").ToString(); break; }
                        case "panelMeldungen": { ap.Title = Application.Current.FindResource("Meldungen").ToString(); break; }
                        case "panelEinwirkungen": { ap.Title = Application.Current.FindResource("Einwirkungen").ToString(); break; }
                        case "panelEigenschaften": { ap.Title = Application.Current.FindResource("Produkteigenschaften").ToString(); break; }
                        case "panelProdukte": { ap.Title = Application.Current.FindResource("Produktauswahl").ToString(); break; }
                        case "panelUntergrund": { ap.Title = Application.Current.FindResource("Befestigungspunkt").ToString(); break; }
                        case "panelEinwirkungenDuebel": { ap.Title = Application.Current.FindResource("Einwirkungen_am_Anker").ToString(); break; }
                    }
                }
            }
        }

        /// <summary>
        /// Normales Klick Event. Öffnet das Assessment Dokument des ausgewählten Ankers.
        /// </summary>
        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            // An empty assessment URI means no document is available, so an information box is
            // shown and nothing is launched.
            if (sharedMainWindow.mainViewModel.SelectedAnchorAssessmentUri == "")
            {
                var message = Application.Current.FindResource("Das_Dokument_steht_derzeit_online_nicht_zur_Verfuegung_Bitte_wenden_Sie_sich_an_unseren_Support.").ToString();
                // The application title doubles as the caption of the message box.
                var caption = sharedMainWindow.mainViewModel.AppTitle;
                MessageBoxResult result = SharedLib.SharedViews.CustomMessageBox.CustomMessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {


                // UseShellExecute = true lets the operating system open the URI with its
                // registered handler instead of trying to run it as an executable; on .NET Core
                // the default for this flag is false.
                Process process = new Process()
                {
                    StartInfo = new ProcessStartInfo(sharedMainWindow.mainViewModel.SelectedAnchorAssessmentUri)
                    {
                        UseShellExecute = true
                    }
                };
                process.Start();
            }
        }

        /// <summary>
        /// Normales Klick Event. Öffnet einen Hyperlink.
        /// </summary>
        private void MyHyperlink_Click(object sender, RoutedEventArgs e)
        {
            // The sender's Name decides which link is built. Any hyperlink not named myEmail or
            // myInternet leaves link empty, so nothing is started.
            Hyperlink hyperlink = sender as Hyperlink;
            string link = "";
            if (hyperlink.Name is "myEmail")
            {
                // The resource holds only the address, so the mailto: scheme is prefixed here.
                link = "mailto:" +
                    Application.Current.FindResource("FirmaEmail").ToString();
            }
            if (hyperlink.Name is "myInternet")
            {
                link = "https://" +
                    Application.Current.FindResource("LinkFirmaInternet").ToString();
            }
            // An empty link means the sender was not a recognised hyperlink, and no process is
            // started.
            if (link != "")
            {
                Process process = new Process()
                {
                    StartInfo = new ProcessStartInfo(link)
                    {
                        UseShellExecute = true
                    }
                };
                process.Start();
            }
        }

        /// <summary>
        /// MouseEnter für ein Hyperlink in der Titelleiste. Es wird hier die Unterstreichung, und der Cursor geändert.
        /// </summary>
        private void Hyperlink_MouseEnter(object sender, MouseEventArgs e)
        {
            // The underline is set on the named field, not on the sender, so only the three known
            // hyperlinks change appearance. The hand cursor, however, is set for any sender.
            Hyperlink hyperlink = sender as Hyperlink;
            if (hyperlink.Name is "myEmail")
            { myEmail.TextDecorations = TextDecorations.Underline; }
            if (hyperlink.Name is "myInternet")
            { myInternet.TextDecorations = TextDecorations.Underline; }
            if (hyperlink.Name is "myHyperlink")
            { myHyperlink.TextDecorations = TextDecorations.Underline; }
            // Mouse.OverrideCursor applies to the whole application until it is set back to null.
            // MyHyperlink_MouseLeave does that, so the two handlers must stay paired on the same
            // hyperlinks.
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Hand;
        }

        /// <summary>
        /// MouseLeave für ein Hyperlink in der Titelleiste. Es wird hier die Unterstreichung, und der Cursor zurückgesetzt.
        /// </summary>
        private void MyHyperlink_MouseLeave(object sender, MouseEventArgs e)
        {
            // Mirrors Hyperlink_MouseEnter: removes the underline from the named hyperlink.
            Hyperlink hyperlink = sender as Hyperlink;
            if (hyperlink.Name is "myEmail")
            { myEmail.TextDecorations = null; }
            if (hyperlink.Name is "myInternet")
            { myInternet.TextDecorations = null; }
            if (hyperlink.Name is "myHyperlink")
            { myHyperlink.TextDecorations = null; }
            // Setting null ends the application-wide cursor override so each element's own cursor
            // applies again.
            Mouse.OverrideCursor = null;
        }


        /// <summary>
        /// MouseEnter, Methode reagiert auf das Mouseüber der Minimize, Maximize und dem Close Buttons in der Titelleiste (Caption).
        /// </summary>
        private void Image_MouseEnter(object sender, MouseEventArgs e)
        {
            // Each title bar button is recognised under two names, with and without the suffix
            // "1", and both are treated alike. Hover sets the plain image variants, and
            // Image_MouseLeave restores the "_weiss" variants.
            Image s = sender as Image;
            if (s.Name == "close_image" || s.Name == "close_image1")
            {
                sharedMainWindow.mainViewModel.ImgClose = "Images/close.png";
            }
            if (s.Name == "windowMin_image" || s.Name == "windowMin_image1")
            {
                sharedMainWindow.mainViewModel.ImgMinWindow = "Images/window_min.png";
            }
            if (s.Name == "windowMax_image" || s.Name == "windowMax_image1")
            {
                // This value remains only when the image is not templated by a RibbonWindow;
                // otherwise it is replaced just below according to the window state.
                sharedMainWindow.mainViewModel.ImgMaxWindow = "Images/window_max.png";
                RibbonWindow window = s.TemplatedParent as RibbonWindow;
                if (window != null)
                {
                    // Maximized shows window_max.png and any other state shows window_klein.png,
                    // the same mapping that Image_MouseLeave uses for the "_weiss" images.
                    if (window.WindowState == WindowState.Maximized) { sharedMainWindow.mainViewModel.ImgMaxWindow = "Images/window_max.png"; }
                    else { sharedMainWindow.mainViewModel.ImgMaxWindow = "Images/window_klein.png"; }
                }
            }
        }

        /// <summary>
        /// MouseLeave, Methode reagiert wenn die Mouse wieder in der Maske ist. Die Images für Minimize, Maximize und Close in der Titelleiste verändern sich.
        /// </summary>
        private void Image_MouseLeave(object sender, MouseEventArgs e)
        {
            // Restores the "_weiss" image variants that Image_MouseEnter replaced, using the same
            // two names per button.
            Image s = sender as Image;
            if (s.Name == "close_image" || s.Name == "close_image1")
            {
                sharedMainWindow.mainViewModel.ImgClose = "Images/close_weiss.png";
            }
            if (s.Name == "windowMin_image" || s.Name == "windowMin_image1")
            {
                sharedMainWindow.mainViewModel.ImgMinWindow = "Images/window_min_weiss.png";
            }
            if (s.Name == "windowMax_image" || s.Name == "windowMax_image1")
            {
                // Unlike the hover handler, no default is set first, so ImgMaxWindow stays
                // unchanged when the image has no RibbonWindow as templated parent.
                RibbonWindow window = s.TemplatedParent as RibbonWindow;
                if (window != null)
                {
                    if (window.WindowState == WindowState.Maximized) { sharedMainWindow.mainViewModel.ImgMaxWindow = "Images/window_max_weiss.png"; }
                    else { sharedMainWindow.mainViewModel.ImgMaxWindow = "Images/window_klein_weiss.png"; }
                }
            }
        }

        /// <summary>
        /// Über die Titelleiste die Mainwindow größe verändern. Diese Methode enthält alle Mouse Inputs auf der Titelleiste.
        /// </summary>
        private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A left double click toggles between Maximized and Normal. A single left press starts
            // a drag instead.
            if (e.ClickCount == 2 && e.ChangedButton == MouseButton.Left)
            {
                //Change window state on double click                
                this.WindowState = (this.WindowState == WindowState.Maximized ? WindowState.Normal : WindowState.Maximized);
            }

            else if (e.ChangedButton == MouseButton.Left)
            {
                // Dragging a maximized window first restores it and places it under the pointer at
                // the same relative spot. Example: pointer at X = 960 in a 1920 wide window gives
                // a ratio of 0.5; with a restored width of 1200 the new Left is the screen X minus
                // 600.
                if (this.WindowState == WindowState.Maximized)
                {                    
                    //Working out position of Titlebar ratio inside the unmaximised window to make sure the 
                    //unmaximized Window is congruent with the move button                   
                    //ie Conventional dragging movement when window is unmaximzied                   
                    System.Drawing.Point transformedPoint = System.Windows.Forms.Control.MousePosition;

                    Screen currentScreen = Screen.FromPoint(transformedPoint);

                    // The position relative to the window is read while it is still maximized,
                    // because it is needed to keep the pointer's offset from the window's top and
                    // left edges.
                    var mousePosWin = e.GetPosition(this);

                    // The ratio must be taken before the state change, since ActualWidth still
                    // reflects the maximized width at this point.
                    double percentageOfMWInWin = mousePosWin.X / this.ActualWidth; //our pointer postion on mainwindow converted to 0,1

                    // The window is switched back to Normal first so that the size and position
                    // set next apply to the visible normal window.
                    this.WindowState = WindowState.Normal;
                   //only modify window width when needed
                    this.Width = Math.Min(this.Width, currentScreen.WorkingArea.Width);
                    // Width and height are only reduced, never enlarged: a stored width of 2500 on
                    // a monitor with a 1920 wide working area becomes 1920, and a width of 1200
                    // stays 1200.
                    this.Height = Math.Min(this.Height, currentScreen.WorkingArea.Height);

                    //changing mainwindow top left to the mouse position minus the ratio proportional minus the titlemovepos to account for title position and X variance 
                    this.Left = transformedPoint.X - percentageOfMWInWin * this.Width;
                    // Subtracting the pointer's Y inside the window keeps the same vertical grab
                    // point on the title bar after the window is restored.
                    this.Top = transformedPoint.Y - mousePosWin.Y;

                    // DragMove runs a move loop until the mouse button is released. It throws
                    // InvalidOperationException if the left button is not pressed, which this
                    // handler guarantees by running only on a left-button press.
                    this.DragMove();
                }

                else
                {
                    // A window that is not maximized is moved as is, with no resizing or
                    // repositioning.
                    this.DragMove();  //normal dragging
                }
            }
        }

        /// <summary>
        /// Bei Klick auf das Close Image in der Titelleiste soll der Close Event ausgeführt werden.
        /// </summary>
        private void WindowMax_image_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Only images named close_image or close_image1 close the window; any other image that
            // raises this event is ignored.
            Image s = sender as Image;
            if (s.Name == "close_image" || s.Name == "close_image1") { this.Close(); }            
        }

        /// <summary>
        /// Minimize das aktuelle Fenster nach einem Klick auf das Image in der Titelleiste.
        /// </summary>
        private void WindowMin_image_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The window that gets minimized is the RibbonWindow templating the image. The image
            // must sit in such a template, otherwise window is null and the assignment throws.
            if (sender is Image)
            {
                Image image = sender as Image;
                RibbonWindow window = image.TemplatedParent as RibbonWindow;
                window.WindowState = WindowState.Minimized;
            }
        }



        /// <summary>
        /// Prüft den eingegebenen Decimal Wert auf höchstens eine Nachkommastelle.
        /// </summary>
        private void DecimalTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // The candidate text is the current text with the typed characters inserted at the
            // caret. Any selection stays in place for this check.
            TextBox textBox = sender as TextBox;
            string currentText = textBox.Text;
            string modifiedText = currentText.Insert(textBox.SelectionStart, e.Text);
            if (!IsValidDecimalInput(modifiedText, 1))
            {
                // Marking the event handled discards the typed characters. Example with one digit
                // allowed and comma as separator: typing "4" after "12,3" gives "12,34", whose
                // fraction "34" is too long, so the input is rejected.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Prüft den eingegebenen Decimal Wert auf höchstens zwei Nachkommastellen.
        /// </summary>
        private void DecimalTextBox2_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Same check as DecimalTextBox_PreviewTextInput, but allowing two fraction digits:
            // "12,34" passes, "12,345" is rejected.
            TextBox textBox = sender as TextBox;
            string currentText = textBox.Text;
            string modifiedText = currentText.Insert(textBox.SelectionStart, e.Text);
            if (!IsValidDecimalInput(modifiedText, 2))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Methode um ein Decimal Input zu prüfen.
        /// </summary>
        private bool IsValidDecimalInput(string input, int digits)
        {
            // Uses the first character of the current thread culture's decimal separator, for
            // example ',' under de-DE and '.' under en-US. Input without that character always
            // passes, and letters are not checked here.
            char c = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0];

            if (input.Contains(c))
            {
                string[] parts = input.Split(c);
                // More than one separator is rejected: "1,2,3" splits into three parts. Otherwise
                // parts[1] is the fraction, and its length is compared with digits.
                if (parts.Length > 2) return false;
                if (parts[1].Length > digits) return false;
            }
            return true;
        }



        /// <summary>
        /// Eingabe Regex für einen Decimalwert. Nur die Eingabe von Zahlen und einem Komma sind zulässig.
        /// </summary>        
        private void Regex_PreviewTextInput(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Although named like a text input handler, it receives KeyEventArgs, so it filters by
            // key and decides by setting Handled. Only RibbonTextBox senders are processed.
            var key = e.Key;
            var dec = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0];
            if (sender is RibbonTextBox)
            {
                RibbonTextBox rt = (RibbonTextBox)sender;
                // On Enter or Tab the old value of the bound property is recorded for undo before
                // the new text is written to the source.
                if (e.Key == System.Windows.Input.Key.Return || e.Key == System.Windows.Input.Key.Tab)
                {
                    // The text box must have a binding on TextProperty; without one exp is null
                    // and the next line throws.
                    var exp = rt.GetBindingExpression(TextBox.TextProperty);
                    // The resolved source's string form is checked for "InputViewModel", so only
                    // text boxes bound to that view model add undo entries.
                    string ResolvedSource = exp.ResolvedSource.ToString() ?? "";
                    string ResolvedSourcePropertyName = exp.ResolvedSourcePropertyName;
                    if (ResolvedSource.Contains("InputViewModel"))
                    {
                        BindingFlags pro =
                        BindingFlags.Instance | //nicht statisch
                        BindingFlags.Static |   //statisch
                        BindingFlags.Public |   //öffentlich
                        BindingFlags.NonPublic; //privat
                        Type t = typeof(InputViewModel);
                        var t1 = typeof(MainViewModel);
                        // The property is found by the bound property name, public or not, static
                        // or instance. Reading it here yields the old value, because UpdateSource
                        // runs only after this block.
                        PropertyInfo p = t.GetProperty(ResolvedSourcePropertyName, pro);
                        var my = p.GetValue(sharedMainWindow.mainViewModel.InputViewModel);
                        // Entries above the pointer are redo entries and are discarded before the
                        // push. Example: Count 5 and pointer 2 remove indices 4 and 3; after Add,
                        // Count is 4 and the pointer is 3.
                        if (sharedMainWindow.mainViewModel.UIControlsViewModel.backStack.Count > sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer + 1)
                        {
                            for (int i = sharedMainWindow.mainViewModel.UIControlsViewModel.backStack.Count - 1; i > sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer; i--)
                            {
                                sharedMainWindow.mainViewModel.UIControlsViewModel.backStack.RemoveAt(i);
                            }
                        }
                        // Each entry records the view model name, the property name and the value
                        // before the edit.
                        sharedMainWindow.mainViewModel.UIControlsViewModel.backStack.Add(new ZurueckVor("InputViewModel", ResolvedSourcePropertyName, my));
                        // The pointer always ends on the newest entry, so Back is enabled and,
                        // with the pointer equal to the last index, Forward is disabled.
                        sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer = sharedMainWindow.mainViewModel.UIControlsViewModel.backStack.Count - 1;
                        sharedMainWindow.mainViewModel.ZurueckButtonEnabled = true;
                        if (sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer < 0) { sharedMainWindow.mainViewModel.ZurueckButtonEnabled = false; }
                        if (sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer == sharedMainWindow.mainViewModel.UIControlsViewModel.backStack.Count - 1) { sharedMainWindow.mainViewModel.VorButtonEnabled = false; }
                        if (sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer < sharedMainWindow.mainViewModel.UIControlsViewModel.backStack.Count - 1) { sharedMainWindow.mainViewModel.VorButtonEnabled = true; }
                    }
                    // The binding updates on LostFocus, but the RibbonTextBox runs its command on Enter before that: write the typed value first.
                    exp.UpdateSource();
                }

                // Enter and Tab are passed on by default, so the text box's own Enter handling and
                // focus movement still happen.
                if (e.Key == System.Windows.Input.Key.Return || e.Key == System.Windows.Input.Key.Tab)
                {
                    e.Handled = false;
                    if (rt.Name == "tb_scale")
                    {
                        // An empty or non-numeric scale swallows the key, so Enter or Tab has no
                        // further effect on that box. Parsing uses the current culture, so "1,5"
                        // reads as 1.5 under de-DE.
                        if (rt.Text != "" && double.TryParse(rt.Text, out double tb_scale))
                        {
                            // A non-positive scale falls back to the computed scale. Text that
                            // does not parse as a number is treated like empty text.
                            if (tb_scale > 0) { sharedMainWindow.mainViewModel.UserSkalierung = tb_scale; }
                            else sharedMainWindow.mainViewModel.UserSkalierung = sharedMainWindow.mainViewModel.Skalierung;
                        }
                        else e.Handled = true;
                    }
                }
                else if (e.Key == System.Windows.Input.Key.Escape)
                {
                    ((TextBox)sender).Text = sharedMainWindow.mainViewModel.TbOldValue;
                    ((TextBox)sender).SelectAll();
                    // Escape puts back the value saved in TbOldValue, selects it all and consumes
                    // the key.
                    e.Handled = true;
                }
                else if (e.Key == System.Windows.Input.Key.OemPeriod || e.Key == System.Windows.Input.Key.OemComma || e.Key == System.Windows.Input.Key.Decimal)
                {
                    // All three separator keys are handled the same way, and the culture separator
                    // is inserted whichever one was pressed. An existing selection clears the
                    // whole text, not only the selected part.
                    if (((TextBox)sender).SelectedText != "")
                    {
                        ((TextBox)sender).Text = "";
                    }
                    var pos = ((TextBox)sender).SelectionStart;
                    // Only one separator is allowed; further separator keys are swallowed.
                    if (((TextBox)sender).Text.Contains(dec))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        // The key is consumed and the separator is inserted by code, so the raw
                        // '.' or ',' never reaches the box. Example: "12" with the caret at 2
                        // under de-DE becomes "12," with the caret at 3.
                        e.Handled = true;
                        ((TextBox)sender).Text = ((TextBox)sender).Text.Insert(pos, dec + "");
                        ((TextBox)sender).SelectionStart = pos + 1;
                    }
                }
                else if (key == System.Windows.Input.Key.OemMinus || key == Key.Subtract)
                {
                    // Minus keys likewise clear the whole text when something is selected.
                    if (((TextBox)sender).SelectedText != "")
                        {
                        ((TextBox)sender).Text = "";
                    }
                    var pos = ((TextBox)sender).SelectionStart;
                    // A Uid of "positiveNumber" forbids minus in that box. Elsewhere one minus is
                    // allowed, at any caret position.
                    if (rt.Uid == "positiveNumber") { e.Handled = true; }
                    else
                    {
                        if (((TextBox)sender).Text.Contains("-")) { e.Handled = true; }
                        else e.Handled = false;
                    }
                }
                else if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift) { e.Handled = true; }
                else if ((key >= Key.D0 && key <= Key.D9) || (key >= Key.NumPad0 && key <= Key.NumPad9)
                                           || key == Key.Back || key == Key.Delete || key == Key.Left || key == Key.Right || key == Key.Home || key == Key.End)
                {
                    // Digits from both the main row and the number pad, plus Backspace, Delete,
                    // Left, Right, Home and End, pass through; every other key is swallowed.
                    e.Handled = false;
                }
                else e.Handled = true;

            }
        }

        /// <summary>
        /// PreviewMouseLeftButtonup. Im Ribbon Menü die Images für die Titelleiste ändern.
        /// </summary>
        private void WindowMax_image_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Sets the maximize button image from the state at mouse-up: window_klein_weiss when
            // maximized, window_max_weiss otherwise. The image must be templated by a
            // RibbonWindow, or window is null and the access throws.
            if (sender is Image)
            {
                Image image = sender as Image;
                RibbonWindow window = image.TemplatedParent as RibbonWindow;
                if (window.WindowState == WindowState.Maximized) { sharedMainWindow.mainViewModel.ImgMaxWindow = "Images/window_klein_weiss.png"; }
                else { sharedMainWindow.mainViewModel.ImgMaxWindow = "Images/window_max_weiss.png"; }
            }
        }

        public void Unsichtbarer_Button_Click(object sender, RoutedEventArgs e)
        {
            // Only writes a line to the console; no other state changes.
            Console.WriteLine("UnsichtbarerButton");
        }

        /// <summary>
        /// Mouse Down event für den Drucken Button.
        /// </summary>
        private void Datei_drucken_Click(object sender, RoutedEventArgs e)
        {
            // Opens the print editor by passing the name "Druckeditor" to EditorShowAction.
            new EditorShowAction().Execute("Druckeditor");
        }

        /// <summary>
        /// Setzt das AvalonDock Layout zurück.
        /// </summary>
        private void Avalon_reset(object sender, RoutedEventArgs e)
        {
            // Delegates the layout reset entirely to Avalondock_reset_xml.
            Avalondock_reset_xml();            
        }

        /// <summary>
        /// Speichern des aktuellen Layouts.
        /// </summary>
        private void Layout_speichern(object sender, RoutedEventArgs e)
        {
            // LayoutAction with "Speichern" stores the current dock layout.
            new LayoutAction().Execute("Speichern");
        }

        /// <summary>
        /// Ändern der Beschriftung des RibbonButtons wenn die Checkbox AutoCalc beim berechnen der Ankertiefe in AnchorDesign aktiv ist.
        /// </summary>
        private void AutoCalc_Click(object sender, RoutedEventArgs e)
        {
            // The label is set from the same resource in both branches. The anchor depth
            // recalculation below runs on every click, whether the button was switched on or off.
            RibbonToggleButton btn = sender as RibbonToggleButton;
            if (btn.IsChecked == true)
            {
                sharedMainWindow.mainViewModel.AutoCalcLabel = Application.Current.FindResource("Automatische_Berechnung").ToString(); ;
            }
            else sharedMainWindow.mainViewModel.AutoCalcLabel = Application.Current.FindResource("Automatische_Berechnung").ToString();
            new VerankerungstiefeAction().Execute(null);
        }



        /// <summary>
        /// Führt eine Validierungsserie über den ausgewählten Parameter aus und speichert jedes Ergebnis in einer eigenen Datei.
        /// </summary>
        private void validSerie(object sender, RoutedEventArgs e)
        {
            // dn is taken before ".xlsx" is appended and without directory or extension. Example:
            // ValidationDateiName "test" gives dn "test", the name becomes "test.xlsx", and the
            // series files are named from "test-" plus a suffix.
            InputViewModel ivm = sharedMainWindow.mainViewModel.InputViewModel;
            string dn = Path.GetFileNameWithoutExtension(sharedMainWindow.mainViewModel.ValidationDateiName);
            string caption = "Fehler";
            string message = "Dateiname angeben";
            // An empty file name stops the series with an error before any input is changed.
            if (sharedMainWindow.mainViewModel.ValidationDateiName != "")
            {
                if (!sharedMainWindow.mainViewModel.ValidationDateiName.EndsWith(".xlsx")) { sharedMainWindow.mainViewModel.ValidationDateiName = sharedMainWindow.mainViewModel.ValidationDateiName + ".xlsx"; }
            }
            else
            {
                caption = "Fehler";
                message = "Dateiname angeben";
                MessageBoxResult result0 = SharedLib.SharedViews.CustomMessageBox.CustomMessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // A start above the end only shows the error; the else-if chain then skips both series
            // branches.
            if (sharedMainWindow.mainViewModel.ValidSerieEnd < sharedMainWindow.mainViewModel.ValidSerieStart)
            {
                caption = "Fehler";
                message = "Der Startwert muss kleiner als der Endwert sein!";
                MessageBoxResult result1 = SharedLib.SharedViews.CustomMessageBox.CustomMessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else if (sharedMainWindow.mainViewModel.ValidSerieSchrittweite <= 0 && sharedMainWindow.mainViewModel.SelectedValidParameter.Id != 30)
            {
                caption = "Fehler";
                message = "Die Schrittweite darf nicht null sein!";
                MessageBoxResult result2 = SharedLib.SharedViews.CustomMessageBox.CustomMessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Hand);
            }            
            else if (sharedMainWindow.mainViewModel.SelectedValidParameter.Id == 30)
            {
                // Parameter 30 runs four passes. Each pass writes a file first, so "-1" holds the
                // input as found, and then turns edges, edge distances, loads and eccentricities a
                // quarter turn for the next pass.
                for (int bi = 1; bi <= 4; bi++)
                {
                    new SharedLib.Actions.ValidationAction().Execute($"{dn}-{bi.ToString()}");
                    // Edge flags and distances rotate as left to top, bottom to left, right to
                    // bottom, top to right; the saved left values fill the top.
                    bool randLinks = ivm.RandLinksChecked;
                    double randC1Minus = ivm.RandCxMinusText;
                    ivm.RandLinksChecked = ivm.RandUntenChecked;
                    ivm.RandCxMinusText = ivm.RandCyMinusText;
                    ivm.RandUntenChecked = ivm.RandRechtsChecked;
                    ivm.RandCyMinusText = ivm.RandCxPlusText;
                    ivm.RandRechtsChecked = ivm.RandObenChecked;
                    ivm.RandCxPlusText = ivm.RandCyPlusText;
                    ivm.RandObenChecked = randLinks;
                    ivm.RandCyPlusText = randC1Minus;
                    // The arrangement and the plate edge distances are saved before the group and
                    // plate-shape actions run, so they can be written back afterwards.
                    int selAnkeranordnung = ivm.SelectedAnkeranordnung;
                    double rlyN = ivm.Rand_lyNegText;
                    double rlxN = ivm.Rand_lxNegText;
                    new SharedLib.Actions.AnkerGruppenAction().Execute(1);
                    new SharedLib.Actions.AnkerplattenformAction().Execute(1);
                    ivm.SelectedAnkeranordnung = selAnkeranordnung; //Wird nach dem ändern des Plattenformats sel zurückgesetzt. Muss immer rechteckig.
                    ivm.Rand_lxNegText = rlyN;
                    ivm.Rand_lyPosText = rlxN;
                    // Anchor positions are recalculated for both axes after the plate shape has
                    // changed.
                    new SharedLib.Actions.AnkerPosAction().Execute("x");
                    new SharedLib.Actions.AnkerPosAction().Execute("y");
                    double vxd = ivm.SelectedEinwirkungen.Vxd;
                    double vyd = ivm.SelectedEinwirkungen.Vyd;
                    double mxd = ivm.SelectedEinwirkungen.Mxd;
                    double myd = ivm.SelectedEinwirkungen.Myd;
                    // Loads turn so that (Vxd, Vyd) becomes (Vyd, -Vxd), and the moments likewise.
                    // Example: Vxd = 10, Vyd = 0 becomes Vxd = 0, Vyd = -10. Four turns bring the
                    // values back to where they started.
                    ivm.SelectedEinwirkungen.Vxd = vyd;
                    ivm.SelectedEinwirkungen.Vyd = -1*vxd;
                    ivm.SelectedEinwirkungen.Mxd = myd;
                    ivm.SelectedEinwirkungen.Myd = -1*mxd;
                    var exx = ivm.ExzentricXText;
                    ivm.ExzentricXText = ivm.ExzentricYText;
                    ivm.ExzentricYText = -1*exx;                    
                    // The calculation runs after the rotation so the next pass writes the results
                    // for the rotated input.
                    new SharedLib.Actions.VerankerungstiefeAction().Execute(null);                    
                }
            }
            else
            {                
                // i grows by repeated addition, so with a fractional step later values carry
                // binary rounding, which also shows in the file names built from i.ToString().
                for (double i = sharedMainWindow.mainViewModel.ValidSerieStart; i <= sharedMainWindow.mainViewModel.ValidSerieEnd; i += sharedMainWindow.mainViewModel.ValidSerieSchrittweite)
                {
                    message = "";
                    bool b1 = false;
                    // The parameter Id selects which input property receives i. Ids outside 0 to
                    // 29 set nothing, but a calculation still runs and a file is still written for
                    // each step.
                    switch (sharedMainWindow.mainViewModel.SelectedValidParameter.Id)
                    {
                        // Concrete strength first selects the tenth entry of
                        // BetonfestigkeitDatalist and then sets fck to i.
                        case 0: { ivm.SelectedBetonfestigkeit = AppStatics.BetonfestigkeitDatalist.ElementAt(9); ivm.FckTextboxText = i; break; }
                        case 1: { ivm.HefOptimiertChecked = false; ivm.HefUserChecked = true; ivm.HefText = i; break; }
                        case 2: { ivm.RandLinksChecked = true; ivm.RandCxMinusText = i; break; }
                        case 3: { ivm.RandRechtsChecked = true; ivm.RandCxPlusText = i; break; }
                        case 4: { ivm.RandObenChecked = true; ivm.RandCyPlusText = i; break; }
                        case 5: { ivm.RandUntenChecked = true; ivm.RandCyMinusText = i; break; }
                        case 6: { ivm.DickehText = i; break; }
                        case 7: { ivm.DimxText = i; break; }
                        case 8: { ivm.DimyText = i; break; }
                        case 9: { ivm.DimtText = i; break; }
                        // Spacing parameters need enough entries: index 1 needs at least two,
                        // index 2 at least three. Otherwise b1 stops the series.
                        case 10: { if (ivm.Achsabstaende_sx.Count < 2) { message = "Es gibt keinen Achsabstand"; b1 = true; } else { ivm.Achsabstaende_sx[1] = i; } break; }
                        case 11: { if (ivm.Achsabstaende_sx.Count < 3) { message = "Es gibt keinen zweiten Achsabstand"; b1 = true; } else { ivm.Achsabstaende_sx[2] = i; } break; }
                        case 12: { if (ivm.Achsabstaende_sy.Count < 2) { message = "Es gibt keinen Achsabstand"; b1 = true; } else { ivm.Achsabstaende_sy[1] = i; } break; }
                        case 13: { if (ivm.Achsabstaende_sy.Count < 3) { message = "Es gibt keinen zweiten Achsabstand"; b1 = true; } else { ivm.Achsabstaende_sy[2] = i; } break; }
                        case 14: { ivm.Rand_lxNegText = i; break; }
                        case 15: { ivm.Rand_lxPosText = i; break; }
                        case 16: { ivm.Rand_lyPosText = i; break; }
                        case 17: { ivm.Rand_lyNegText = i; break; }
                        case 18: { ivm.ExzentricXText = i; break; }
                        case 19: { ivm.ExzentricYText = i; break; }
                        // A stand-off mounting entry with ID 0 has no distance, so the series
                        // stops.
                        case 20: { if (ivm.AbstandsmontageSelectedItem.ID == 0) { message = "Es gibt keine Abstandsmontage"; b1 = true; } else { ivm.AbstandEText = i; } break; }
                        case 21: { ivm.SelectedEinwirkungen.Nzd = i; break; }
                        case 22: { ivm.SelectedEinwirkungen.Vxd = i; break; }
                        case 23: { ivm.SelectedEinwirkungen.Vyd = i; break; }
                        case 24: { ivm.SelectedEinwirkungen.Mzd = i; break; }
                        case 25: { ivm.SelectedEinwirkungen.Mxd = i; break; }
                        case 26: { ivm.SelectedEinwirkungen.Myd = i; break; }
                        case 27: { ivm.SelectedEinwirkungen.AlphaSus = i; break; }
                        case 28: { ivm.LangzeitText = i; break; }
                        case 29: { ivm.KurzzeitText = i; break; }
                    }
                    // The checked conditions do not depend on i, so a failure shows up on the
                    // first pass, before any file of this series is written.
                    if (b1)
                    {
                        caption = "Fehler";
                        MessageBoxResult result0 = SharedLib.SharedViews.CustomMessageBox.CustomMessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Hand);
                        return;
                    }
                    // The calculation must run before the file is written so that the file holds
                    // results for the current i. The name uses the current culture, so 2.5 under
                    // de-DE gives "test-2,5".
                    new SharedLib.Actions.VerankerungstiefeAction().Execute(null);
                    new SharedLib.Actions.ValidationAction().Execute($"{dn}-{i.ToString()}");
                }
            }            
        }

        /// <summary>
        /// Berechnet die aktuelle Eingabe und speichert das Ergebnis in der angegebenen Validierungsdatei.
        /// </summary>
        private void validEinzeldatei(object sender, RoutedEventArgs e)
        {
            // Same file name rule as validSerie, but the full name with ".xlsx" is passed on
            // instead of a base name with a suffix.
            if (sharedMainWindow.mainViewModel.ValidationDateiName != "")
            {
                if (!sharedMainWindow.mainViewModel.ValidationDateiName.EndsWith(".xlsx")) { sharedMainWindow.mainViewModel.ValidationDateiName = sharedMainWindow.mainViewModel.ValidationDateiName + ".xlsx"; }
            }
            else
            {
                string caption = "Fehler";
                string message = "Dateiname angeben";
                MessageBoxResult result0 = SharedLib.SharedViews.CustomMessageBox.CustomMessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // The current input is calculated first so the file holds up-to-date results.
            new SharedLib.Actions.VerankerungstiefeAction().Execute(null);
            new SharedLib.Actions.ValidationAction().Execute(sharedMainWindow.mainViewModel.ValidationDateiName);
        }

        /// <summary>
        /// Der ausgewählte Pfad wird im mainViewModel gespeichert. Wird kein Pfad ausgewählt, so wird der bestehende Pfad weiter genutzt.
        /// </summary>
        private void getDateipfad(object sender, RoutedEventArgs e)
        {
            // The picker starts in the current validation folder. ShowDialog returning null or
            // false keeps the existing path.
            FolderPicker dialog = new FolderPicker();
            dialog.InputPath = sharedMainWindow.mainViewModel.ValidationDateiPfad;
            if (dialog.ShowDialog(null, false).GetValueOrDefault())
            {
                sharedMainWindow.mainViewModel.ValidationDateiPfad = dialog.ResultPath;
            }
        }



        /// <summary>
        /// Ermittelt die neue Skalierung für die Oberfläche.
        /// </summary>
        public void RibbonWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The first assignments are replaced below; the panel size is the render size minus
            // fixed margins for the window frame and ribbon.
            sharedMainWindow.mainViewModel.PanelWidth = this.RenderSize.Width;
            sharedMainWindow.mainViewModel.PanelHeight = this.RenderSize.Height;
            double wh = Application.Current.MainWindow.Height;
            double ww = Application.Current.MainWindow.Width;
            double wah = Application.Current.MainWindow.ActualHeight;
            double waw = Application.Current.MainWindow.ActualWidth;
            // Erkennung FullScreen
            if (this.WindowState == WindowState.Maximized)
            {
                // Maximized windows subtract 35 from the width and normal windows 31. Example: a
                // normal window 1280 wide gives a PanelWidth of 1249.
                sharedMainWindow.mainViewModel.PanelWidth = this.RenderSize.Width - 35;
            }
            else
            {
                sharedMainWindow.mainViewModel.PanelWidth = this.RenderSize.Width - 31;
            }
            // A minimized ribbon takes less height: 135 is subtracted instead of 221. Example: 800
            // high with the ribbon shown gives a PanelHeight of 579.
            if (sharedMainWindow.mainViewModel.MenubandMinimiert)
            {
                sharedMainWindow.mainViewModel.PanelHeight = this.RenderSize.Height - 135;
            }
            else
            {
                sharedMainWindow.mainViewModel.PanelHeight = this.RenderSize.Height - 221;
            }
            // CalculateScale runs last, after both panel sizes have been set.
            CalculateScale();


        }
    }
}
