/*
 * Event handlers for a WPF resource dictionary that make text boxes act as number fields. When a
 * box gets focus, its text is cleaned, selected and saved in the shared main view model's
 * TbOldValue, so Escape can restore it later. Key filtering lets through only digits, one decimal
 * separator, a minus sign and navigation keys. Ribbon text boxes move focus on Enter or Tab,
 * switch on a boolean view-model property named by their CommandParameter when they get focus, and
 * refill empty text when they lose focus. Focusing an Einwirkungen list item selects it and runs
 * VerankerungstiefeAction.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Globalization;
using System.Threading;
using SharedLib;
using SharedLib.Backend;
using SharedLib.Actions;
using System.Windows.Controls.Ribbon;
using System.Reflection;

namespace AnchorDesign.View.Styles
{
    public partial class ApplicationStyles_Eltano : ResourceDictionary
    {
        /// <summary>
        /// This is the first character of the thread culture's decimal separator, for example ','
        /// under German and '.' under en-US. As a static field it is read once when the type
        /// initializes, so later culture changes are not picked up.
        /// </summary>
        private static char cultureSeparator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0];

        #region Textbox-Events
        private void SelectAllText(object sender, RoutedEventArgs e)
        {
            TextBox t = sender as TextBox;
            if (t != null)
            {
                // The text is saved before selecting, so TextBox_PreviewKeyDown can put it back on
                // Escape.
                sharedMainWindow.mainViewModel.TbOldValue = t.Text;
                t.SelectAll();
            }
        }
        private void SelectAllNumber(object sender, RoutedEventArgs e)
        {
            TextBox t = sender as TextBox;
            if (t != null)
            {
                // The text is cleaned up before it is saved as the old value. For example, "12 m"
                // becomes "12".
                t.Text = getZahl(t.Text);
                sharedMainWindow.mainViewModel.TbOldValue = t.Text;
                t.SelectAll();
            }
        }
        private string getZahl(string text)
        {
            if (text == null || text.Equals(""))
                return "";

            // Text that already parses with the current culture is written back by double's own
            // formatting. Group separators are not accepted, so with a comma culture "1.5" goes to
            // the fallback below instead of parsing as 15.
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out double z))
            {
                // String concatenation formats the number with the current culture, so the result
                // uses that culture's separator.
                return "" + z;
            }
            else
            {

                // In this fallback, digits are kept and each '.' or ',' becomes cultureSeparator;
                // all other characters are dropped. With a '.' culture, "1,5" fails TryParse
                // because NumberStyles.Float does not allow group separators, and comes out as
                // "1.5". A minus sign survives only at index 0.
                string zwischen_text = "";
                char[] seq = text.ToCharArray();

                int start = 0;
                if (text.StartsWith("-"))
                {
                    zwischen_text = "-";
                    start = 1;
                }

                for (int i = start; i < seq.Length; ++i)
                {
                    char c = seq[i];
                    if ((c >= '0' && c <= '9') || c == ',' || c == '.') //key integer zahl or bekommen
                    {
                        if (c == '.' || c == ',')
                        {
                            zwischen_text += cultureSeparator;
                        }
                        else
                        {
                            zwischen_text += c;
                        }

                    }
                }
                return zwischen_text;

            }
        }

        /// <summary>
        /// The first click on an unfocused box is swallowed and focus is set instead. This keeps
        /// the click from placing the caret and undoing the select-all done by the focus handlers.
        /// </summary>
        void SelectivelyIgnoreMouseButton(object sender, MouseButtonEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox != null)
            {
                if (!textBox.IsKeyboardFocusWithin)
                {
                    e.Handled = true;
                    textBox.Focus();
                }
            }
        }

        private void TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            Key key = e.Key;
            if (e.Key == Key.Enter || e.Key == Key.Tab)
            {
                // An empty box becomes "0". The key is not marked handled, so Enter or Tab still
                // reaches later handlers such as KeyDownHandler.
                if (((TextBox)sender).Text == "")
                {
                    ((TextBox)sender).Text = "0";
                }
            }
            else if (e.Key == Key.Escape)
            {
                ((TextBox)sender).Text = sharedMainWindow.mainViewModel.TbOldValue;
                ((TextBox)sender).SelectAll();
                // Marking Escape as handled stops it from going further after the saved text is
                // restored.
                e.Handled = true;
            }
            else if (e.Key == Key.OemComma || e.Key == Key.Decimal || e.Key == Key.OemPeriod)
            {
                // If any text is selected, the whole text is cleared, not just the selection.
                // SelectionStart then reads 0.
                if (((TextBox)sender).SelectedText != "")
                {
                    ((TextBox)sender).Text = "";
                }
                int pos = ((TextBox)sender).SelectionStart;

                // At most one separator is allowed. Both branches mark the key handled, so the
                // typed comma or period is never inserted; the culture separator is inserted by
                // code instead, and the caret is placed after it.
                if (((TextBox)sender).Text.Contains(cultureSeparator))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = true;
                    ((TextBox)sender).Text = ((TextBox)sender).Text.Insert(pos, "" + cultureSeparator);
                    ((TextBox)sender).SelectionStart = pos + 1;
                }
            }
            else if (key == Key.OemMinus || key == Key.Subtract)  //kein oder 1 zeichen "-"
            {
                if (((TextBox)sender).SelectedText != "")
                {
                    ((TextBox)sender).Text = "";
                }
                int pos = ((TextBox)sender).SelectionStart;
                // TB_alphaSus never takes a minus. Other boxes accept one only while their text
                // has none, and the caret position is not checked.
                if (((TextBox)sender).Name == "TB_alphaSus")
                {
                    e.Handled = true;
                }
                else
                {
                    if (((TextBox)sender).Text.Contains("-"))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            else
            {
                // All other keys are blocked unless they are digits or editing and navigation
                // keys.
                if ((key >= Key.D0 && key <= Key.D9) //Zahl
                    || (key >= Key.NumPad0 && key <= Key.NumPad9)
                    || key == Key.Tab || key == Key.Enter || key == Key.Back || key == Key.Delete || key == Key.Left || key == Key.Right || key == Key.Home || key == Key.End)
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
        }
        #endregion
        #region Ribbontextbox-Events

        private void KeyDownHandler(object sender, KeyEventArgs e)//Textbox Events
        {
            UIElement element = e.OriginalSource as UIElement;

            // Modifiers must be exactly Shift. Shift with another modifier falls through to the
            // forward branch.
            if ((e.Key == Key.Enter || e.Key == Key.Tab) && e.KeyboardDevice.Modifiers == ModifierKeys.Shift)
            {
                e.Handled = true;
                element.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
            }
            else if (e.Key == Key.Enter || e.Key == Key.Tab)
            {
                // Marking the key handled stops the default Enter or Tab behaviour, so only this
                // explicit focus move happens.
                e.Handled = true;
                element.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        private void RibbonTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            if (sender is RibbonTextBox)
            {
                RibbonTextBox b = (RibbonTextBox)sender;
                if (b.CommandParameter != null)
                {
                    PropertyInfo[] pi = sharedMainWindow.mainViewModel.GetType().GetProperties();
                    // CommandParameter is cast to string and used as a property name on the main
                    // view model. If no property has that name, nothing happens.
                    PropertyInfo p = sharedMainWindow.mainViewModel.GetType().GetProperty((string)b.CommandParameter);

                    if (p != null)
                    {
                        Type t = p.PropertyType;

                        // Only boolean properties are set, always to true. Properties of other
                        // types are left alone.
                        if (t.ToString().Contains("System.Boolean"))//ist es boolean
                        {
                            bool xx = (bool)p.GetValue(sharedMainWindow.mainViewModel);
                            p.SetValue(sharedMainWindow.mainViewModel, true);
                        }
                    }
                }
            }
        }
        #endregion
        #region ListViewItem_Events

        private void ListViewItem_GotFocus(object sender, RoutedEventArgs e)
        {
            ListBoxItem box = sender as ListBoxItem;
            // Assumes the item content is an Einwirkungen; otherwise this throws. With no
            // combination selected yet, the focused one is selected.
            Einwirkungen kombi = (Einwirkungen)box.Content;
            // The selection changes and the action runs only when the focused combination differs
            // from the selected one. Re-focusing the current item does nothing.
            if (kombi.Id != sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen?.Id)
            {
                box.IsSelected = true; // hiermit werden andere einträge der listview abgewählt
                // The action is run with a null parameter right after the item is marked selected.
                VerankerungstiefeAction action = new VerankerungstiefeAction();
                action.Execute(null);
            }
        }

        #endregion

        private void RibbonTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            RibbonTextBox focus = sender as RibbonTextBox;
            if (focus != null)
            {
                // On LostFocus, an empty ribbon box gets "0.00".
                if (focus.Text == "")
                {
                    focus.Text = "0.00";
                }
            }
        }

        private void RibbonTextBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            RibbonTextBox focus = sender as RibbonTextBox;
            if (focus != null)
            {
                if (focus.Text == "")
                {
                    // On LostKeyboardFocus, an empty box gets the selected combination's
                    // KombiName. If nothing is selected, that value is null.
                    focus.Text = sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen?.KombiName;
                }
            }
        }
    }
}
