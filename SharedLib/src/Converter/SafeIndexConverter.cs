/*
 * Ignores the bound value and instead reads one axis spacing from the input view model's
 * Achsabstaende_sx or Achsabstaende_sy list, chosen by the parameter "sx1", "sx2", "sy1" or "sy2".
 * The digit is used as the list index itself, so "sx1" returns the second element, not the first.
 */
using System;
using System.Linq;
using System.Windows.Data;

namespace SharedLib.Converter
{
    public class SafeIndexConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The parameter must be a string or null; null matches no case and yields "0".
            if ((string)parameter == "sx1")
            {
                if (sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx.Count() > 1)
                {
                    return sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx[1];
                }
            }
            else if ((string)parameter == "sx2")
            {
                if (sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx.Count() > 2)
                {
                    return sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx[2];
                }
            }
            else if ((string)parameter == "sy1")
            {
                if (sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy.Count() > 1)
                {
                    return sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy[1];
                }
            }
            else if ((string)parameter == "sy2")
            {
                if (sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy.Count() > 2)
                {
                    return sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy[2];
                }
            }
            // Unknown parameters and lists too short for the index return the text "0": with two
            // sx entries, "sx1" gives the second entry and "sx2" gives "0".
            return "0";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
