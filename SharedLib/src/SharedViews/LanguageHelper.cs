/*
 * Writes an entry list back out as a XAML ResourceDictionary of system:String elements, encoded as
 * UTF-8, after creating the folder if needed. Each value is XML-escaped by maskWord. With
 * includeOrder set, the value is prefixed by the entry's Order and a space, so Order 3 with Value
 * "Save" is written as "3 Save".
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;

namespace SharedLib.SharedViews
{
    public class LanguageHelper
    {
        public static void SaveMergedLanguageList(
    ObservableCollection<Data_Language_KEY_ID_Value> mergedList,
    string folderPath,
    string fullPath,
    bool includeOrder)
        {
            // Only folderPath is created; File.Create at fullPath still fails if fullPath lies in
            // some other directory that does not exist.
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }

            // Erstelle und schreibe datei mit UTF-8 BOM
            using (var stream = File.Create(fullPath))
            {
                UTF8Encoding enc = new UTF8Encoding(true);

                // Header schreiben
                string header = "<ResourceDictionary xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\"\n" +
                                "xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\"\n" +
                                "xmlns:system=\"clr-namespace:System;assembly=mscorlib\">\n\n\n\n";
                byte[] headerbytes = enc.GetBytes(header);
                stream.Write(headerbytes, 0, headerbytes.Length);


                // EintrÃ¤ge schreiben
                foreach (var item in mergedList)
                {

                    // The Order prefix becomes part of the string content, so reading the file
                    // back yields "3 Save" and not "Save".
                    string line = includeOrder
                ? $"<system:String x:Key=\"{item.Key}\">{item.Order} {maskWord(item.Value)}</system:String>\n"
                : $"<system:String x:Key=\"{item.Key}\">{maskWord(item.Value)}</system:String>\n";

                    byte[] zeilenbytes = enc.GetBytes(line);
                    stream.Write(zeilenbytes, 0, zeilenbytes.Length);
                }

                // Footer schreiben
                string footer = "</ResourceDictionary>";
                byte[] footerbytes = enc.GetBytes(footer);
                stream.Write(footerbytes, 0, footerbytes.Length);
            }
        }

        /// <summary>
        /// The ampersand is replaced first so that entities produced by the later replacements are
        /// not escaped again. For example, "a&lt;b" becomes "a&amp;lt;b" and not "a&amp;amp;lt;b".
        /// </summary>
        private static string maskWord(string s)
        {
            s = s.Replace("&", "&amp;");
            s = s.Replace("<", "&lt;");
            s = s.Replace(">", "&gt;");
            s = s.Replace("'", "&apos;");

            return s;
        }
    }
}
