/*
 * Wraps either a single resource key or a list of keys. Text translates a single key, or
 * translates each list entry and joins the results. Any key with no matching resource passes
 * through unchanged. The parameterless constructor subscribes to LanguageChanged and raises
 * PropertyChanged for Text, so bound controls re-read the current language. ToString gives the raw
 * key, not its translation.
 */
using SharedLib.Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;


namespace SharedLib.Backend
{
    public class TranslationString : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        string text;
        List<string> texte;
        public string Text
        {
            get
            {
                // A single text takes precedence over the list, and when both are null the result
                // is an empty string.
                if(text != null)
                {
                    return getTranslation(this.text);
                }
                else if(text == null && texte != null)
                {
                    return texteToString(this.texte);
                }
                return "";
            }
            // The setter raises no change notification, so bindings only see a new value after the
            // next language change or another re-read.
            set { this.text = value; }
        }
        string texteToString(List<string> t)
        {
            string tmp = "";
            foreach (string item in t)
            {
                tmp += getTranslation(item);
            }
            return tmp;
        }

        /// <summary>
        /// A single space returns two spaces, so for the list ["A", " ", "B"] the result is the
        /// translation of A, then two spaces, then the translation of B.
        /// </summary>
        public string getTranslation(string txt)
        {
            string erg = txt;
            if (txt == " ")
            {
                erg += " ";
            }
            else if (txt == "")
            {
                erg = erg ?? "";
            }
            else
            {
                object s = Application.Current.TryFindResource(txt);
                if (s != null)
                {
                    erg = s.ToString();
                }
            }
            return erg;
        }

        public TranslationString()
        {
            this.text = null;
            this.texte = null;
            LanguageSwitcher.LanguageChanged += languageChanged;
        }
        public TranslationString(string text) : this()
        {
            this.text = text;
        }
        public TranslationString(List<string> texts) : this()
        {
            // The list is kept by reference, so later edits to it appear on the next read of Text.
            this.texte = texts;
        }


        void languageChanged(object sender, EventArgs e)
        {
            OnPropertyChanged("Text");
        }

        public virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// This returns null for an instance built from a list, since only the list field is set.
        /// </summary>
        public override string ToString()
        {
            return this.text;
        }
    }
}
