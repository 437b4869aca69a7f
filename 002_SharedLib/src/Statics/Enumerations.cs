using System.ComponentModel;
using System.Diagnostics.Contracts;
using System.Diagnostics.Eventing.Reader;
using System.Runtime.InteropServices.ComTypes;
using System.Windows;

namespace SharedLib.Statics
{
    public enum Anwendungstyp { Balkon, Treppe };
    public enum Default { Empty };
    public enum Geometrietyp { BlakonOhneAufkantung, BlakonMitAufkantung, TreppeOhneBlockStufe, TreppeMitBlockStufe };

    public enum BefestigungsVariante { Oben, Vorn, Unten, Ruckseitig };

    /// <summary>
    /// Continuity factor; the Description text is the display name, and the numbers may be stored,
    /// so keep them.
    /// </summary>
    public enum Durchlauffaktor
    {
        [Description("Einfeld")]
        Einfeld = 0,
        [Description("Zweifeld")]
        Zweifeld = 1,
        [Description("Mittelpfosten")]
        Mittelpfosten = 2,
        [Description("Mehrfeld")]
        Mehrfeld = 3,
        [Description("Benutzerdefiniert")]
        Benutzerdefiniert = 4
    };

}
