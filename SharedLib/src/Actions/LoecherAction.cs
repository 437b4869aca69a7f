using SharedLib.ViewModels;
using System;
using System.Windows.Input;

namespace SharedLib.Actions
{
    /// <summary>
    /// Keeps the hole options in the fixture pairwise exclusive: the round hole diameter from the
    /// assessment (DfWaehlbarChecked) or entered (DfUserChecked), the slot length fixed
    /// (DflFestChecked) or entered (DflUserChecked). The calculation then takes the sizes
    /// (EingabeActionAbt.setLochdimensionen). The parameter names the option chosen; any other
    /// parameter (an entered size) only recalculates.
    /// </summary>
    public class LoecherAction : ICommand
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
            InputViewModel ivm = sharedMainWindow.mainViewModel.InputViewModel;
            switch (parameter as string)
            {
                case "DfWaehlbarChecked":
                case "DfUserChecked":
                    ivm.DfWaehlbarChecked = (string)parameter == "DfWaehlbarChecked";
                    ivm.DfUserChecked = !ivm.DfWaehlbarChecked;
                    break;
                case "DflFestChecked":
                case "DflUserChecked":
                    ivm.DflFestChecked = (string)parameter == "DflFestChecked";
                    ivm.DflUserChecked = !ivm.DflFestChecked;
                    break;
            }
            new VerankerungstiefeAction().Execute(null);
        }
    }
}
