/*
 * Sets one of three mutually exclusive gap options from a string command parameter, keeps the
 * dependent filled flags and the enabled state of the filled option in line, then reruns
 * VerankerungstiefeAction so its results follow the new choice.
 */
using SharedLib.Statics;
using System;
using System.Windows.Input;

namespace SharedLib.Actions
{
    public class RingspaltAction : ICommand
    {
        /// <summary>
        /// Handlers are discarded, so the command never signals a change and bound controls stay
        /// enabled.
        /// </summary>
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
            // The parameter must be a string; an unmatched string changes no option but still
            // updates FilledLLEnabled and reruns VerankerungstiefeAction.
            if (((string)parameter).Equals("GapRecChecked"))
            {
                sharedMainWindow.mainViewModel.InputViewModel.GapRecChecked = true;
                sharedMainWindow.mainViewModel.InputViewModel.GapFilledChecked = false;
                sharedMainWindow.mainViewModel.InputViewModel.GapNotFilledChecked = false;
            }
            else if (((string)parameter).Equals("GapFilledChecked"))
            {
                sharedMainWindow.mainViewModel.InputViewModel.GapFilledChecked = true;
                sharedMainWindow.mainViewModel.InputViewModel.GapRecChecked = false;
                sharedMainWindow.mainViewModel.InputViewModel.GapNotFilledChecked = false;
                // Only the filled and not-filled cases touch GapFilled; choosing GapRecChecked
                // leaves its earlier value.
                sharedMainWindow.mainViewModel.InputViewModel.GapFilled = true;
            }
            else if (((string)parameter).Equals("GapNotFilledChecked"))
            {
                sharedMainWindow.mainViewModel.InputViewModel.GapNotFilledChecked = true;
                sharedMainWindow.mainViewModel.InputViewModel.GapRecChecked = false;
                sharedMainWindow.mainViewModel.InputViewModel.GapFilledChecked = false;
                sharedMainWindow.mainViewModel.InputViewModel.GapFilled = false;
                sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled = false;
            }
            sharedMainWindow.mainViewModel.FilledLLEnabled = sharedMainWindow.mainViewModel.InputViewModel.GapFilledChecked;

            new VerankerungstiefeAction().Execute(null);
        }
    }
}
