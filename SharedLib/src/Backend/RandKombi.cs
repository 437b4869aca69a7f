/*
 * Stores the outcome of checking one combination: the flag KombiFunktioniert and four required
 * values, C1req, C21req, C22req and C3req. Each value can be changed freely after construction.
 */
namespace SharedLib.Backend
{
    public class RandKombi
    {
        private bool kombiFunktioniert;
        private double c1req;
        private double c21req;
        private double c22req;
        private double c3req;

        /// <summary>
        /// By default a combination is marked as not working, and all required values are zero.
        /// </summary>
        public RandKombi()
        {
            this.kombiFunktioniert = false;
            this.c1req = 0;
            this.c21req = 0;
            this.c22req = 0;
            this.c3req = 0;
        }

        /// <summary>
        /// Values are stored exactly as given, without any check.
        /// </summary>
        public RandKombi(bool kombiFunktioniert, double c1req, double c21req, double c22req, double c3req)
        {
            this.kombiFunktioniert = kombiFunktioniert;
            this.c1req = c1req;
            this.c21req = c21req;
            this.c22req = c22req;
            this.c3req = c3req;
        }

        public double C1req { get => c1req; set => c1req = value; }
        public double C21req { get => c21req; set => c21req = value; }
        public double C22req { get => c22req; set => c22req = value; }
        public double C3req { get => c3req; set => c3req = value; }
        public bool KombiFunktioniert { get => kombiFunktioniert; set => kombiFunktioniert = value; }
    }
}
