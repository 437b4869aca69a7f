/*
 * Bindable state for a checkbox in an extended message box: its caption, its checked state and an
 * IsModified flag. Each setter notifies only when the value really changes, and any notification
 * other than IsModified's own sets IsModified to true.
 */
using System.Runtime.CompilerServices;
using System.Windows;

namespace SharedLib.SharedViews
{
    public class MsgBoxExCheckBoxData : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// IsModified is set only while a handler is attached, because the assignment sits inside
        /// the null check. The "IsModified" name is excluded so the flag's own notification does
        /// not recurse.
        /// </summary>
        protected void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this,
                    new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                if (propertyName != "IsModified")
                {
                    this.IsModified = true;
                }
            }
        }

        private bool isModified;
        /// <summary>
        /// Once true, further changes assign true again, which the equality check ignores. Only an
        /// explicit set to false resets it.
        /// </summary>
        public bool IsModified
        {
            get => isModified;
            set
            {
                if (value != isModified)
                {
                    isModified = value;
                    NotifyPropertyChanged("IsModified");
                }
            }
        }

        private string checkBoxText;
        public string CheckBoxText
        {
            get => checkBoxText;
            set
            {
                if (value != checkBoxText)
                {
                    this.checkBoxText = value;
                    NotifyPropertyChanged("CheckBoxText");
                }
            }
        }

        private bool checkBoxIsChecked = false;
        public bool CheckBoxIsChecked
        {
            get => checkBoxIsChecked;
            set
            {
                if (value != checkBoxIsChecked)
                {
                    this.checkBoxIsChecked = value;
                    NotifyPropertyChanged("CheckBoxIsChecked");
                }
            }
        }
    }
}
