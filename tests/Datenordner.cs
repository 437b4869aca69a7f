using System.IO;
using SharedLib.Statics;

namespace AnchorDesign.Tests
{
    /// <summary>
    /// The program's data folder (swap files of the worker, logs) is pointed at a folder of the tests' own
    /// before JobHandler takes its paths from it; every test class that touches AppStatics reads Pfad first.
    /// </summary>
    internal static class Datenordner
    {
        internal static readonly string Pfad =
            Directory.CreateDirectory(AppStatics.dateispeichernpfad = Path.Combine(Path.GetTempPath(), "AnchorDesign.Tests")).FullName;
    }
}
