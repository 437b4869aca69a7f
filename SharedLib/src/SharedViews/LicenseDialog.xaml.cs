/*
 * Displays license text in LicenseRichTextBox, which InfoBox fills after construction and before
 * showing the dialog modally, and offers a button that opens Explorer with the language's EULA
 * file selected.
 */
using SharedLib.Statics;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Button = System.Windows.Controls.Button;
using MessageBox = System.Windows.MessageBox;

namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaction logic for LicenseDialog.xaml
    /// </summary>
    public partial class LicenseDialog : Window
    {
        public LicenseDialog()
        {
            InitializeComponent();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void LinkButton_Click(object sender, RoutedEventArgs e)
        {
            // Uses the same file name rule as InfoBox: "EULA - " plus SprachenKuerzel plus ".rtf"
            // under Resources\Licenses.
            string fileName = "EULA - " + sharedMainWindow.mainViewModel.SelectedSprache.SprachenKuerzel + ".rtf";
            string fileFullName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "Licenses", fileName);

            // Check if the file exists
            if (File.Exists(fileFullName))
            {
                // The /select switch makes Explorer open the folder with the file highlighted, and
                // the quotes keep the spaces in the file name from splitting the argument.
                Process.Start("explorer.exe", "/select,\"" + fileFullName + "\"");
            }
            else
            {
                string message = Application.Current.FindResource("LizenzDatei_nicht_gefunden").ToString();
                string title = Application.Current.FindResource("Fehler").ToString();
                MessageBox.Show(message, title, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }



    }
}
