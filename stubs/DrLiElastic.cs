// Stand-in for DrLiElastic (the maker's finite-element solver of the elastically bedded base plate).
// The solver is not available here: every run ends with FEA_Erfolg = false, the result the callers
// already read as a failed run; all results stay empty.
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace DrLiElastic
{
    public class ElasticBasePlate
    {
        public ElasticBasePlate(int id, string typ, string passwort) { }

        public void InputAnkerplatteDaten(int form, Point[] eckpunkte, double dicke, double eModul) { }
        public void InputAnkerplatteDaten(int form, double x, double y, int seiten, double dicke, double eModul) { }
        public void InputAnkerDaten(Point[] duebel, int gewinde, bool abstandsmontage, double steifigkeit) { }
        public void InputBetonDaten(double bettungsziffer) { }
        public void InputProfil_NzMxMy(string form, double breite, double hoehe, double flanschdicke, double stegdicke,
            double laenge, Point lastPunkt, double winkel, double nzd, double mxd, double myd) { }

        public void Get_FEA_BoltForce() { }

        public bool FEA_Erfolg { get; }
        public double MaxStress { get; }
        public ImageSource PlateStressImageSource { get; }
        public ImageSource ConcreteStressImageSource { get; }
        public double[] AnkerZugkraft { get; }
        public Point3D ResultierendZugkraft { get; }
        public Point3D ResultierendDruckkraft { get; }
        public double[] ProfilDeformation { get; }
        public Point3D MaxPlatteVerschiebungImBeton { get; }
        public double MaxBetondruckspannung { get; }
        public double MittelBetondruckspannung { get; }
    }
}
