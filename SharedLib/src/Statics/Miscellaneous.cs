using Microsoft.Office.Interop.Excel;
using SharedLib.Backend;
using SharedLib.Models;
using SharedLib.ViewModels;
using System.IO;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;

namespace SharedLib.Statics
{
    internal abstract class Miscellaneous
    {
        /// <summary>
        /// Returns true only if a file can be created and deleted in the folder and the work
        /// subfolder exists or can be created.
        /// </summary>
        public static bool HasWriteAccess(string path)
        {
            try
            {
                // Einen zufälligen Dateinamen generieren
                string tempFileName = Path.Combine(path, Path.GetRandomFileName());

                // Versuchen, eine neue Datei zu erstellen
                using (FileStream fs = File.Create(tempFileName))
                {
                    // Datei wird automatisch geschlossen am Ende des using-Blocks
                }

                // Sicherstellen, dass die Datei gelöscht wird
                File.Delete(tempFileName);


                // This runs only after the write test succeeds; any failure here also returns
                // false.
                string folder = Path.Combine(path, "SELRANEX_TensionShear");
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                return true;
            }
            catch
            {
                // Bei einer Ausnahme gibt es keinen Schreibzugriff
                return false;
            }
        }
    }
}
