/*
 * Builds the string list for a target language by merging three XAML ResourceDictionary sources:
 * one supplies the keys and their order, one supplies the translations (an embedded resource or a
 * file on disk), and one supplies fallback text. Each source is read into a dictionary keyed by
 * x:Key. Keys are then walked in the order the key dictionary enumerates them, and each kept key
 * takes the first usable value along a fallback chain. The result ends with a ReferenceLanguage
 * entry, and the static ReferenceLanguage field is overwritten as a side effect of every call.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Xml.Linq;

namespace SharedLib.SharedViews
{

    /// <summary>
    /// One merged entry; Order is its position among the kept keys, starting at 0.
    /// </summary>
    public class Data_Language_KEY_ID_Value
    {
        public string Key { get; set; }
        public int Order { get; set; }
        public string Value { get; set; }
    }
    public static class LanguageDicMerger
    {
        /// <summary>
        /// Shared by all callers and reassigned on every ReadSortMergeLangDic call, so it reflects
        /// the most recent merge.
        /// </summary>
        public static string ReferenceLanguage;

        /// <summary>
        /// Keeps only elements whose local name is String and that carry an x:Key attribute, with
        /// values trimmed; a key that appears twice makes ToDictionary throw ArgumentException.
        /// </summary>
        private static Dictionary<string, string> LoadResourceDictionary_Absolute(string filePath)
        {

            XDocument doc = XDocument.Load(filePath);
            return doc.Descendants()
                .Where(x => x.Name.LocalName == "String" && x.Attribute("{http://schemas.microsoft.com/winfx/2006/xaml}Key") != null)
                .ToDictionary(x => x.Attribute("{http://schemas.microsoft.com/winfx/2006/xaml}Key").Value,
                              x => x.Value.Trim());
  
        }


        /// <summary>
        /// Same extraction as the file variant, but from an embedded application resource; a null
        /// stream is turned into FileNotFoundException.
        /// </summary>
        private static Dictionary<string, string> LoadResourceDictionary_URI(string resourceUri)
        {
            var resourceInfo = Application.GetResourceStream(new Uri(resourceUri, UriKind.Absolute));
            if (resourceInfo == null)
                throw new FileNotFoundException($"Resource not found: {resourceUri}");

            using (var reader = new StreamReader(resourceInfo.Stream))
            {
                XDocument doc = XDocument.Load(reader);

                return doc.Descendants()
                    .Where(x => x.Name.LocalName == "String" &&
                                x.Attribute("{http://schemas.microsoft.com/winfx/2006/xaml}Key") != null)
                    .ToDictionary(
                        x => x.Attribute("{http://schemas.microsoft.com/winfx/2006/xaml}Key").Value,
                        x => x.Value.Trim());
            }
        }


        /// <summary>
        /// The three language names are inserted into "StringResource.&lt;name&gt;.xaml" pack URIs
        /// inside SharedLib; the string "None" for localfile means no file on disk is used.
        /// </summary>
        public static ObservableCollection<Data_Language_KEY_ID_Value> ReadSortMergeLangDic(string SecondarySprache, string IDsFile, string ToBeTransFile, string localfile = "None")
        {
            // Any exception from the lookup counts as a missing resource, so this check itself
            // never throws.
            bool ResourceExists(string resourceUri)
            {
                try
                {
                    return Application.GetResourceStream(new System.Uri(resourceUri, UriKind.Absolute)) != null;
                }
                catch
                {
                    return false;
                }
            }

            string resourceUri_SecondarySprache = "pack://application:,,,/SharedLib;component/Resources/StringResource." + SecondarySprache + ".xaml";
            string resourceUri_IDsFile = "pack://application:,,,/SharedLib;component/Resources/StringResource." + IDsFile + ".xaml";
            string resourceUri_ToBeTransFile = "pack://application:,,,/SharedLib;component/Resources/StringResource." + ToBeTransFile + ".xaml";

            // Only a warning is shown; execution continues, and loading the missing resource below
            // then ends in an exception.
            if (!ResourceExists(resourceUri_SecondarySprache))
            {
                MessageBox.Show("Error in translator: " + SecondarySprache + " is missing in resources.\n" + resourceUri_SecondarySprache + "\nResource not found");
            }
            if (!ResourceExists(resourceUri_IDsFile))
            {
                MessageBox.Show("Error in translator: " + IDsFile + " is missing in resources.\n" + resourceUri_IDsFile + "\nResource not found");
            }
            // Without an existing local file, a missing target dictionary is replaced by SecondarySprache,
            // so every entry gets the fallback text.
            if (!ResourceExists(resourceUri_ToBeTransFile) && (localfile == "None" || !System.IO.File.Exists(localfile)))
            {
                resourceUri_ToBeTransFile = resourceUri_SecondarySprache;
            }

            var secondaryIn = LoadResourceDictionary_URI(resourceUri_SecondarySprache);
            var idsIn = LoadResourceDictionary_URI(resourceUri_IDsFile);
            Dictionary<string, string> tobetransIn;
            // An existing local file takes precedence over the embedded target resource.
            if (localfile != "None" && System.IO.File.Exists(localfile))
            {
                tobetransIn = LoadResourceDictionary_Absolute(localfile);
            }
            else
            {
                tobetransIn = LoadResourceDictionary_URI(resourceUri_ToBeTransFile);
            }

            // Hole den Wert von "ReferenceLanguage"
            if (tobetransIn.ContainsKey("ReferenceLanguage"))
                ReferenceLanguage = tobetransIn["ReferenceLanguage"];
            else
                ReferenceLanguage = SecondarySprache;

            // Baue mit den IDs aus dem ohne-"_" STringResource.en.xaml eine Liste
            var itemsResult = new ObservableCollection<Data_Language_KEY_ID_Value>();
            // Counts only the kept keys. For example, keys A, _B, C give A=0 and C=1, and the
            // ReferenceLanguage entry appended afterwards gets 2.
            int currentOrder = 0;
            foreach (var item in idsIn)
            {
                int.TryParse(item.Value, out int idnr);
                var ident = item.Key;

                // Keys beginning with an underscore are skipped and take no Order slot.
                if (!ident.StartsWith("_"))
                {
                    string value;

                    // Fallback chain: the target value unless it is absent or equals the marker
                    // "TT_EntryMissing!", then the secondary value, then a fixed error text.
                    // Values from the key file are never used as text.
                    if (tobetransIn.ContainsKey(ident) && tobetransIn[ident] != "TT_EntryMissing!")
                    {
                        value = tobetransIn[ident];
                    }
                    else if (secondaryIn.ContainsKey(ident))
                    {
                        value = secondaryIn[ident];
                    }
                    else
                    {
                        value = "Error to generate string";
                    }

                    itemsResult.Add(new Data_Language_KEY_ID_Value
                    {
                        Key = ident,
                        Order = currentOrder,
                        Value = value
                    });

                    currentOrder++;
                }
            }

            // ReferenceLanguage anhÃ¤ngen
            itemsResult.Add(new Data_Language_KEY_ID_Value
            {
                Key = "ReferenceLanguage",
                Order = currentOrder,
                Value = ReferenceLanguage
            });

            // Liste zurÃ¼ckgeben (ggf. sortiert nach Order)
            return new ObservableCollection<Data_Language_KEY_ID_Value>(itemsResult.OrderBy(item => item.Order));
        }


    }
}
