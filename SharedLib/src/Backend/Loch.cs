namespace SharedLib.Backend
{
    /// <summary>
    /// Ein Loch der Ankerplatte: Lage (X, Y), Abmessungen des Lochs in der Ankerplatte (ApLoch) und der Lochform (LangLoch)
    /// sowie die Achsindizes AchsX / AchsY, über die das Loch den Achsabständen sx / sy zugeordnet ist.
    /// </summary>
    public class Loch
    {
        public LochDim ApLoch { get; set; }
        public LochDim LangLoch { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public int AchsX { get; set; }
        public int AchsY { get; set; }

        public Loch(LochDim apLoch, LochDim langLoch, LochDim zusatzLoch, double x, double y, int achsY = 0, int achsX = 0)
        {
            ApLoch = apLoch;
            LangLoch = langLoch;
            X = x;
            Y = y;
            AchsY = achsY;
            AchsX = achsX;
        }

        /// <summary>
        /// Rundloch an der Stelle (x, y).
        /// </summary>
        public Loch(double x, double y, int achsY, int achsX)
            : this(new LochDim(1, 1, true), new LochDim(1, 1, true), null, x, y, achsY, achsX) { }

        /// <summary>
        /// Kopie mit eigenen Lochabmessungen, damit Änderungen an der Kopie das Original nicht verändern.
        /// </summary>
        public Loch(Loch copy)
            : this(new LochDim(copy.ApLoch), new LochDim(copy.LangLoch), null, copy.X, copy.Y, copy.AchsY, copy.AchsX) { }
    }
}
