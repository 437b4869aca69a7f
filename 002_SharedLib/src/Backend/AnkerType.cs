using System.Collections.ObjectModel;

namespace SharedLib.Backend
{
    /// <summary>
    /// Ausführung eines Dübels im Ankerkatalog (AppStatics.AnkerListe) mit ihren Typen.
    /// </summary>
    public class AnkerType
    {
        public string Name { get; }
        public int TypeID { get; }
        public int Wert { get; }
        public ObservableCollection<TypListe> TypListe { get; }

        public AnkerType(string name, int typeID, int wert, ObservableCollection<TypListe> typListe)
        {
            Name = name;
            TypeID = typeID;
            Wert = wert;
            TypListe = typListe;
        }
    }
}
