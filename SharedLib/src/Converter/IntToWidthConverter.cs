using System;
using System.Globalization;
using System.Windows.Data;

namespace SharedLib.Converter
{
    /// <summary>
    /// Konvertiert die Weite einer DataGridColumn zur Buttonweite
    /// </summary>
    public class IntToWidthConverter : IValueConverter
    {
        /// <summary>
        /// konvertiert eine Zahl abhängig vom Paremeter [ZahlProtekventeScheren;True] in double::NaN oder in 0.0
        /// Fenster oder Element sollte die Weite NaN =  Double.NAN = n.b = Automatisch annehmen falls die Werte übereinstimmen.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // NaN as a width means automatic size, 0 hides the element.
            double rueckgabeWenn = Double.NaN;
            double rueckgabeSonst = 0.0;
            if (parameter == null) return rueckgabeSonst;
            String param_string = parameter.ToString();
            // The parameter must be "number;bool", e.g. "2;True"; any malformed parameter yields
            // 0.
            String[] param_args = param_string.Split(';');
            if (param_args.Length != 2) return rueckgabeSonst;
            int wert;
            bool value_equal = int.TryParse(param_args[0], out wert);
            if (!value_equal) return rueckgabeSonst;
            bool komm_gu_date;
            bool return_equal = bool.TryParse(param_args[1], out komm_gu_date);
            if (!return_equal) return rueckgabeSonst;

            if (value is int)
            {
                int mode = (int)value;
                // With True, auto width when value equals the number; with False, auto width when
                // it differs. Example: "2;False" and value 3 give NaN.
                if (mode == wert && komm_gu_date || mode != wert && !komm_gu_date)
                {
                    return rueckgabeWenn;
                }
                else
                {
                    return rueckgabeSonst;
                }
            }
            return rueckgabeSonst;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
