using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace SharedLib.Models
{
    /// <summary>
    /// Beschriftung mit zwei Werten (Inhalt = Minimum, Inhalt2 = Maximum), z.B. "-2 kN/+5.5 kN".
    /// Ändert sich einer der Werte, wird die Beschriftung neu gezeichnet.
    /// </summary>
    public class TextfeldPlus : Textfeld
    {
        public static readonly DependencyProperty Inhalt2Property =
            DependencyProperty.Register("Inhalt2", typeof(double), typeof(TextfeldPlus), new PropertyMetadata(0.0, OnWertChanged));

        static TextfeldPlus()
        {
            // Inhalt is registered on the base class. Overriding its metadata here adds the redraw
            // callback for this type, so a change to either value redraws the label. WPF merges
            // this callback with any the base registers.
            InhaltProperty.OverrideMetadata(typeof(TextfeldPlus), new PropertyMetadata(0.0, OnWertChanged));
        }

        public double Inhalt2
        {
            get { return (double)GetValue(Inhalt2Property); }
            set { SetValue(Inhalt2Property, value); }
        }

        private readonly string stringFormat;

        public TextfeldPlus(Point3D position, Size groesse, Color color, string name, string name2, string stringFormat, string toolTipText)
            : base("", position, color, name, groesse.Height, groesse.Width)
        {
            this.stringFormat = stringFormat;
            ToolTipText = toolTipText;
            // The base constructor ran while stringFormat was still null, so this call does the
            // first drawing.
            zeichneText();
        }

        private static void OnWertChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TextfeldPlus)d).zeichneText();
        }

        private void zeichneText()
        {
            // Während des Basiskonstruktors ist das Format noch nicht gesetzt.
            if (stringFormat == null)
            {
                return;
            }
            // String.Format uses the current culture. For example, "{0:0.0} kN" with -2 and 5.5
            // gives "-2.0 kN/5.5 kN" where the decimal separator is a period.
            LabelText = String.Format(stringFormat, Inhalt) + "/" + String.Format(stringFormat, Inhalt2);
            drawLabel();
        }
    }
}
