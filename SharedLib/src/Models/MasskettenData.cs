using System.Windows.Media.Media3D;

namespace SharedLib.Models
{
    /// <summary>
    /// Eine Maßkette: Start- und Endpunkt sowie der Name der Eigenschaft, deren Wert das Textfeld anzeigt.
    /// </summary>
    public class MasskettenData
    {
        public Point3D Startpunkt { get; }
        public Point3D Endpunkt { get; }
        public string BindingName { get; }

        public MasskettenData(Point3D startpunkt, Point3D endpunkt, string bindingName)
        {
            Startpunkt = startpunkt;
            Endpunkt = endpunkt;
            BindingName = bindingName;
        }
    }
}
