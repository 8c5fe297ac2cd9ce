/*
 * Holds the state the progress window binds to: the result text, whether the busy animation shows,
 * and a list of status items that each carry text and an error flag. Each property raises
 * PropertyChanged under its own name. ResultText and ShowAnimation raise it only when the value
 * really changes, while StatusList and both StatusItem properties raise it on every set. Items
 * added to StatusList reach the UI through the collection's own change notifications.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace App
{
    public partial class ExportProgressWindow
    {
        public sealed class ExportViewModel : INotifyPropertyChanged
        {
            private string _resulttext;
            /// <summary>
            /// Starts as an empty collection, so callers can add to StatusList without assigning
            /// one first.
            /// </summary>
            private ObservableCollection<StatusItem> _statuslist = new ObservableCollection<StatusItem>();
            /// <summary>
            /// True from construction, so the animation runs until ShowExportResult sets it to
            /// false.
            /// </summary>
            private bool _showanimation = true;

            public event PropertyChangedEventHandler? PropertyChanged;

            void OnPropertyChanged(string s)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(s));
                }
            }

            public ObservableCollection<StatusItem> StatusList
            {
                get
                {
                    return _statuslist;
                }
                // Replacing the collection notifies bindings so they switch to the new instance.
                // Adds to either instance notify through the collection itself.
                set
                {
                    _statuslist = value;
                    OnPropertyChanged("StatusList");
                }
            }
            public bool ShowAnimation
            {
                get { return _showanimation; }
                set
                {
                    if (value != _showanimation)
                    {
                        _showanimation = value;
                        OnPropertyChanged("ShowAnimation");
                    }
                }
            }
            public string ResultText
            {
                get { return _resulttext; }
                set
                {
                    // The comparison skips the notification when the same text is assigned again.
                    if (value != _resulttext)
                    {
                        _resulttext = value;
                        OnPropertyChanged("ResultText");
                    }
                }
            }

            public sealed class StatusItem : INotifyPropertyChanged
            {
                private string _text;
                private bool _error;

                public event PropertyChangedEventHandler? PropertyChanged;

                void OnPropertyChanged(string s)
                {
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs(s));
                    }
                }

                public string Text
                {
                    get { return _text; }
                    set
                    {
                        _text = value;
                        OnPropertyChanged("Text");
                    }
                }
                public bool Error
                {
                    get { return _error; }
                    set
                    {
                        _error = value;
                        OnPropertyChanged("Error");
                    }
                }
            }
        }
    }
}
