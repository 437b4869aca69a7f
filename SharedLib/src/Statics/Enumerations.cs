/*
 * Plain enumerations for the calculation's input choices: application type, geometry, fastening
 * variant, load index and continuity factor.
 */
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

    // Ids der Lastart einer Einwirkung (AppStatics.AnkerLastDataList, SelectedTypEinwirkung): Einwirkungen auf die Ankerplatte oder Ankerkräfte aller Anker vom Anwender
    public enum EinwirkungIndex { Ankerplatte = 0, Alle = 1 };

    /// <summary>
    /// Each member carries a Description attribute whose text equals its name and can be read by
    /// reflection for display; the explicit values run from 0 to 4.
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
