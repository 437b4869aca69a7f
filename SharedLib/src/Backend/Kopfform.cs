/*
 * Describes one head form with a display name, a numeric id, an image string and the collection of
 * anchor dimensions tied to it. Each instance subscribes to the static
 * LanguageSwitcher.LanguageChanged event when it is constructed and responds by raising
 * PropertyChanged for Name, so bound text reads the name again after a language switch.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using SharedLib.Localization;

namespace SharedLib.Backend
{
    public class Kopfform : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private string name;
        private int kopfformID;
        private string bild;
        private ObservableCollection<AnkerDimensionen> ankerDimension;
        /// <summary>
        /// Ignores the sender and the arguments and leaves name unchanged; it only announces Name
        /// as changed.
        /// </summary>
        private void languageChanged(object sender, EventArgs e)
        {
            this.OnPropertyChanged("Name");
        }
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public Kopfform()
        {
            this.name = "";
            this.bild ="";
            this.kopfformID = 0;
            this.ankerDimension = null;
            // Because the event is static, it holds a reference to every instance that subscribes
            // here.
            SharedLib.Localization.LanguageSwitcher.LanguageChanged += new EventHandler(languageChanged);
        }

        /// <summary>
        /// Calls the default constructor first, so each instance subscribes to the language event
        /// exactly once.
        /// </summary>
        public Kopfform(string name, int kopfformID, string  bild, ref ObservableCollection<AnkerDimensionen> ankerDimension) : this()
        {
            this.name = name;
            this.bild = bild;
            this.kopfformID = kopfformID ;
            // Stores the caller's collection object itself, not a copy, so later changes to its
            // items show through AnkerDimension.
            this.ankerDimension = ankerDimension;
        }

        public override string ToString()
        {
            return this.name;
        }

        public int KopfformID
        {
            get { return this.kopfformID; }
            set { this.kopfformID = value; }
        }

        public ObservableCollection<AnkerDimensionen> AnkerDimension
        {
            get { return ankerDimension; }
            set { this.ankerDimension = value; }
        }

        public string Bild
        {
            get { return bild; }
            set { this.bild = value; }
        }

        public virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }


    }

}
