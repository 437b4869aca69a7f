/*
 * Carries another input set as a sealed serializable class that reuses SimpleSerialPoint for
 * corner, position and load-point data, and with no constructor every property starts at its type
 * default.
 */
using System;

namespace SharedLib.Backend
{
    [Serializable]
    public sealed class TensionEingabeDataClass
    {
        public int PlateFormId { get; set; }
        public double dll_x { get; set; }
        public double dll_y { get; set; }
        public int dll_Seiten { get; set; }
        /// <summary>
        /// Both point arrays stay null until assigned.
        /// </summary>
        public SimpleSerialPoint[] Eckpoints { get; set; }
        public SimpleSerialPoint[] DuebelPositionen { get; set; }
        public int dll_Gewinde { get; set; }
        public double dll_Nzd { get; set; }
        public double dll_Mxd { get; set; }
        public double dll_Myd { get; set; }
        /// <summary>
        /// Unset, this is the point (0, 0), not null.
        /// </summary>
        public SimpleSerialPoint LastPosition { get; set; }
        public double dll_EModul { get; set; }
        public double dll_EModulStahl { get; set; }
        /// <summary>
        /// Stored as an int, so any integer is accepted and nothing limits the range.
        /// </summary>
        public int dll_Abstandsmontage { get; set; }
        public int dll_passwort { get; set; }
        public bool dll_textAusgabe { get; set; }
        public int dll_duebelTyp { get; set; }
        public double dll_bohrDurchmesser { get; set; }
        public int dll_xDis { get; set; }
        public int dll_yDis { get; set; }
    }
}
