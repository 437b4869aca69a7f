using System;
using System.Windows.Input;

namespace SharedLib.Actions
{
    /// <summary>
    /// Runs after a change of the installation conditions (Montageart, Bohrverfahren,
    /// Bohrlochart). The assessment values depend on them (e.g. the hole diameter df per
    /// installation type), so the anchorage depth step recalculates them, and the checks
    /// (checkMontagetyp, checkBohrverfahren, checkBohrlochart) report what the anchor allows.
    /// </summary>
    public class MontageAction : ICommand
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
            new VerankerungstiefeAction().Execute(null);
        }
    }
}
