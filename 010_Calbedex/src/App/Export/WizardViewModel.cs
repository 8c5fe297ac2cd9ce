using System;
using System.ComponentModel;

namespace App.Export
{
    // WizardControl's view model, moved unchanged out of the WPF control (TriangulationProgressDialog.xaml.cs) so
    // its step rules load without WPF.
        /// <summary>
        /// Holds the current step index and one visibility flag per step; setting SelectedIndex
        /// recomputes the flags and raises the step-changed event.
        /// </summary>
        public sealed class WizardViewModel : INotifyPropertyChanged
        {
            private EventHandler NextReadyEvent;

            private bool _NextReady = false;
            private bool _LevelSelectionVisible = false;
            private bool _BoxUploadVisible = false;
            private bool _ConfirmStartVisible = false;
            private bool _BuildingSelectionPCVisible = false;

            private int _SelectedIndex = 0;
            private bool _ExportEnabled = false;


            public WizardViewModel()
            {
                UpdateVisibility();
            }

            /// <summary>
            /// Lock-free add: the combined delegate is stored only if the field still holds the
            /// value read, otherwise the loop retries with the newer value.
            /// </summary>
            public void AddStepChanged(EventHandler handler)
            {
                EventHandler handler2;
                EventHandler dele = this.NextReadyEvent;
                do
                {
                    handler2 = dele;
                    EventHandler dele2 = (EventHandler)System.Delegate.Combine(handler2, handler);
                    dele = System.Threading.Interlocked.CompareExchange(ref this.NextReadyEvent, dele2, handler2);
                } while (dele != handler2);
            }

            /// <summary>
            /// Same compare-exchange retry as AddStepChanged, removing the handler instead.
            /// </summary>
            public void RemoveStepChanged(EventHandler handler)
            {
                EventHandler handler2;
                EventHandler dele = this.NextReadyEvent;
                do
                {
                    handler2 = dele;
                    EventHandler dele2 = (EventHandler)System.Delegate.Remove(handler2, handler);
                    dele = System.Threading.Interlocked.CompareExchange(ref this.NextReadyEvent, dele2, handler2);
                } while (dele != handler2);
            }

            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// With no subscriber nothing is raised.
            /// </summary>
            private void OnPropertyChanged(string property)
            {
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs(property));
                }
            }

            public bool NextReady
            {
                get { return _NextReady; }
                set
                {
                    if (_NextReady != value)
                    {
                        _NextReady = value;
                        OnPropertyChanged("NextReady");
                    }
                }
            }

            public bool LevelSelectionVisible
            {
                get { return _LevelSelectionVisible; }
                set
                {
                    if (_LevelSelectionVisible != value)
                    {
                        _LevelSelectionVisible = value;
                        OnPropertyChanged("LevelSelectionVisible");
                    }
                }
            }

            public bool BoxUploadVisible
            {
                get { return _BoxUploadVisible; }
                set
                {
                    if (_BoxUploadVisible != value)
                    {
                        _BoxUploadVisible = value;
                        OnPropertyChanged("BoxUploadVisible");
                    }
                }
            }

            public bool ConfirmStartVisible
            {
                get { return _ConfirmStartVisible; }
                set
                {
                    if (_ConfirmStartVisible != value)
                    {
                        _ConfirmStartVisible = value;
                        OnPropertyChanged("ConfirmStartVisible");
                    }
                }
            }

            public bool BuildingSelectionPCVisible
            {
                get { return _BuildingSelectionPCVisible; }
                set
                {
                    if (_BuildingSelectionPCVisible != value)
                    {
                        _BuildingSelectionPCVisible = value;
                        OnPropertyChanged("BuildingSelectionPCVisible");
                    }
                }
            }

            public int SelectedIndex
            {
                get { return _SelectedIndex; }
                set
                {
                    if (_SelectedIndex != value)
                    {
                        _SelectedIndex = value;
                        OnPropertyChanged("SelectedIndex");
                        UpdateVisibility();
                    }
                }
            }

            /// <summary>
            /// All flags are cleared first so only the flag for the current index ends up true; an
            /// index other than 0 or 1 leaves every page hidden.
            /// </summary>
            private void UpdateVisibility()
            {
                ConfirmStartVisible = false;
                LevelSelectionVisible = false;
                BoxUploadVisible = false;
                BuildingSelectionPCVisible = false;
                switch (SelectedIndex)
                {
                    case 0:
                        BuildingSelectionPCVisible = true;
                        break;
                    case 1:
                        ConfirmStartVisible = true;
                        break;
                    default:
                        break;
                }

                // Raised on every recompute, including from the constructor, where no handler can
                // be attached yet.
                if (NextReadyEvent != null)
                    NextReadyEvent(this, null);
            }
        }
}
