/*
 * Flips the main view model's NeuZeichnen flag on every execution; the command is always
 * executable and discards CanExecuteChanged handlers, so it never signals a change.
 */
using System;
using System.Windows.Input;
using SharedLib.Statics;

namespace SharedLib.Actions
{
    public class AnsichtAction : ICommand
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
            sharedMainWindow.mainViewModel.NeuZeichnen = !sharedMainWindow.mainViewModel.NeuZeichnen;
        }
    }
}
