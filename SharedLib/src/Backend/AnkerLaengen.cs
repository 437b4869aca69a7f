/*
 * Stores one named AnkerLaengen record with three integer values behind plain get/set properties;
 * values are kept exactly as given, with no range checks.
 */
namespace SharedLib.Backend
{
    public class AnkerLaengen
    {
        private string name;
        private int nutzbareLaenge;
        private int effektiveVerankerungstiefe;
        private int verfuegbareKlemmstaerke;

        /// <summary>
        /// Defaults are an empty name and zero for all three values.
        /// </summary>
        public AnkerLaengen()
        {
            this.name = "";
            this.nutzbareLaenge = 0;
            this.effektiveVerankerungstiefe = 0;
            this.verfuegbareKlemmstaerke = 0;
        }

        public AnkerLaengen(string name, int nutzbareLaenge, int effektiveVerankerungstiefe, int verfuegbareKlemmstaerke)
        {
            this.name = name;
            this.nutzbareLaenge = nutzbareLaenge;
            this.effektiveVerankerungstiefe = effektiveVerankerungstiefe;
            this.verfuegbareKlemmstaerke = verfuegbareKlemmstaerke;
        }

        public string Name { get => name; set => name = value; }
        public int NutzbareLaenge { get => nutzbareLaenge; set => nutzbareLaenge = value; }
        public int EffektiveVerankerungstiefe { get => effektiveVerankerungstiefe; set => effektiveVerankerungstiefe = value; }
        public int VerfuegbareKlemmstaerke { get => verfuegbareKlemmstaerke; set => verfuegbareKlemmstaerke = value; }

        /// <summary>
        /// Returns the name, so a list control without a template shows the name.
        /// </summary>
        public override string ToString()
        {
            return name;
        }
    }
}
