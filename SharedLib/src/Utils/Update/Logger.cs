using SharedLib.Statics;
using System;
using System.IO;

namespace SharedLib.Utils.Update
{
    /// <summary>
    /// Log of the update and internet checks, in Logs\update.log of the data folder.
    /// </summary>
    public static class Logger
    {
        public static void updateLog(string text, bool mitZeit = true, bool aufKonsole = false)
        {
            string zeile = (mitZeit ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") : "") + text;
            if (aufKonsole)
            {
                Console.WriteLine(zeile);
            }
            string ordner = Path.Combine(AppStatics.dateispeichernpfad, "Logs");
            Directory.CreateDirectory(ordner);
            File.AppendAllText(Path.Combine(ordner, "update.log"), zeile + Environment.NewLine);
        }
    }
}
