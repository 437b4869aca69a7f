/*
 * Carries input values as plain data with no constructor or checks: a serializable class of flags,
 * numbers, a string, points and point arrays, and a two-double point struct for corners, positions
 * and the load point.
 */
using System;

namespace SharedLib.Backend
{
    [Serializable]
    public class EbpEingabeDataClass
    {
        public int AnkerplattenForm { get; set; }
        public double Plattendicke { get; set; }
        public double EModulAP { get; set; }
        public bool PlateIsPolygon { get; set; }
        /// <summary>
        /// Point arrays start null, and no length or order is enforced here.
        /// </summary>
        public SimpleSerialPoint[] PlattenEckpunkte { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public int Seiten { get; set; }
        public SimpleSerialPoint[] DuebelPositionen { get; set; }
        public int Gewinde { get; set; }
        public bool AbstandsmontageJN { get; set; }
        public double Cg { get; set; }
        public double Bettungsziffer { get; set; }
        public string ProfilForm { get; set; }
        public double ProfilBreite { get; set; }
        public double ProfilHoehe { get; set; }
        public double ProfilFlanschdicke { get; set; }
        public double ProfilStegdicke { get; set; }
        public double ProfilLaenge { get; set; }
        /// <summary>
        /// As a struct this reads as (0, 0) when never set, which looks the same as a real point at
        /// the origin.
        /// </summary>
        public SimpleSerialPoint LastPosition { get; set; }
        public double ProfilWinkel { get; set; }
        public double Nzd { get; set; }
        public double Mxd { get; set; }
        public double Myd { get; set; }
    }
    /// <summary>
    /// Change a stored point by assigning a new SimpleSerialPoint, since setting X or Y through the
    /// property only touches a copy.
    /// </summary>
    [Serializable]
    public struct SimpleSerialPoint
    {
        public double X { get; set ; }
        public double Y { get; set ; }

        public SimpleSerialPoint(double x, double y)
        {
            X = x;
            Y = y;
        }
    }
}
