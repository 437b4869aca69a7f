/*
 * Finds which temperature range of SelectedAnchor covers the entered long-term and short-term
 * temperatures and shows it as a label such as "II:  50°C/ 80°C".
 */
using SharedLib.Backend;
using SharedLib.Statics;
using System;
using System.Linq;
using System.Windows.Input;

namespace SharedLib.Actions
{
    public class TempBereichAction : ICommand
    {
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // Defaults to the last index and scans downward, keeping the lowest index of the
            // unbroken run from the top where both entered values are within the limits; e.g.
            // limits {24, 50}/{40, 80} and inputs 30/60 give index 1, since 30 exceeds 24.
            sharedMainWindow.mainViewModel.SelectedTempBereich = sharedMainWindow.mainViewModel.SelectedAnchor.Av_LTemp.Count() - 1;
            for (int i = sharedMainWindow.mainViewModel.SelectedAnchor.Av_LTemp.Count() - 1; i >= 0; i--)
            {
                if (!(sharedMainWindow.mainViewModel.InputViewModel.LangzeitText <= sharedMainWindow.mainViewModel.SelectedAnchor.Av_LTemp[i])
                    || !(sharedMainWindow.mainViewModel.InputViewModel.KurzzeitText <= sharedMainWindow.mainViewModel.SelectedAnchor.Av_KTemp[i])) break;
                else
                    sharedMainWindow.mainViewModel.SelectedTempBereich = i;
            }

            string TempBereich = "";

            // Indices 0 to 3 get a Roman-numeral prefix; any other index leaves it empty.
            switch (sharedMainWindow.mainViewModel.SelectedTempBereich)
            {
                case 0:
                    TempBereich = "I:  ";
                    break;
                case 1:
                    TempBereich = "II:  ";
                    break;
                case 2:
                    TempBereich = "III:  ";
                    break;
                case 3:
                    TempBereich = "IV:  ";
                    break;
            }

            // The "0°C" format rounds to whole degrees, e.g. 49.6 becomes "50°C".
            sharedMainWindow.mainViewModel.TempbereichText = TempBereich + sharedMainWindow.mainViewModel.SelectedAnchor.Av_LTemp[sharedMainWindow.mainViewModel.SelectedTempBereich].ToString("0°C") + "/ " +
               sharedMainWindow.mainViewModel.SelectedAnchor.Av_KTemp[sharedMainWindow.mainViewModel.SelectedTempBereich].ToString("0°C");
        }
    }
}
