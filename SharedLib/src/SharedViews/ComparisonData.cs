/*
 * Row model pairing an original string with its translation, positioned by Order. Only
 * OriginalValue and TranslatedValue raise PropertyChanged, so bound views see changes to those two
 * but not to Order or MatchStatus.
 */
using System.ComponentModel;

namespace SharedLib.SharedViews
{
    public class ComparisonData : INotifyPropertyChanged
    {
        public int Order { get; set; }

        private string _originalValue;
        public string OriginalValue
        {
            get => _originalValue;
            set
            {
                _originalValue = value;
                OnPropertyChanged("OriginalValue");
            }
        }

        private string _translatedValue;
        public string TranslatedValue
        {
            get => _translatedValue;
            set
            {
                _translatedValue = value;
                OnPropertyChanged("TranslatedValue");
            }
        }

        public string MatchStatus { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // The null-conditional call skips raising the event when nothing has subscribed yet.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
