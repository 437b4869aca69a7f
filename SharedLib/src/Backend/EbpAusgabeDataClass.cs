/*
 * Holds result values as plain data: a sealed class of flags, numbers, text, arrays and vectors
 * with no logic, and a three-double struct used by the vector properties.
 */
using System;

namespace SharedLib.Backend
{
    [Serializable]
    public sealed class EbpAusgabeDataClass
    {
        public bool FEA_Erfolg { get; set; }
        public string FehlerTextZug { get; set; }
        public double MaxStress { get; set; }
        public string PlateStressImagePath { get; set; }
        public string ConcreteStressImagePath { get; set; }
        /// <summary>
        /// Array properties start null, and nothing here fixes their length, so readers must check
        /// both.
        /// </summary>
        public double[] AnkerZugkraft { get; set; }

        public Vector3 ResultierendZugkraft { get; set; }
        public Vector3 ResultierendDruckkraft { get; set; }
        public double[] ProfilDeformation { get; set; }
        public Vector3 MaxPlatteVerschiebungImBeton { get; set; }
        public double MaxBetondruckspannung { get; set; }
        public double MittelBetondruckspannung { get; set; }
    }
    /// <summary>
    /// Because Vector3 is a mutable struct, X, Y or Z can't be set through a property that returns
    /// it, so assign a whole new Vector3.
    /// </summary>
    [Serializable]
    public struct Vector3
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public Vector3(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }
}
