using System;
using System.Windows.Media.Media3D;

namespace SharedLib.Backend
{
    /// <summary>
    /// Neigt die Blickrichtung einer Kamera auf den Zielwinkel TargetPitch (Grad nach unten, gemessen gegen
    /// die waagrechte X-Z-Ebene). Die Länge der Blickrichtung bleibt erhalten.
    /// </summary>
    public class Pitch
    {
        public double TargetPitch { get; set; }

        /// <summary>
        /// Setzt den Neigungswinkel und dreht die Blickrichtung zusätzlich um drehung Grad um die Hochachse
        /// (0 = waagrechte Richtung beibehalten); Heading der Kamera wird mitgeführt.
        /// </summary>
        public void TransformToPitch(DimetricCamera camera, double drehung)
        {
            Vector3D dir = camera.LookDirection;
            double laenge = dir.Length;
            double azimut = Math.Atan2(dir.Z, dir.X) + drehung * Math.PI / 180;
            double neigung = TargetPitch * Math.PI / 180;
            camera.LookDirection = new Vector3D(Math.Cos(neigung) * Math.Cos(azimut) * laenge, -Math.Sin(neigung) * laenge, Math.Cos(neigung) * Math.Sin(azimut) * laenge);
            camera.Heading += drehung;
        }
    }
}
