using SharedLib.ViewModels;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;

namespace SharedLib.Utils.Update
{
    public static class PeriodicCheck
    {
        private static DispatcherTimer _timer;
        private static MainViewModel _mainViewModel;
        private static string _onlinefile_VHupdate_xml { get; set; }
        private static string _localsaved_VSupdate_xml { get; set; }

        public static void InitializeTimer(DispatcherTimer timer, MainViewModel mainViewModel,  string __onlinefile_VHupdate_xml, string __localsaved_VSupdate_xml)
        {
            _timer = timer ?? new DispatcherTimer();
            _mainViewModel = mainViewModel; //_mainViewModel is a copy of passed reference to viewModel. Object inside is same. _mainViewModel is just new reference.
            _onlinefile_VHupdate_xml = __onlinefile_VHupdate_xml;
            _localsaved_VSupdate_xml = __localsaved_VSupdate_xml;

            _timer.Interval = TimeSpan.FromHours(24);
            _timer.Tick += OnTimerTick;
            _timer.Start();
        }

        private static void OnTimerTick(object sender, EventArgs e)
        {
            // Check if the Update button already exists
            var existingUpdateButton = sharedMainWindow.mainWindow.statusBar.Items
                .OfType<StatusBarItem>()
                .FirstOrDefault(item => (item.Content as Button)?.Name == "updateButton");

            // Skip if the update search setting rules it out or the button is already present
            if (_mainViewModel.SelectedUpdatesuche.Id == 1 || existingUpdateButton != null)
            {
                return; // Already exists, no need to proceed further
            }
                       

            // Check for updates
            if (Utils.Update.Helper.IsHttpRequestSuccessful() && Utils.Update.Helper.CheckForUpdates(_mainViewModel, _onlinefile_VHupdate_xml, _localsaved_VSupdate_xml))
            {
                AddUpdateButton();
            }

        }

        private static void AddUpdateButton()
        {
            if (Application.Current.MainWindow is IMainWindow mainWindow)
            {
                if (mainWindow.FindName("statusBar") is StatusBar statusBar)
                {
                    // Check if the Update button already exists.  For example, if after refresh button operation is done but  button exists for result of last attempt.
                    var existingUpdateButton = statusBar.Items
                        .OfType<StatusBarItem>()
                        .Any(item => (item.Content as Button)?.Name == "updateButton");

                    if (!existingUpdateButton)
                    {
                        // Create a new Button object
                        Button updateButton = new Button
                        {
                            Name = "updateButton",
                            Content = "pepe",
                            Foreground = new SolidColorBrush(Colors.Yellow)
                        };
                        updateButton.Click += mainWindow.btn_update_StatusBar_Click;

                        // Assign the Button to a StatusBarItem
                        var statusBarItem = new StatusBarItem();
                        statusBarItem.Content = updateButton;
                        Grid.SetColumn(statusBarItem, 1); // Set column to the second column

                        // Add the StatusBarItem to the StatusBar
                        statusBar.Items.Add(statusBarItem);

                        sharedMainWindow.mainViewModel.UpdateButton = updateButton;
                        sharedMainWindow.mainViewModel.updateButtonStatusBar_eventCompatibleMethod(null, EventArgs.Empty); // Call the method to visualize and manipulate the button.
                        sharedMainWindow.mainViewModel.updateButtonStatusBar_eventSubscriber();
                    }
                }
            }
        }
    }
}
