/*
 * Asks for a password and, when the dialog returns the expected fixed string, shows the
 * translation UI and opens a TranslateTool window; any other result shows an error message and
 * hides the translation UI.
 */
using SharedLib.SharedViews;
using SharedLib.SharedViews.CustomMessageBox;
using SharedLib.Statics;
using System;
using System.Windows;
using System.Windows.Input;
using Xceed.Wpf.AvalonDock.Layout;

namespace SharedLib.Actions
{
    class TranslationAction : ICommand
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
            string Message = Application.Current.FindResource("Passwort_eingeben!").ToString();
            string Title = Application.Current.FindResource("Dialogfeld_Passwort").ToString();

            PasswordBox pwBox = new PasswordBox(Message, Title);

            if (pwBox.ShowDialog() == "TransL8")
            {
                sharedMainWindow.mainViewModel.TranslationVisible = Visibility.Visible;
                
                // The tool opens non-modally, owned by the main window, and the early return skips
                // the failure path.
                TranslateTool translateTool = new TranslateTool()
                {
                    Owner = (Window)sharedMainWindow.mainWindow,
                };
                translateTool.Show();
                
                return;
            }

            Message = Application.Current.FindResource("Falsches_Passwort!").ToString() + "                   ";
            Title = Application.Current.FindResource("Info").ToString();
            CustomMessageBox.Show(Message, Title);
            // Cancelling or a wrong entry both end here, so the translation UI is collapsed even
            // if an earlier call had shown it.
            sharedMainWindow.mainViewModel.TranslationVisible = Visibility.Collapsed;
        }
    }
}
