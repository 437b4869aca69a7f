using SharedLib.Localization;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;

namespace SharedLib.Backend
{
    public class Aufzaehlung : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        #region private vars  
        private int id;
        private string namensKuerzel;
        private string? praefix;
        #endregion

        #region Properties

        public int Id { get => id; set => id = value; }
        public string NamensKuerzel { get => namensKuerzel; set => namensKuerzel = value; }

        #endregion

        public Aufzaehlung()
        {
            this.id = -1;
            this.namensKuerzel = "";
            // A null prefix means there is no prefix, and Name then shows only the display name.
            this.praefix = null;        //wenn praefix null, dann irrelevant bzw. nicht vorhanden

            // Hook auf do Event des LanguageSwitchers, der den Namen neu laden soll
            LanguageSwitcher.LanguageChanged += languageChanged;
        }

        /// <summary>
        /// Chains to the default constructor so the language hook is always registered.
        /// </summary>
        public Aufzaehlung(int id, string namensKuerzel) : this()
        {
            this.id = id;
            this.namensKuerzel = namensKuerzel;
            this.praefix = null;        //wenn praefix null, dann irrelevant bzw. nicht vorhanden
        }

        public Aufzaehlung(int id, string namensKuerzel, string praefix) : this()
        {
            this.id = id;
            this.namensKuerzel = namensKuerzel;
            this.praefix = praefix;
        }


        //Copy Konstruktor
        public Aufzaehlung(Aufzaehlung a) : this()
        {
            this.id = a.Id;
            this.namensKuerzel = a.NamensKuerzel;           
            this.praefix = a.Praefix;
        }


        #region Properties
        /// <summary>
        /// NamensKuerzel is used as the resource key; when no resource matches, the key itself is
        /// shown. With a prefix the result is "prefix name", for example "M 12".
        /// </summary>
        public object Name
        {
            get
            {
                string value = this.namensKuerzel;
                // Needs Application.Current, so this only works inside a running WPF application.
                var resourcename = Application.Current.TryFindResource(this.namensKuerzel);
                if (resourcename != null)
                    value = resourcename.ToString();

                // nun der Name aus dem String inkl. Porfix + Name
                value = (praefix == null) ? value : this.praefix + " " + value;
                return value;
            }
            // Empty setter, so writes through bindings are ignored.
            set { }
        }

        public string Praefix { get => praefix; set => praefix = value; }
        #endregion


        //Hier wird die ToString Methode überschrieben,um die gewünschte Ausgabe zu bekommen
        public override string ToString()
        {
            return this.Name.ToString();
        }

        //Wird von Event des LanguageSwitchers ausgelöst und macht einen property changed für den Namen, dieser wird dann neu geladen
        private void languageChanged(object? sender, EventArgs e)
        {
            OnPropertyChanged("Name");
        }

        public virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
