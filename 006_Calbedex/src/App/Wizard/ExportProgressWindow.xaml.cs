/*
 * Shows the progress and outcome of an export in a WPF window whose bindings read from a nested
 * view model held as its DataContext. While work runs, callers append status lines through
 * AddStatusMessage, then call ShowExportResult, which picks a result string by status, turns the
 * status label red for anything but success, and stops the waiting animation. The view model
 * raises PropertyChanged for its own values and keeps status lines in an observable collection.
 * The window therefore updates through data binding rather than by touching controls, except for
 * the label colour.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Calbedex.Plugins.Navisworks;

namespace App.Wizard
{
    public sealed partial class ExportProgressWindow : Window
    {
        public ExportProgressWindow()
        {
            // The view model is in place before InitializeComponent, so bindings created from the
            // XAML resolve against it from the start.
            SetViewModel(new ExportViewModel());
            this.DataContext = GetViewModel();
            // The result text starts as a resource string looked up by numeric id, and stays until
            // ShowExportResult replaces it.
            GetViewModel().ResultText = ResourceStringTable.GetString(1402924577);
            InitializeComponent();
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }

        /// <summary>
        /// Casts DataContext back to the view model; it returns null if no context is set and
        /// throws InvalidCastException if some other object has been assigned.
        /// </summary>
        public ExportViewModel GetViewModel()
        {
            return (ExportViewModel)this.DataContext;
        }

        public void SetViewModel(ExportViewModel model)
        {
            this.DataContext = model;
        }

        /// <summary>
        /// Chooses a resource string by status: SOMEFAILED, CANCELED and any other non-success
        /// status each get their own text and a red label, while only SUCCESS leaves the label
        /// colour alone. The animation is switched off in every case.
        /// </summary>
        public void ShowExportResult(ExportResult2 result)
        {
            if (result.Status != ExportStatus.SUCCESS)
            {
                if (result.Status == ExportStatus.SOMEFAILED)
                {
                    ShowResultMessage(ResourceStringTable.GetString(1402924657), true);
                }
                else if (result.Status == ExportStatus.CANCELED)
                {
                    // User canceled before completing
                    ShowResultMessage(ResourceStringTable.GetString(1402924956), true);
                }
                else
                {
                    ShowResultMessage(ResourceStringTable.GetString(1402924978), true);
                }

                // The detail message pops up in a modal box only on a non-success status, and only
                // when it is non-empty; on success any Message is ignored.
                if (!string.IsNullOrEmpty(result.Message))
                {
                    MessageBox.Show(result.Message);
                }
            }
            else
            {
                // Success
                ShowResultMessage(ResourceStringTable.GetString(1402924974), false);
            }

            // Stop waiting animation after export finishes
            GetViewModel().ShowAnimation = false;
        }

        /// <summary>
        /// The brush is only set on failure and never reset, so once a failure has turned the label
        /// red it stays red for the window's lifetime.
        /// </summary>
        private void ShowResultMessage(string text, bool failed)
        {
            GetViewModel().ResultText = text;

            if (failed)
            {
                this.statusLabel.Foreground = new SolidColorBrush(Colors.Red);
            }
        }

        /// <summary>
        /// Each call appends one line to the bound list and grows the window by 30
        /// device-independent units; for example, starting at 200, three calls leave the height at
        /// 290.
        /// </summary>
        public void AddStatusMessage(string message, bool error)
        {
            ExportViewModel.StatusMessage status = new ExportViewModel.StatusMessage();
            status.Text = message;
            status.Error = error;
            GetViewModel().StatusList.Add(status);
            Height += 30;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        public sealed class ExportViewModel : INotifyPropertyChanged
        {
            /// <summary>
            /// One line in the status list; Text and Error raise notifications on every set, even
            /// when the value is unchanged.
            /// </summary>
            public sealed class StatusMessage : INotifyPropertyChanged
            {
                private PropertyChangedEventHandler propertyChanged;

                private void NotifyChange(string property)
                {
                    // With no subscribers the field is null and nothing is raised.
                    if (this.propertyChanged != null)
                    {
                        this.propertyChanged(this, new PropertyChangedEventArgs(property));
                    }
                }

                public event PropertyChangedEventHandler PropertyChanged
                {
                    // Adds the handler without a lock: it reads the current delegate, builds the
                    // combined one, and swaps it in only if no other thread changed the field
                    // meanwhile, otherwise it retries with the newer value.
                    add
                    {
                        var comparand = this.propertyChanged;
                        PropertyChangedEventHandler handler2;
                        do
                        {
                            handler2 = comparand;
                            var value2 = (PropertyChangedEventHandler)Delegate.Combine(handler2, value);
                            comparand = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, value2, handler2);
                        }
                        while (comparand != handler2);
                    }
                    // Same compare-and-swap retry loop as add, with Delegate.Remove building the
                    // new invocation list.
                    remove
                    {
                        var comparand = this.propertyChanged;
                        PropertyChangedEventHandler handler2;
                        do
                        {
                            handler2 = comparand;
                            var value2 = (PropertyChangedEventHandler)Delegate.Remove(handler2, value);
                            comparand = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, value2, handler2);
                        }
                        while (comparand != handler2);
                    }
                }

                private string _text;

                public string Text
                {
                    get
                    {
                        return _text;
                    }
                    set
                    {
                        _text = value;
                        NotifyChange(nameof(StatusMessage.Text));
                    }
                }

                private bool _error;

                public bool Error
                {
                    get
                    {
                        return _error;
                    }
                    set
                    {
                        _error = value;
                        NotifyChange(nameof(StatusMessage.Error));
                    }
                }
            }

            private PropertyChangedEventHandler propertyChanged;

            private void NotifyChange(string property)
            {
                if (this.propertyChanged != null)
                {
                    this.propertyChanged(this, new PropertyChangedEventArgs(property));
                }
            }

            /// <summary>
            /// Uses the same lock-free add and remove loops as StatusMessage.PropertyChanged.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged
            {
                add
                {
                    var comparand = this.propertyChanged;
                    PropertyChangedEventHandler handler2;
                    do
                    {
                        handler2 = comparand;
                        var value2 = (PropertyChangedEventHandler)Delegate.Combine(handler2, value);
                        comparand = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, value2, handler2);
                    }
                    while (comparand != handler2);
                }
                remove
                {
                    var comparand = this.propertyChanged;
                    PropertyChangedEventHandler handler2;
                    do
                    {
                        handler2 = comparand;
                        var value2 = (PropertyChangedEventHandler)Delegate.Remove(handler2, value);
                        comparand = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, value2, handler2);
                    }
                    while (comparand != handler2);
                }
            }

            /// <summary>
            /// Starts as an empty collection, so AddStatusMessage can append at once; additions
            /// reach the bound list through the collection's own change events, while the setter's
            /// notification covers replacing the whole collection.
            /// </summary>
            private System.Collections.ObjectModel.ObservableCollection<StatusMessage> _statusList = new System.Collections.ObjectModel.ObservableCollection<StatusMessage>();

            public System.Collections.ObjectModel.ObservableCollection<StatusMessage> StatusList
            {
                get
                {
                    return _statusList;
                }
                set
                {
                    _statusList = value;
                    NotifyChange(nameof(StatusList));
                }
            }

            /// <summary>
            /// True from construction, so the waiting animation runs until ShowExportResult sets it
            /// false.
            /// </summary>
            private bool _showAnimation = true;

            public bool ShowAnimation
            {
                get
                {
                    return _showAnimation;
                }
                set
                {
                    // PropertyChanged is raised only on an actual change, unlike the StatusMessage
                    // setters.
                    if (value != _showAnimation)
                    {
                        _showAnimation = value;
                        NotifyChange(nameof(ShowAnimation));
                    }
                }
            }

            private string _resultText;
            public string ResultText
            {
                get
                {
                    return _resultText;
                }
                set
                {
                    // Strings compare by value here, so assigning equal text raises nothing.
                    if (value != _resultText)
                    {
                        _resultText = value;
                        NotifyChange(nameof(ResultText));
                    }
                }
            }
        }
    }
}
