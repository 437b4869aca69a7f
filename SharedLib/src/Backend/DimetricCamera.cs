using System.Windows.Media.Media3D;

namespace SharedLib.Backend
{
    /// <summary>
    /// Kameraeinstellung für die dimetrische/isometrische Ansicht: Blickziel, Blickrichtung, Oben-Richtung
    /// und Drehung um die Hochachse (Heading, in Grad).
    /// </summary>
    public class DimetricCamera
    {
        public Point3D LookAtPoint { get; set; }
        public Vector3D LookDirection { get; set; }
        public Vector3D UpDirection { get; set; }
        public double Heading { get; set; }
    }
}
