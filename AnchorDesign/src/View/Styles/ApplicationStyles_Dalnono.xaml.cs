/*
 * Event handlers for WPF text box styles that enforce numeric entry and refill boxes that are left
 * empty. When a box gets focus, its text is stored in the shared view model's TbOldValue and
 * selected; Escape later restores that stored value. The key filter lets through only digits,
 * editing and navigation keys, one decimal separator and one minus sign. The static
 * cultureSeparator from the current culture is the only separator these handlers insert. Ribbon
 * boxes use CommandParameter to switch a boolean view model property on, and focusing a list item
 * selects its load case.
 */
using SharedLib;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using SharedLib.Actions;
using System;
using System.Windows.Controls.Ribbon;
using System.Reflection;
using System.Linq;
using SharedLib.Backend;
using System.Threading;
using System.Globalization;

namespace AnchorDesign.View.Styles
{
	public partial class ApplicationStyles_Dalnono : ResourceDictionary
    {
        // Character is either "," or "." depending on the current culture.
        static char cultureSeparator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0];

        /// <summary>
        /// TbOldValue must be stored before any typing, because the Escape branch of
        /// TextBox_PreviewKeyDown writes it back.
        /// </summary>
        void SelectAllText(object sender, System.Windows.RoutedEventArgs e)
        {
            var textbox = sender as TextBox;
            if (textbox != null)
            {
                sharedMainWindow.mainViewModel.TbOldValue = textbox.Text;
                textbox.SelectAll();
            }
        }

        void SelectAllNumber(object sender, System.Windows.RoutedEventArgs e)
        {
            TextBox textbox = sender as TextBox;
            if (textbox != null)
            {
                // The text is normalised first, so Escape restores the normalised form rather than
                // the raw text.
                textbox.Text = getZahl(textbox.Text);
                sharedMainWindow.mainViewModel.TbOldValue = textbox.Text;
                textbox.SelectAll();
            }
        }

        /// <summary>
        /// Returns text that parses as a number, reformatted in the current culture; otherwise
        /// keeps a leading minus, the digits, and each '.' or ',' as the culture separator,
        /// dropping all else. For example, "-3.2kN" on a German culture fails to parse and becomes
        /// "-3,2".
        /// </summary>
        string getZahl(string text)
        {
            if (text == null || text.Equals("")) return "";

            // 'text' contains a parseable number
            double d;
            // A parseable text is reformatted in the current culture. Group separators are not
            // accepted, so "1.5" on a German culture goes to the filter below instead of giving 15.
            if (Double.TryParse(text, System.Globalization.NumberStyles.Float, CultureInfo.CurrentCulture,out d))
            {
                // The reformat uses the current culture, so "2.50" on en-US comes back as "2.5".
                return d.ToString() ?? "";
            }

            string number = "";
            char[] temp = text.ToCharArray();
            int startIndex = 0;
            if((text).StartsWith("-"))
            {
                number = "-";
                startIndex = 1;
            }
            for(int i = startIndex;i<temp.Length;i++)
            {
                char c = temp[i];
                if((c>='0' && c<='9') || c==',' || c=='.')
                {
                    if (c == '.' || c==',')
                    {
                        number += cultureSeparator.ToString();
                    }
                    else
                    {
                        number += c.ToString();
                    }
                }
            }
            return number;
        }

        /// <summary>
        /// The first click on an unfocused box is swallowed and only gives focus, so the click does
        /// not place the caret inside the text.
        /// </summary>
        void SelectivelyIgnoreMouseButton(object sender, MouseButtonEventArgs e)
        {
            var textbox = sender as TextBox;
            if (textbox != null)
            {
                if (!textbox.IsKeyboardFocusWithin)
                {
                    e.Handled = true;
                    textbox.Focus();
                }
            }
        }

        void TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            Key key = e.Key;
            // An emptied box gets "0" on Enter or Tab; the key is not marked handled, so it
            // continues to be processed.
            if (e.Key == Key.Enter || e.Key == Key.Tab)
            {
                if (((TextBox)sender).Text == "")
                {
                    ((TextBox)sender).Text = "0";
                }
            }
            else if (e.Key == Key.Escape)
            {
                ((TextBox)sender).Text = sharedMainWindow.mainViewModel.TbOldValue;
                ((TextBox)sender).SelectAll();
                // Handled, so Escape has no further effect after the value is restored.
                e.Handled = true;
            }
            else if (e.Key == Key.OemComma || e.Key == Key.Decimal || e.Key == Key.OemPeriod)
            {
                // Any selection clears the whole text, not just the selected part, so typing a
                // separator over a fully selected value starts a fresh number.
                if (((TextBox)sender).SelectedText != "")
                {
                    ((TextBox)sender).Text = "";
                }

                int pos = ((TextBox)sender).SelectionStart;
                // The key is always handled and the culture separator is inserted by hand.
                // Pressing OemPeriod on a German culture therefore inserts ',', and numpad Decimal
                // on en-US inserts '.'.
                if (((TextBox)sender).Text.Contains(cultureSeparator)) // keine zwei Punkte oder Kommas an die Zahl anhängen
                {
                    e.Handled = true;
                    return;
                }
                // Setting Text resets the caret, so it is moved past the inserted separator.
                e.Handled = true;
                ((TextBox)sender).Text = ((TextBox)sender).Text.Insert(pos, cultureSeparator.ToString());
                ((TextBox)sender).SelectionStart = pos+1;
            }
            else if (key == Key.OemMinus || key == Key.Subtract)
            {
                if (((TextBox)sender).SelectedText != "")
                {
                    ((TextBox)sender).Text = "";
                }
                int pos = ((TextBox)sender).SelectionStart;

                // This box never accepts a minus sign.
                if (((TextBox)sender).Name == "TB_alphaSus")
                {
                    e.Handled = true;
                }
                else
                {
                    // A second minus is refused; a first one passes through and the box inserts it
                    // at the caret.
                    if (((TextBox)sender).Text.Contains("-"))
                    {
                        e.Handled = true;
                        return;
                    }
                    e.Handled = false;
                }
            }
            else if ((key >= Key.D0 && key <= Key.D9) || (key >= Key.NumPad0 && key <= Key.NumPad9) ||
                     key == Key.Back || key == Key.Delete || key == Key.Tab ||
                     key == Key.Enter || key == Key.Left || key == Key.Right ||
                     key == Key.End || key == Key.Home)
            {
                // These keys reach the box unchanged; any other key is swallowed below.
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Return and Tab move focus instead of editing; with exactly Shift held, focus moves back.
        /// Any other modifier mix, such as Ctrl+Shift+Tab, falls through to the forward branch.
        /// </summary>
        void KeyDownHandler(object sender, KeyEventArgs e)
        {
            UIElement uiElement = e.OriginalSource as UIElement;
            if ((e.Key == Key.Return || e.Key == Key.Tab) &&
                                            e.KeyboardDevice.Modifiers == ModifierKeys.Shift)
            {
                e.Handled = true;
                uiElement.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
            }
            else if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                e.Handled = true;
                uiElement.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        /// <summary>
        /// CommandParameter holds the name of a view model property. If that property exists and
        /// its type name contains System.Boolean, it is set to true on focus; other names are
        /// ignored.
        /// </summary>
        void RibbonTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            RibbonTextBox rtb = sender as RibbonTextBox;
            if (rtb != null)
            {
                if (rtb.CommandParameter != null)
                {
                    PropertyInfo[] pp = sharedMainWindow.mainViewModel.GetType().GetProperties();
                    PropertyInfo p = sharedMainWindow.mainViewModel.GetType().GetProperty((string)rtb.CommandParameter);
                    if (p != null)
                    {
                        Type t = p.PropertyType;
                        if (t.ToString().Contains("System.Boolean"))
                        {
                            var x = (bool)p.GetValue(sharedMainWindow.mainViewModel);
                            p.SetValue(sharedMainWindow.mainViewModel, true);
                        }
                    }
                }
            }
        }

        void ListViewItem_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            var listBoxItem = sender as ListViewItem;
            // The item is compared to the current selection by Id, so refocusing the selected load
            // case does not rerun the action. When nothing is selected the Ids differ, so the
            // action runs.
            if (listBoxItem?.DataContext is Einwirkungen einwirkungen)
            {
                if (einwirkungen.Id != sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen?.Id)
                {
                    listBoxItem.IsSelected = true;
                    // The item is selected before the action runs, so the action executes against
                    // the new selection.
                    new VerankerungstiefeAction().Execute(null);
                }
            }
        }

        void RibbonTextBox_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            RibbonTextBox rtb = sender as RibbonTextBox;
            if (rtb != null)
            {
                // The scale box is refilled from Skalierung with one decimal and a percent suffix,
                // for example 75 gives "75.0 %" on en-US. Every other ribbon box falls back to
                // "0".
                if (rtb.Name == "tb_scale")
                {
                    if (rtb.Text == "")
                    {
                        rtb.Text = sharedMainWindow.mainViewModel.Skalierung.ToString("0.0")+" %";
                    }
                }
                else
                {
                    if (rtb.Text == "")
                    {
                        rtb.Text = "0";
                    }
                }
            }
        }

        void RibbonTextBox_LostKeyboardFocus(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            RibbonTextBox rtb = sender as RibbonTextBox;
            if (rtb != null)
            {
                // Only an empty box is changed; any typed text stays as it is.
                if (rtb.Text == "" && SharedLib.sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen != null)
                {
                    // An emptied box falls back to the combination name of the selected load case;
                    // with no load case selected the box is left as it is.
                    rtb.Text = SharedLib.sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.KombiName;
                }
            }
        }
    }
}
