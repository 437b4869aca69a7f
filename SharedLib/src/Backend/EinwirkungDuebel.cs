/*
 * Holds a set of numeric values for one item identified by Id. Each value is exposed as a property
 * that raises PropertyChanged on every assignment, so bindings update. All values start at zero;
 * the constructors fill in the id and, optionally, the first five values.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SharedLib.Backend
{
    public class EinwirkungDuebel : INotifyPropertyChanged
    {
        private int id;
        private double nzd;
        private double vxd;
        private double vyd;
        private double vresd;
        private double fresd;

        private double nElod;
        private double deltaNEd;
        private double vElod;
        private double deltaVEd;
        private double nzdMin;
        private double vxdMin;
        private double vydMin;

        /// <summary>
        /// Zeroes every value explicitly. The other constructors chain here first, so any field
        /// they do not set stays zero.
        /// </summary>
        public EinwirkungDuebel()
        {
            this.nzd = 0;
            this.vxd = 0;
            this.vyd = 0;
            this.vresd = 0;
            this.fresd = 0;
            this.nElod = 0;
            this.deltaNEd = 0;
            this.vElod = 0;
            this.deltaVEd = 0;
            this.nzdMin = 0;
            this.vxdMin = 0;
            this.vydMin = 0;


        }

        /// <summary>
        /// Sets Id and the first five values. The other seven values stay zero from this().
        /// </summary>
        public EinwirkungDuebel(int id, double nzd, double vxd, double vyd, double vresd, double fresd) : this()
        {
            this.id = id;
            this.nzd = nzd;
            this.vxd = vxd;
            this.vyd = vyd;
            this.vresd = vresd;
            this.fresd = fresd;
        }
        /// <summary>
        /// Only the Id of e is taken, so all numeric values start at zero.
        /// </summary>
        public EinwirkungDuebel(Einwirkungen e) : this()
        {
            id = e.Id;


        }
        /// <summary>
        /// Each setter assigns the value and raises PropertyChanged with the property's name on
        /// every assignment, even if the value is unchanged.
        /// </summary>
        public double Nzd { get => nzd; set { nzd = value; OnPropertyChanged(nameof(Nzd)); } }
        public double Vxd { get => vxd; set { vxd = value; OnPropertyChanged(nameof(Vxd)); } }
        public double Vyd { get => vyd; set { vyd = value; OnPropertyChanged(nameof(Vyd)); } }
        /// <summary>
        /// Id has no setter, so it is fixed after construction and never raises a change
        /// notification.
        /// </summary>
        public int Id { get => id; }
        public double Vresd { get => vresd; set { vresd = value; OnPropertyChanged(nameof(Vresd)); } }
        public double Fresd { get => fresd; set { fresd = value; OnPropertyChanged(nameof(Fresd)); } }
        public double NElod { get => nElod; set { nElod = value; OnPropertyChanged(nameof(NElod)); } }
        public double DeltaNEd { get => deltaNEd; set { deltaNEd = value; OnPropertyChanged(nameof(DeltaNEd)); } }
        public double VElod { get => vElod; set { vElod = value; OnPropertyChanged(nameof(VElod)); } }
        public double DeltaVEd { get => deltaVEd; set { deltaVEd = value; OnPropertyChanged(nameof(DeltaVEd)); } }
        public double VxdMin { get => vxdMin; set { vxdMin = value; OnPropertyChanged(nameof(VxdMin)); } }
        public double VydMin { get => vydMin; set { vydMin = value; OnPropertyChanged(nameof(VydMin)); } }
        public double NzdMin { get => nzdMin; set { nzdMin = value; OnPropertyChanged(nameof(NzdMin)); } }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises nothing when no handler is attached. Every caller in this class passes the name
        /// via nameof.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
