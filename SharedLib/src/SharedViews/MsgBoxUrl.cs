/*
 * Data holder for a link: target URI, display text and foreground color.
 */
using System;
using System.Windows.Media;

namespace SharedLib.SharedViews
{
    public class MsgBoxUrl
    {
        public Uri URL { get; set; }
        public string DisplayName { get; set; }
        public Color Foreground { get; set; }
    }
}
