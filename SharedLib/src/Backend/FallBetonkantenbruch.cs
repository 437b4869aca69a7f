/*
 * Holds one case: an id, three lists of double arrays and a list of Betonkantenbruch objects, plus
 * one Betonkantenbruch kept in its own property. The constructor fills every reference with an
 * empty instance, so callers can add items without checking for null. The property setters do not
 * raise PropertyChanged. Bindings are only notified where code calls OnPropertyChanged.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace SharedLib.Backend
{
    public class FallBetonkantenbruch : System.ComponentModel.INotifyPropertyChanged
    {
        #region Variables
        private int id;
        private List<double[]> querlasten_V_Rand;
        private List<double[]> querlasten_V;
        private List<double[]> querlasten_M;

        private List<Betonkantenbruch> betonkantenbrueche;
        private Betonkantenbruch massgBetonkantenbruch;

        #endregion

        #region Construct
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        public int Id { get => id; set => id = value; }

        public List<double[]> Querlasten_V_Rand
        {
            get => querlasten_V_Rand; set => querlasten_V_Rand = value;
        }

        public List<double[]> Querlasten_V { get => querlasten_V; set => querlasten_V = value; }
        public List<double[]> Querlasten_M { get => querlasten_M; set => querlasten_M = value; }

        public List<Betonkantenbruch> Betonkantenbrueche { get => betonkantenbrueche; set => betonkantenbrueche = value; }
        public Betonkantenbruch MassgBetonkantenbruch { get => massgBetonkantenbruch; set => massgBetonkantenbruch = value; }

        public FallBetonkantenbruch()
        {
            // The id is -1 until a caller sets Id.
            id = -1;
            querlasten_V_Rand = new List<double[]>();
            querlasten_V = new List<double[]>();
            querlasten_M = new List<double[]>();

            betonkantenbrueche = new List<Betonkantenbruch>();

            // This starts as a new Betonkantenbruch of its own. It is not null and not an entry of
            // betonkantenbrueche.
            massgBetonkantenbruch = new Betonkantenbruch();
        }

        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // The handler is copied to a local first, so a subscriber removed on another thread
            // between the check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

    }
}
