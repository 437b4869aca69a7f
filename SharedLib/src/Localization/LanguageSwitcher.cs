/*
 * Switches the UI language at run time by swapping string resource dictionaries in the
 * application's merged dictionaries and then raising LanguageChanged. setLanguage works in two
 * rounds. First it loads the general texts for the new language from SharedLib's Resources folder,
 * removes the current language's dictionary and appends the new one. It then does the same for the
 * company texts in the Firmendaten subfolder named by Statics.AppStatics.firmaTxt. showLanguage
 * only writes the current culture and the merged dictionaries' sources to the console.
 */
using System;
using System.Threading;
using System.Windows;

namespace SharedLib.Localization
{
    public abstract class LanguageSwitcher
    {
        /// <summary>
        /// Static, so handlers stay referenced until they are removed; the event is raised with a
        /// null sender.
        /// </summary>
        public static event EventHandler LanguageChanged;

        public static void showLanguage()
        {
            Console.WriteLine("aktuelle Sprache: " + Thread.CurrentThread.CurrentCulture.ToString());
            Console.WriteLine("vorhandene Ressourcen: " + Application.Current.Resources.MergedDictionaries.Count.ToString());

            foreach (ResourceDictionary dict in Application.Current.Resources.MergedDictionaries)
            {
                Console.WriteLine(dict.ToString());
                Console.WriteLine(dict.Source.ToString());
            }
        }

        protected static void OnLanguageChanged()
        {
            if (LanguageChanged != null)
                LanguageChanged(null, EventArgs.Empty);
        }

        /// <summary>
        /// The current language is the view model's selected language code when there is one,
        /// otherwise the current thread culture name; every branch overwrites the "de-DE" default.
        /// The method does not change the thread culture itself.
        /// </summary>
        public static bool setLanguage(string lang, bool startup = false)
        {
            //aktuelle Sprache
            String aktLang = "de-DE";
            if (sharedMainWindow.mainViewModel != null)
            {
                if (sharedMainWindow.mainViewModel.SelectedSprache == null)
                {
                    aktLang = Thread.CurrentThread.CurrentCulture.ToString();
                }
                else
                {
                    aktLang = sharedMainWindow.mainViewModel.SelectedSprache.SprachenKuerzel;
                }
            }
            else
            {
                aktLang = Thread.CurrentThread.CurrentCulture.ToString();
            }

            //Sprache identisch?
            if (lang != null && lang.ToLower().Equals(aktLang.ToLower()) && !startup)
            {
                // Asking for the current language, compared case-insensitively, changes nothing
                // and reports success unless startup forces the reload.
                return true;
            }

            // With lang null both new dictionaries stay empty, yet the current language's
            // dictionaries are still removed and the empty ones are added.
            ResourceDictionary dict = new ResourceDictionary();

            if (lang != null)
            {
                //App-Ressource, also Namen und Button
                try
                {                    
                    // Setting Source loads the dictionary at once, so a language without a
                    // resource file fails here and returns false before anything has changed.
                    dict.Source = new Uri("pack://application:,,,/SharedLib;component/Resources/StringResource." + lang + ".xaml", UriKind.Absolute);
                }
                catch (Exception)
                {
                    Console.WriteLine("setLanguage: Sprache " + lang + " konnte nicht geladen werden");
                    return false;
                }
            }

            Application.Current.Resources.BeginInit();

            //vorhandene App-Ressource entfernen
            int i = 0;
            // Removes only the first dictionary matching the current language's file, found
            // through the index i counted alongside the loop; for de-DE the unsuffixed
            // StringResources.xaml also counts.
            foreach (ResourceDictionary dict1 in Application.Current.Resources.MergedDictionaries)
            {
                //Resources-Ordner Ressourc
                if (aktLang.Equals("de-DE"))
                {
                    if (dict1.Source.ToString().EndsWith("Resources/StringResources.xaml") || dict1.Source.ToString().EndsWith("Resources/StringResource.de-DE.xaml"))
                    {
                        Application.Current.Resources.MergedDictionaries.RemoveAt(i);
                        // Leaving the loop right after RemoveAt is required, because continuing a
                        // foreach over the changed collection would throw.
                        break;
                    }
                }
                else
                {
                    if (dict1.Source.ToString().EndsWith("Resources/StringResource." + aktLang + ".xaml"))
                    {
                        Application.Current.Resources.MergedDictionaries.RemoveAt(i);
                        break;
                    }
                }
                i += 1;
            }

            // The new dictionary is appended last, and among merged dictionaries the last one wins
            // for duplicate keys.
            Application.Current.Resources.MergedDictionaries.Add(dict);
            Application.Current.Resources.EndInit();

            dict = new ResourceDictionary();
            if (lang != null)
            {
                //Resource für Textbausteine im Firmendaten-Ordner.

                try
                {
                    // A failure here returns false after the general texts have already been
                    // swapped, and without raising LanguageChanged.
                    dict.Source = new Uri("pack://application:,,,/SharedLib;component/Resources/Firmendaten/" + Statics.AppStatics.firmaTxt + "/StringResource." + lang + ".xaml", UriKind.Absolute);
                }
                catch (Exception)
                {
                    Console.WriteLine("setLanguage: FirmenSprache " + lang + " konnte nicht geladen werden.");
                    return false;
                }

            }

            Application.Current.Resources.BeginInit();

            i = 0;
            // The old company dictionary is only searched for when more than four merged
            // dictionaries are present.
            if (Application.Current.Resources.MergedDictionaries.Count > 4)
            {
                //vorhandene Firmendaten-Ressource entfernen
                foreach (ResourceDictionary dict1 in Application.Current.Resources.MergedDictionaries)
                {
                    if (aktLang.Equals("de-DE"))
                    {
                        if (dict1.Source.ToString().EndsWith("Resources/Firmendaten/" + Statics.AppStatics.firmaTxt + "/StringResources.xaml") || dict1.Source.ToString().EndsWith("Resources/Firmendaten/" + Statics.AppStatics.firmaTxt + "/StringResource.de-DE.xaml"))
                        {
                            Application.Current.Resources.MergedDictionaries.RemoveAt(i);
                            break;
                        }
                    }
                    else
                    {
                        if (dict1.Source.ToString().EndsWith("Resources/Firmendaten/" + Statics.AppStatics.firmaTxt + "/StringResource." + aktLang + ".xaml"))
                        {
                            Application.Current.Resources.MergedDictionaries.RemoveAt(i);
                            break;
                        }
                    }
                    i += 1;
                }
            }            

            Application.Current.Resources.MergedDictionaries.Add(dict);
            Application.Current.Resources.EndInit();

            // Raised only after both rounds have succeeded.
            OnLanguageChanged();
            return true;
        }        
    }
}
