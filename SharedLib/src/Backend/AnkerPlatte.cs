/*
 * Holds the data of one anchor plate for the punching check: id, image reference, material,
 * radius, thickness, two point lists outlining the plate and a layer, and the centroid. The
 * properties read and write the fields directly, with no checks or notifications.
 */
using System.Collections.Generic;
using static SharedLib.Statics.Enums;

namespace SharedLib.Backend
{
    /// <summary>
    /// Entität Ankerplatte für den Durchstanznachweis
    /// </summary>
    public class AnkerPlatte
    {
        private int id;
        private string bild;
        private Material materialAnkerPlatte;
        private double plattenRadius;
        private double plattenDicke;               
        //Punke die die Ankerplatte beschreiben
        private List<Point2D> plattenEckpunkte;
        private List<Point2D> layerEckpunkte;
        //Schwerpunkt der Stichfläche
        private Point2D schwerpunkt;

        /// <summary>
        /// Leaves both point lists and the centroid null, so code that reads them must assign them
        /// first; the material starts as Stahl and every number starts at 0.
        /// </summary>
        public AnkerPlatte()
        {
            this.id = 0;
            this.bild = null;
            this.materialAnkerPlatte = Material.Stahl;
            this.plattenRadius = 0;
            this.plattenDicke = 0;
            this.plattenEckpunkte = null;
            this.layerEckpunkte = null;
            this.schwerpunkt = null;
        }
        
        /// <summary>
        /// Stores every argument as given. The lists are kept by reference, so later changes the
        /// caller makes to them also show in this plate.
        /// </summary>
        public AnkerPlatte(int id, string bild, Material materialAnkerPlatte, double plattenRadius, double plattenDicke, 
            List<Point2D> plattenEckpunkte, List<Point2D> layerEckpunkte, Point2D schwerpunkt)
        {
            this.id = id;
            this.bild = bild;
            this.materialAnkerPlatte = materialAnkerPlatte;
            this.plattenRadius = plattenRadius;
            this.plattenDicke = plattenDicke;
            this.plattenEckpunkte = plattenEckpunkte;
            this.layerEckpunkte = layerEckpunkte;
            this.schwerpunkt = schwerpunkt;
        }

        /// <summary>
        /// Konstruktor, der aus einer bestehenden Ankerplatte eine neue erstellt
        /// </summary>
        /// <param name="copy"></param>
        public AnkerPlatte(AnkerPlatte copy)
        {
            // Reads the source through its properties. Only references are copied, so both plates
            // share the same PlattenEckpunkte and LayerEckpunkte lists, and adding or moving a
            // point through one plate changes the other.
            this.id = copy.Id;
            this.bild = copy.Bild;
            this.materialAnkerPlatte = copy.MaterialAnkerPlatte;
            this.plattenDicke = copy.PlattenDicke;
            this.plattenRadius = copy.PlattenRadius;
            this.plattenEckpunkte = copy.PlattenEckpunkte;
            this.layerEckpunkte = copy.LayerEckpunkte;
            this.schwerpunkt = copy.Schwerpunkt;

        }

        public Material MaterialAnkerPlatte { get => materialAnkerPlatte; set => materialAnkerPlatte = value; }
        public double PlattenRadius { get => plattenRadius; set => plattenRadius = value; }
        public double PlattenDicke { get => plattenDicke; set => plattenDicke = value; }
        public List<Point2D> PlattenEckpunkte { get => plattenEckpunkte; set => plattenEckpunkte = value; }
        public List<Point2D> LayerEckpunkte { get => layerEckpunkte; set => layerEckpunkte = value; }
        public int Id { get => id; set => id = value; }
        public string Bild { get => bild; set => bild = value; }
        public Point2D Schwerpunkt { get => schwerpunkt; set => schwerpunkt = value; }
        

    }
}
