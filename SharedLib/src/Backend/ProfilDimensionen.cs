/*
 * Holds the dimensions of one profile: Bezeichnung, Hoehe, Breite, Stegdicke, Flanschdicke, the
 * two values SP_ex and SP_ey, and nested lists of Point2D corner points in ProfilEckpunkte. The
 * class only stores and exposes these values and computes nothing from them.
 */
using System.Collections.Generic;

namespace SharedLib.Backend
{
    public class ProfilDimensionen
    {
        private string bezeichnung;
        private double hoehe;
        private double breite;
        private double stegdicke;
        private double flanschdicke;
        private double sP_ex;
        private double sP_ey;
        private List<List<Point2D>> profilEckpunkte;
        /// <summary>
        /// Creates an empty entry with "" and zeros. ProfilEckpunkte stays null, so readers must
        /// check it before iterating.
        /// </summary>
        public ProfilDimensionen()
        {
            this.bezeichnung = "";
            this.hoehe = 0;
            this.breite = 0;
            this.stegdicke = 0;
            this.flanschdicke = 0;
            this.sP_ex = 0;
            this.sP_ey = 0;
            this.profilEckpunkte = null;
        }

        /// <summary>
        /// SP_ex, SP_ey and the point lists are optional and default to 0 and null. The point list
        /// is stored as passed, not copied.
        /// </summary>
        public ProfilDimensionen(string bezeichnung, double hoehe, double breite, double stegdicke, double flanschdicke, double sP_ex=0, double sP_ey=0, List<List<Point2D>> profilEckpunkte = null, List<Point2D> profilEckpunktePlus = null)
        {
            this.bezeichnung = bezeichnung;
            this.hoehe = hoehe;
            this.breite = breite;
            this.stegdicke = stegdicke;
            this.flanschdicke = flanschdicke;
            this.profilEckpunkte = profilEckpunkte;
            this.sP_ex = sP_ex;
            this.sP_ey = sP_ey;
        }

        /// <summary>
        /// The scalar values are copied, but ProfilEckpunkte is assigned by reference. The copy and
        /// its source therefore share the same point lists, and a change to them shows in both.
        /// </summary>
        public ProfilDimensionen(ProfilDimensionen copy)
        {
            this.bezeichnung = copy.Bezeichnung;
            this.hoehe = copy.Hoehe;
            this.breite = copy.Breite;
            this.stegdicke = copy.Stegdicke;
            this.flanschdicke = copy.Flanschdicke;
            this.sP_ex = copy.SP_ex;
            this.sP_ey = copy.SP_ey;
            this.profilEckpunkte = copy.profilEckpunkte;
        }
        
        public double Hoehe { get => hoehe; set => hoehe = value; }
        public double Breite { get => breite; set => breite = value; }
        public double Stegdicke { get => stegdicke; set => stegdicke = value; }
        public double Flanschdicke { get => flanschdicke; set => flanschdicke = value; }
        public string Bezeichnung { get => bezeichnung; set => bezeichnung = value; }
        public List<List<Point2D>> ProfilEckpunkte { get => profilEckpunkte; set => profilEckpunkte = value; }
        public double SP_ex { get => sP_ex; set => sP_ex = value; }
        public double SP_ey { get => sP_ey; set => sP_ey = value; }
    }
}
