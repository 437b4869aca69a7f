/*
 * Event handlers for a WPF resource dictionary that make text boxes act as numeric input fields
 * and keep them tied to the shared main view model. When a box gains focus, its text is stored in
 * the view model's TbOldValue so Escape can restore it, and numeric boxes are first rewritten to
 * use the culture's decimal separator. Key handlers let through digits, one separator, at most one
 * minus and navigation keys, while Return and Tab move focus. Ribbon and list handlers set a
 * view-model flag, refill empty boxes and change the selected Einwirkungen.
 */
using SharedLib;
using SharedLib.Backend;
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using System.Windows.Input;
using static System.Net.Mime.MediaTypeNames;

namespace AnchorDesign.View.Styles
{
	public partial class ApplicationStyles_Garnetia : ResourceDictionary
	{
		//https://social.msdn.microsoft.com/Forums/vstudio/en-US/837f275b-fa92-4c9b-8999-f26ad8cfc407/programmatically-focus-wpf-ribbontextbox?forum=wpf
		//https://www.codeproject.com/Messages/2997461/Re-Fix-setting-focus-to-a-TextBox.aspx

		static char cultureSeparator = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0];

		#region Selection/textboxes
		/// <summary>
		/// TbOldValue is a single shared slot, so it only ever holds the text of the box that most
		/// recently ran this handler.
		/// </summary>
		private void SelectAllText(object sender, RoutedEventArgs e)
		{
			TextBox tb = sender as TextBox;
			if (tb != null)
			{
				sharedMainWindow.mainViewModel.TbOldValue = tb.Text;

				tb.SelectAll();
			}
		}

		/// <summary>
		/// Unlike SelectAllText, this first normalizes the text through getZahl, so the saved old
		/// value is already in normalized form.
		/// </summary>
		private void SelectAllNumber(object sender, RoutedEventArgs e)
		{
			TextBox tb = sender as TextBox;
			if(tb != null)
			{
				tb.Text = getZahl(tb.Text);
				sharedMainWindow.mainViewModel.TbOldValue = tb.Text;

				tb.SelectAll();
			}
		}

		private string getZahl(string text)
		{

			// Null and empty input both give an empty string.
			if (text == null || text.Equals("")) return "";

			double x;
			// A value that parses is re-emitted with the current culture's format; thousands
			// separators are not accepted, so "1.5" under a culture using "," goes to the
			// fallback below instead of parsing as 15.
			if (double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out x))
			{
				// The parsed number is reformatted with the current culture, so under a comma
				// culture "2,50" becomes "2,5".
				return x.ToString() ?? "";
			}
			else
			{
				// The fallback keeps one leading minus and the digits, turns every ',' or '.' into
				// the culture separator and drops everything else. For example, "-1.2a3" under a
				// comma culture gives "-1,23", and "1.2.3" gives "1,2,3".
				string newText = "";
				char[] characters = text.ToCharArray();
				int start = 0;
				if (text.StartsWith("-"))
				{
					newText = "-";
					start = 1;
				}
				for (int i = start; i < characters.Length; i++)
				{
					char character = characters[i];
					if ((character >= '0' && character <= '9') || character == ',' || character == '.')
					{
						if (character == '.' || character == ',')
						{
							newText += cultureSeparator.ToString();
						}
						else
						{
							newText += character.ToString();
						}
					}
				}
				return newText;
			}
		}


		/// <summary>
		/// Once the box has focus, later clicks are left alone, so the user can still place the
		/// caret.
		/// </summary>
		private void SelectivelyIgnoreMouseButton(object sender, MouseButtonEventArgs e)
		{
			TextBox tb = sender as TextBox;

			if (tb != null)
			{
				if (!tb.IsKeyboardFocusWithin)
				{
					// If the text box is not yet focussed, give it the focus and
					// stop further processing of this click event.
					e.Handled = true;
					tb.Focus();
				}
			}
		}


		/// <summary>
		/// Setting Handled to true stops the key from reaching the text box, which makes this
		/// method a whitelist filter.
		/// </summary>
		private void TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Return || e.Key == Key.Tab)
			{
				// An empty box becomes "0", and the Return or Tab key itself is not marked
				// handled.
				if (((TextBox)sender).Text == "")
				{
					((TextBox)sender).Text = "0";
				}
			}
			else if (e.Key == Key.Escape)
			{
				((TextBox)sender).Text = sharedMainWindow.mainViewModel.TbOldValue;
				((TextBox)sender).SelectAll();
				e.Handled = true; //escape kann ja auch ohnehin gewählt werden
			}
			else if (e.Key == Key.OemComma || e.Key == Key.Decimal || e.Key == Key.OemPeriod)
			{
				// A non-empty selection clears the whole text, not only the selected part, before
				// the separator is inserted.
				if (((TextBox)sender).SelectedText != "")
				{
					((TextBox)sender).Text = "";
				}

				var index = ((TextBox)sender).SelectionStart;
				if (((TextBox)sender).Text.Contains(cultureSeparator)) //nur ein Dezimaltrennzeichen ist zulässig
				{
					e.Handled = true;
				}
				else
				{
					// The key is always suppressed and the separator is inserted by hand, so '.',
					// ',' and the numpad decimal key all produce the culture separator. With the
					// caret at 2 in "125", the result is "12,5" with the caret at 3.
					e.Handled = true;
					((TextBox)sender).Text = ((TextBox)sender).Text.Insert(index, cultureSeparator.ToString() ?? "");
					((TextBox)sender).SelectionStart = index + 1;
				}

			}
			else if (e.Key == Key.OemMinus || e.Key == Key.Subtract)
			{
				if (((TextBox)sender).SelectedText != "")
				{
					((TextBox)sender).Text = "";
				}

				var index = ((TextBox)sender).SelectionStart;

				// The box named TB_alphaSus never accepts a minus.
				if (((TextBox)sender).Name == "TB_alphaSus")
				{
					e.Handled = true;
				}
				else
				{
					// Other boxes accept a minus only while none is present, and the default
					// handling places it at the caret.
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
				// Any key not listed here, such as a letter or space, is suppressed.
				if (
					(e.Key >= Key.D0 && e.Key <= Key.D9)
					|| (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9)
					|| (e.Key == Key.Tab) || (e.Key == Key.Return) || (e.Key == Key.Back)
					|| (e.Key == Key.Delete) || (e.Key == Key.Left) || (e.Key == Key.Right)
					|| (e.Key == Key.Right) || (e.Key == Key.Left) || (e.Key == Key.Home) || (e.Key == Key.End))
				{
					e.Handled = false;
				}
				else
				{
					e.Handled = true;
				}
			}
		}

		private void KeyDownHandler(object sender, KeyEventArgs e)
		{
			UIElement element = e.OriginalSource as UIElement;

			// The modifier check is an exact match, so Shift+Tab moves focus back while
			// Ctrl+Shift+Tab moves it forward.
			if ((e.Key == Key.Return || (e.Key == Key.Tab)) &&
				e.KeyboardDevice.Modifiers == ModifierKeys.Shift)
			{
				e.Handled = true;
				element.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
			}
			else if (e.Key == Key.Return || (e.Key == Key.Tab))
			{
				e.Handled = true;
				element.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
			}

		}

		private void RibbonTextBox_GotFocus(object sender, RoutedEventArgs e)
		{
			//https://stackoverflow.com/questions/29818586/boolean-toggle-with-datatriggers-or-other-ways/29821867#29821867

			RibbonTextBox rtb = sender as RibbonTextBox;
			if (rtb != null)
			{
				if (rtb.CommandParameter != null)
				{
					// The ribbon box's CommandParameter is read as the name of a view-model
					// property, and only a Boolean property is set to true.
					PropertyInfo[] properties = sharedMainWindow.mainViewModel.GetType().GetProperties();
					PropertyInfo propertyInfo = sharedMainWindow.mainViewModel.GetType().GetProperty((string)rtb.CommandParameter);
					if (propertyInfo != null)
					{
						if (propertyInfo.PropertyType.ToString().Contains("System.Boolean"))
						{
							bool b = (bool)propertyInfo.GetValue(sharedMainWindow.mainViewModel);
							propertyInfo.SetValue(sharedMainWindow.mainViewModel, true);
						}
					}
				}
			}
		}


		private void ListViewItem_GotFocus(object sender, RoutedEventArgs e)
		{
			ListViewItem lvi = sender as ListViewItem;
			// Focusing an item whose Id differs from the selected Einwirkungen selects it and runs
			// VerankerungstiefeAction. When nothing is selected, the ?. yields null, which also
			// counts as different. Refocusing the current item does nothing.
			if(lvi != null && lvi.DataContext is Einwirkungen LC)
			{
				// https://learn.microsoft.com/en-us/dotnet/api/system.windows.controls.listviewitem.gotfocus?view=netframework-4.8.1
				//https://learn.microsoft.com/en-us/dotnet/desktop/wpf/controls/how-to-access-items-in-a-data-bound-itemscontrol?view=netframeworkdesktop-4.8
				//https://stackoverflow.com/questions/1119310/get-index-of-the-selected-item-in-a-wpf-listview

				if (LC.Id != sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen?.Id)
				{
					lvi.IsSelected = true;

					new SharedLib.Actions.VerankerungstiefeAction().Execute(null);
				}
			}
		}


		/// <summary>
		/// This is the same logic applied to a ListBoxItem. Here SelectedEinwirkungen must not be
		/// null.
		/// </summary>
		private void ListViewItem_GotFocus_Orig(object sender, RoutedEventArgs e)
		{
			ListBoxItem lvi = sender as ListBoxItem;
			Einwirkungen LC = lvi?.DataContext as Einwirkungen;
			if (LC != null)
			{
				//https://learn.microsoft.com/en-us/dotnet/api/system.windows.controls.listboxitem.gotfocus?view=netframework-4.8.1
				//https://learn.microsoft.com/en-us/dotnet/desktop/wpf/controls/how-to-access-items-in-a-data-bound-itemscontrol?view=netframeworkdesktop-4.8
				//https://stackoverflow.com/questions/1119310/get-index-of-the-selected-item-in-a-wpf-listview

				if (LC.Id != sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Id)
				{
					lvi.IsSelected = true;

					new SharedLib.Actions.VerankerungstiefeAction().Execute(null);
				}
			}
		}


		private void RibbonTextBox_LostFocus(object sender, RoutedEventArgs e)
		{
			RibbonTextBox rtb = sender as RibbonTextBox;
			if (rtb != null)
			{
				// An emptied scale box shows Skalierung again, with one decimal and " %". For
				// example, 100 gives "100,0 %" under a comma culture.
				if (rtb.Name == "tb_scale")
				{
					if (rtb.Text == "")
					{
						rtb.Text = sharedMainWindow.mainViewModel.Skalierung.ToString("0.0") + " %";
					}
				}
				else if (rtb.Text == "")
				{
					rtb.Text = "0";
				}
			}

		}

		private void RibbonTextBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
			RibbonTextBox rtb = sender as RibbonTextBox;
			if (rtb != null)
			{
				if (rtb.Text == "")
				{
					// An empty box is refilled with the selected Einwirkungen's KombiName. When
					// nothing is selected, the ?. yields null.
					rtb.Text = sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen?.KombiName;
				}
			}

		}


		#endregion


	}
}
