using System.Collections;
using System.Collections.ObjectModel;

namespace SharedLib.Backend
{
    /// <summary>
    /// Typ einer Dübelausführung im Ankerkatalog. Wie bei Stahlsorte werden die übergebenen Listen
    /// (Dimensionen, Längen oder Ankerstangen bzw. Festigkeiten oder Kopfformen) als Referenz gespeichert.
    /// </summary>
    public class TypListe
    {
        public string Name { get; }
        public int TypID { get; }
        public int Position { get; }
        public IList Abmessungen { get; }
        public IList Festigkeiten { get; }
        public ObservableCollection<AnkerZusatz> Zusaetze { get; }

        public TypListe(string name, int typID, int position, IList abmessungen, IList festigkeiten, ObservableCollection<AnkerZusatz> zusaetze)
        {
            Name = name;
            TypID = typID;
            Position = position;
            Abmessungen = abmessungen;
            Festigkeiten = festigkeiten;
            Zusaetze = zusaetze;
        }
    }
}
