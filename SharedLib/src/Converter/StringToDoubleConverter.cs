/*
 * Strips text down to a form that parses as a double. It keeps a leading minus, every digit and
 * only the first '.' or ',', which is rewritten to the culture's decimal separator. Convert and
 * ConvertBack run the same filter, so both the display and the bound source get cleaned text.
 * Values that are not strings pass through unchanged.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace SharedLib.Converter
{
    /// <summary>
    /// String -> double tauglich gemacht
    /// </summary>
    public class StringToDoubleConverter : IValueConverter
    {
        /// <summary>
        /// Konvertiert für doublePflichteingabe in der XAML
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is String)
            {
                String text = (String)value;
                String text1 = "";
                // A minus counts only as the first character; a minus anywhere else is dropped
                // like any other non-digit.
                if (text.ToCharArray().Length > 0 && text.ToCharArray()[0] == '-')
                {
                    text1 = "-";
                }
                foreach (char c in text.ToCharArray())
                {
                    if (char.IsDigit(c))
                    {
                        text1 += c.ToString();
                    }
                    if (c == '.' || c == ',')
                    {
                        // Once the result holds a '.' or ',', later separators are skipped: with a
                        // culture whose separator is ',', "-12.3a.4" becomes "-12,34".
                        if (!text1.Contains(".") && !text1.Contains(","))
                        {
                            text1 += culture.NumberFormat.NumberDecimalSeparator;
                        }
                    }
                }
                return text1;
            }
            return value;
        }

        /// <summary>
        /// Konvertiert für doublePflichteingabe in der XAML
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Same filter as Convert: an empty string stays empty and "-" alone stays "-".
            if (value is String)
            {
                String text = (String)value;
                String text1 = "";
                if (text.ToCharArray().Length > 0 && text.ToCharArray()[0] == '-')
                {
                    text1 = "-";
                }
                foreach (char c in text.ToCharArray())
                {
                    if (char.IsDigit(c))
                    {
                        text1 += c.ToString();
                    }
                    if (c == '.' || c == ',')
                    {
                        if (!text1.Contains(".") && !text1.Contains(","))
                        {
                            text1 += culture.NumberFormat.NumberDecimalSeparator;
                        }
                    }
                }
                return text1;
            }
            return value;
        }
    }
}
