using System.Windows;

namespace SharedLib.SharedViews.CustomMessageBox
{
    /// <summary>
    /// What CustomMessageBox shows; button captions left null keep the window's own labels.
    /// </summary>
    public class MessageBoxData
    {
        public string Message { get; set; }
        public string Caption { get; set; }
        public Window Owner { get; set; }
        public MessageBoxButton Buttons { get; set; } = MessageBoxButton.OK;
        public MessageBoxImage Image { get; set; } = MessageBoxImage.None;
        public string OkButtonCaption { get; set; }
        public string CancelButtonCaption { get; set; }
        public string YesButtonCaption { get; set; }
        public string NoButtonCaption { get; set; }

        public MessageBoxResult ShowMessageBox()
        {
            // Every call builds a new window, so the same data can be shown more than once. A null
            // Owner leaves the dialog without an owner.
            CustomMessageBoxWindow fenster = new CustomMessageBoxWindow(Message, Caption, Buttons, Image) { Owner = Owner };
            if (OkButtonCaption != null) fenster.OkButtonText = OkButtonCaption;
            if (CancelButtonCaption != null) fenster.CancelButtonText = CancelButtonCaption;
            if (YesButtonCaption != null) fenster.YesButtonText = YesButtonCaption;
            if (NoButtonCaption != null) fenster.NoButtonText = NoButtonCaption;
            // ShowDialog blocks until the window closes, so Result is read only after the user has
            // answered.
            fenster.ShowDialog();
            return fenster.Result;
        }
    }
}
