/*
 * Shows or collapses an element by comparing a bound int with the number in a parameter of the
 * form "number;bool", where the bool chooses whether a match or a mismatch means visible. A null
 * or malformed parameter, or a value that is not a boxed int, always yields Collapsed.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace SharedLib.Converter
{
    /// <summary>
    /// Konvertiert einen Integer anhand des Parameters [ZahlProtekventeScheren;True] in Collabsed oder Visibility.
    /// </summary>
    public class IntToVisibleConverter : IValueConverter
    {
        /// <summary>
        /// konvertiert einen Integer anhand des Parameters [ZahlProtekventeScheren;True] in Collabsed oder Visibility.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Visibility visibleFall = Visibility.Visible;
            Visibility hiddenFall = Visibility.Collapsed;
            if (parameter == null) return hiddenFall;
            String param_string = parameter.ToString();
            String[] param_args = param_string.Split(';');
            // Exactly two parts are required, so "2;True;x" or "2" collapse the element.
            if (param_args.Length != 2) return hiddenFall;
            int wert;
            bool value_equal = int.TryParse(param_args[0], out wert);
            if (!value_equal) return hiddenFall;
            bool komm_gu_date;
            bool return_equal = bool.TryParse(param_args[1], out komm_gu_date);
            if (!return_equal) return hiddenFall;

            if (value is int)
            {
                int mode = (int)value;
                // Equivalent to (mode == wert) == komm_gu_date: with "2;True" a value of 2 is
                // visible and 3 is collapsed, and with "2;False" it is the reverse.
                if (mode == wert && komm_gu_date || mode != wert && !komm_gu_date)
                {
                    return visibleFall;
                }
                else
                {
                    return hiddenFall;
                }
            }
            return hiddenFall;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
