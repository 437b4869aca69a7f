/*
 * Offers overloads shaped like the WPF MessageBox.Show family, plus variants that take their own
 * button captions. Every overload fills a new MessageBoxData with its arguments and returns what
 * that object's ShowMessageBox yields. How the box looks, and which MessageBoxResult comes back,
 * is therefore decided by MessageBoxData. Any property an overload does not set keeps the value
 * MessageBoxData starts with.
 */
using System.Windows;

namespace SharedLib.SharedViews.CustomMessageBox
{
    /// <summary>
    /// Holds no state: each call builds its own MessageBoxData, so no caption, owner or icon
    /// carries over from one message box to the next.
    /// </summary>
    public static class CustomMessageBox
    {
        public static MessageBoxResult Show(string messageBoxText) { return new MessageBoxData { Message = messageBoxText }.ShowMessageBox(); }
        public static MessageBoxResult Show(string messageBoxText, string caption) { return new MessageBoxData { Message = messageBoxText, Caption = caption }.ShowMessageBox(); }
        /// <summary>
        /// Owner is set only in the two overloads that take a Window; every other overload leaves
        /// it at MessageBoxData's initial value.
        /// </summary>
        public static MessageBoxResult Show(Window owner, string messageBoxText) { return new MessageBoxData { Message = messageBoxText, Owner = owner }.ShowMessageBox(); }
        public static MessageBoxResult Show(Window owner, string messageBoxText, string caption) { return new MessageBoxData { Message = messageBoxText, Caption = caption, Owner = owner }.ShowMessageBox(); }
        /// <summary>
        /// These two match MessageBox.Show's button and icon overloads. They set no caption
        /// property, so the buttons keep whatever captions MessageBoxData uses by default.
        /// </summary>
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button) { return new MessageBoxData { Message = messageBoxText, Caption = caption, Buttons = button }.ShowMessageBox(); }
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon) { return new MessageBoxData { Message = messageBoxText, Caption = caption, Buttons = button, Image = icon }.ShowMessageBox(); }

        /// <summary>
        /// The named variants fix Buttons to the set in their name and set only the captions for
        /// buttons in that set. For example, ShowOK sets OkButtonCaption and leaves the Yes, No and
        /// Cancel captions untouched.
        /// </summary>
        public static MessageBoxResult ShowOK(string messageBoxText, string caption, string okButtonText) { return new MessageBoxData { Message = messageBoxText, Caption = caption, Buttons = MessageBoxButton.OK, OkButtonCaption = okButtonText }.ShowMessageBox(); }
        public static MessageBoxResult ShowOK(string messageBoxText, string caption, string okButtonText, MessageBoxImage icon) { return new MessageBoxData { Message = messageBoxText, Caption = caption, Buttons = MessageBoxButton.OK, Image = icon, OkButtonCaption = okButtonText }.ShowMessageBox(); }

        /// <summary>
        /// The caption arguments follow the order of the button set's name, OK first and then
        /// Cancel. The icon overload differs only in also setting Image.
        /// </summary>
        public static MessageBoxResult ShowOKCancel(string messageBoxText, string caption, string okButtonText, string cancelButtonText) { return new MessageBoxData { Message = messageBoxText, Caption = caption, Buttons = MessageBoxButton.OKCancel, OkButtonCaption = okButtonText, CancelButtonCaption = cancelButtonText }.ShowMessageBox(); }
        public static MessageBoxResult ShowOKCancel(string messageBoxText, string caption, string okButtonText, string cancelButtonText, MessageBoxImage icon) { return new MessageBoxData { Message = messageBoxText, Caption = caption, Buttons = MessageBoxButton.OKCancel, Image = icon, OkButtonCaption = okButtonText, CancelButtonCaption = cancelButtonText }.ShowMessageBox(); }

        /// <summary>
        /// The Yes caption is taken before the No caption. As with the other pairs, the second
        /// overload only adds Image.
        /// </summary>
        public static MessageBoxResult ShowYesNo(string messageBoxText, string caption, string yesButtonText, string noButtonText) { return new MessageBoxData { Message = messageBoxText, Caption = caption, Buttons = MessageBoxButton.YesNo, YesButtonCaption = yesButtonText, NoButtonCaption = noButtonText }.ShowMessageBox(); }
        public static MessageBoxResult ShowYesNo(string messageBoxText, string caption, string yesButtonText, string noButtonText, MessageBoxImage icon) { return new MessageBoxData { Message = messageBoxText, Caption = caption, Buttons = MessageBoxButton.YesNo, Image = icon, YesButtonCaption = yesButtonText, NoButtonCaption = noButtonText }.ShowMessageBox(); }

        /// <summary>
        /// These are the only overloads that set three captions at once: Yes, No and Cancel, in
        /// that order.
        /// </summary>
        public static MessageBoxResult ShowYesNoCancel(string messageBoxText, string caption, string yesButtonText, string noButtonText, string cancelButtonText) { return new MessageBoxData { Message = messageBoxText, Caption = caption, Buttons = MessageBoxButton.YesNoCancel, YesButtonCaption = yesButtonText, NoButtonCaption = noButtonText, CancelButtonCaption = cancelButtonText }.ShowMessageBox(); }
        public static MessageBoxResult ShowYesNoCancel(string messageBoxText, string caption, string yesButtonText, string noButtonText, string cancelButtonText, MessageBoxImage icon) { return new MessageBoxData { Message = messageBoxText, Caption = caption, Buttons = MessageBoxButton.YesNoCancel, Image = icon, YesButtonCaption = yesButtonText, NoButtonCaption = noButtonText, CancelButtonCaption = cancelButtonText }.ShowMessageBox(); }
    }
}
