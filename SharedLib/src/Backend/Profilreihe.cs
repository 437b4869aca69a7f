/*
 * Groups ProfilDimensionen entries into a named series with an integer Id and two image strings,
 * Bild and Bild2. Wherever the series is turned into text, it appears as its Bezeichnung.
 */
using System;
using System.Collections.ObjectModel;

namespace SharedLib.Backend
{
    public class Profilreihe
    {
        private String bezeichnung;
        private string bild;
        private string bild2;
        private int profilreiheID;
        private ObservableCollection<ProfilDimensionen> profilDimension;

        public Profilreihe()
        {
            bezeichnung = "";
            bild = null;
            bild2 = null;
            profilreiheID = 0;
            // The default series has no dimension collection, so ProfilDimensionen is null until
            // it is set.
            profilDimension = null;
        }
        
        /// <summary>
        /// The series keeps the passed collection as its list of dimensions.
        /// </summary>
        public Profilreihe(int profilreiheID, string bezeichnung, string bild, string bild2, ref ObservableCollection<ProfilDimensionen> profilDimension)
        {
            this.bezeichnung = bezeichnung;
            this.bild = bild;
            this.bild2 = bild2;
            this.profilreiheID = profilreiheID;
            // The ref modifier does not link the two variables for later changes. Replacing the
            // collection through the ProfilDimensionen property does not update the caller's
            // variable.
            this.profilDimension = profilDimension;
        }
        
        public string Bezeichnung { get => bezeichnung; set => bezeichnung = value; }
        public int Id { get => profilreiheID; set => profilreiheID = value; }
        public ObservableCollection<ProfilDimensionen> ProfilDimensionen { get => profilDimension; set => profilDimension = value; }
        public string Bild { get => bild; set => bild = value; }
        public string Bild2 { get => bild2; set => bild2 = value; }


        /// <summary>
        /// Because this returns Bezeichnung, a text display of the series, such as an item list
        /// without a template, shows its name.
        /// </summary>
        public override string ToString()
        {
            return bezeichnung;
        }
    }
}
