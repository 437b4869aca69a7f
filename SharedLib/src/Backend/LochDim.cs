namespace SharedLib.Backend
{
    /// <summary>
    /// Abmessung eines Lochs als Vielfaches des Rundloch-Durchmessers: (1, 1, true) ist ein Rundloch,
    /// (2.5, 1, false) ein waagrechtes und (1, 2.5, false) ein senkrechtes Langloch.
    /// </summary>
    public class LochDim
    {
        public double Breite { get; set; }
        public double Hoehe { get; set; }
        public bool Rund { get; set; }

        public LochDim(double breite, double hoehe, bool rund)
        {
            Breite = breite;
            Hoehe = hoehe;
            Rund = rund;
        }

        public LochDim(LochDim copy) : this(copy.Breite, copy.Hoehe, copy.Rund) { }
    }
}
