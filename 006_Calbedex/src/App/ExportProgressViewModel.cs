namespace App
{
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    public sealed partial class ExportProgressWindow
    {
        /// <summary>
        /// Class ExportProgressViewModel.
        /// Implements the <see cref="System.ComponentModel.INotifyPropertyChanged" />
        /// </summary>
        /// <seealso cref="System.ComponentModel.INotifyPropertyChanged" />
        public sealed class ExportProgressViewModel : INotifyPropertyChanged
        {
            /// <summary>
            /// Occurs when a property value changes.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// The status list
            /// </summary>
            private ObservableCollection<ExportStatusItem> statusList = new ObservableCollection<ExportStatusItem>();

            /// <summary>
            /// The show animation
            /// </summary>
            private bool showAnimation = true;

            /// <summary>
            /// The result text
            /// </summary>
            private string resultText;

            /// <summary>
            /// Raises the property changed.
            /// </summary>
            /// <param name="propertyName">Name of the property.</param>
            private void OnPropertyChanged(string propertyName)
            {
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }

            /// <summary>
            /// Gets or sets the status list.
            /// </summary>
            /// <value>The status list.</value>
            public ObservableCollection<ExportStatusItem> StatusList
            {
                get { return this.statusList; }
                // Replacing the collection raises StatusList so the ListBox rebinds to the new
                // instance. Items added to the existing collection notify through
                // ObservableCollection itself, without this setter.
                set { this.statusList = value; this.OnPropertyChanged("StatusList"); }
            }

            /// <summary>
            /// Gets or sets a value indicating whether [show animation].
            /// </summary>
            /// <value><c>true</c> if [show animation]; otherwise, <c>false</c>.</value>
            public bool ShowAnimation
            {
                get
                {
                    return this.showAnimation;
                }

                set
                {
                    // Notification is raised only on an actual change, so setting the same value
                    // again causes no rebinding. The field starts true, so the animation shows and
                    // Close stays hidden until a result is reported.
                    if (value != this.showAnimation)
                    {
                        this.showAnimation = value;
                        this.OnPropertyChanged("ShowAnimation");
                    }
                }
            }

            /// <summary>
            /// Gets or sets the result text.
            /// </summary>
            /// <value>The result text.</value>
            public string ResultText
            {
                get 
                { 
                    return this.resultText; 
                }

                set 
                { 
                    // Strings compare by value here, so assigning identical text raises nothing.
                    // The first assignment of any non-null text always notifies, because the field
                    // starts null.
                    if (value != this.resultText)
                    {
                        this.resultText = value;
                        this.OnPropertyChanged("ResultText");
                    }
                }
            }

            /// <summary>
            /// Class ExportStatusItem.
            /// Implements the <see cref="System.ComponentModel.INotifyPropertyChanged" />
            /// </summary>
            /// <seealso cref="System.ComponentModel.INotifyPropertyChanged" />
            public sealed class ExportStatusItem : INotifyPropertyChanged
            {
                /// <summary>
                /// Occurs when a property value changes.
                /// </summary>
                public event PropertyChangedEventHandler PropertyChanged;
            
                /// <summary>
                /// Raises the property changed.
                /// </summary>
                /// <param name="propertyName">Name of the property.</param>
                private void OnPropertyChanged(string propertyName)
                {
                    if (this.PropertyChanged != null)
                    {
                        this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                    }
                }

                /// <summary>
                /// The text
                /// </summary>
                private string text;

                /// <summary>
                /// Gets or sets the text.
                /// </summary>
                /// <value>The text.</value>
                public string Text
                {
                    get { return this.text; }
                    // Unlike the outer setters, Text and Error raise their notification even when
                    // the value is unchanged.
                    set { this.text = value; this.OnPropertyChanged("Text"); }
                }

                /// <summary>
                /// The error
                /// </summary>
                private bool error;

                /// <summary>
                /// Gets or sets a value indicating whether this <see cref="ExportStatusItem"/> is error.
                /// </summary>
                /// <value><c>true</c> if error; otherwise, <c>false</c>.</value>
                public bool Error
                {
                    get { return this.error; }
                    // The item template's DataTrigger watches this flag and paints the line red
                    // when it is true.
                    set { this.error = value; this.OnPropertyChanged("Error"); }
                }
            }
        }
    }
}
