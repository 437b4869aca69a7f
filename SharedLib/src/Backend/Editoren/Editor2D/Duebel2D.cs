using SharedLib.ViewModels;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace SharedLib.Backend.Editoren.Editor2D
{
    /// <summary>
    /// Die 2D-Zeichnung des Dübels
    /// </summary>
    public class Duebel2D : Shape, INotifyPropertyChanged
    {
        /// <summary>
        /// Der AnkergruppenEditor mit allen Eigenschaften
        /// </summary>
        public static AnkergruppenEditorViewModel viewModel;

        /// <summary>
        /// Only the id and colour are stored; coordinates, width and height passed here are
        /// ignored.
        /// </summary>
        public Duebel2D(int duebel2Did, double duebel2DXCoords, double duebel2DYCoords, double width, double height, System.Windows.Media.Brush duebelColor)
        {
            Duebel2Did = duebel2Did;
            DuebelColor = duebelColor;
        }

        /// <summary>
        /// Die ID des Dübels (idX)
        /// </summary>
        public int Duebel2Did { get; set; }

        /// <summary>
        /// Der Durchmesser des Dübels
        /// </summary>
        public double DurchmesserDuebel2D;

        /// <summary>
        /// die Geometry des Dübels ist eine Ellipse
        /// </summary>
        public EllipseGeometry DuebelEllipseGeo;

        /// <summary>
        /// Die Rechteck-Geometrie des Dübels
        /// </summary>
        public RectangleGeometry RectangleGeometry;

        // Coordinates:
        public double Duebel2DXCoords;
        public double Duebel2DYCoords;

        /// <summary>
        /// These lower-case fields are separate from Duebel2DXCoords and Duebel2DYCoords; the
        /// setters and getters below do not use them.
        /// </summary>
        public int i;
        public double duebel2DXCoords;
        public double duebel2DYCoords;
        
        /// <summary>
        /// Die "normale" TextBox des Dübels
        /// </summary>
        public static readonly DependencyProperty TextBoxRProperty = DependencyProperty.Register("TextBoxR", typeof(TextBlock), typeof(Duebel2D), new FrameworkPropertyMetadata(ChangedBackgroundProperty));

        /// <summary>
        /// Der ursprüngliche Wert der TextBox
        /// </summary>
        public static readonly DependencyProperty OriginalValueProperty = DependencyProperty.Register(nameof(OriginalValue), typeof(string), typeof(Duebel2D));

        /// <summary>
        /// Der geänderte Hintergrund der TextBox
        /// </summary>
        public static readonly DependencyProperty ChangedBackgroundProperty = DependencyProperty.Register(nameof(ChangedBackground), typeof(System.Windows.Media.Brush), typeof(Duebel2D));

        /// <summary>
        /// Die Farbe des Dübels
        /// </summary>
        public System.Windows.Media.Brush DuebelColor;

        /// <summary>
        /// Die TextBox-Eigenschaften des Dübel2D's
        /// </summary>
        public TextBlock TextBox
        {
            get => (TextBlock)GetValue(TextBoxRProperty); 
            set => SetValue(TextBoxRProperty, value);
        }

        /// <summary>
        /// Der ursprüngliche Wert der TextBox des Dübel2D's
        /// </summary>
        public string OriginalValue
        {
            get => (string)GetValue(OriginalValueProperty);
            set => SetValue(OriginalValueProperty, value);
        }

        /// <summary>
        /// Der geänderte Hintergrund der TextBox des Dübel2D's
        /// </summary>
        public Brush ChangedBackground
        {
            get => (Brush)GetValue(ChangedBackgroundProperty);
            set => SetValue(ChangedBackgroundProperty, value);
        }

        /// <summary>
        /// Erstellt eine Ellipse
        /// </summary>
        protected override Geometry DefiningGeometry => new EllipseGeometry { Transform = new TranslateTransform { X = ActualWidth / 2, Y = ActualHeight / 2 }, RadiusX = ActualWidth / 2, RadiusY = ActualHeight / 2 };

        /// <summary>
        /// Setzt die X-Coordinaten des Dützels
        /// </summary>
        /// <param name="Duebel2DXCoords">X-Coordinaten</param>
        public void setDuebel2DXcoords(double Duebel2DXCoords)
        {
            // Assigns the parameter to the X coordinate field.
            this.Duebel2DXCoords = Duebel2DXCoords;
        }

        /// <summary>
        /// Rückgabe der X-Coordinaten des Dübels
        /// </summary>
        /// <returns></returns>
        public double getDuebel2DXcoords()
        {
            return Duebel2DXCoords;
        }

        /// <summary>
        /// Setzen der Y-Coordinaten des Dübels
        /// </summary>
        /// <param name="Duebel2DYCoords">Y-Coordinaten</param>
        public void setDuebel2DYCoords(double Duebel2DYCoords)
        {
            // Assigns the parameter to the Y coordinate field.
            this.Duebel2DYCoords = Duebel2DYCoords;
        }

        /// <summary>
        /// Rückgabe der Y-Coordinaten des Dübels
        /// </summary>
        /// <returns></returns>
        public double getDuebel2DYCoords()
        {
            return Duebel2DYCoords;
        }

        /// <summary>
        /// Neuer Dübel wird erstelllt
        /// </summary>
        public void NewDuebel()
        {
            // Falls back to a new view model when the main window has none, so the loop below runs
            // over its lochPunkte.
            viewModel = sharedMainWindow.mainViewModel.AnkerGruppenEditorViewModel;

            if (viewModel == null)
            {
                viewModel = new AnkergruppenEditorViewModel();
            }

            for (int i = 0; i < viewModel.lochPunkte.Count; i++)
            {
                // The values are passed as they are, so this instance's id, coordinates, size and
                // colour stay unchanged; without a label the colour is null. The created objects
                // are not kept.
                new Duebel2D(i, viewModel.XCoordinate, viewModel.YCoordinate, DurchmesserDuebel2D, DurchmesserDuebel2D, TextBox?.Background);
            }
        }

        /// <summary>
        /// Kopiert einen Dübel und erstellt auf diesem einen neuen Dübel
        /// </summary>
        /// <param name="copy">Dübel wird kopiert</param>
        public Duebel2D(Duebel2D copy)
        {
            // Copies coordinates, size and colour from the given Dübel.
            Duebel2DXCoords = copy.Duebel2DXCoords;
            Duebel2DYCoords = copy.Duebel2DYCoords;
            this.Width = copy.Width;
            this.Height = copy.Height;
            DuebelColor = copy.DuebelColor;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
