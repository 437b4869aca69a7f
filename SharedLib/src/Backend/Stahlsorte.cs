/*
 * Holds a named entry with an integer ID and four observable collections, and shows its name
 * translated through WPF application resources. The stored name is used as a resource key, and the
 * raw name is the fallback. The parameterless constructor subscribes to
 * LanguageSwitcher.LanguageChanged, and the handler raises PropertyChanged for Name so bound
 * controls read the translation again. Each overloaded constructor chains to it, keeps the one
 * collection passed in and creates empty ones for the other three. The parameterless constructor
 * alone leaves all four collections null.
 */
using SharedLib.Localization;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;

namespace SharedLib.Backend
{
    public class Stahlsorte : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        string name;
        public string Name
        {
            get
            {
                string erg = name;
                // The lookup runs on every read, so the result follows whichever resource set is
                // current; when no resource matches, the untranslated name is returned unchanged.
                object t = Application.Current.TryFindResource(name);
                if (t != null)
                {
                    erg = t.ToString();
                }
                return erg;
            }
        }
        /// <summary>
        /// Raising the notification for Name is enough, because the getter resolves the translation
        /// afresh each time it is read.
        /// </summary>
        void languageChanged(object sender, EventArgs e)
        {
            OnPropertyChanged("Name");
        }

        int ankermaterialID;
        ObservableCollection<AnkerDimensionen> ankerDimension;
        ObservableCollection<Stahlfestigkeiten> stahlfestigkeit;
        ObservableCollection<Kopfform> kopfform;
        ObservableCollection<Ankerstange> ankerstange;
        public Stahlsorte()
        {
            name = "";
            ankermaterialID = 0;
            ankerDimension = null;
            stahlfestigkeit = null;
            kopfform = null;
            ankerstange = null;
            // Every overload reaches this line through this(), so each instance subscribes exactly
            // once whichever constructor builds it.
            LanguageSwitcher.LanguageChanged += languageChanged;
        }
        /// <summary>
        /// The passed collection instance is stored, not copied, so items added through the
        /// caller's reference also appear in AnkerDimension.
        /// </summary>
        public Stahlsorte(string name, int ankermaterialID, ref ObservableCollection<AnkerDimensionen> ankerDimension) : this()
        {
            this.name = name;
            this.ankermaterialID = ankermaterialID;
            this.ankerDimension = ankerDimension;
            this.stahlfestigkeit = new ObservableCollection<Stahlfestigkeiten>();
            this.ankerstange = new ObservableCollection<Ankerstange>();
            this.kopfform = new ObservableCollection<Kopfform>();
        }
        public Stahlsorte(string name, int ankermaterialID, ref ObservableCollection<Stahlfestigkeiten> stahlfestigkeit) : this()
        {
            this.name = name;
            this.ankermaterialID = ankermaterialID;
            this.ankerDimension = new ObservableCollection<AnkerDimensionen>();
            this.ankerstange = new ObservableCollection<Ankerstange>();
            this.stahlfestigkeit = stahlfestigkeit;
            this.kopfform = new ObservableCollection<Kopfform>();
        }
        public Stahlsorte(string name, int ankermaterialID, ref ObservableCollection<Kopfform> kopfform) : this()
        {
            this.name = name;
            this.ankermaterialID = ankermaterialID;
            this.ankerDimension = new ObservableCollection<AnkerDimensionen>();
            this.stahlfestigkeit = new ObservableCollection<Stahlfestigkeiten>();
            this.ankerstange = new ObservableCollection<Ankerstange>();
            this.kopfform = kopfform;
        }
        public Stahlsorte(string name, int ankermaterialID, ref ObservableCollection<Ankerstange> ankerstange) : this()
        {
            this.name = name;
            this.ankermaterialID = ankermaterialID;
            this.ankerDimension = new ObservableCollection<AnkerDimensionen>();
            this.stahlfestigkeit = new ObservableCollection<Stahlfestigkeiten>();
            this.kopfform = new ObservableCollection<Kopfform>();
            this.ankerstange = ankerstange;
        }

        /// <summary>
        /// None of these setters raise PropertyChanged, so replacing a whole collection is not
        /// signalled to bindings.
        /// </summary>
        public int AnkermaterialID
        {
            get { return this.ankermaterialID; }
            set { this.ankermaterialID = value; }
        }

        public ObservableCollection<AnkerDimensionen> AnkerDimension
        {
            get { return this.ankerDimension; }
            set { this.ankerDimension = value; }
        }

        public ObservableCollection<Stahlfestigkeiten> Stahlfestigkeit
        {
            get { return this.stahlfestigkeit; }
            set { this.stahlfestigkeit = value; }
        }

        public ObservableCollection<Kopfform> Kopfform
        {
            get { return this.kopfform; }
            set { this.kopfform = value; }
        }

        public ObservableCollection<Ankerstange> Ankerstange
        {
            get { return this.ankerstange; }
            set { this.ankerstange = value; }
        }

        /// <summary>
        /// CallerMemberName supplies the property name when called from a property body, and the
        /// null-conditional invoke does nothing when no handler is attached.
        /// </summary>
        public virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }


    }
}
