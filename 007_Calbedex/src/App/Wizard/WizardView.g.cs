using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace App.Wizard {

    public sealed partial class WizardView : UserControl {

        private static readonly DependencyProperty selectedIndexProperty = DependencyProperty.Register(StringResolver.ResolveString(1081512165), typeof(int), typeof(WizardView), new PropertyMetadata());

        private EventHandler advanced;
        private EventHandler initialized;
        internal IWizardPage[] steps;
        private StepOptions options = new StepOptions();

        public WizardView() {
            InitializeComponent();
            if (!DesignerProperties.GetIsInDesignMode(this)) {
                DataContext = new WizardViewModel();
                BuildSteps();
                initialized?.Invoke(null, null);
                GetViewModel().AddStateChanged(OnStateChanged);
                foreach (IWizardPage step in steps) {
                    step.Options = options;
                }
            }
        }

        public void AddAdvanced(EventHandler handler) {
            advanced += handler;
        }

        public void RemoveAdvanced(EventHandler handler) {
            advanced -= handler;
        }

        public void AddInitialized(EventHandler handler) {
            initialized += handler;
        }

        public void RemoveInitialized(EventHandler handler) {
            initialized -= handler;
        }

        private void BuildSteps() {
            ActionPanel actionPanel = new ActionPanel();
            ExportPanel exportPanel = new ExportPanel();
            actionPanel.AddInitialized(OnStepInitialized);
            actionPanel.AddNextRequested(GoNext);
            exportPanel.Loaded += OnExportPanelLoaded;
            exportPanel.AddNextRequested(GoNext);

            Grid actionContainer = new Grid { Margin = new Thickness(0) };
            Binding actionBinding = new Binding {
                Path = new PropertyPath(StringResolver.ResolveString(1081512132)),
                Converter = new VisibilityConverter(),
                Mode = BindingMode.OneWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            actionContainer.SetBinding(VisibilityProperty, actionBinding);
            actionContainer.Children.Add(actionPanel);
            layoutGrid.Children.Add(actionContainer);

            Grid exportContainer = new Grid { Margin = new Thickness(0) };
            Binding exportBinding = new Binding {
                Path = new PropertyPath(StringResolver.ResolveString(1081511998)),
                Converter = new VisibilityConverter(),
                Mode = BindingMode.OneWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            exportContainer.SetBinding(VisibilityProperty, exportBinding);
            exportContainer.Children.Add(exportPanel);
            layoutGrid.Children.Add(exportContainer);

            steps = new IWizardPage[] { actionPanel, exportPanel };
        }

        private void OnStateChanged(object sender, EventArgs e) {
            OnStepInitialized(null, null);
        }

        public void InvokeCurrentStep() {
            if (SelectedIndex >= 0) {
                steps[SelectedIndex].Validate();
            }
        }

        public void GoPrevious() {
            SelectedIndex--;
        }

        public bool PrevEnabled {
            get { return SelectedIndex > 0; }
        }

        public bool NextEnabled {
            get {
                if (SelectedIndex < 0) {
                    return false;
                }
                return steps[SelectedIndex].NextEnabled;
            }
        }

        public string Title {
            get {
                if (SelectedIndex < 0) {
                    return StringResolver.ResolveString(1081512073);
                }
                return steps[SelectedIndex].Title;
            }
        }

        public StepOptions GetOptions() {
            return options;
        }

        public WizardViewModel GetViewModel() {
            return (WizardViewModel)DataContext;
        }

        public void SetViewModel(WizardViewModel viewModel) {
            GetViewModel()?.RemoveStateChanged(OnStateChanged);
            DataContext = viewModel;
            viewModel?.AddStateChanged(OnStateChanged);
        }

        public int SelectedIndex {
            get { return GetViewModel().SelectedIndex; }
            set { GetViewModel().SelectedIndex = value; }
        }

        public void ReportStatus(string status) {
        }

        public void GoToPreviousPage() {
            int index = Math.Max(0, SelectedIndex - 1);
            while (index > 0 && steps[index].SkipPage) {
                index--;
            }
            SelectedIndex = index;
        }

        private void GoNext() {
            int index = SelectedIndex + 1;
            while (index < steps.Length && steps[index].SkipPage) {
                index++;
            }
            if (index >= steps.Length) {
                return;
            }
            SelectedIndex = index;
            advanced?.Invoke(null, null);
            if (SelectedIndex >= 0) {
                steps[SelectedIndex].Apply();
            }
        }

        private void OnStepInitialized(object sender, EventArgs e) {
            initialized?.Invoke(null, null);
        }

        public bool ExportEnabled {
            get { return SelectedIndex >= 0 && steps[SelectedIndex] is ExportPanel; }
        }

        public bool CancelEnabled {
            get { return true; }
        }

        private void OnExportPanelLoaded(object sender, RoutedEventArgs e) {
        }

        public sealed class WizardViewModel : INotifyPropertyChanged {
            private EventHandler stateChanged;
            private bool nextReady;
            private bool buildingSelectionPCVisible;
            private bool levelSelectionVisible;
            private bool boxUploadVisible;
            private bool confirmStartVisible;
            private int selectedIndex;

            public event PropertyChangedEventHandler PropertyChanged;

            public WizardViewModel() {
                UpdateVisibility();
            }

            public void AddStateChanged(EventHandler handler) {
                stateChanged += handler;
            }

            public void RemoveStateChanged(EventHandler handler) {
                stateChanged -= handler;
            }

            private void OnPropertyChanged(string propertyName) {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }

            public bool NextReady {
                get { return nextReady; }
                set {
                    if (nextReady == value) {
                        return;
                    }
                    nextReady = value;
                    OnPropertyChanged(StringResolver.ResolveString(1081512059));
                }
            }

            public bool LevelSelectionVisible {
                get { return levelSelectionVisible; }
                set {
                    if (levelSelectionVisible == value) {
                        return;
                    }
                    levelSelectionVisible = value;
                    OnPropertyChanged(StringResolver.ResolveString(1081511947));
                }
            }

            public bool BoxUploadVisible {
                get { return boxUploadVisible; }
                set {
                    if (boxUploadVisible == value) {
                        return;
                    }
                    boxUploadVisible = value;
                    OnPropertyChanged(StringResolver.ResolveString(1081511959));
                }
            }

            public bool ConfirmStartVisible {
                get { return confirmStartVisible; }
                set {
                    if (confirmStartVisible == value) {
                        return;
                    }
                    confirmStartVisible = value;
                    OnPropertyChanged(StringResolver.ResolveString(1081511998));
                }
            }

            public bool BuildingSelectionPCVisible {
                get { return buildingSelectionPCVisible; }
                set {
                    if (buildingSelectionPCVisible == value) {
                        return;
                    }
                    buildingSelectionPCVisible = value;
                    OnPropertyChanged(StringResolver.ResolveString(1081512132));
                }
            }

            public int SelectedIndex {
                get { return selectedIndex; }
                set {
                    if (selectedIndex == value) {
                        return;
                    }
                    selectedIndex = value;
                    OnPropertyChanged(StringResolver.ResolveString(1081512165));
                    UpdateVisibility();
                }
            }

            private void UpdateVisibility() {
                ConfirmStartVisible = false;
                LevelSelectionVisible = false;
                BoxUploadVisible = false;
                BuildingSelectionPCVisible = false;
                switch (SelectedIndex) {
                    case 0:
                        BuildingSelectionPCVisible = true;
                        break;
                    case 1:
                        ConfirmStartVisible = true;
                        break;
                }
                stateChanged?.Invoke(this, null);
            }
        }
    }
}
