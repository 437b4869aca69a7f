/*
 * Runs a WPF window where a user translates the application's string resources into a chosen
 * language, entry by entry, and then saves or mails the result. Starting a translation works out
 * the target language code and the local file paths, then builds two lists through
 * LanguageDicMerger: a working list (optionally resumed from a saved file) and a reference list
 * used for the comparison grid and for search. The current-ID text box decides which entry is
 * shown. Search, the arrow buttons, the arrow keys and grid edits all move by setting its text,
 * and its TextChanged handler clamps the value and loads the entry. Edits mark the window unsaved
 * until saveTranslation writes the plain file, and closing offers to save before the UI language
 * is switched back to the application's selected language.
 */
using SharedLib.Backend;
using SharedLib.Statics;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Windows.Controls.Ribbon;
using SharedLib.Localization;
using System.Diagnostics;
using System.Xml;

namespace SharedLib.SharedViews
{

    public partial class TranslateTool : Window
    {

#region params
        /// <summary>
        /// Working list being translated; entries are read by list position through currentKeyID,
        /// and matched by Order in the grid and in search. It stays null until a translation is
        /// started, and every handler that touches it depends on that having happened.
        /// </summary>
        ObservableCollection<Data_Language_KEY_ID_Value>? mergedList_key_order_value;
        /// <summary>
        /// Reference texts shown next to the working list. They are built from SecondarySprache, or
        /// from the language recorded under the "ReferenceLanguage" key when the resumed file was
        /// started in a different language.
        /// </summary>
        ObservableCollection<Data_Language_KEY_ID_Value>? ReferenceLanguageDeEn_key_order_value;
        /// <summary>
        /// Position in mergedList_key_order_value of the entry being edited. It is set only by
        /// input_CurrentID_TextChanged, after clamping.
        /// </summary>
        public int currentKeyID;
        /// <summary>
        /// Path of the numbered copy ("Numbering_StringResource.&lt;code&gt;.xaml"), written when a
        /// translation starts and merged into the application resources.
        /// </summary>
        public string filename_spracheXML = "";
        /// <summary>
        /// Path of the plain translation file ("StringResource.&lt;code&gt;.xaml"). It is what
        /// saveTranslation writes, what Save As copies and what gets mailed, and its existence
        /// triggers the resume prompt.
        /// </summary>
        public string filename_spracheXMLwithoutIDs = "";
        /// <summary>
        /// Local working folder under the application's storage path; SetupDirectoriesandLangParams
        /// creates it if it is missing.
        /// </summary>
        private string Folderpath_LocalServiceTranslationSprachen = AppStatics.dateispeichernpfad + @"\Services\Translation\Sprachen";
        public string LangCode_tobetranslatedLang = "";
        public string LanguageName_tobetranslated = "";
        public string SecondarySprache = "";
        /// <summary>
        /// Range for the current-ID box. minvalue and startvalue are only read in this class, so
        /// they keep their default of 0, and maxvalue is set to the working list's count when a
        /// translation starts (0 before that disables the upper clamp).
        /// </summary>
        int minvalue;
        int maxvalue;
        int startvalue;
        /// <summary>
        /// False once an entry has been changed and not yet saved; Window_Closing reads it to
        /// decide whether to ask about saving.
        /// </summary>
        public bool SaveAndCanLeave = true;
        /// <summary>
        /// Set when the target language code is found among AppStatics.verfuegbareSprachen; nothing
        /// here resets it to false.
        /// </summary>
        public bool SpracheVorhanden = false;
        /// <summary>
        /// Search state shared by the search box and the previous/next buttons: the sorted,
        /// distinct Order values of the hits, the index of the hit being shown (-1 when there is
        /// none), and the trimmed query.
        /// </summary>
        List<int> _searchResultIds = [];
        int _searchResultIndex = -1;
        string _lastSearchText = string.Empty;
        #endregion

        #region dependancy properties for object to fit size of window
        /// <summary>
        /// Scale factor for the window content, kept at 0.1 or above by coercion; the default is
        /// 1.0.
        /// </summary>
        public static readonly DependencyProperty ScaleValueTranslateProperty =
            DependencyProperty.Register("ScaleValueTranslate", typeof(double),
                typeof(TranslateTool),
                new UIPropertyMetadata(1.0, OnScaleValueChanged,
                    OnCoerceScaleValue));

        /// <summary>
        /// Forwards coercion to the instance method so subclasses can override it. A value passed
        /// in for an object that is not a TranslateTool is returned unchanged.
        /// </summary>
        private static object OnCoerceScaleValue(DependencyObject o, object value)
        {
            TranslateTool? mainWindow = o as TranslateTool;
            if (mainWindow != null)
                return mainWindow.OnCoerceScaleValue((double)value);
            return value;
        }

        private static void OnScaleValueChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            TranslateTool? mainWindow = o as TranslateTool;
            if (mainWindow != null)
                mainWindow.OnScaleValueChanged((double)e.OldValue, (double)e.NewValue);
        }

        /// <summary>
        /// NaN becomes 1.0 and anything below 0.1 is raised to 0.1. For example, a Skalierung of 5
        /// gives 0.05, which is coerced to 0.1.
        /// </summary>
        protected virtual double OnCoerceScaleValue(double value)
        {
            if (double.IsNaN(value))
                return 1.0f;

            value = Math.Max(0.1, value);
            return value;
        }

        /// <summary>
        /// Left empty on purpose as a hook; it does nothing in this class.
        /// </summary>
        protected virtual void OnScaleValueChanged(double oldValue, double newValue)
        {

        }

        public double ScaleValueTranslate
        {
            get
            {
                return (double)GetValue(ScaleValueTranslateProperty);
            }
            set
            {
                SetValue(ScaleValueTranslateProperty, value);
            }
        }
        #endregion

        /// <summary>
        /// Tool to translate into languages that aren`t offered. The localization is copied to a local folder, translated there,
        /// saved locally in xaml fileformat and can then be sent via e-mail.
        /// </summary>
        public TranslateTool()
        {
            InitializeComponent();
            // Skalierung is a percentage. At 125 the window becomes 875 by 1000 and the content
            // scale 1.25.
            Height = (700.0 * sharedMainWindow.mainViewModel.Skalierung) / 100;
            Width = (800.0 * sharedMainWindow.mainViewModel.Skalierung) / 100;
            // Runs the scale through the static coercion with the translateWindow element, so the
            // 0.1 minimum applies when that element is a TranslateTool.
            ScaleValueTranslate = (double)TranslateTool.OnCoerceScaleValue(translateWindow, sharedMainWindow.mainViewModel.Skalierung / 100.0);

            input_CurrentID.Text = startvalue.ToString();

            // Both handlers are registered with handledEventsToo set to true, so they run even
            // when a child control has already handled the event. Together they let a click into
            // any text box select its whole content.
            AddHandler(PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(input_CurrentID_MouseLeftButtonDown), true);
            AddHandler(GotKeyboardFocusEvent, new RoutedEventHandler(SelectAllText), true);
            // Replaces the first combo box entry's text with the localized "please choose your
            // language" prompt.
            UpdateFirstLanguageEntry();
        }

        /// <summary>
        /// Selects the grid row whose Order equals currentKeyID and scrolls it into view. It does
        /// nothing until the grid has ComparisonData rows or when no row has that Order.
        /// </summary>
        private void ScrollGridToCurrentID()
        {
            if (dg_ComparisonTable.ItemsSource == null)
                return;

            if (dg_ComparisonTable.ItemsSource is not IEnumerable<ComparisonData> comparisonItems)
                return;

            ComparisonData? match = comparisonItems.FirstOrDefault(x => x.Order == currentKeyID);
            if (match != null)
            {
                dg_ComparisonTable.SelectedItem = match;
                dg_ComparisonTable.ScrollIntoView(match);
            }
        }

        /// <summary>
        /// Any edit restarts the search: results and index are cleared first, and nothing is
        /// searched until both lists are loaded and the query is not blank.
        /// </summary>
        private void Searchtbox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (mergedList_key_order_value == null || mergedList_key_order_value.Count == 0 || ReferenceLanguageDeEn_key_order_value == null || ReferenceLanguageDeEn_key_order_value.Count == 0)
            {
                _searchResultIds.Clear();
                _searchResultIndex = -1;
                _lastSearchText = string.Empty;

                return;
            }

            string searchText = Searchtbox.Text?.Trim() ?? string.Empty;
            _lastSearchText = searchText;
            _searchResultIds.Clear();
            _searchResultIndex = -1;

            if (string.IsNullOrWhiteSpace(searchText))
            {
                return;
            }

            // Leaves out the "ReferenceLanguage" marker entry on both sides (case-insensitive
            // here), so it can never be a hit.
            var left = mergedList_key_order_value
                .Where(x => !string.Equals(x.Key, "ReferenceLanguage", StringComparison.OrdinalIgnoreCase));

            var right = ReferenceLanguageDeEn_key_order_value
                .Where(x => !string.Equals(x.Key, "ReferenceLanguage", StringComparison.OrdinalIgnoreCase));

            // Joins both lists on Order and keeps an entry when either the working text or the
            // reference text contains the query, ignoring case. For example, hits at Orders 7 and
            // 3 give the sorted list [3, 7].
            _searchResultIds = left
                .Join(
                    right,
                    l => l.Order,
                    r => r.Order,
                    (l, r) => new
                    {
                        Id = l.Order,
                        LeftValue = l.Value,
                        RightValue = r.Value
                    })
                .Where(x =>
                    (!string.IsNullOrEmpty(x.LeftValue) && x.LeftValue.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0) ||
                    (!string.IsNullOrEmpty(x.RightValue) && x.RightValue.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0))
                .Select(x => x.Id)
                .Distinct()
                .OrderBy(x => x)
                .ToList();

            // Jumps to the first hit by writing its Order into the ID box. That raises
            // input_CurrentID_TextChanged, which loads the entry, and the explicit scroll follows.
            if (_searchResultIds.Count > 0)
            {
                _searchResultIndex = 0;
                input_CurrentID.Text = _searchResultIds[_searchResultIndex].ToString();
                ScrollGridToCurrentID();
            }
        }

        /// <summary>
        /// Steps backwards through the hits and wraps around. With hits [3, 7] and index 0, the
        /// index becomes 1 and the box shows 7. Setting the text raises
        /// input_CurrentID_TextChanged, which loads and scrolls to the entry.
        /// </summary>
        private void BtnPrevious_Click(object sender, RoutedEventArgs e)
        {
            if (_searchResultIds == null || _searchResultIds.Count == 0)
                return;

            if (_searchResultIndex < 0)
            {
                _searchResultIndex = _searchResultIds.Count - 1;
            }
            else
            {
                _searchResultIndex--;
                if (_searchResultIndex < 0)
                    _searchResultIndex = _searchResultIds.Count - 1;
            }

            input_CurrentID.Text = _searchResultIds[_searchResultIndex].ToString();

            System.Console.WriteLine("previous clicked");
        }

        /// <summary>
        /// Steps forwards through the hits and wraps at the end. With hits [3, 7] and index 1, the
        /// index goes back to 0 and the box shows 3. If no hit has been shown yet (index -1), the
        /// first hit is shown.
        /// </summary>
        private void BtnNext_Click(object sender, RoutedEventArgs e)
        {
            if (_searchResultIds == null || _searchResultIds.Count == 0)
                return;

            if (_searchResultIndex < 0)
            {
                _searchResultIndex = 0;
            }
            else
            {
                _searchResultIndex++;
                if (_searchResultIndex >= _searchResultIds.Count)
                    _searchResultIndex = 0;
            }

            input_CurrentID.Text = _searchResultIds[_searchResultIndex].ToString();

            System.Console.WriteLine("next clicked");
        }

        /// <summary>
        /// Index 0 is the prompt entry; picking it resets the prompt text and clears the language
        /// code. For any other item the start button is enabled, and its caption becomes "open" for
        /// the "custom" entry and "start translation" otherwise.
        /// </summary>
        private void SelectBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (combobox_langList.SelectedIndex == 0)
            {
                UpdateFirstLanguageEntry();
                LangCode_tobetranslatedLang = string.Empty;
            }
            else if (combobox_langList.SelectedItem is XmlElement selectedElement)
            {
                if (selectedElement.Attributes["value"].Value == "custom")
                {
                    btn_startTranslation.Content = Application.Current.Resources["Oeffnen"];
                    btn_startTranslation.IsEnabled = true;
                }
                else
                {
                    btn_startTranslation.Content = Application.Current.Resources["tt_Start_translation"];
                    btn_startTranslation.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Rewrites the "Language" attribute of the first item's XML element, so the prompt follows
        /// the current UI language.
        /// </summary>
        private void UpdateFirstLanguageEntry()
        {
            string defaultText = Application.Current.Resources["tt_pleaseChooseYourLanguage"].ToString();

            if (combobox_langList.Items.Count > 0)
            {
                if (combobox_langList.Items[0] is XmlElement firstItem)
                {
                    firstItem.SetAttribute("Language", defaultText);
                }
            }
        }

        /// <summary>
        /// Raises the ID by one while it is below maxvalue and treats an empty box as 0. The
        /// TextChanged handler then pulls the result down to maxvalue - 1 at most.
        /// </summary>
        private void IncrementToSelectedID_btn(object sender, RoutedEventArgs e)
        {
            int value;
            if (input_CurrentID.Text != "")
            {
                value = Convert.ToInt32(input_CurrentID.Text);
            }
            else
            {
                value = 0;
            }
            if (value < maxvalue)
            {
                input_CurrentID.Text = Convert.ToString(value + 1);
            }
        }

        /// <summary>
        /// Lowers the ID by one while it is above minvalue, treating an empty box as 0.
        /// </summary>
        private void DecrementToSelectedID_btn(object sender, RoutedEventArgs e)
        {
            int value;
            if (input_CurrentID.Text != "")
            {
                value = Convert.ToInt32(input_CurrentID.Text);
            }
            else
            {
                value = 0;
            }
            if (value > minvalue)
            {
                input_CurrentID.Text = Convert.ToString(value - 1);
            }
        }

        private void input_CurrentID_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            //Auslösen der NudscrollingButton in die richtige Richtung
            if (e.Key == System.Windows.Input.Key.Up)
            {
                // Raises a Click on the up button, then calls the non-public IsPressed setter
                // through reflection so the button also looks pressed while the key is held.
                // PreviewKeyUp clears that state again.
                NUDButtonUP.RaiseEvent(new RoutedEventArgs(System.Windows.Controls.Primitives.ButtonBase.ClickEvent));
                typeof(System.Windows.Controls.Button).GetMethod(
                "set_IsPressed",
                BindingFlags.NonPublic | BindingFlags.Instance).Invoke(NUDButtonUP, new object[] { true });

            }

            if (e.Key == System.Windows.Input.Key.Down)
            {
                NUDButtonDown.RaiseEvent(new RoutedEventArgs(System.Windows.Controls.Primitives.ButtonBase.ClickEvent));
                typeof(System.Windows.Controls.Button).GetMethod(
                "set_IsPressed",
                BindingFlags.NonPublic | BindingFlags.Instance).Invoke(NUDButtonDown, new object[] { true });

            }

        }

        /// <summary>
        /// Resets the pressed look that PreviewKeyDown set through reflection.
        /// </summary>
        private void input_CurrentID_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Up)
            {
                typeof(System.Windows.Controls.Button).GetMethod(
                "set_IsPressed",
                BindingFlags.NonPublic | BindingFlags.Instance).Invoke(NUDButtonUP, new object[] { false });

            }
            if (e.Key == System.Windows.Input.Key.Down)
            {
                typeof(System.Windows.Controls.Button).GetMethod(
                "set_IsPressed",
                BindingFlags.NonPublic | BindingFlags.Instance).Invoke(NUDButtonDown, new object[] { false });

            }
        }

        /// <summary>
        /// Central point for changing the current entry. Text that does not parse is replaced by
        /// startvalue, values at or above maxvalue become maxvalue - 1, and values below minvalue
        /// become minvalue. Each replacement raises this handler again on the corrected text. With
        /// 500 entries, typing 600 gives 499 and "abc" gives 0.
        /// </summary>
        private void input_CurrentID_TextChanged(object sender, TextChangedEventArgs e)
        {
            int value = 0;
            if (input_CurrentID.Text != "")
            {
                if (!int.TryParse(input_CurrentID.Text, out value))
                {
                    input_CurrentID.Text = startvalue.ToString();
                }
            }

            if (maxvalue != 0)
            {
                if (value > maxvalue - 1)
                    input_CurrentID.Text = (maxvalue - 1).ToString();
            }

            if (value < minvalue)
                input_CurrentID.Text = minvalue.ToString();

            // Keeps the caret at the end after any rewrite of the text.
            input_CurrentID.SelectionStart = input_CurrentID.Text.Length;

            // An empty box is filled with "0" so that currentKeyID always parses.
            if (input_CurrentID.Text == "")
            {
                input_CurrentID.Text = "0";
                currentKeyID = Convert.ToInt32(input_CurrentID.Text);
            }
            else
            {
                currentKeyID = Convert.ToInt32(input_CurrentID.Text);
            }
            if (mergedList_key_order_value != null)
            {
                // Shows the entry at list position currentKeyID in both the source field and the
                // edit field, so the user edits a copy of the current text.
                textTobeTranslated.Text = mergedList_key_order_value[currentKeyID].Value;
                inputTBox_newTranslation.Text = mergedList_key_order_value[currentKeyID].Value;
            }
            
            ScrollGridToCurrentID();
        }

        /// <summary>
        /// Walks up the visual tree from the click source to the nearest TextBox. When that box is
        /// not yet focused, it is focused and the click is marked handled, so the caret placement
        /// does not undo the select-all done on focus.
        /// </summary>
        private void input_CurrentID_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DependencyObject? obj = e.Source as UIElement;
            while (obj != null)
            {
                if (obj is TextBox)
                    break;
                obj = VisualTreeHelper.GetParent(obj);
            }

            if (obj != null)
            {
                var tb = (TextBox)obj;
                if (tb.IsKeyboardFocusWithin == false)
                {
                    tb.Focus();
                    e.Handled = true;
                }
            }
        }

        private static void SelectAllText(object sender, RoutedEventArgs e)
        {
            if (e.Source is TextBox tb)
                tb.SelectAll();
        }

        private void btnClick_Cancel(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Saves and closes. Because SaveAndCanLeave is true, Window_Closing skips its prompt and
        /// only restores the UI language.
        /// </summary>
        private void btnClick_SaveAndCloseToContinueLater(object sender, RoutedEventArgs e)
        {
            SaveAndCanLeave = true;
            saveTranslation();
            Close();
        }

        private void btnClick_Save(object sender, RoutedEventArgs e)
        {
            SaveAndCanLeave = true;
            saveTranslation();
        }

        /// <summary>
        /// Reads the display name and code from the selected XML item. For "custom", a dialog
        /// supplies them instead, and if the dialog is cancelled the code stays empty, which makes
        /// the caller stop. The paths are built from the code: "fi-FI" gives
        /// StringResource.fi-FI.xaml and Numbering_StringResource.fi-FI.xaml in the working folder.
        /// </summary>
        private void SetupDirectoriesandLangParams()
        {
            if (combobox_langList.SelectedItem is XmlElement selectedElement)
            {
                XmlAttribute nameAttributes = selectedElement.Attributes["Language"];
                if (nameAttributes != null) LanguageName_tobetranslated = nameAttributes.Value;

                XmlAttribute? valueAttribute = selectedElement.Attributes["value"];
                if (valueAttribute != null) LangCode_tobetranslatedLang = valueAttribute.Value;

                if (valueAttribute.Value == "custom")
                {
                    LangCode_tobetranslatedLang = string.Empty;
                    LanguageName_tobetranslated = string.Empty;
                    TranslationToolNewLanguage dialog = new TranslationToolNewLanguage();
                    dialog.Owner = this;

                    if (dialog.ShowDialog() == true)
                    {
                        LangCode_tobetranslatedLang = dialog.SelectedLanguageCode;
                        LanguageName_tobetranslated = dialog.SelectedLanguageName;

                        string country = dialog.SelectedLanguageCountry;
                        combobox_langList.Text = country + " - " + LanguageName_tobetranslated;
                    }
                }
            }


            if (!Directory.Exists(Folderpath_LocalServiceTranslationSprachen))
            {
                Directory.CreateDirectory(Folderpath_LocalServiceTranslationSprachen);
            }
            filename_spracheXML = Folderpath_LocalServiceTranslationSprachen + @"\" + "Numbering_StringResource." + LangCode_tobetranslatedLang + ".xaml";
            filename_spracheXMLwithoutIDs = Folderpath_LocalServiceTranslationSprachen + @"\" + "StringResource." + LangCode_tobetranslatedLang + ".xaml";
        }

        /// <summary>
        /// Picks the language the working list is merged against. If the target code is one of the
        /// available languages, that code is used and SpracheVorhanden is set. Otherwise the
        /// application's currently selected UI language is used. With an empty language list
        /// SecondarySprache is left as it was.
        /// </summary>
        private void LanguageConfirmationorfallBackToEnDe()
        {
            foreach (SprachenListe lang in AppStatics.verfuegbareSprachen)
            {
                if (lang.SprachenKuerzel.Equals(LangCode_tobetranslatedLang))
                {
                    SpracheVorhanden = true;
                    SecondarySprache = LangCode_tobetranslatedLang;
                    break;
                }
                else if (!lang.SprachenKuerzel.Equals(LangCode_tobetranslatedLang))
                {
                    SecondarySprache = sharedMainWindow.mainViewModel.SelectedSprache.SprachenKuerzel;
                }
            }

        }

/// <summary>
/// Order matters: the paths and code must be resolved before the fallback language is chosen, and
/// both must be known before the lists are read.
/// </summary>
private void btnClick_startTranslation(object sender, RoutedEventArgs e)
        {
            if (combobox_langList.SelectedIndex == 0)
            {
                MessageBox.Show(Application.Current.FindResource("Bitte_eine_Sprache_aus_der_Liste_waehlen!").ToString());
                return;
            }

            SetupDirectoriesandLangParams();

            if (LangCode_tobetranslatedLang == string.Empty)
                return;

            LanguageConfirmationorfallBackToEnDe();

            // Shows the editing controls and locks the language choice, so one window works on
            // only one target language.
            if (LangCode_tobetranslatedLang != string.Empty)
            {
                Insert_Translation_btn.Visibility = Visibility.Visible;
                inputTBox_newTranslation.Visibility = Visibility.Visible;
                enterTranslation_label.Visibility = Visibility.Visible;
                textTobeTranslated.Visibility = Visibility.Visible;
                SourceText_ID.Visibility = Visibility.Visible;
                NUDButtonDown.Visibility = Visibility.Visible;
                NUDButtonUP.Visibility = Visibility.Visible;
                input_CurrentID.Visibility = Visibility.Visible;
                SelectedID_label.Visibility = Visibility.Visible;
                Insert_Translation_btn.Visibility = System.Windows.Visibility.Visible;
                tb_newEntries.Visibility = Visibility.Visible;
                HeaderLbl.Visibility = Visibility.Visible;
                Label_selectLanguage.Text = Application.Current.FindResource("Ausgewaehlte_Sprache").ToString() + ": " + combobox_langList.SelectedValue;
                combobox_langList.IsEnabled = false;
                btn_startTranslation.Visibility = Visibility.Hidden;
                Cancel_Btn_ribbon.IsEnabled = true;
            }

            // When a plain translation file already exists, Yes merges it into the new list so
            // earlier work is kept. No passes "None" as the file, which starts from the source
            // texts alone.
            if (File.Exists(filename_spracheXMLwithoutIDs) && combobox_langList.SelectedIndex != 0)
            {
                string message = Application.Current.FindResource("Moechten_Sie_mit_dem_vorherigen_Stand_der_Uebersetzung_fortfahren?").ToString();
                string message2 = Application.Current.FindResource("Wenn_nicht_wird_die_vorherige_Uebersetzung_geloescht.").ToString();
                string caption = Application.Current.FindResource("Uebersetzungsdatei_gefunden!").ToString();
                MessageBoxResult result = CustomMessageBox.CustomMessageBox.Show(message + "\n" + message2, caption, MessageBoxButton.YesNo, MessageBoxImage.Question);
                switch (result)
                {
                    case MessageBoxResult.Yes:
                        mergedList_key_order_value = LanguageDicMerger.ReadSortMergeLangDic(SecondarySprache, "ex-EX", LangCode_tobetranslatedLang, filename_spracheXMLwithoutIDs);
                        break;
                    case MessageBoxResult.No:
                        mergedList_key_order_value = LanguageDicMerger.ReadSortMergeLangDic(SecondarySprache, "ex-EX", LangCode_tobetranslatedLang, "None");
                        break;
                    default:
                        break;
                }
            }
            else
            {
                mergedList_key_order_value = LanguageDicMerger.ReadSortMergeLangDic(SecondarySprache, "ex-EX", LangCode_tobetranslatedLang, "None");
            }

            //save numbered language file in local translation folder
            LanguageHelper.SaveMergedLanguageList(mergedList_key_order_value, Folderpath_LocalServiceTranslationSprachen, filename_spracheXML, true);
            // The upper bound for the ID box becomes the list count, and TextChanged then caps the
            // ID at count - 1.
            maxvalue = mergedList_key_order_value.Count;

            textTobeTranslated.Text = mergedList_key_order_value[0].Value;
            inputTBox_newTranslation.Text = mergedList_key_order_value[0].Value;

            // The "ReferenceLanguage" entry records which language the working list was based on.
            // If it differs from SecondarySprache (for example when the file was resumed after
            // switching the UI language), the reference list is built from the recorded language
            // so the comparison stays consistent.
            var referenceValue = mergedList_key_order_value.FirstOrDefault(x => x.Key == "ReferenceLanguage");

            if (referenceValue.Value != SecondarySprache)
            {
                string message = Application.Current.FindResource("Die_Uebersetzung_wurde_in_einer_anderen_Sprache_gestartet...").ToString();
                string caption = Application.Current.FindResource("Info").ToString();
                MessageBoxResult result = CustomMessageBox.CustomMessageBox.Show(message , caption, MessageBoxButton.OK, MessageBoxImage.Asterisk);

                ReferenceLanguageDeEn_key_order_value = LanguageDicMerger.ReadSortMergeLangDic(referenceValue.Value, "ex-EX", referenceValue.Value, "None");
            }
            else
            {
                ReferenceLanguageDeEn_key_order_value = LanguageDicMerger.ReadSortMergeLangDic(SecondarySprache, "ex-EX", SecondarySprache, "None");
            }

            // Switches the application to the target language, then adds the numbered dictionary
            // last. In WPF, merged dictionaries added later take precedence, so its entries
            // override the same keys elsewhere.
            LanguageSwitcher.setLanguage(LangCode_tobetranslatedLang, true);
            Uri Filepath = new Uri(filename_spracheXML);
            ResourceDictionary index2resDict = new ResourceDictionary() { Source = Filepath };
            Application.Current.Resources.MergedDictionaries.Add(index2resDict);

            PopulateComparisionTextbox();

        }




        /// <summary>
        /// Static notification raised after setLanguage has swapped the dictionaries; the sender is
        /// null.
        /// </summary>
        public static event EventHandler LanguageChanged;
        protected static void OnLanguageChanged()
        {
            if (LanguageChanged != null)
            {
                LanguageChanged(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Swaps language dictionaries. It returns true without changes when lang equals the
        /// current language, ignoring case, unless startup is set. The current language comes from
        /// the view model's selection, or from the thread culture when there is none.
        /// </summary>
        public static bool setLanguage(string lang, string NewTranslationLang, bool startup = false)
        {
            string currentLanguage = "de-DE";
            if (sharedMainWindow.mainViewModel != null)
            {
                if (sharedMainWindow.mainViewModel.SelectedSprache == null)
                {
                    currentLanguage = System.Threading.Thread.CurrentThread.CurrentCulture.ToString();
                }
                else
                {
                    currentLanguage = sharedMainWindow.mainViewModel.SelectedSprache.SprachenKuerzel;
                }
            }
            else
            {
                currentLanguage = System.Threading.Thread.CurrentThread.CurrentCulture.ToString();
            }
            // get selected language setting
            if ((lang != null) && (lang.ToLower().Equals(currentLanguage.ToLower())) && (!startup))
                return true;
            ResourceDictionary dict = new();
            if (lang != null)
            {
                try
                {
                    // NewTranslationLang, not lang, gives the relative URI of the general
                    // dictionary; lang is only used in the message and in the firm-specific path.
                    dict.Source = new Uri(NewTranslationLang, UriKind.Relative);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Application.Current.FindResource("Sprache_konnte_nicht_geladen_werden") + lang);
                    return false;
                }
            }

            // Adds the new dictionary before removing the old one, so lookups keep finding a
            // dictionary while the swap is in progress. The BeginInit/EndInit pair groups the
            // changes.
            Application.Current.Resources.BeginInit();
            Application.Current.Resources.MergedDictionaries.Add(dict);

            //Löschen des alten allgemeinen Language Dictionaries
            int i = 0;
            // Removes the first general dictionary for the current language; "de-DE" also matches
            // the unsuffixed StringResources.xaml. The loop breaks right after RemoveAt, so the
            // collection is not enumerated after it has changed.
            foreach (ResourceDictionary dict2 in Application.Current.Resources.MergedDictionaries)
            {
                if (currentLanguage.Equals("de-DE"))
                {
                    if (dict2.Source.ToString().EndsWith(@"Resources/StringResources.xaml") || dict2.Source.ToString().EndsWith(@"Resources/StringResource.de-DE.xaml"))
                    {
                        Application.Current.Resources.MergedDictionaries.RemoveAt(i);
                        break;
                    }
                }
                else
                {
                    if (dict2.Source.ToString().EndsWith(@"Resources/StringResource." + currentLanguage + ".xaml"))
                    {
                        Application.Current.Resources.MergedDictionaries.RemoveAt(i);
                        break;
                    }
                }

                i++;
            }
            Application.Current.Resources.EndInit();

            ResourceDictionary dictfileopener = new ResourceDictionary();
            if (lang != null)
            {
                try
                {
                    // The firm-specific dictionary is loaded from this assembly's
                    // Resources/Firmendaten/<firmaTxt> folder through a pack URI.
                    dictfileopener.Source = new Uri("pack://application:,,,/SharedLib;component/" + @"Resources/Firmendaten/" + AppStatics.firmaTxt + "/" + @"StringResource." + lang + ".xaml", UriKind.Absolute);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Application.Current.FindResource("Sprache_konnte_nicht_geladen_werden") + lang);
                    return false;
                }
            }
            Application.Current.Resources.BeginInit();
            Application.Current.Resources.MergedDictionaries.Add(dictfileopener);

            //Löschen des alten firmenspezifischen Language Dictionaries
            int k = 0;
            // The old firm-specific dictionary is only searched for when more than four
            // dictionaries are merged.
            if (Application.Current.Resources.MergedDictionaries.Count > 4)
            {
                foreach (ResourceDictionary dict2 in Application.Current.Resources.MergedDictionaries)
                {
                    if (currentLanguage.Equals("de-DE"))
                    {
                        if (dict2.Source.ToString().EndsWith(@"Resources/Firmendaten/" + AppStatics.firmaTxt + "/" + @"StringResources.xaml") || dict2.Source.ToString().EndsWith(@"Resources/Firmendaten/" + AppStatics.firmaTxt + "/" + @"StringResource.de-DE.xaml"))
                        {
                            Application.Current.Resources.MergedDictionaries.RemoveAt(k);
                            break;
                        }
                    }
                    else
                    {
                        if (dict2.Source.ToString().EndsWith(@"Resources/Firmendaten/" + AppStatics.firmaTxt + "/" + @"StringResource." + currentLanguage + ".xaml"))
                        {
                            Application.Current.Resources.MergedDictionaries.RemoveAt(k);
                            break;
                        }
                    }
                    k++;
                }
            }
            Application.Current.Resources.EndInit();
            OnLanguageChanged();
            return true;
        }

        /// <summary>
        /// An empty input disables the insert button instead of writing an empty translation.
        /// Otherwise the text is stored at the current list position and the change is logged.
        /// </summary>
        private void btnClick_InsertTranslation(object sender, RoutedEventArgs e)
        {
            if (inputTBox_newTranslation.Text == "")
            {
                Insert_Translation_btn.IsEnabled = false;
                return;
            }
            mergedList_key_order_value[currentKeyID].Value = inputTBox_newTranslation.Text;
            Populatetb_insert();
        }

        /// <summary>
        /// Appends a line such as " 12 : \t text" to the log of edited entries, clears the input
        /// and enables the save and send ribbon buttons. It also sets SaveAndCanLeave to false so
        /// closing will prompt.
        /// </summary>
        private void Populatetb_insert()
        {
            textTobeTranslated.Text = mergedList_key_order_value[currentKeyID].Value;
            tb_newEntries.Text += " " + currentKeyID.ToString() + " : \t " + mergedList_key_order_value[currentKeyID].Value + "\n";
            inputTBox_newTranslation.Text = mergedList_key_order_value[currentKeyID].Value;
            inputTBox_newTranslation.Clear();
            SaveAndCanLeave = false;
            SaveBt_ribbon.IsEnabled = true;
            SendBtn_ribbon.IsEnabled = true;
            SaveAsBt_ribbon.IsEnabled = true;
            Insert_Translation_btn.IsEnabled = true;
        }

        /// <summary>
        /// Rebuilds the grid by joining both lists on Order, leaving out the "ReferenceLanguage"
        /// marker (case-sensitive here). OriginalValue holds the working text and TranslatedValue
        /// the reference text, so "Match" means the entry still equals the reference.
        /// </summary>
        private void PopulateComparisionTextbox()
        {
            if (mergedList_key_order_value == null || ReferenceLanguageDeEn_key_order_value == null)
                return;

            var left = mergedList_key_order_value
                .Where(m => !string.Equals(m.Key, "ReferenceLanguage", StringComparison.Ordinal));

            var right = ReferenceLanguageDeEn_key_order_value
                .Where(r => !string.Equals(r.Key, "ReferenceLanguage", StringComparison.Ordinal));

            List<ComparisonData> result = left
                .Join(
                    right,
                    m => m.Order,
                    r => r.Order,
                    (m, r) => new ComparisonData
                    {
                        Order = m.Order,
                        OriginalValue = m.Value,
                        TranslatedValue = r.Value,
                        MatchStatus = (m.Value == r.Value) ? "Match" : "Mismatch"
                    })
                .OrderBy(x => x.Order)
                .ToList();

            dg_ComparisonTable.ItemsSource = result;
        }

        /// <summary>
        /// Writes committed edits from the column at display index 1 back into the working list,
        /// matched by Order. It then moves the ID box to that entry and logs it, which marks the
        /// window unsaved.
        /// </summary>
        private void dg_ComparisonTable_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            if (e.EditAction != DataGridEditAction.Commit) return;

            if (e.Row.Item is not ComparisonData editedItem) return;

            var target = mergedList_key_order_value.FirstOrDefault(x => x.Order == editedItem.Order);

            if (target != null)
            {
                if (e.Column.DisplayIndex == 1)
                {
                    var tb = e.EditingElement as TextBox;
                    if (tb != null)
                    {
                        target.Value = tb.Text;
                        input_CurrentID.Text = editedItem.Order.ToString();
                        Populatetb_insert();
                    }
                }
            }
        }

        /// <summary>
        /// Enables the insert button only while the new-translation box holds text.
        /// </summary>
        private void TB_AlllistofModifiedEntriesChanged(object sender, TextChangedEventArgs e)
        {
            if (inputTBox_newTranslation.Text == "")
            {
                Insert_Translation_btn.IsEnabled = false;
                return;
            }
            Insert_Translation_btn.IsEnabled = true;
        }

        /// <summary>
        /// Saves first so the copied file holds the latest edits.
        /// </summary>
        private void btnClick_SaveAs(object sender, RoutedEventArgs e)
        {
            saveTranslation();
            SaveFileAs(filename_spracheXMLwithoutIDs);
        }

        /// <summary>
        /// Copies the given file to a location the user chooses, starting on the desktop and
        /// overwriting after the dialog's own prompt. A missing source and any failure during the
        /// copy are both reported in message boxes and not thrown.
        /// </summary>
        private static void SaveFileAs(string sourceFilePath)
        {
            try
            {
                //File must exist
                if (!File.Exists(sourceFilePath))
                {
                    string message = Application.Current.FindResource("Die_Quelldatei_ist_nicht_vorhanden.").ToString();
                    string caption = Application.Current.FindResource("Fehler").ToString();
                    MessageBoxResult result = MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }


                //get file name
                var dialog = new SaveFileDialog
                {
                    Title = Application.Current.FindResource("Speichern_unter").ToString(),
                    FileName = System.IO.Path.GetFileName(sourceFilePath),
                    InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                    Filter = "All Files (*.*)|*.*",
                    OverwritePrompt = true
                };
                if (dialog.ShowDialog() == true)
                {
                    System.IO.File.Copy(sourceFilePath, dialog.FileName, overwrite: true);
                    string message = Application.Current.FindResource("Datei_erfolgreich_gespeichert!").ToString();
                    string caption = Application.Current.FindResource("Erfolg").ToString();
                    MessageBoxButton button = MessageBoxButton.OK;
                    System.Windows.MessageBox.Show(message, caption, button,MessageBoxImage.Information);
                }
            }
            catch (Exception ex)
            {
                string message = Application.Current.FindResource("Fehler_beim_Speichern_der_Datei").ToString();
                string caption = Application.Current.FindResource("Fehler").ToString();
                MessageBoxResult result = MessageBox.Show(message + ex.Message, caption, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Recomputes the scale from the application's Skalierung setting; the new grid size itself
        /// is not used.
        /// </summary>
        private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ScaleValueTranslate = (double)TranslateTool.OnCoerceScaleValue(translateWindow, sharedMainWindow.mainViewModel.Skalierung / 100.0);
        }

        /// <summary>
        /// Writes the working list without the numbering (last argument false) to the plain file
        /// and clears the unsaved state. It then refreshes the grid so the match status shows the
        /// edits.
        /// </summary>
        public void saveTranslation()
        {
            LanguageHelper.SaveMergedLanguageList(mergedList_key_order_value, Folderpath_LocalServiceTranslationSprachen, filename_spracheXMLwithoutIDs, false);
            SaveAndCanLeave = true;
            PopulateComparisionTextbox();
        }

        /// <summary>
        /// Saves, checks that the file exists, then tries the COM mail application with the file
        /// attached. If that works, a backup copy is offered; otherwise it falls back to a mailto
        /// link. Exceptions end in an error message.
        /// </summary>
        private void btnClick_SaveandSend(object sender, RoutedEventArgs e)
        {
            saveTranslation();

            try
            {
                // Check if file exists
                if (!File.Exists(filename_spracheXMLwithoutIDs))
                {
                    string message = Application.Current.FindResource("Die_Uebersetzungsdatei_existiert_nicht.").ToString();
                    string caption = Application.Current.FindResource("Fehler").ToString();
                    MessageBoxButton button = MessageBoxButton.OK;
                    System.Windows.MessageBox.Show(message, caption,button,MessageBoxImage.Error);

                    return;
                }

                string emailAdresse = "translations@support.example";
                string subject = $"Translation from {LanguageName_tobetranslated}";
                string body = $"Dear Sir or Madam,\n\nAttached is the translation file from {LanguageName_tobetranslated}\n\nBest regards";

                if (TrySendWithOutlook(emailAdresse, subject, body, filename_spracheXMLwithoutIDs))
                {
                    string message = Application.Current.FindResource("Moechten_Sie_eine_Sicherungskopie_der_Datei_erstellen?").ToString();
                    string caption = Application.Current.FindResource("Sicherungskopie").ToString();
                    if (System.Windows.MessageBox.Show(message, caption,
                        MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        SaveFileAs(filename_spracheXMLwithoutIDs);
                    }
                }
                else
                {
                    SendViaDefaultEmailClient(emailAdresse, subject, body, filename_spracheXMLwithoutIDs);
                }
            }
            catch (Exception ex)
            {
                string message = Application.Current.FindResource("Fehler_beim_Senden_der_Email").ToString();
                string caption = Application.Current.FindResource("Fehler").ToString();
                MessageBoxButton button = MessageBoxButton.OK;
                System.Windows.MessageBox.Show(message + ex.Message, caption, button, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Late-binds a mail application through its COM ProgID. It returns false when the ProgID
        /// is not registered or a COM error occurs, and after showing a message for any other
        /// exception. In every false case the caller falls back to mailto.
        /// </summary>
        private bool TrySendWithOutlook(string emailAdresse, string subject, string body, string filePath)
        {
            try
            {
                var outlookAppType = Type.GetTypeFromProgID("Outlook.Application");
                if (outlookAppType == null)
                {
                    // Outlook is not installed
                    return false;
                }

                // dynamic lets the mail item's members resolve at run time, so no interop assembly
                // is referenced.
                dynamic outlook = Activator.CreateInstance(outlookAppType);
                dynamic mail = outlook.CreateItem(0);
                mail.To = emailAdresse;
                mail.Subject = subject;
                mail.Body = body;

                mail.Attachments.Add(filePath);
                mail.Display(true);

                return true;
            }
            catch (COMException)
            {
                // Outlook not installed or COM error
                return false;
            }
            catch (Exception ex)
            {
                string message = Application.Current.FindResource("Fehler_beim_Oeffnen_von_Outlook").ToString();
                string caption = Application.Current.FindResource("Fehler").ToString();
                MessageBoxButton button = MessageBoxButton.OK;
                System.Windows.MessageBox.Show(message + ex.Message, caption, button, MessageBoxImage.Error);
                return false;
            }
        }

        /// <summary>
        /// A mailto link cannot carry attachments, so the file's text is appended to the body. Both
        /// subject and body are escaped with Uri.EscapeDataString.
        /// </summary>
        private void SendViaDefaultEmailClient(string emailAdresse, string subject, string body, string filePath)
        {
            try
            {
                // Open a mailto link in the default mail client, file content in the body
                string fileContent = System.IO.File.ReadAllText(filePath);
                string encodedBody = Uri.EscapeDataString(body + "\n\n--- Translation File Content ---\n\n" + fileContent);

                // UseShellExecute must be true so the shell hands the mailto URI to the default
                // mail handler; it is not an executable to start.
                ProcessStartInfo psi = new ProcessStartInfo
                {
                    FileName = $"mailto:{emailAdresse}?subject={Uri.EscapeDataString(subject)}&body={encodedBody}",
                    UseShellExecute = true
                };
                Process.Start(psi);

                string caption = Application.Current.FindResource("Email_ohne_Anhang_gesendet").ToString();
                string message = Application.Current.FindResource("Outlook_wurde_nicht_gefunden...").ToString();
                MessageBoxButton button = MessageBoxButton.OK;
                System.Windows.MessageBox.Show(message, caption, button, MessageBoxImage.Information);
            }
            catch (Exception)
            {
                // If mailto fails, show manual instructions
                string caption = Application.Current.FindResource("Email_Versand_fehlgeschlagen.").ToString();
                // If the mail client cannot be started, the user is told to send the file manually
                // and is offered Save As for the saved translation file.
                string message = Application.Current.FindResource("Bitte_sichern_Sie_die_Datei_und_senden_sie_an_dev@selranex.de.").ToString();

                System.Windows.MessageBox.Show(caption + "\n" + message);

                SaveFileAs(filename_spracheXMLwithoutIDs);
            }
        }

        /// <summary>
        /// With unsaved changes, Yes saves, No discards and Cancel keeps the window open. Cancel
        /// returns before the language reset, so the translation language stays active while the
        /// window remains open.
        /// </summary>
        public void Window_Closing(Object sender, CancelEventArgs e)
        {
            if (SaveAndCanLeave == false)
            {
                string message = Application.Current.FindResource("Einige_Aenderungen_werden_nicht_gespeichert_Moechten_Sie_sie_vor_dem_Verlassen_speichern?").ToString();

                string caption = Application.Current.FindResource("Achtung!").ToString();

                switch (CustomMessageBox.CustomMessageBox.Show(message, caption, MessageBoxButton.YesNoCancel, MessageBoxImage.Warning))
                {
                    case MessageBoxResult.No:
                        break;
                    case MessageBoxResult.Yes:
                        saveTranslation();
                        break;
                    case MessageBoxResult.Cancel:
                        e.Cancel = true;
                        return;
                }
            }
            //reset local strings to actual systemlanguage
            LanguageSwitcher.setLanguage(sharedMainWindow.mainViewModel.SelectedSprache.SprachenKuerzel, true);
        }
    }
}
