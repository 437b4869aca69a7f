/*
 * Holds one anchor rod: its name, id, image reference and a collection of its dimension entries,
 * and implements INotifyPropertyChanged. Every instance subscribes to
 * LanguageSwitcher.LanguageChanged when it is constructed. Each time that event fires,
 * languageChanged raises PropertyChanged for Name so that bound views read the name again.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using SharedLib.Localization;

namespace SharedLib.Backend
{
    /// <summary> 
    /// Entität Ankerstange für den Durchstanznachweis 
    /// </summary>
    public class Ankerstange : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;
        #region private vars  
        private string name;
        private int ankerstangeID;
        private string bild;
        private ObservableCollection<AnkerDimensionen> ankerDimension;
        #endregion

        #region Properties
        public string Name { get => name; set => name = value; }
        #endregion


        private void languageChanged(object sender, EventArgs e)
        {
            OnPropertyChanged("Name");
        }

        #region Konstruktoren
        public Ankerstange()
        {
            this.name = "";
            this.bild = "";
            this.ankerstangeID = 0;
            this.ankerDimension = null;

            //Hook the LanguageChanged event 
            LanguageSwitcher.LanguageChanged += languageChanged;
        }

        /// <summary>
        /// Konstruktor für eine vollständige Ankerstange.
        /// </summary>
        public Ankerstange(string name, int ankerstangeID, string bild, ref ObservableCollection<AnkerDimensionen> ankerDimension) : this()
        {
            this.name = name;
            this.bild = bild;
            this.ankerstangeID = ankerstangeID;
            // The collection arrives by ref, but only its reference is stored, so items the caller
            // later adds or removes also appear in AnkerDimension.
            this.ankerDimension = ankerDimension;
        }

        #endregion

        public override string ToString()
        {
            // Returns the stored name as it is, with no resource lookup.
            return this.name;
        }

        // Properties

        public ObservableCollection<AnkerDimensionen> AnkerDimension { get => ankerDimension; set => ankerDimension = value; }
        public string Bild { get => bild; set => bild = value; }
        public int AnkerstangeID { get => ankerstangeID; set => ankerstangeID = value; }

        /// <summary>
        /// Raises PropertyChanged for the given name. When no argument is passed, CallerMemberName
        /// fills in the name of the calling member.
        /// </summary>
        public virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
