/*
 * Shows a dialog window that lets the user pick one language entry from a fixed, hard-coded list
 * and hands the choice back to whoever opened it. Each entry is a LanguageItem pairing a country
 * name, a language name and a culture code such as "en-US" or "az-Cyrl-AZ". The constructor builds
 * the window and fills the combo box. Picking an item copies its three values into read-only
 * public properties, sets DialogResult to true and closes the window. The caller therefore opens
 * it with ShowDialog and reads the Selected* properties only after a true result.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace SharedLib.SharedViews
{
    /// <summary>
    /// Immutable record of one selectable entry; the combo box binds to these objects directly, so
    /// the selection handler can read the chosen values back through a type test.
    /// </summary>
    public class LanguageItem
    {
        /// <summary>
        /// Country display name; the same country appears in several entries, one per language
        /// spoken there.
        /// </summary>
        public string Country { get; }
        /// <summary>
        /// Human-readable language name; it is not a unique key, because one name can pair with
        /// several codes, as in the two "Azerbaijani Cyrillic" entries "az-Cyrl" and "az-Cyrl-AZ".
        /// </summary>
        public string Language { get; }
        /// <summary>
        /// Culture-style tag of language, optional script and optional region subtags, e.g.
        /// "zh-Hant-HK" is Chinese, Traditional Han script, Hong Kong; this is the value that tells
        /// otherwise same-named entries apart.
        /// </summary>
        public string Code { get; }

        /// <summary>
        /// Stores the arguments as given with no validation, so null or empty strings are kept
        /// unchanged and later passed out through the dialog's properties.
        /// </summary>
        public LanguageItem(string country, string language, string code)
        {
            Country = country;
            Language = language;
            Code = code;
        }
    }

    public partial class TranslationToolNewLanguage : Window
    {
        /// <summary>
        /// Set only when the user picks an item; stays null if the window is closed any other way,
        /// so callers should check DialogResult before trusting it.
        /// </summary>
        public string SelectedLanguageCode { get; private set; }
        /// <summary>
        /// Language name of the chosen entry, copied from the item at selection time.
        /// </summary>
        public string SelectedLanguageName { get; private set; }
        /// <summary>
        /// Country of the chosen entry; together with the code it identifies which regional variant
        /// was picked.
        /// </summary>
        public string SelectedLanguageCountry { get; private set; }

        /// <summary>
        /// Opens with the combo box already filled, so the list is ready before the window is
        /// shown.
        /// </summary>
        public TranslationToolNewLanguage()
        {
            // Must run first: it creates the named cmbLanguages element, and filling the list
            // before this point would hit a null field and throw NullReferenceException.
            InitializeComponent();
            // Loads the fixed entries into the combo box; this constructor is the only caller
            // shown.
            PopulateLanguages();
        }

        /// <summary>
        /// Builds the complete list in code on each call and hands it to the combo box; no file,
        /// resource or culture lookup is involved, so adding a language means adding a line here.
        /// </summary>
        private void PopulateLanguages()
        {
            // Entries keep the order written here, which is mostly grouped by country but not
            // strictly alphabetical, and the combo box shows them in this same order. A few
            // country and language pairs appear more than once, and some codes give a language and
            // script with no region (e.g. "az-Latn").
            var languages = new List<LanguageItem>
            {
                new LanguageItem("Algeria", "Arabic", "ar-DZ"),
                new LanguageItem("Algeria", "Kabyle", "kab-DZ"),
                new LanguageItem("Namibia", "Afrikaans", "af-NA"),
                new LanguageItem("Namibia", "Nama", "naq-NA"),
                new LanguageItem("Albania", "Albanian", "sq-AL"),
                new LanguageItem("Ethiopia", "Amharic", "am-ET"),
                new LanguageItem("Ethiopia", "Oromo", "om-ET"),
                new LanguageItem("Ethiopia", "Somali", "so-ET"),
                new LanguageItem("Ethiopia", "Tigrinya", "ti-ET"),
                new LanguageItem("Australia", "English", "en-AU"),
                new LanguageItem("Azerbaijan", "Azerbaijani Cyrillic", "az-Cyrl"),
                new LanguageItem("Azerbaijan", "Azerbaijani Cyrillic", "az-Cyrl-AZ"),
                new LanguageItem("Azerbaijan", "Azerbaijani Latin", "az-Latn"),
                new LanguageItem("Azerbaijan", "Azerbaijani Latin", "az-Latn-AZ"),
                new LanguageItem("Bosnia and Herzegovina", "Bosnian", "bs-BA"),
                new LanguageItem("Bosnia and Herzegovina", "Serbian Cyrillic", "sr-Cyrl-BA"),
                new LanguageItem("Bosnia and Herzegovina", "Serbian Latin", "sr-Latn-BA"),
                new LanguageItem("Bangladesh", "Bengali", "bn-BD"),
                new LanguageItem("Belgium", "English", "en-BE"),
                new LanguageItem("Belgium", "German", "de-BE"),
                new LanguageItem("Belgium", "French", "fr-BE"),
                new LanguageItem("Belgium", "Dutch", "nl-BE"),
                new LanguageItem("Benin", "French", "fr-BJ"),
                new LanguageItem("Burkina Faso", "French", "fr-BF"),
                new LanguageItem("Burundi", "French", "fr-BI"),
                new LanguageItem("Myanmar", "Burmese", "my-MM"),
                new LanguageItem("Belize", "English", "en-BZ"),
                new LanguageItem("Bolivia", "Spanish", "es-BO"),
                new LanguageItem("Brazil", "Portuguese", "pt-BR"),
                new LanguageItem("Botswana", "English", "en-BW"),
                new LanguageItem("Cameroon", "French", "fr-CM"),
                new LanguageItem("Canada", "French", "fr-CA"),
                new LanguageItem("Canada", "English", "en-CA"),
                new LanguageItem("Hong Kong SAR China", "Cantonese Traditional", "yue-Hant-HK"),
                new LanguageItem("Hong Kong SAR China", "Chinese Simplified Han", "zh-Hans-HK"),
                new LanguageItem("Hong Kong SAR China", "Chinese Traditional Han", "zh-Hant-HK"),
                new LanguageItem("Hong Kong SAR China", "English", "en-HK"),
                new LanguageItem("Comoros", "French", "fr-KM"),
                new LanguageItem("Congo Brazzaville", "French", "fr-CG"),
                new LanguageItem("Congo Kinshasa", "French", "fr-CD"),
                new LanguageItem("Costa Rica", "Spanish", "es-CR"),
                new LanguageItem("Croatia", "Croatian", "hr-HR"),
                new LanguageItem("Czech Republic", "Czech", "cs-CZ"),
                new LanguageItem("Denmark", "Danish", "da-DK"),
                new LanguageItem("Netherlands", "Dutch", "nl-NL"),
                new LanguageItem("Guam", "English", "en-GU"),
                new LanguageItem("Finland", "Finnish", "fi-FI"),
                new LanguageItem("Finland", "Swedish", "sv-FI"),
                new LanguageItem("France", "French", "fr-FR"),
                new LanguageItem("Senegal", "Fulah", "ff-SN"),
                new LanguageItem("Senegal", "French", "fr-SN"),
                new LanguageItem("Georgia", "Georgian", "ka-GE"),
                new LanguageItem("Germany", "German", "de-DE"),
                new LanguageItem("Greece", "Greek", "el-GR"),
                new LanguageItem("Guyana", "English", "en-GY"),
                new LanguageItem("Haiti", "Haitian Creole", "ht-HT"),
                new LanguageItem("Equatorial Guinea", "Spanish", "es-GQ"),
                new LanguageItem("Equatorial Guinea", "French", "fr-GQ"),
                new LanguageItem("China", "Chinese Simplified Han", "zh-Hans-CN"),
                new LanguageItem("China", "Chinese Traditional Han", "zh-Hant-CN"),
                new LanguageItem("China", "Tibetan", "bo-CN"),
                new LanguageItem("China", "Sichuan Yi", "ii-CN"),
                new LanguageItem("Dominican Republic", "Spanish", "es-DO"),
                new LanguageItem("Ecuador", "Spanish", "es-EC"),
                new LanguageItem("Egypt", "Arabic", "ar-EG"),
                new LanguageItem("Egypt", "English", "en-EG"),
                new LanguageItem("Fiji", "English", "en-FJ"),
                new LanguageItem("Gabon", "French", "fr-GA"),
                new LanguageItem("Georgia", "Georgian", "ka-GE"),
                new LanguageItem("Germany", "German", "de-DE"),
                new LanguageItem("Greece", "Greek", "el-GR"),
                new LanguageItem("Grenada", "English", "en-GD"),
                new LanguageItem("Guadeloupe", "French", "fr-GP"),
                new LanguageItem("Guatemala", "Spanish", "es-GT"),
                new LanguageItem("Honduras", "Spanish", "es-HN"),
                new LanguageItem("Hungary", "Hungarian", "hu-HU"),
                new LanguageItem("Iceland", "Icelandic", "is-IS"),
                new LanguageItem("India", "English", "en-IN"),
                new LanguageItem("India", "Assamese", "as-IN"),
                new LanguageItem("India", "Bengali", "bn-IN"),
                new LanguageItem("India", "Gujarati", "gu-IN"),
                new LanguageItem("India", "Hindi", "hi-IN"),
                new LanguageItem("India", "Kannada", "kn-IN"),
                new LanguageItem("India", "Konkani", "kok-IN"),
                new LanguageItem("India", "Malayalam", "ml-IN"),
                new LanguageItem("India", "Marathi", "mr-IN"),
                new LanguageItem("India", "Nepali", "ne-IN"),
                new LanguageItem("India", "Oriya", "or-IN"),
                new LanguageItem("India", "Punjabi Gurmukhi", "pa-Guru-IN"),
                new LanguageItem("Kenya", "Samburu", "saq-KE"),
                new LanguageItem("India", "Tamil", "ta-IN"),
                new LanguageItem("India", "Telugu", "te-IN"),
                new LanguageItem("India", "Urdu", "ur-IN"),
                new LanguageItem("Indonesia", "Indonesian", "id-ID"),
                new LanguageItem("Iran", "Persian", "fa-IR"),
                new LanguageItem("Ireland", "Irish", "ga-IE"),
                new LanguageItem("Ireland", "English", "en-IE"),
                new LanguageItem("Israel", "English", "en-IL"),
                new LanguageItem("Israel", "Hebrew", "he-IL"),
                new LanguageItem("Italy", "Italian", "it-IT"),
                new LanguageItem("Jamaica", "English", "en-JM"),
                new LanguageItem("Japan", "Japanese", "ja-JP"),
                new LanguageItem("Kenya", "English", "en-KE"),
                new LanguageItem("Kenya", "Embu", "ebu-KE"),
                new LanguageItem("Kenya", "Gusii", "guz-KE"),
                new LanguageItem("Kenya", "Kamba", "kam-KE"),
                new LanguageItem("Kenya", "Kikuyu", "ki-KE"),
                new LanguageItem("Kenya", "Kalenjin", "kln-KE"),
                new LanguageItem("Kenya", "Luo", "luo-KE"),
                new LanguageItem("Kenya", "Luyia", "luy-KE"),
                new LanguageItem("Kenya", "Masai", "mas-KE"),
                new LanguageItem("Kenya", "Meru", "mer-KE"),
                new LanguageItem("Uganda", "Nyankole", "nyn-UG"),
                new LanguageItem("Kenya", "Swahili", "sw-KE"),
                new LanguageItem("Kenya", "Teso", "teo-KE"),
                new LanguageItem("Kazakhstan", "Kazakh Cyrillic", "kk-Cyrl-KZ"),
                new LanguageItem("Cambodia", "Khmer", "km-KH"),
                new LanguageItem("South Korea", "Korean", "ko-KR"),
                new LanguageItem("Turkey", "Kurdish", "ku-TR"),
                new LanguageItem("Laos", "Lao", "lo-LA"),
                new LanguageItem("Latvia", "Latvian", "lv-LV"),
                new LanguageItem("Lithuania", "Lithuanian", "lt-LT"),
                new LanguageItem("Luxembourg", "German", "de-LU"),
                new LanguageItem("Luxembourg", "French", "fr-LU"),
                new LanguageItem("Macedonia", "Macedonian", "mk-MK"),
                new LanguageItem("Madagascar", "Malagasy", "mg-MG"),
                new LanguageItem("Madagascar", "French", "fr-MG"),
                new LanguageItem("Malaysia", "Malay", "ms-MY"),
                new LanguageItem("Malta", "English", "en-MT"),
                new LanguageItem("Malta", "Maltese", "mt-MT"),
                new LanguageItem("Mali", "French", "fr-ML"),
                new LanguageItem("Mali", "Bambara", "bm-ML"),
                new LanguageItem("Mali", "Koyra Chiini", "khq-ML"),
                new LanguageItem("Mali", "Koyraboro Senni", "ses-ML"),
                new LanguageItem("Martinique", "French", "fr-MQ"),
                new LanguageItem("Monaco", "French", "fr-MC"),
                new LanguageItem("Mauritania", "French", "fr-MR"),
                new LanguageItem("Mauritius", "English", "en-MU"),
                new LanguageItem("Mauritius", "Morisyen", "mfe-MU"),
                new LanguageItem("Mongolia", "Mongolian", "mn-MN"),
                new LanguageItem("Niger", "French", "fr-NE"),
                new LanguageItem("Niger", "Hausa Latin", "ha-Latn-NE"),
                new LanguageItem("Belgium", "Dutch", "nl-BE"),
                new LanguageItem("New Zealand", "English", "en-NZ"),
                new LanguageItem("Réunion", "French", "fr-RE"),
                new LanguageItem("Romania", "Romanian", "ro-RO"),
                new LanguageItem("Russia", "Russian", "ru-RU"),
                new LanguageItem("Saudi Arabia", "Arabic", "ar-SA"),
                new LanguageItem("Senegal", "French", "fr-SN"),
                new LanguageItem("Singapore", "English", "en-SG"),
                new LanguageItem("Singapore", "Chinese Simplified Han", "zh-Hans-SG"),
                new LanguageItem("Slovakia", "Slovak", "sk-SK"),
                new LanguageItem("Slovenia", "Slovenian", "sl-SI"),
                new LanguageItem("Somalia", "Somali", "so-SO"),
                new LanguageItem("Spain", "Spanish", "es-ES"),
                new LanguageItem("Spain", "Catalan", "ca-ES"),
                new LanguageItem("Spain", "Basque", "eu-ES"),
                new LanguageItem("Spain", "Galician", "gl-ES"),
                new LanguageItem("Sweden", "Swedish", "sv-SE"),
                new LanguageItem("Switzerland", "French", "fr-CH"),
                new LanguageItem("Switzerland", "German", "de-CH"),
                new LanguageItem("Switzerland", "Romansh", "rm-CH"),
                new LanguageItem("Switzerland", "Swiss German", "gsw-CH"),
                new LanguageItem("Switzerland", "Italian", "it-CH"),
                new LanguageItem("Thailand", "Thai", "th-TH"),
                new LanguageItem("Turkey", "Turkish", "tr-TR"),
                new LanguageItem("Ukraine", "Ukrainian", "uk-UA"),
                new LanguageItem("Ukraine", "Russian", "ru-UA"),
                new LanguageItem("United Kingdom", "English", "en-GB"),
                new LanguageItem("United Kingdom", "Welsh", "cy-GB"),
                new LanguageItem("United Kingdom", "Cornish", "kw-GB"),
                new LanguageItem("United Kingdom", "Manx", "gv-GB"),
                new LanguageItem("United States", "English", "en-US"),
                new LanguageItem("United States", "Hawaiian", "haw-US"),
                new LanguageItem("Uruguay", "Spanish", "es-UY"),
                new LanguageItem("Venezuela", "Spanish", "es-VE"),
                new LanguageItem("Vietnam", "Vietnamese", "vi-VN"),
                new LanguageItem("South Africa", "Zulu", "zu-ZA"),
                new LanguageItem("South Africa", "Afrikaans", "af-ZA"),
                new LanguageItem("South Africa", "English", "en-ZA")
            };

            // Binding the list as ItemsSource makes each combo box item the LanguageItem object
            // itself, which is why SelectedItem can be type-tested in the handler; how each item
            // is shown is left to the combo box's markup.
            cmbLanguages.ItemsSource = languages;
        }

        /// <summary>
        /// Runs on every selection change in the combo box and treats the first real pick as the
        /// final answer: there is no separate OK button step in this code.
        /// </summary>
        private void cmbLanguages_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The type pattern fails when SelectedItem is null, such as when the selection is
            // cleared, so the properties are set and the window is closed only for an actual
            // entry. For example, picking ("Azerbaijan", "Azerbaijani Latin", "az-Latn-AZ") binds
            // selectedLanguage to that object.
            if (cmbLanguages.SelectedItem is LanguageItem selectedLanguage)
            {
                // Copying the values into the window's own properties lets the caller read them
                // after the window is closed; with the example above this becomes "az-Latn-AZ".
                SelectedLanguageCode = selectedLanguage.Code;
                // Becomes "Azerbaijani Latin" for the example entry.
                SelectedLanguageName = selectedLanguage.Language;
                // Becomes "Azerbaijan" for the example entry.
                SelectedLanguageCountry = selectedLanguage.Country;
                // Setting DialogResult makes ShowDialog return true to the caller and is only
                // allowed on a window opened with ShowDialog; on a window shown with Show, WPF
                // throws InvalidOperationException here, before the properties can be used.
                DialogResult = true;
                // Ends the dialog once the three properties hold the chosen entry's values, so the
                // caller's ShowDialog call returns.
                Close();
            }
        }
    }
}
