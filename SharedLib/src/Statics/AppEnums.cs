using System.Windows;

namespace SharedLib.Statics
{
    /// <summary>
    /// Named values of view model states.
    /// </summary>
    public static class AppEnums
    {
        /// <summary>
        /// States of MainViewModel.LanglochTbVisible: the slot-hole input is hidden while every hole
        /// is round.
        /// </summary>
        public static class LanglochTbVisible
        {
            public const Visibility unsichtbar = Visibility.Collapsed;
        }
    }
}
