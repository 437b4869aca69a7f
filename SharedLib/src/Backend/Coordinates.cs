/*
 * Holds one numbered point with X and Y coordinates and three flags. Each value is exposed as a
 * property that raises PropertyChanged, so bound views refresh. The numbered constructor derives
 * both Classid and a one-based display number from the given id.
 */
using SharedLib.ViewModels;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SharedLib.Backend
{
    public class Coordinates : INotifyPropertyChanged
    {
        private AnkergruppenEditorViewModel viewModel;
        /// <summary>
        /// These public fields back the properties below. Assigning a field directly bypasses
        /// PropertyChanged, so bound views do not see the change.
        /// </summary>
        public int classid;
        public int id;
        public int textBoXDuebelID;
        public bool rundloch;
        public bool horizontal;
        public bool vertikal;
        public double xCoordinate;
        public double yCoordinate;

        /// <summary>
        /// Every setter stores the value and raises PropertyChanged with its own name, even when
        /// the new value equals the old one.
        /// </summary>
        public bool Rundloch
        {
            get => rundloch;
            set
            {
                rundloch = value;
                OnPropertyChanged(nameof(Rundloch));
            }
        }

        public bool Horizontal
        {
            get => horizontal;
            set
            {
                horizontal = value;
                OnPropertyChanged(nameof(Horizontal));
            }
        }

        public bool Vertikal
        {
            get => vertikal;
            set
            {
                vertikal = value;
                OnPropertyChanged(nameof(Vertikal));
            }
        }


        public double XCoordinate
        {
            get => xCoordinate;
            set
            {
                xCoordinate = value;
                OnPropertyChanged(nameof(XCoordinate));
            }
        }
        public double YCoordinate
        {
            get => yCoordinate; set
            {
                yCoordinate = value;
                OnPropertyChanged(nameof(YCoordinate));
            }
        }


        public Coordinates() { }
        /// <summary>
        /// The coordinates are set through the properties, so they raise PropertyChanged, though a
        /// new object has no subscribers at that point.
        /// </summary>
        public Coordinates(double XCoordinates, double YCoordinates, int id)
        {

            XCoordinate = XCoordinates;
            YCoordinate = YCoordinates;
            this.id = id;
            if (viewModel != null)
            {
                rundloch = viewModel.AktiveAnkerGruppe.Loecher[id].ApLoch.Rund;
            }

            // Classid mirrors id. TextBoXDuebelID is id + 1, so id 0 is shown as 1, and it is
            // written to the field without a notification.
            Classid = id;
            textBoXDuebelID = id + 1;

        }
        public Coordinates(Coordinates e)
        {

        }

        public int Id
        {
            get => id;
            set
            {
                id = value;
                OnPropertyChanged(nameof(Id));
            }
        }

        public int Classid
        {
            get => classid;
            set
            {
                classid = value;
                OnPropertyChanged(nameof(Classid));
            }
        }

        public int TextBoXDuebelID
        {
            get => textBoXDuebelID;
            set
            {
                textBoXDuebelID = value;
                OnPropertyChanged(nameof(TextBoXDuebelID));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The name is passed explicitly via nameof; the CallerMemberName default applies only when
        /// it is omitted. Nothing is raised when no handler is attached.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }


    }
}
