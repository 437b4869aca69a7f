/*
 * Describes one intermediate layer by its material and its thickness, and both can be read and
 * changed through properties. The parameterless constructor gives material Luft with thickness
 * 0.0. The other constructor stores both arguments as given, without any check.
 */
using SharedLib.Statics;

namespace SharedLib.Backend
{
    public class ZwischenSchicht
    {
        private Enums.Material materialZwischenschicht;
        private double schichtDicke;

        public ZwischenSchicht()
        {
            this.materialZwischenschicht = Enums.Material.Luft;
            this.schichtDicke = 0.0;
        }
        public ZwischenSchicht(Enums.Material materialZwischenschicht, double schichtDicke)
        {
            this.materialZwischenschicht = materialZwischenschicht;
            this.schichtDicke = schichtDicke;
        }
        public Enums.Material MaterialZwischenschicht { get => materialZwischenschicht; set => materialZwischenschicht = value; }

        public double SchichtDicke { get => schichtDicke; set => schichtDicke = value; }
    }
}
