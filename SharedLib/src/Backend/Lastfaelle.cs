/*
 * Groups the per-anchor actions of one load case under an id, and keeps the largest single tensile
 * load and the sum of the tensile loads next to them. MaxZuglast and SummeZuglast are plain stored
 * values that nothing here derives from Lastfall, so code that fills the list must also set them
 * to match.
 */
using System.Collections.Generic;
using System.ComponentModel;


namespace SharedLib.Backend
{
    public class Lastfaelle : INotifyPropertyChanged
    {
        #region Fields
        private int id;
        private List<EinwirkungDuebel> lastfall;
        private double maxZuglast;
        private double summeZuglast;
        #endregion //Fields

        #region Constructors
        public Lastfaelle()
        {
            // Starting with an empty list keeps Lastfall non-null unless a caller assigns null.
            lastfall = new List<EinwirkungDuebel>();
        }
        #endregion //Constructors

        #region Properties
        public List<EinwirkungDuebel> Lastfall { get => lastfall; set => lastfall = value; }
        public int Id { get => id; set => id = value; }


        /// <summary>
        /// Maximalen Zuglast, am meisten beanspruchten Dübel
        /// </summary>
        public double MaxZuglast
        {
            get => maxZuglast;
            set => maxZuglast = value;
        }
        /// <summary>
        /// Summe der Zuglasten der gelisteten Dübel
        /// </summary>
        public double SummeZuglast
        {
            get => summeZuglast;
            set => summeZuglast = value;
        }
        #endregion //Properties


        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// None of the property setters here raise this event.
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
