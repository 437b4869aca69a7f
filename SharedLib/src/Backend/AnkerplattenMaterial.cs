using SharedLib.Localization;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;

namespace SharedLib.Backend
{
    /// <summary>
    /// Entität Ankerplattenmaterial für den Durchstanznachweis
    /// </summary>
    public class AnkerplattenMaterial : INotifyPropertyChanged
    {

        // Wenn die Sprache wechselt dann wird der PropertyChanged des Namens abgefeuert
        public event PropertyChangedEventHandler? PropertyChanged;

        #region private vars  
        private int materialID;
        private string bezeichnung;
        private double eModul;
        private double streckgrenze;                          
        #endregion

        /// <summary>
        /// Default Konstruktor
        /// </summary>
        public AnkerplattenMaterial()
        {

            // An Id of -1 marks a material that has not been loaded with real values.
            this.materialID = -1;
            this.bezeichnung = "";
            this.eModul = 0;
            this.streckgrenze = 0;

            // Hook auf do Event des LanguageSwitchers, der den Namen neu laden soll
            LanguageSwitcher.LanguageChanged += languageChanged;
        }

        /// <summary>
        /// Konstruktor, der ein neues AnkerplattenMaterial erstellt mit bestimmten übergebenen Werten
        /// </summary>
        /// <param name="materialId"></param>
        /// <param name="bezeichnung"></param>
        /// <param name="eModul"></param>
        /// <param name="streckgrenze"></param>
        public AnkerplattenMaterial(int materialId ,string bezeichnung, double eModul, double streckgrenze) : this()
        {
            this.materialID = materialId;
            this.bezeichnung = bezeichnung;
            this.eModul = eModul;
            this.streckgrenze = streckgrenze;
        }


        /// <summary>
        /// Konstruktor, der aus einer bestehenden AnkerplattenMaterial eine neue erstellt
        /// </summary>
        /// <param name="copy"></param>
        public AnkerplattenMaterial(AnkerplattenMaterial copy) : this()
        {
            this.materialID = copy.Id;
            this.bezeichnung = copy.Bezeichnung;
            this.eModul = copy.EModul;
            this.streckgrenze = copy.Streckgrenze;  
      }



        #region Properties
        /// <summary>
        /// The display name looks up Bezeichnung as a WPF resource key and falls back to the key
        /// itself when no resource is found, so a missing translation shows the raw key.
        /// </summary>
        public object Name
        {
            get
            {
                string value = this.bezeichnung;
                // Application.Current must exist when the name is read, or this lookup throws.
                var resourcename = Application.Current.TryFindResource(this.bezeichnung);
                if (resourcename != null)
                    value = resourcename.ToString();
                return value;
            }
            // The setter is empty so two-way bindings can write to Name without changing anything.
            set { }
        }

        public string Bezeichnung { get => bezeichnung; set => bezeichnung = value; }
        public double EModul { get => eModul; set => eModul = value; }
        public double Streckgrenze { get => streckgrenze; set => streckgrenze = value; }
        public int Id { get => materialID; set => materialID = value; }
        #endregion

        public override string ToString()
        {
            return this.Name.ToString();
        }

        //Wird von Event des LanguageSwitchers ausgelöst und macht einen property changed für den Namen, dieser wird dann neu geladen
        private void languageChanged(object sender, EventArgs e)
        {
            OnPropertyChanged("Name");

        }

        public virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
