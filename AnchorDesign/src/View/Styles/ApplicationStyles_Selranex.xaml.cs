using SharedLib;
using SharedLib.Backend;
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace AnchorDesign.View.Styles
{
    public partial class ApplicationStyles_SELRANEX : ResourceDictionary
    {

        // Eventhandler fuer Textboxen
        private static char cultureSeparator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0];


        #region Texbox Focusevents

        /// <summary>
        /// Stores the text before editing so Escape in TextBox_PreviewKeyDown can restore it. There
        /// is one shared old value for all fields.
        /// </summary>
        private void SelectAllText(object sender, RoutedEventArgs e)
        {
            if (sender is TextBox senderAsTextBox)
            {
                sharedMainWindow.mainViewModel.TbOldValue = senderAsTextBox.Text;
                senderAsTextBox.SelectAll();
            }
        }
        /// <summary>
        /// Normalizes the text first, so the stored old value and the selected text are both in
        /// clean form.
        /// </summary>
        private void SelectAllNumber(object sender, RoutedEventArgs e)
        {
            if (sender is TextBox senderAsTextBox)
            {
                // Richtige Schreibweise anpassen
                senderAsTextBox.Text = getZahl(senderAsTextBox.Text);
                sharedMainWindow.mainViewModel.TbOldValue = senderAsTextBox.Text;
                senderAsTextBox.SelectAll();
            }
        }

        /// <summary>
        /// Turns typed text into a number string. Null or empty gives "". Parsable text comes back
        /// in the current culture's short form, e.g. "1,50" gives "1,5" in German culture.
        /// Otherwise only digits and separators survive, each '.' or ',' becomes the culture
        /// separator, and a minus is kept only if it was the first character.
        /// </summary>
        private string getZahl(string text)
        {
            string result = "";

            if (text == null || text.Equals("")) return "";
            // Thousands separators are not accepted, so "1.5" in German culture goes to the
            // filter below instead of parsing as 15.
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out double d1))
            {
                return d1.ToString();
            }
            else
            {
                if (text.StartsWith("-"))
                {
                    result = "-";
                }
                foreach (char t in text.ToCharArray())
                {
                    if ((t >= '0' && t <= '9') || t == ',' || t == '.')
                    {
                        if (t == '.' || t == ',')
                        {
                            result += cultureSeparator.ToString();
                        }
                        else
                        {
                            result += t.ToString();
                        }
                    }
                }
            }
            return result;
        }



        /// <summary>
        /// A click on an unfocused field focuses it without placing the caret, so the select-all
        /// from GotKeyboardFocus is not undone by the click.
        /// </summary>
        private void SelectivelyIgnoreMouseButton(object sender, MouseButtonEventArgs e)
        {
            if (sender is TextBox senderAsTextBox)
            {
                if (!senderAsTextBox.IsKeyboardFocusWithin)
                {
                    e.Handled = true;
                    senderAsTextBox.Focus();
                }
            }
        }

        // Sonderbestimmungen fuer Zahlentextboxen
        private void TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            Key key = e.Key;
            if (e.Key == Key.Enter || e.Key == Key.Tab)
            {
                // Enter or Tab on an empty number field writes "0" before KeyDownHandler moves
                // focus, so no number field is left blank.
                if (((TextBox)sender).Text == "") ((TextBox)sender).Text = "0";
            }
            else if (e.Key == Key.Escape)
            {
                ((TextBox)sender).Text = sharedMainWindow.mainViewModel.TbOldValue;
                // Textbox erneut markieren
                ((TextBox)sender).SelectAll();
                // Handled stops the TextBox from treating Escape itself, so the restored value
                // stays selected.
                e.Handled = true;
            }
            else if (e.Key == Key.OemComma || e.Key == Key.Decimal || e.Key == Key.OemPeriod)
            {
                // With any selection the whole text is cleared, not just the selected part, before
                // the separator or minus is placed.
                if (((TextBox)sender).SelectedText != "")
                {
                    ((TextBox)sender).Text = "";
                }
                // Da Komma/Dezimalpunkt als Zeichen ausgewertet werden kann als normales Komma eingefügt
                int currentCursor = ((TextBox)sender).SelectionStart;
                // Only one decimal separator is allowed. The key is always handled and the culture
                // separator is written by hand, so '.', ',' and the numpad key all give the same
                // character.
                if (((TextBox)sender).Text.Contains(cultureSeparator))
                {
                    e.Handled = true;  // komma in text deaktivieren
                }
                else
                {
                    // Komma an Cursorstelle wird dann geschrieben
                    e.Handled = true;
                    // An aktuelle Position einfügen
                    ((TextBox)sender).Text = ((TextBox)sender).Text.Insert(currentCursor, cultureSeparator.ToString()); // komma einfuegen
                    ((TextBox)sender).SelectionStart = currentCursor + 1;
                }
            }
            else if (key == Key.OemMinus || key == Key.Subtract)
            {
                if (((TextBox)sender).SelectedText != "")
                {
                    ((TextBox)sender).Text = "";
                }
                // Unlike the separator, the minus is not inserted by hand. When allowed, the key
                // passes through and lands at the caret, so "12" with the caret at the end becomes
                // "12-". getZahl cannot parse that, keeps only the leading-minus rule and drops
                // the sign.
                int currentCursor = ((TextBox)sender).SelectionStart;
                // This field never takes a minus sign.
                if (((TextBox)sender).Name == "TB_alphaSus") // fuer Gamma Sicherheitsbeiwert alphaSus beim Minus Zeichen die Eingabe unterbinden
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
            else if ((key >= Key.D0 && key <= Key.D9))
            {
                // Zahlen von 0-9 dürfen
                e.Handled = false;
            }
            else if ((key >= Key.NumPad0 && key <= Key.NumPad9))
            {
                // Zahlen auf Ziffernblock von 0-9 dürfen
                e.Handled = false;
            }
            else if (key == Key.Tab || key == Key.Enter || key == Key.Back || key == Key.Delete
                || key == Key.Left || key == Key.Right || key == Key.Home || key == Key.End)
            {
                e.Handled = false;
            }
            else
            {
                // Every key not listed above is swallowed, including letters and Shift+Tab. Pasted
                // text is not filtered here.
                e.Handled = true;
            }
        }

        // Enter in Textbox mit Return oder Tab
        private void KeyDownHandler(object sender, KeyEventArgs e)
        {
            UIElement element = e.OriginalSource as UIElement;
            // Shift with Enter or Tab moves focus back, without Shift forward. Handled stops the
            // default Tab move, so focus never jumps twice.
            if ((e.Key == Key.Enter || e.Key == Key.Tab) && e.KeyboardDevice.Modifiers == ModifierKeys.Shift)
            {
                e.Handled = true;
                element.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
            }
            else if (e.Key == Key.Enter || e.Key == Key.Tab)
            {
                e.Handled = true;
                element.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        /// <summary>
        /// CommandParameter names a view model property. If that property is a bool, it is set to
        /// true on focus. Other types are ignored.
        /// </summary>
        private void RibbonTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            if (sender is System.Windows.Controls.Ribbon.RibbonTextBox senderAsRibbonTextBox)
            {
                if (senderAsRibbonTextBox.CommandParameter != null)
                {
                    // https://stackoverflow.com/questions/617149/access-wpf-viewmodel-field-by-name/617210#617210

                    PropertyInfo[] properties = sharedMainWindow.mainViewModel.GetType().GetProperties(); // Statement mit 100% und Boolean Variable 

                    // Finds the property named ColName in Viewmodel
                    PropertyInfo propertyInfo = sharedMainWindow.mainViewModel.GetType().GetProperty((string)senderAsRibbonTextBox.CommandParameter);
                    if (propertyInfo != null)
                    {

                        Type propertyType = propertyInfo.PropertyType;
                        if (propertyType.ToString().Contains("System.Boolean"))
                        {
                            bool val = (bool)propertyInfo.GetValue(sharedMainWindow.mainViewModel);
                            propertyInfo.SetValue(sharedMainWindow.mainViewModel, true);
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Only a load case other than the selected one selects the item and recalculates the
        /// anchoring depth, so refocusing the same item does no extra work.
        /// </summary>
        private void ListViewItem_GotFocus(object sender, RoutedEventArgs e)
        {

            System.Windows.Controls.ListViewItem senderAsListViewItem = sender as System.Windows.Controls.ListViewItem;
            if (senderAsListViewItem is System.Windows.Controls.ListViewItem && senderAsListViewItem.DataContext is Einwirkungen senderAsEinwirkungen)
            {
                // Hier werden die Maerze der Bemessung auf dem Tab1 aktualisiert
                if (senderAsEinwirkungen.Id != sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen?.Id)
                {
                    senderAsListViewItem.IsSelected = true;
                    // Aktualisieren der Verankerungstiefe
                    new SharedLib.Actions.VerankerungstiefeAction().Execute(null);
                }
            }
        }
        private void ListViewItem_GotFocus_Orig(object sender, RoutedEventArgs e)
        {
            if (sender is System.Windows.Controls.ListBoxItem senderAsListBoxItem && senderAsListBoxItem.DataContext is Einwirkungen senderAsEinwirkungen)
            {
                // Hier werden die Maerze der Bemessung auf dem Tab1 aktualisiert
                if (senderAsEinwirkungen.Id != sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Id)
                {
                    senderAsListBoxItem.IsSelected = true;
                    // Aktualisieren der Verankerungstiefe
                    new SharedLib.Actions.VerankerungstiefeAction().Execute(null);
                }
            }
        }


        // Ribbonmenue(mitte) Id, Kombinationstext und Skalierung
        // RibbonTextBox leer beim verlassen, dann Inhalt aus Auswahlbox
        private void RibbonTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (sender is System.Windows.Controls.Ribbon.RibbonTextBox senderAsRibbonTextBox)
            {
                // An empty scale field shows the stored scaling as e.g. "100.0 %" in the current
                // culture's format. Any other empty field becomes "0".
                if (senderAsRibbonTextBox.Name == "tb_scale")
                {
                    if (senderAsRibbonTextBox.Text == "") senderAsRibbonTextBox.Text = sharedMainWindow.mainViewModel.Skalierung.ToString("0.0") + " %";
                }
                else
                {
                    if (senderAsRibbonTextBox.Text == "") senderAsRibbonTextBox.Text = "0";
                }
            }
        }

        // Bei Kombinationstext fehlenden Text ersetzen
        private void RibbonTextBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (sender is System.Windows.Controls.Ribbon.RibbonTextBox senderAsRibbonTextBox)
            {
                // An empty combination text falls back to the selected load case's name. With no
                // load case selected it stays empty.
                if (senderAsRibbonTextBox.Text == "")
                {
                    senderAsRibbonTextBox.Text = sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen?.KombiName;
                }
            }
        }



    }
}
