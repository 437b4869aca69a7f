using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows;
using SharedLib.Localization;
using SharedLib.SharedViews;

namespace SharedLib.Backend
{
    /// <summary>
    /// Weights (Wichtung) of the hints built in Kontrolle.Hinweise. Checks also pass 10 and 30 (errors)
    /// directly; only messages above 1 are printed per load case.
    /// </summary>
    public enum MeldungsTyp
    {
        Info = 1,
        Warnung = 20
    }

    /// <summary>
    /// A message of a check or calculation: up to three resource keys, each translated on reading.
    /// A key may carry a value after "::" or as [1]..[/1] and [2]..[/2]; the translation takes it
    /// at [placeholder] / [placeholder2], or it is appended. A key without resource stays as text.
    /// </summary>
    public class Meldungen : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The red-marked text fields saved by FlaecheActionMouseEnter and restored on leave.
        /// </summary>
        public static ObservableCollection<string> alteMeldungen;

        private readonly string[] texte;
        private readonly bool[] zeilenumbruch;

        public int Wichtung { get; }

        /// <summary>
        /// Each text starts on a new line.
        /// </summary>
        public Meldungen(int wichtung, string text1, string text2 = "", string text3 = "")
            : this(wichtung, text1, true, text2, true, text3) { }

        /// <summary>
        /// umbruch1 / umbruch2 put text2 / text3 on a new line; otherwise a space joins them. The weight
        /// raises the status (StatusLF: 1 check, 10 exceeded, 20 warning, 30 error) of the load case
        /// being checked, the selected one.
        /// </summary>
        public Meldungen(int wichtung, string text1, bool umbruch1, string text2 = "", bool umbruch2 = false, string text3 = "")
            : this((MeldungsTyp)wichtung, text1, umbruch1, text2, umbruch2, text3)
        {
            Einwirkungen lastfall = sharedMainWindow.mainViewModel?.InputViewModel.SelectedEinwirkungen;
            if (lastfall != null && wichtung > lastfall.StatusLF) lastfall.StatusLF = wichtung;
        }

        /// <summary>
        /// A hint of the printout (Kontrolle.getHinweise): it leaves the status of the load cases alone.
        /// </summary>
        public Meldungen(MeldungsTyp typ, string text1, string text2 = "", string text3 = "")
            : this(typ, text1, true, text2, true, text3) { }

        public Meldungen(MeldungsTyp typ, string text1, bool umbruch1, string text2 = "", bool umbruch2 = false, string text3 = "")
        {
            Wichtung = (int)typ;
            texte = new[] { text1, text2, text3 };
            zeilenumbruch = new[] { umbruch1, umbruch2 };
            // The message list shows the text in the new language after a switch, as the list entries (Aufzaehlung) do.
            LanguageSwitcher.LanguageChanged += (s, e) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(UebersetzungText)));
        }

        /// <summary>
        /// In the language of the user interface.
        /// </summary>
        public string UebersetzungText => zusammensetzen(key => Application.Current.TryFindResource(key));

        /// <summary>
        /// In the language of the printout.
        /// </summary>
        public string UebersetzungTextDruck => zusammensetzen(key => DruckEditor.PrintLanguage?[key]);

        private string zusammensetzen(Func<string, object> nachschlagen)
        {
            string ergebnis = uebersetze(texte[0], nachschlagen);
            for (int i = 1; i < texte.Length; i++)
            {
                if (string.IsNullOrEmpty(texte[i])) continue;
                ergebnis += (zeilenumbruch[i - 1] ? Environment.NewLine : " ") + uebersetze(texte[i], nachschlagen);
            }
            return ergebnis;
        }

        private static string uebersetze(string text, Func<string, object> nachschlagen)
        {
            if (string.IsNullOrEmpty(text)) return "";
            string key = text, wert = null, wert2 = null;
            int pos = key.IndexOf("::", StringComparison.Ordinal);
            if (pos >= 0)
            {
                wert = key.Substring(pos + 2);
                key = key.Substring(0, pos);
            }
            else
            {
                wert = herausnehmen(ref key, "1");
                wert2 = herausnehmen(ref key, "2");
            }
            string ergebnis = nachschlagen(key)?.ToString() ?? key;
            return einsetzen(einsetzen(ergebnis, "[placeholder]", wert), "[placeholder2]", wert2);
        }

        private static string herausnehmen(ref string key, string nr)
        {
            Match m = Regex.Match(key, @"\[" + nr + @"\](.*?)\[/" + nr + @"\]");
            if (!m.Success) return null;
            key = key.Remove(m.Index, m.Length);
            return m.Groups[1].Value;
        }

        private static string einsetzen(string text, string platzhalter, string wert)
        {
            if (wert == null) return text;
            return text.Contains(platzhalter) ? text.Replace(platzhalter, wert) : text + " " + wert;
        }
    }
}
