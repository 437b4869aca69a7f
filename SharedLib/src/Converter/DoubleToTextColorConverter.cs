/*
 * Picks a text brush for a number that arrives as a double or as a string. The value is red when,
 * rounded to three decimals, it is above 1. It is black when it is exactly 0 or -1, or when the
 * text does not parse. Anything else is green, including other negative numbers. Any other input
 * type, null included, is written to the console and shown black.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace SharedLib.Converter
{
    /// <summary>
    /// konvertiert eine Zahl in die Farbe des Textes der Zahl.
    /// Grün: gültige Zahl
    /// Schwarz: Zahl ist 0 oder -1 (noch nichts eingegeben)
    /// Rot: Ausnutzung > 100 %, Zahl ungültig
    /// </summary>
    public class DoubleToTextColorConverter : IValueConverter
    {
        /// <summary>
        /// Konvertiert den zu überprüfenden Wert in eine Textfarbe.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is string || value is double)
            {
                double wert = 0.0;
                if (value is string)
                {
                    string test1 = (string)value;
                    try
                    {
                        // Double.Parse without a format provider reads the text with the current
                        // thread culture, so decimal and group separators follow that culture; any
                        // parse failure ends in black.
                        wert = Double.Parse(test1);
                    }
                    catch (Exception)
                    {
                        return System.Windows.Media.Brushes.Black;
                    }
                }
                if (value is double)
                {
                    wert = (double)value;
                }
                // Rounding first keeps tiny overshoots out of red: 1.0004 rounds to 1.000 and
                // stays green, while 1.0005 rounds away from zero to 1.001 and turns red.
                if (Math.Round(wert, 3, MidpointRounding.AwayFromZero) > 1)
                {
                    return System.Windows.Media.Brushes.Red;
                }
                else if (Equals(wert, 0.0))
                {
                    // Exact comparison, so 0.0001 is not treated as empty and falls through to
                    // green.
                    return System.Windows.Media.Brushes.Black;
                }
                else if (Equals(wert, -1.0))
                {
                    return System.Windows.Media.Brushes.Black;
                }
                else
                {
                    return System.Windows.Media.Brushes.Green;
                }
            }
            else
            {
                Console.WriteLine("Converter Datentyp: " + (value == null ? "null" : value.GetType().ToString()));
                return System.Windows.Media.Brushes.Black;
            }
        }

        /// <summary>
        /// unnötig
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Console.WriteLine(value.ToString());
            return value;
        }
    }
}
