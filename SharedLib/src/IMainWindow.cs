/*
 * Describes the main window to the shared library: its status bar, 3D viewport, list view,
 * progress bar and docking manager, plus handlers and progress accessors. Shared code, such as the
 * calculation action, can then reset the progress bar without knowing the concrete window type.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Xceed.Wpf.AvalonDock;


namespace SharedLib
{
    public interface IMainWindow
    {
        StatusBar statusBar { get; }

        
        object FindName(string name);

        Viewport3D myViewport3D { get; }
        ListView lv { get; set; }
        ProgressBar pgb { get; set; }
        DockingManager _dockingManager { get; set; }
        void AvalonDock_ChangeVisibility(object sender, EventArgs e);
        void AvalonDock_Closing(object sender, System.ComponentModel.CancelEventArgs e);
        void CalculateScale();

        void btn_update_StatusBar_Click(object sender, RoutedEventArgs e);
        void setProgessbar(double progessValue, int v);
        double getProgessValue();
        double getMaxValue();
    }

}
