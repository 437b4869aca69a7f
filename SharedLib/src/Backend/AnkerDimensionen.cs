/*
 * Holds a named AnkerDimensionen entry with an integer ID and an observable collection of
 * AnkerLaengen items. The three constructors differ only in how that collection starts: null,
 * passed in by the caller, or a new empty one.
 */
namespace SharedLib.Backend
{
    public class AnkerDimensionen
    {
        private string name;
        private int ankerdimensionID;
        private System.Collections.ObjectModel.ObservableCollection<AnkerLaengen> ankerLaenge;

        public AnkerDimensionen()
        {
            this.name = "";
            this.ankerdimensionID = 0;
            // The parameterless constructor leaves AnkerLaenge null, so it must be assigned before
            // any items are added, or Add throws.
            this.ankerLaenge = null;
        }

        public AnkerDimensionen(string name, int ankerdimensionID, System.Collections.ObjectModel.ObservableCollection<AnkerLaengen> ankerLaenge)
        {
            this.name = name;
            this.ankerdimensionID = ankerdimensionID;
            // The caller's collection is stored by reference, so later changes made through either
            // reference are seen by both.
            this.ankerLaenge = ankerLaenge;
        }

        public AnkerDimensionen(string name, int ankerdimensionID)
        {
            this.name = name;
            this.ankerdimensionID = ankerdimensionID;
            this.ankerLaenge = new System.Collections.ObjectModel.ObservableCollection<AnkerLaengen>();
        }

        public string Name { get => name; set => name = value; }
        public int AnkerdimensionID { get => ankerdimensionID; set => ankerdimensionID = value; }
        public System.Collections.ObjectModel.ObservableCollection<AnkerLaengen> AnkerLaenge { get => ankerLaenge; set => ankerLaenge = value; }

        /// <summary>
        /// Returns the name, so a list control without a template shows the name.
        /// </summary>
        public override string ToString()
        {
            return name;
        }
    }
}
