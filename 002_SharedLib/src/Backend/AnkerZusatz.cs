namespace SharedLib.Backend
{
    /// <summary>
    /// Zusatzangabe zu einem Typ im Ankerkatalog, z.B. "hef 30"; ("", 0) steht für keine Angabe.
    /// </summary>
    public class AnkerZusatz
    {
        public string Name { get; }
        public int ZusatzID { get; }

        public AnkerZusatz(string name, int zusatzID)
        {
            Name = name;
            ZusatzID = zusatzID;
        }
    }
}
