/*
 * Extends the WPF MessageBox button and result sets with abort, retry and ignore. Members that
 * exist in WPF take its numeric value by cast, so a cast between the two enums keeps their
 * meaning; the added members use numbers WPF leaves free.
 */
using System.Windows;

namespace SharedLib.SharedViews
{
    public enum MessageBoxButtonEx
    {
        OK = (int)MessageBoxButton.OK,
        OKCancel = (int)MessageBoxButton.OKCancel,

        AbortRetryIgnore = 2,
        YesNoCancel = (int)MessageBoxButton.YesNoCancel,
        YesNo = (int)MessageBoxButton.YesNo,
        RetryCancel = 5
    }
    public enum MessageBoxResultEx
    {
        None = (int)MessageBoxResult.None,
        OK = (int)MessageBoxResult.OK,
        Cancel = (int)MessageBoxResult.Cancel,

        Abort = 3,
        Retry = 4,
        Ignore = 5,
        Yes = (int)MessageBoxResult.Yes,
        No = (int)MessageBoxResult.No
    }

    /// <summary>
    /// Numbered on its own, with no values taken from WPF.
    /// </summary>
    public enum MessageBoxButtonDefault
    {
        OK = 0,
        Cancel = 1,
        Yes = 2,
        No = 3,

        Abort = 4,
        Retry = 5,
        Ignore = 6,

        Button1 = 7,
        Button2 = 8,
        Button3 = 9,

        MostPositive = 10,
        LeastPositive = 11,
        Forms=12,
        None = 13
    }
}
