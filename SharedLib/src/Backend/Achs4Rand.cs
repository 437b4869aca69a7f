/*
 * Holds one mutable record that pairs two IDs (Duebel1ID, Duebel2ID) with ReqAchsabstand,
 * FuerRandabstand and the text TextFuerRandabstand. Three constructors (default, full and copy)
 * fill the five fields, and the matching properties read and write them with no checks.
 */
namespace SharedLib.Backend
{
    public class Achs4Rand 
    {
        double reqAchsabstand;
        int duebel1ID;
        int duebel2ID;
        string textFuerRandabstand;
        double fuerRandabstand;

        /// <summary>
        /// The default pairs ID 0 with ID 1 rather than two zeros, so the two IDs differ, and the
        /// text starts empty rather than null.
        /// </summary>
        public Achs4Rand()
        {
            this.reqAchsabstand = 0;
            this.textFuerRandabstand = "";
            this.fuerRandabstand = 0;
            duebel1ID = 0;
            duebel2ID = 1;
        }

        public Achs4Rand(int duebel1ID, int duebel2ID, double reqAchsabstand, string textFuerRandabstand, double fuerRandabstand)
        {
            this.duebel1ID = duebel1ID;
            this.duebel2ID = duebel2ID;
            this.reqAchsabstand = reqAchsabstand;
            this.fuerRandabstand = fuerRandabstand;
            this.textFuerRandabstand = textFuerRandabstand;
        }

        /// <summary>
        /// Copies field by field; the string reference is shared, which cannot leak changes because
        /// strings are immutable. A null argument throws.
        /// </summary>
        public Achs4Rand(Achs4Rand copy)
        {
            this.duebel1ID = copy.duebel1ID;
            this.duebel2ID = copy.duebel2ID;
            this.reqAchsabstand = copy.reqAchsabstand;
            this.fuerRandabstand = copy.fuerRandabstand;
            this.textFuerRandabstand = copy.textFuerRandabstand;
        }

        public double ReqAchsabstand { get => reqAchsabstand; set => reqAchsabstand = value; }
        public string TextFuerRandabstand { get => textFuerRandabstand; set => textFuerRandabstand = value; }
        public double FuerRandabstand { get => fuerRandabstand; set => fuerRandabstand = value; }
        public int Duebel1ID { get => duebel1ID; set => duebel1ID = value; }
        public int Duebel2ID { get => duebel2ID; set => duebel2ID = value; }
    }
}
