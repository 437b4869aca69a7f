/*
 * Defines Textfeld2D, a TextBox subclass that keeps a reference to the
 * AnkerGruppenEditorViewModel. It stores its geometry (start and end Point2D, width, height, text
 * size, zoom and rotation) in public fields. It also owns a separate inner TextBox, which the main
 * constructor styles with black Arial text, no border and a transparent background. Lower-case
 * properties wrap the same fields, and the copy constructor reads through them. A parameterless
 * constructor supplies runtime defaults and returns early in the designer.
 */
using SharedLib.ViewModels;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using TextBox = System.Windows.Controls.TextBox;

namespace SharedLib.Backend.Editoren.Editor2D
{
    public class Textfeld2D : TextBox
    {
        public Point2D TextBoxstart;
        public Point2D TextBoxend;
        public double TextBoxWidth;
        public double TextBoxHeight;
        public double TextSize;
        public double ZommState;
        public double TextDegreeDirection;
        public int TextBoxId { get; set; }
        public double TextboxInhalt;
        /// <summary>
        /// Initialized from the shared main view model before any constructor body runs, including
        /// the design-time one.
        /// </summary>
        private AnkergruppenEditorViewModel viewModel = sharedMainWindow.mainViewModel.AnkerGruppenEditorViewModel;

        /// <summary>
        /// A separate TextBox instance, distinct from this control; the styling and read-only
        /// settings in the main constructor target it, while the unprefixed BorderThickness and
        /// Foreground apply to this Textfeld2D itself.
        /// </summary>
        public TextBox textbox;
        private System.Windows.Media.Color color;
        /// <summary>
        /// Defaults to false; only the parameterless constructor sets it to true.
        /// </summary>
        private bool textAenderbar;

        public Textfeld2D(double TextBoxWidth, double TextBoxHeight, double TextSize, double ZommState, double TextDegreeDirection, int TextBoxId, double TextboxInhalt, Point2D TextBoxstart, Point2D TextBoxend)
        {
            this.TextBoxWidth = TextBoxWidth;
            this.TextBoxHeight = TextBoxHeight;
            this.TextSize = TextSize;
            this.ZommState = ZommState;
            this.TextDegreeDirection = TextDegreeDirection;
            this.TextBoxId = TextBoxId;
            this.TextboxInhalt = TextboxInhalt;
            this.TextBoxstart = TextBoxstart;
            this.TextBoxend = TextBoxend;

            this.TextBoxWidth = TextBoxWidth;
            this.TextBoxHeight = TextBoxHeight;
            BorderThickness = new Thickness(0);
            textbox = new TextBox();
            Foreground = System.Windows.Media.Brushes.Black;
            
            textbox.Background = System.Windows.Media.Brushes.Transparent; //ist ein farbe das eig transparent wirkt
            // In this constructor color is set to black before the brush is built.
            color = System.Windows.Media.Colors.Black;
            Brush foreground = new SolidColorBrush(color);
            textbox.Foreground = foreground; //schriftfarbe
            textbox.BorderThickness = new Thickness(0);
            textbox.BorderBrush = System.Windows.Media.Brushes.Transparent;
            textbox.FontFamily = new System.Windows.Media.FontFamily("Arial");
            // textAenderbar is still false in this constructor, so here the inner textbox always
            // ends up read-only and disabled.
            if (!textAenderbar)
            {
                textbox.IsReadOnly = true;
                textbox.IsEnabled = false;
            }


            textbox.LostKeyboardFocus += (sender, e) => {
            };

        }
        /// <summary>
        /// The lower-case properties below read and write the public fields of the matching name,
        /// so both forms always show the same value.
        /// </summary>
        public double textBoxWidth
        {
            get { return TextBoxWidth; }
            set { TextBoxWidth = value; }
        }

        public double textBoxHeight
        {
            get { return TextBoxHeight; }
            set { TextBoxHeight = value; }
        }
        public double textSize
        {
            get { return TextSize; }
            set { TextSize = value; }
        }
        public double zommState
        {
            get { return ZommState; }
            set { ZommState = value; }
        }
        public double textDegreeDirection
        {
            get { return TextDegreeDirection; }
            set { TextDegreeDirection = value; }
        }
        public int textBoxId
        {
            get { return TextBoxId; }
            set { TextBoxId = value; }
        }
        /// <summary>
        /// Copies only size, text size, zoom, rotation and id; start and end points, TextboxInhalt
        /// and color stay at defaults, and no inner textbox is created, so textbox stays null.
        /// </summary>
        public Textfeld2D(Textfeld2D copy)
        {
            TextBoxWidth = copy.textBoxWidth;
            TextBoxHeight = copy.textBoxHeight;
            TextSize = copy.textSize;
            ZommState = copy.zommState;
            TextDegreeDirection = copy.textDegreeDirection;
            TextBoxId = copy.textBoxId;


        }
        // Parameterlose Konstruktor fürs design
        public Textfeld2D()
        {
            // In the designer the constructor stops here, leaving every field except viewModel at
            // its default.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            // Runtime defaults are a 20 by 15 box at the origin with content 0, no rotation, and
            // textAenderbar on; this constructor does not create the inner textbox either.
            this.textBoxHeight = 15;
            this.textBoxWidth = 20;
            this.TextboxInhalt = 0;
            color = System.Windows.Media.Colors.Black;
            this.textDegreeDirection = 0;
            this.TextBoxstart = new Point2D(0,0);
            this.TextBoxend = new Point2D (0,0);
            this.textAenderbar = true;
        }





        /// <summary>
        /// Toggles the inner textbox's scale: a ScaleX of exactly 1 animates to 1.5 over 600 ms,
        /// and any other value animates back to 1; if the LayoutTransform is not a ScaleTransform,
        /// a new one at 1,1 is installed first.
        /// </summary>
        private void btnAnimate_Click(object sender, MouseWheelEventArgs e)
        {

            var scaleTransform = textbox.LayoutTransform as ScaleTransform;

            // Überprüfen Sie, ob eine ScaleTransform bereits vorhanden ist
            if (scaleTransform == null)
            {
                // Erstellen Sie eine neue ScaleTransform und setzen Sie sie als LayoutTransform
                scaleTransform = new ScaleTransform(1, 1);
                textbox.LayoutTransform = scaleTransform;
            }


            // Erstellen Sie eine Animation
            DoubleAnimation animation = new DoubleAnimation
            {
                Duration = new Duration(TimeSpan.FromMilliseconds(600))
            };

            // Legen Sie den Zielwert der Animation je nach aktueller Skalierung fest
            if (scaleTransform.ScaleX == 1)
            {
                animation.To = 1.5;
            }
            else
            {
                animation.To = 1;
            }

            // Animation auf ScaleX und ScaleY anwenden
            scaleTransform.BeginAnimation(ScaleTransform.ScaleXProperty, animation);
            // ScaleX and ScaleY share one animation, so both axes stay equal.
            scaleTransform.BeginAnimation(ScaleTransform.ScaleYProperty, animation);
        }

        
    }

}
