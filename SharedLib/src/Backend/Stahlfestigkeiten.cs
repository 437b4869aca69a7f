/*
 * Describes one steel strength grade with a name, a numeric ID, a collection of anchor dimensions
 * and a collection of anchor rods. ToString returns the name, so lists and combo boxes that show
 * the object without a template display it.
 */
using System.Collections.ObjectModel;

namespace SharedLib.Backend
{
    public class Stahlfestigkeiten
    {
        string name;
        int stahlfestigkeitID;
        ObservableCollection<AnkerDimensionen> ankerDimension;
        ObservableCollection<Ankerstange> ankerstange;

        /// <summary>
        /// Both collections stay null here, whereas each other constructor creates the collection
        /// it is not given.
        /// </summary>
        public Stahlfestigkeiten()
        {
            name = "";
            stahlfestigkeitID = 0;
            ankerDimension = null;
            ankerstange = null;
        }

        /// <summary>
        /// The passed collection object itself is stored, so later changes to it are shared with
        /// the caller. The ref keyword has no effect after construction, and the other collection
        /// starts empty.
        /// </summary>
        public Stahlfestigkeiten(string name, int stahlfestigkeitID, ref ObservableCollection<AnkerDimensionen> ankerDimension)
        {
            this.name = name;
            this.stahlfestigkeitID = stahlfestigkeitID;
            this.ankerDimension = ankerDimension;
            ankerstange = new ObservableCollection<Ankerstange>();
        }
        public Stahlfestigkeiten(string name, int stahlfestigkeitID, ref ObservableCollection<Ankerstange> ankerstange)
        {
            this.name = name;
            this.stahlfestigkeitID = stahlfestigkeitID;
            this.ankerstange = ankerstange;
            ankerDimension = new ObservableCollection<AnkerDimensionen>();
        }
        public string Name { get { return name; } set { name = value; } }
        public int StahlfestigkeitID { get { return stahlfestigkeitID; } set { stahlfestigkeitID = value; } }
        public ObservableCollection<AnkerDimensionen> AnkerDimension { get { return ankerDimension; } set { ankerDimension = value; } }

        public ObservableCollection<Ankerstange> Ankerstange { get { return ankerstange; } set { ankerstange = value; } }

        public override string ToString()
        {
            return name;
        }
    }
}
