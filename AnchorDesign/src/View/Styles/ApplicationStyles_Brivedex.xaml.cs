/*
 * Event handlers for a WPF resource dictionary that filter and normalize numeric text box input,
 * move focus on Enter and Tab, and keep ribbon fields and list selection in step with the shared
 * main view model. When a text box gains focus, SelectAllText or SelectAllNumber saves its text
 * into the view model's single TbOldValue slot, and the Escape branch of TextBox_PreviewKeyDown
 * later writes that value back. getZahl and the separator-key branch both use cultureSeparator, so
 * typed and cleaned-up numbers share one decimal character. The lost-focus handlers put default
 * text back into fields left empty.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using System.Windows.Input;
using SharedLib;
using SharedLib.Actions;
using SharedLib.Backend;

namespace AnchorDesign.View.Styles
{
    public partial class ApplicationStyles_Brivedex : ResourceDictionary
    {
        /// <summary>
        /// Read once, when the type is first used, from the culture of the thread doing that; a
        /// later culture change on the thread does not update it.
        /// </summary>
        private static char cultureSeparator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0];
        private void SelectAllText(object sender, RoutedEventArgs e)
        {
            if (sender is TextBox TB)
            {
                sharedMainWindow.mainViewModel.TbOldValue = TB.Text;
                TB.SelectAll();
            }
        }

        /// <summary>
        /// Cleans the text first and then saves it, so Escape restores the cleaned number and not
        /// the raw text.
        /// </summary>
        private void SelectAllNumber(object sender, RoutedEventArgs e)
        {
            if (sender is TextBox TB)
            {
                TB.Text = getZahl(TB.Text);
                sharedMainWindow.mainViewModel.TbOldValue = TB.Text;
                TB.SelectAll();
            }
        }

        /// <summary>
        /// Returns text that parses under the current culture in its double form; anything else is
        /// reduced to a leading minus, digits and separators.
        /// </summary>
        private string getZahl(string text)
        {
            // Null and empty input both give an empty string, which TextBox_PreviewKeyDown turns
            // into "0" on Enter or Tab.
            if (text == null || text.Equals("")) return "";

            // If the whole text parses under the current culture, it is returned as the default
            // ToString of the parsed double. For example "1,5" under a comma culture comes back as
            // "1,5", and "1e3" comes back as "1000". Thousands separators are not accepted, so
            // "1.5" under a comma culture goes to the filter below instead of parsing as 15.
            if (double.TryParse(text, System.Globalization.NumberStyles.Float, 
                System.Globalization.CultureInfo.CurrentCulture, out var zahl)) return zahl.ToString()??"";

            // Fallback filter. Under a comma culture, "-1a2.5" keeps "-", "1", "2", turns "." into
            // ",", and returns "-12,5".
            string txt = "";
            var chars = text.ToCharArray();
            int i = 0;
            // Only a minus at position 0 survives. A minus anywhere else falls to the loop below,
            // which drops it.
            if (text.StartsWith("-"))
            {
                txt = "-";
                i = 1;
            }               

            for (int index = i; index < chars.Length; index++)
            {
                char c = chars[index];
                // && binds tighter than ||, so a character passes if it is a digit, a comma or a
                // period.
                if (c >= '0' && c <= '9' || c == ',' || c == '.')
                {
                    if (c == '.' || c == ',')
                    {
                        // Each comma or period becomes the culture separator, so "1.2.3" gives
                        // "1,2,3" under a comma culture.
                        txt += cultureSeparator.ToString();
                    }
                    else
                    {
                        txt += c.ToString();
                    }
                }
            }

            return txt;
        }
        /// <summary>
        /// A press on an unfocused box is marked handled and the box is focused instead, so this
        /// click does not place the caret.
        /// </summary>
        private void SelectivelyIgnoreMouseButton(object sender,  MouseButtonEventArgs e)
        {
            if (sender is TextBox tb)
            {
                if (!tb.IsKeyboardFocusWithin)
                {
                    e.Handled = true;
                    tb.Focus();
                }
            }



        }
        private void TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            var key = e.Key;
            // Enter and Tab are left unhandled so they can still move focus. An empty box first
            // gets "0".
            if (e.Key == Key.Enter || e.Key == Key.Tab)
            {
                if (((TextBox)sender).Text == "")
                    ((TextBox)sender).Text = "0";
            }
            else if (e.Key == Key.Escape)
            {
                {
                    ((TextBox)sender).Text = sharedMainWindow.mainViewModel.TbOldValue;
                    ((TextBox)sender).SelectAll();
                    e.Handled = true;
                }
            }
            else if (e.Key == Key.OemComma || e.Key == Key.Decimal || e.Key == Key.OemPeriod)
            {
                // Any selection clears the whole text, not just the selected part. SelectionStart
                // is then 0, so the separator becomes the only character.
                if (((TextBox)sender).SelectedText != "")
                {
                    ((TextBox)sender).Text = "";
                }

                var lastDot = ((TextBox)sender).SelectionStart;
                // Only one separator is allowed. The key is handled in both branches, so the raw
                // comma or period never reaches the box. For example, "12" with the caret at 2
                // becomes "12," with the caret at 3.
                if (((TextBox)sender).Text.Contains(cultureSeparator))
                {
                    e.Handled = true;
                }
                else
                {
                    ((TextBox)sender).Text = ((TextBox)sender).Text.Insert(lastDot, cultureSeparator.ToString());
                    ((TextBox)sender).SelectionStart = lastDot + 1;
                    e.Handled = true;
                }


            }
            else if (key == Key.OemMinus || key == Key.Subtract)
            {
                // Minus follows the same rule: a selection clears the text before the minus is
                // judged.
                if (((TextBox)sender).SelectedText != "")
                {
                    ((TextBox)sender).Text = "";
                }

                var lastSlash = ((TextBox)sender).SelectionStart;
                if (((TextBox)sender).Name == "TB_alphaSus")
                {
                    //No negative numbers here allowed
                    e.Handled = true;
                }
                else
                {
                    // If the text already contains "-" we do not allow another "-"
                    if (((TextBox)sender).Text.Contains("-"))
                        e.Handled = true;

                    else
                        e.Handled = false;
                }
            }
            else
            {
                // Allows only digits and editing or navigation keys. Every other key, including
                // letters and Space, is swallowed.
                if (((key >= Key.D0 && key <= Key.D9) || (key >= Key.NumPad0 && key <= Key.NumPad9)) || key == Key.Tab || key == Key.Enter || key == Key.Back || key == Key.Delete || key == Key.Left || key == Key.Right || key == Key.Home || key == Key.End)
                    e.Handled = false;
                else
                    e.Handled = true;
            }
        }

        /// <summary>
        /// Modifiers must be exactly Shift to move back. Ctrl+Shift+Tab, for example, falls to the
        /// second branch and moves forward.
        /// </summary>
        private void KeyDownHandler(object sender, KeyEventArgs e)
        {
            if ((e.Key == Key.Enter || e.Key == Key.Tab) && e.KeyboardDevice.Modifiers == ModifierKeys.Shift)
            {
                e.Handled = true;
                ((UIElement)e.OriginalSource).MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
            }
            else if (e.Key == Key.Enter || e.Key == Key.Tab)
            {
                e.Handled = true;
                ((UIElement)e.OriginalSource).MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        /// <summary>
        /// CommandParameter must be a string naming a view-model property. If that property is a
        /// Boolean it is set to true; an unknown name gives a null from GetProperty, and nothing
        /// happens.
        /// </summary>
        private void RibbonTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            RibbonTextBox textBox = sender as RibbonTextBox;
            if (!(textBox is null))
            {
                if (!(textBox.CommandParameter is null))
                {
                    var object_class = sharedMainWindow.mainViewModel.GetType();
                    var all_Porperties = object_class.GetProperties();
                    var property_class = sharedMainWindow.mainViewModel.GetType().GetProperty((string)textBox.CommandParameter);

                    if (property_class != null)
                    {
                        Type property_type = property_class.PropertyType;

                        if (property_type.ToString().Contains("System.Boolean"))
                        {
                            bool wert = (bool)property_class.GetValue(sharedMainWindow.mainViewModel);
                            property_class.SetValue(sharedMainWindow.mainViewModel, true);
                        }
                    }

                }
            }
        }
        /// <summary>
        /// Selects the focused item when its Id differs from the current selection, then runs
        /// VerankerungstiefeAction. With nothing selected, the ?. yields null, so an item with a
        /// non-null Id counts as different.
        /// </summary>
        private void ListViewItem_GotFocus(object sender, RoutedEventArgs e)
        {
            if (sender is ListViewItem selectedItemContainer &&
                selectedItemContainer.DataContext is Einwirkungen einwirkung)
            {
                if (einwirkung.Id != sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen?.Id)
                {
                    selectedItemContainer.IsSelected = true;

                    VerankerungstiefeAction VerAction = new VerankerungstiefeAction();
                    VerAction.Execute(null);
                }
            }
            else
            {

            }
        }

        /// <summary>
        /// Reads SelectedEinwirkungen.Id without ?., so it expects a load case to be selected
        /// already. It accepts any ListBoxItem, of which ListViewItem is a subclass.
        /// </summary>
        private void ListViewItem_GotFocus_Orig(object sender, RoutedEventArgs e)
        {

            ListBoxItem selectedItemContainer = sender as ListBoxItem;
            Einwirkungen selectedItem = selectedItemContainer?.DataContext as Einwirkungen;


            if (selectedItem != null)
            {
                if (selectedItem.Id != sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Id)
                {
                    selectedItemContainer.IsSelected = true;

                    VerankerungstiefeAction VerAction = new VerankerungstiefeAction();
                    VerAction.Execute(null);
                }

            }
            else
            {

            }

        }

        private void RibbonTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            RibbonTextBox _tb = sender as RibbonTextBox;
            if (_tb != null)
            {
                // An empty tb_scale gets the current Skalierung back in "0.0" format. A value of
                // 100 gives "100.0 %", or "100,0 %" under a comma culture.
                if (_tb.Name == "tb_scale")
                {
                    if (_tb.Text == "")
                    {
                        _tb.Text = sharedMainWindow.mainViewModel.Skalierung.ToString("0.0") + " %";
                    }
                }
                else
                {
                    // Every other empty ribbon field falls back to "0".
                    if (_tb.Text == "")
                    {
                        _tb.Text = "0";
                    }
                }
            }
        }


        /// <summary>
        /// Runs for each RibbonTextBox it is attached to and acts only when the text is empty.
        /// </summary>
        private void RibbonTextBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            RibbonTextBox _tb = sender as RibbonTextBox;
            if (_tb != null)
            {
                if (_tb.Text == "")
                {
                    // An empty combination field falls back to the name of the selected load case.
                    // With no load case selected the field stays empty.
                    _tb.Text = sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen?.KombiName;
                }
            }
        }






    }
}
