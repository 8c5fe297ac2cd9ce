/*
 * Lets the user pick a remote site, one of its capture groups and the document's exportable
 * models, then fills the shared export options and signals completion. Outside design mode the
 * control creates a ModelSelectionViewModel as its DataContext and forwards that view model's
 * change event to the page's own Changed subscribers. Sites load on the thread pool after
 * StartLoadingSites. Models load when the page becomes visible, and capture groups reload whenever
 * the site selection changes. Picking a capture group enables Next; OnExportClick then validates
 * the choices, copies each checked model into Options.Models and invokes the Completed handlers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.IO;
using Autodesk.Navisworks.Api;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using System.Windows.Media;
using System.ComponentModel;
using System.Threading;
using System.Windows.Input;
using System.Text;

namespace a
{
    public sealed partial class ConfigurationWizard : UserControl, IWizardPage
    {
        /// <summary>
        /// Handlers invoked by OnExportClick once every check has passed; maintained only through
        /// AddCompleted and RemoveCompleted.
        /// </summary>
        CompletedHandler _Complete;
        /// <summary>
        /// Handlers that OnChanged re-raises whenever the view model's own change event fires.
        /// </summary>
        EventHandler _Changed;

        public ExportOptions Options
        {
            // Writes straight into the view model, so it needs the view model the constructor
            // creates; every loader and OnExportClick later read this same ExportOptions instance.
            set { GetViewModel().Options2 = value; }
        }

        public ModelSelectionViewModel GetViewModel()
        {
            // A null DataContext casts to null, and callers then fail on member access; any
            // DataContext of another type throws InvalidCastException here.
            return (ModelSelectionViewModel)DataContext;
        }

        public void SetViewModel(ModelSelectionViewModel value)
        {
            // The OnChanged subscription made in the constructor stays on the earlier view model
            // and is not moved to this one.
            DataContext = value;
        }

        public ExportOptions GetOptions()
        {
            return GetViewModel().Options2;
        }

        // constructor
        public ConfigurationWizard()
        {
            InitializeComponent();
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                ModelSelectionViewModel binding = new ModelSelectionViewModel();
                DataContext = binding;
                // The view model raises this event, posted through its AsyncOperation, each time
                // NextEnabled actually changes; OnChanged relays it to this page's listeners.
                GetViewModel().AddChanged(OnChanged);
            }
        }

        #region IWizardPage Members
        /// <summary>
        /// Both values are constants, so the page always has the same title and is never skipped.
        /// </summary>
        public string Title { get { return "Configuration"; } }
        public bool SkipPage { get { return false; } }

        /// <summary>
        /// Lock-free add: read the current delegate, build the combined one, and install it only if
        /// the field still holds what was read; if another thread changed it, CompareExchange
        /// returns the newer value and the loop retries with it.
        /// </summary>
        public void AddCompleted(CompletedHandler d)
        {
            CompletedHandler oEvent = _Complete;
            CompletedHandler h2;
            CompletedHandler h3;
            do
            {
                h2 = oEvent;
                h3 = h2 + d;
                oEvent = System.Threading.Interlocked.CompareExchange(ref _Complete, h3, h2);
            } while (oEvent != h2);
        }
        /// <summary>
        /// Same retry loop as AddCompleted; Delegate.Remove drops the last occurrence of d, leaves
        /// the list unchanged if d is absent, and yields null when the last handler goes.
        /// </summary>
        public void RemoveCompleted(CompletedHandler d)
        {
            CompletedHandler oEvent = _Complete;
            CompletedHandler h2;
            CompletedHandler h3;
            do
            {
                h2 = oEvent;
                h3 = (CompletedHandler)Delegate.Remove(h2, d);
                oEvent = System.Threading.Interlocked.CompareExchange(ref _Complete, h3, h2);
            } while (oEvent != h2);
        }

        /// <summary>
        /// Same compare-and-swap retry loop as AddCompleted, applied to the Changed handlers.
        /// </summary>
        public void AddChanged(EventHandler d)
        {
            EventHandler oEvent = _Changed;
            EventHandler h2;
            EventHandler h3;
            do
            {
                h2 = oEvent;
                h3 = h2 + d;
                oEvent = System.Threading.Interlocked.CompareExchange(ref _Changed, h3, h2);
            } while (oEvent != h2);
        }
        public void RemoveChanged(EventHandler d)
        {
            EventHandler oEvent = _Changed;
            EventHandler h2;
            EventHandler h3;
            do
            {
                h2 = oEvent;
                h3 = (EventHandler)Delegate.Remove(h2, d);
                oEvent = System.Threading.Interlocked.CompareExchange(ref _Changed, h3, h2);
            } while (oEvent != h2);
        }


        public bool NextEnabled
        {
            // Reflects the view model flag that cbSites_SelectionChanged clears and
            // cbCapGroup_SelectionChanged sets.
            get { return GetViewModel().NextEnabled; }
        }


        #endregion

        private void OnChanged(object sender, EventArgs e)
        {
            // Sender and arguments pass through unchanged; when the source is the view model's
            // RaiseChanged both are null.
            if (_Changed != null) { _Changed(sender, e); }
        }


        private void UnselectAll()
        {
            ModelGrid.UnselectAll();
        }

        /// <summary>
        /// Applies the select-all box's state only to the rows currently selected in the grid, not
        /// to every row; an indeterminate (null) state changes nothing, and each selected item must
        /// be a ModelMatch holding a ModelFile.
        /// </summary>
        private void chkSelectAll_Click(object sender, RoutedEventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            if (cb != null && cb.IsChecked.HasValue)
            {
                foreach (object obj in ModelGrid.SelectedItems)
                {
                    (((ModelMatch)obj).CheckedModel as ModelSelectionViewModel.ModelFile).Checked = (bool)cb.IsChecked;
                }
            }
        }

        public void StartLoadingSites()
        {
            // Fresh empty lists give the setters a new reference, so their change notifications
            // fire and the bound controls clear before the background load refills them.
            GetViewModel().ModelMatches = new List<object>();
            GetViewModel().Sites = new List<object>();
            GetViewModel().SitesEnabled = false;
            // get the list of sites from the server
            ThreadPool.QueueUserWorkItem(GetViewModel().LoadSites, Dispatcher);
        }

        // the handler called on clicking the next button
        public void OnExportClick()
        {
            // The trimmed name is stored before validation, so it stays in the options even when
            // the click is rejected below.
            GetOptions().Description = NameTextBox.Text.Trim();
            // check for a password if it's a new account
            if (GetOptions().Settings.GetId() == 0L && string.IsNullOrEmpty(GetOptions().Description))
            { 
                // Id 0 is the id LoadCaptureGroups gives the "Non Existing Account" entry, so only
                // a new account with a blank name field is stopped here.
                System.Windows.MessageBox.Show("You must enter a site password", "Upload Error", MessageBoxButton.OK);
                return;
            }
            // call the ok delegate so the container closes the wizard
            if (_Complete == null) { return; }
            // get the selected site
            // get the building models (ignore smc files)
            long siteID = ((Site)GetViewModel().SelectedSite).Id;
            // Cleared before refilling so a repeated click does not append the same models twice;
            // an early return after this leaves the list empty.
            GetOptions().Models.Clear();
            GetViewModel().Options2.BuildInfo();
            // Stops after the message if any checked file is .smc or .cb; _Complete is not called
            // and Models stays empty.
            if (CheckForSmcBenchmarks()){ return; }                                            
            int selectedCount = 0;
            foreach(ModelMatch sdfi in GetViewModel().ModelMatches)
            {
                ModelSelectionViewModel.ModelFile c = sdfi.CheckedModel as ModelSelectionViewModel.ModelFile;
                // The null-conditional comparison treats a row without a ModelFile the same as an
                // unchecked one.
                if(c?.Checked == true)
                {                       
                    selectedCount++;
                    GetOptions().ModifiedTime = siteID;
                    // Label and Path keep only the file-name part, so a FileName such as
                    // C:\proj\a.nwd gives the label a.nwd, and SourceFileName is reduced the same
                    // way.
                    ExportOptions.ExportItem sf = new ExportOptions.ExportItem() { SourceModel = c.Model, Label = Path.GetFileName(c.Model.FileName), Path = Path.GetFileName(c.Model.SourceFileName) };
                    GetOptions().Models.Add(sf);
                }                    
            }
            // Rows exist but none is checked: after the message the wizard stays open and
            // _Complete is not invoked.
            if (selectedCount == 0)
            {
                System.Windows.MessageBox.Show(StringTable.Get(319414347), StringTable.Get(319414518), MessageBoxButton.OK);
                return;
            }
            // Reached only when a handler is attached, the site and name are valid, no forbidden
            // format is checked and at least one model was added.
            _Complete();
        }

        /// <summary>
        /// The extension match is exact and case-sensitive, so a file named a.SMC gives ".SMC" and
        /// is not counted; it also assumes every row's CheckedModel is a ModelFile.
        /// </summary>
        private bool CheckForSmcBenchmarks()
        {
            // if any checked model is an .smc or .cb file then show a message box and return true
            int sm, cb;
            sm = 0;
            cb = 0;
            foreach (ModelMatch model in GetViewModel().ModelMatches)
            {
                ModelSelectionViewModel.ModelFile fileModel = model.CheckedModel as ModelSelectionViewModel.ModelFile;
                if (fileModel.Checked)
                {
                    switch (Path.GetExtension(fileModel.FileName))
                    {
                        case ".smc":
                            sm++;
                            break;
                        case ".cb":
                            cb++;
                            break;
                    }
                }
            }
            if (sm > 0 || cb > 0)
            {
                System.Windows.MessageBox.Show("You cannot upload .CB or .SMC format files, please use the original model files instead", "Nav+ Models Upload", MessageBoxButton.OK);
                // True tells OnExportClick to abort the export after the user has seen the
                // message.
                return true;
            }
            return false;
        }

        // the handler called when the visibility of the model grid is changed
        // used to initialise the visual components of the page
        private void ModelGrid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The event fires on both show and hide, so only the transition of the control itself
            // to Visible starts a model load.
            if (Visibility != Visibility.Visible)
            {
                return;
            }
            // Cleared before the reload; LoadModels sets it again, to a message when no model is
            // exportable and to empty otherwise.
            GetViewModel().AccountRestrictions = "";
            // do any long winded build processes
            ThreadPool.QueueUserWorkItem(GetViewModel().DelayedLoadModels, Dispatcher);            
        }

        // ############### ON SELECTION CHANGED FOR THE SITES COMBOBOX
        private void cbSites_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {          
            // reset capture group and model controls
            GetViewModel().CaptureGroups = new List<object>();
            GetViewModel().CaptureGroupsEnabled = false;
            foreach (ModelMatch model in GetViewModel().ModelMatches)
            {
                // Each row's remote file candidates are dropped because they belong to the
                // previously selected site.
                model.Files = new List<object>();
            }
            // Model and Next controls stay disabled until a capture group from the new site is
            // chosen.
            GetViewModel().BuildingModelsEnabled = false;            
            // can't Navigate on until we've checked to make sure everything's fine
            GetViewModel().NextEnabled = false;  
            // do any long winded build processes
            ThreadPool.QueueUserWorkItem(GetViewModel().LoadCaptureGroups);            
        }

        private void cbCapGroup_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The as cast yields null both when nothing is selected and when a DisplayItem prompt
            // or error entry is selected, which hides the name input and disables Next.
            CaptureGroup captureGroup = GetViewModel().SelectedCaptureGroup as CaptureGroup;
            if (captureGroup == null) 
            {
                NameTextBox.Visibility = Visibility.Collapsed;
                NameLabel.Visibility = Visibility.Collapsed;
                GetViewModel().NextEnabled = false; 
                return; 
            }
            // check if it's a non existing account
            if (captureGroup.Name.Equals("Non Existing Account"))
            {
                NameTextBox.Visibility = Visibility.Visible;
                NameLabel.Visibility = Visibility.Visible;
            }
            else
            {
                NameTextBox.Visibility = Visibility.Collapsed;
                NameLabel.Visibility = Visibility.Collapsed;
            }
            
            GetViewModel().NextEnabled = true; ;
            // Settings is replaced only by a real CaptureGroup; OnExportClick reads its id to tell
            // a new account (0) from an existing one.
            GetOptions().Settings = captureGroup;
        }

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
           Process.Start("https://help.example/configuration");
        }

        // ############### THE DATAGRID CELL HANDLERS
        private void MinimalGrid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Mouse and text input both go to MinimalGrid_CellHandler, which receives null when
            // the sender is not a DataGridCell.
            MinimalGrid_CellHandler(sender as DataGridCell, e);
        }
        private void MinimalGrid_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            MinimalGrid_CellHandler(sender as DataGridCell, e);
        }

        /// <summary>
        /// Walks up the visual tree starting with the element itself, returning the first ancestor
        /// of type T; it returns null at the root or as soon as a parent is not a UIElement, e.g.
        /// from a TextBlock inside a cell with T = DataGridCell it returns that cell.
        /// </summary>
        private static T FindVisualParent<T>(UIElement element) where T : UIElement
        {
            UIElement parent = element;
            while (parent != null)
            {
                T correctlyTyped = parent as T;
                if (correctlyTyped != null)
                {
                    return correctlyTyped;
                }

                parent = VisualTreeHelper.GetParent(parent) as UIElement;
            }
            return null;
        }

        /// <summary>
        /// One row of the model grid, pairing the local model file (CheckedModel) with a chosen
        /// remote file (SelectedFile) and its candidates (Files). It derives from the view model to
        /// reuse RaisePropertyChanged, so each row also carries its own copy of every inherited
        /// field and AsyncOperation.
        /// </summary>
        public sealed class ModelMatch : ModelSelectionViewModel
        {
            private object _CheckedModel;
            private object _SelectedFile;
            private List<object> _Files;

            public object CheckedModel
            {
                get { return _CheckedModel; }
                set
                {
                    // Reference comparison only; unlike the other two properties this one raises
                    // no change notification.
                    if (_CheckedModel == value) { return; }
                    _CheckedModel = value;
                }
            }

            public object SelectedFile
            {
                get { return _SelectedFile; }
                set
                {
                    if (_SelectedFile == value) { return; }
                    _SelectedFile = value;
                    RaisePropertyChanged(StringTable.Get(319415586));
                }
            }

            public List<object> Files
            {
                get { return _Files; }
                set
                {
                    if (_Files == value) { return; }
                    _Files = value;
                    RaisePropertyChanged(StringTable.Get(319415575));
                }
            }
        }

        /// <summary>
        /// Holds all bindable state of the page; its setters compare by reference or value and
        /// notify only on a real change, so callers refresh a list by assigning a new instance
        /// rather than mutating the old one.
        /// </summary>
        public class ModelSelectionViewModel : INotifyPropertyChanged
        {
            private ObservableCollection<ComboBoxItem> _cbItems;
            private ComboBoxItem _SelectedcbItem;
            /// <summary>
            /// Shared with the page through Options and GetOptions; LoadSites, LoadCaptureGroups
            /// and LoadModels all read it, so it must be set before any load is queued.
            /// </summary>
            public ExportOptions Options2;
            private List<object> _Sites;
            private object _SelectedSite;
            private List<object> _CaptureGroups;
            private object _SelectedCaptureGroup;
            private List<object> _ModelMatchesList;
            private bool _SitesEnabled;
            private bool _CaptureGroupsEnabled;
            private bool _BuildingModelsEnabled;
            private bool _NextEnabled;
            private string _AccountRestrictions;
            private string _Message;
            private EventHandler _Changed;
            private PropertyChangedEventHandler _PropertyChanged;
            private ExportConfig _ExportSettings;
            /// <summary>
            /// Incremented by every LoadCaptureGroups call; a load publishes only if its own number
            /// is still the latest when it finishes.
            /// </summary>
            private int captureGroupLoad;
            private readonly object captureGroupLock = new object();
            /// <summary>
            /// Captures the SynchronizationContext of the constructing thread; when there is none,
            /// Post falls back to running the callback on the thread pool.
            /// </summary>
            private AsyncOperation _AsyncOperation = AsyncOperationManager.CreateOperation(null);

            public ModelSelectionViewModel()
            {
                _Sites = new List<object>();
                _CaptureGroups = new List<object>();
            }

            public ObservableCollection<ComboBoxItem> cbItems
            {
                get { return _cbItems; }
                set { _cbItems = value; }
            }

            public ComboBoxItem SelectedcbItem
            {
                get { return _SelectedcbItem; }
                set { _SelectedcbItem = value; }
            }

            /// <summary>
            /// Setting this bypasses the notification that ModelMatches raises.
            /// </summary>
            public List<object> _ModelMatches
            {
                get { return _ModelMatchesList; }
                set { _ModelMatchesList = value; }
            }

            public void AddChanged(EventHandler d)
            {
                EventHandler oEvent = _Changed;
                EventHandler h2;
                EventHandler h3;
                do
                {
                    h2 = oEvent;
                    h3 = h2 + d;
                    oEvent = System.Threading.Interlocked.CompareExchange(ref _Changed, h3, h2);
                } while (oEvent != h2);
            }
            public void RemoveChanged(EventHandler d)
            {
                EventHandler oEvent = _Changed;
                EventHandler h2;
                EventHandler h3;
                do
                {
                    h2 = oEvent;
                    h3 = (EventHandler)Delegate.Remove(h2, d);
                    oEvent = System.Threading.Interlocked.CompareExchange(ref _Changed, h3, h2);
                } while (oEvent != h2);
            }

            /// <summary>
            /// Same compare-and-swap retry loop as the page's AddChanged and RemoveChanged, exposed
            /// as the standard change event for bindings.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged
            {
                add
                {
                    PropertyChangedEventHandler oEvent = _PropertyChanged;
                    PropertyChangedEventHandler h2;
                    do
                    {
                        h2 = oEvent;
                        PropertyChangedEventHandler h3 = h2 + value;
                        oEvent = System.Threading.Interlocked.CompareExchange(ref _PropertyChanged, h3, h2);
                    } while (oEvent != h2);
                }
                remove
                {
                    PropertyChangedEventHandler oEvent = _PropertyChanged;
                    PropertyChangedEventHandler h2;
                    do
                    {
                        h2 = oEvent;
                        PropertyChangedEventHandler h3 = (PropertyChangedEventHandler)Delegate.Remove(h2, value);
                        oEvent = System.Threading.Interlocked.CompareExchange(ref _PropertyChanged, h3, h2);
                    } while (oEvent != h2);
                }
            }

            /// <summary>
            /// Handlers run synchronously on the calling thread, which for LoadSites and
            /// LoadCaptureGroups is a pool thread.
            /// </summary>
            protected void RaisePropertyChanged(string propertyName)
            {
                if (_PropertyChanged != null)
                {
                    _PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }

            public List<object> Sites
            {
                get { return _Sites; }
                set
                {
                    // Reference check: assigning the same list after changing its contents raises
                    // nothing.
                    if (_Sites == value) { return; }
                    _Sites = value;
                    RaisePropertyChanged(StringTable.Get(319415633));
                }
            }

            public string AccountRestrictions
            {
                get { return _AccountRestrictions; }
                set
                {
                    if (_AccountRestrictions == value) { return; }
                    _AccountRestrictions = value;
                    RaisePropertyChanged(StringTable.Get(319415645));
                }
            }

            public List<object> CaptureGroups
            {
                get { return _CaptureGroups; }
                set
                {
                    if (_CaptureGroups == value) { return; }
                    _CaptureGroups = value;
                    RaisePropertyChanged(StringTable.Get(319415735));
                }
            }

            public List<object> ModelMatches
            {
                get { return _ModelMatches; }
                set
                {
                    if (_ModelMatches == value) { return; }
                    _ModelMatches = value;
                    RaisePropertyChanged(StringTable.Get(319415723));
                }
            }

            public bool SitesEnabled
            {
                get { return _SitesEnabled; }
                set
                {
                    if (_SitesEnabled == value) { return; }
                    _SitesEnabled = value;
                    RaisePropertyChanged(StringTable.Get(319415708));
                }
            }

            public bool CaptureGroupsEnabled
            {
                get { return _CaptureGroupsEnabled; }
                set
                {
                    if (_CaptureGroupsEnabled == value) { return; }
                    _CaptureGroupsEnabled = value;
                    RaisePropertyChanged(StringTable.Get(319415793));
                }
            }

            public bool BuildingModelsEnabled
            {
                get { return _BuildingModelsEnabled; }
                set
                {
                    if (_BuildingModelsEnabled == value) { return; }
                    _BuildingModelsEnabled = value;
                    // Two change notifications are raised because more than one bound name depends
                    // on this flag.
                    RaisePropertyChanged(StringTable.Get(319415786));
                    RaisePropertyChanged(StringTable.Get(319415750));
                }
            }

            public ExportConfig ExportSettings
            {
                get { return _ExportSettings; }
                set
                {
                    if (_ExportSettings == value) { return; }
                    _ExportSettings = value;
                    RaisePropertyChanged(StringTable.Get(319414816));
                }
            }

            public bool NextEnabled
            {
                get { return _NextEnabled; }
                set
                {
                    if (_NextEnabled == value) { return; }
                    _NextEnabled = value;
                    RaisePropertyChanged(StringTable.Get(319414807));
                    RaisePropertyChanged(StringTable.Get(319414787));
                    // let the listeners know on the thread that created this object
                    _AsyncOperation.Post(RaiseChanged, null);
                }
            }

            public object SelectedSite
            {
                get { return _SelectedSite; }
                set
                {
                    if (_SelectedSite == value) { return; }
                    _SelectedSite = value;
                    RaisePropertyChanged(StringTable.Get(319414901));
                }
            }

            public object SelectedCaptureGroup
            {
                get { return _SelectedCaptureGroup; }
                set
                {
                    if (_SelectedCaptureGroup == value) { return; }
                    _SelectedCaptureGroup = value;
                    RaisePropertyChanged(StringTable.Get(319414886));
                }
            }

            public string Message
            {
                get { return _Message; }
                set
                {
                    if (_Message == value) { return; }
                    _Message = value;
                    RaisePropertyChanged(StringTable.Get(319414851));
                }
            }

            // get the list of sites from the server
            internal void LoadSites(object state)
            {
                // BuildInfo sits outside the try block, so a failure while building the repository
                // is not turned into the error entry below.
                SiteRepository repository = Options2.BuildInfo();
                List<object> items = new List<object>();
                try
                {
                    List<Site> sites = repository.GetSites();
                    // List shape: more than one site gives a prompt entry followed by the sites,
                    // so the prompt is selected first; zero sites gives a single notice entry;
                    // exactly one site comes first and is selected directly. For example, three
                    // sites give four items with the prompt selected.
                    if (sites.Count > 1)
                    {
                        items.Add(new DisplayItem<string>(StringTable.Get(319414961)));
                    }
                    else if (sites.Count == 0)
                    {
                        items.Add(new DisplayItem<string>(StringTable.Get(319414949)));
                    }
                    items.AddRange(sites);
                }
                catch (Exception)
                {
                    // Any failure of GetSites leaves a single error entry in place of the list.
                    items.Add(new DisplayItem<string>(StringTable.Get(319414923)));
                }
                // prefix each site name with its tags
                foreach (object item in items)
                {
                    Site site = item as Site;
                    if (site != null)
                    {
                        StringBuilder tags = new StringBuilder();
                        // Duplicate tags are removed first; each tag's text then goes through
                        // three substitutions and is joined with a separator before the prefix is
                        // added.
                        foreach (SiteTag tag in site.Tags.Distinct())
                        {
                            if (tags.Length > 0)
                            {
                                tags.Append(StringTable.Get(319354399));
                            }
                            string text = tag.ToString().Replace(StringTable.Get(319415017), StringTable.Get(319414999)).Replace(StringTable.Get(319414985), StringTable.Get(319415095)).Replace(StringTable.Get(319415083), StringTable.Get(319415068));
                            tags.Append(text);
                        }
                        if (tags.Length > 0)
                        {
                            // Name is changed on the Site object itself, so the prefixed text is
                            // what the site combo shows.
                            site.Name = tags.ToString() + StringTable.Get(319342732) + site.Name;
                        }
                    }
                }
                // Every path above adds at least one entry, so items[0] exists; the list is
                // assigned before the selection so the selected object is already among the
                // combo's items.
                Sites = items;
                SelectedSite = items[0];
                SitesEnabled = true;
            }

            // get the capture groups of the selected site from the server
            internal void LoadCaptureGroups(object state)
            {
                // Incrementing before the early return means even a call made while a prompt entry
                // is selected stops older loads, still running, from publishing.
                int load = Interlocked.Increment(ref captureGroupLoad);
                if (!(SelectedSite is Site))
                {
                    // No real site is selected, so the list stays as cbSites_SelectionChanged left
                    // it: empty and disabled.
                    return;
                }
                Site site = (Site)SelectedSite;
                SiteRepository repository = Options2.BuildInfo();
                CaptureGroup[] groups;
                try
                {
                    groups = repository.GetCaptureGroups(site.Id).ToArray();
                }
                catch
                {
                    // A failed request is marked by null and turned into a single error entry
                    // below.
                    groups = null;
                }
                List<object> items = new List<object>();
                if (groups == null)
                {
                    items.Add(new DisplayItem<string>(StringTable.Get(319414923)));
                }
                else
                {
                    // With groups the list is prompt, new-account entry, then groups; with none
                    // the new-account entry comes first and is selected. For example, two groups
                    // give four items with the prompt selected.
                    if (groups.Length != 0)
                    {
                        items.Add(new DisplayItem<string>(StringTable.Get(319415157)));
                    }
                    CaptureGroup newGroup = new CaptureGroup();
                    newGroup.Name = "Non Existing Account";
                    // Id 0 is the value OnExportClick tests to demand a name for a new account.
                    newGroup.SetId(0L);
                    items.Add(newGroup);
                    items.AddRange(groups);
                }
                // The lock makes compare-and-publish atomic between finishing loads; e.g. loads
                // numbered 1 and 2 overlap and 1 finishes last, so 1 != 2 and its results are
                // dropped.
                lock (captureGroupLock)
                {
                    // Only the most recently started load may publish its groups.
                    if (load != Volatile.Read(ref captureGroupLoad))
                    {
                        return;
                    }
                    SelectedCaptureGroup = items[0];
                    CaptureGroups = items;
                    CaptureGroupsEnabled = true;
                }
            }

            internal void DelayedLoadModels(object state)
            {
                // The pool thread waits 100 ms, then blocks while LoadModels runs synchronously on
                // the Dispatcher passed as state, which must not be null.
                Thread.Sleep(100);
                ((System.Windows.Threading.Dispatcher)state).Invoke(new System.Windows.Forms.MethodInvoker(LoadModels));
            }

            private void RaiseChanged(object state)
            {
                if (_Changed != null)
                {
                    // Listeners receive null sender and arguments, so they must read the view
                    // model themselves.
                    _Changed(null, null);
                }
            }

            // build the list of models in the document that can be uploaded
            private void LoadModels()
            {
                // Builds one row per document model whose root item passes
                // ModelFilter.IsExportable. Each row starts checked with rooms enabled and holds a
                // placeholder remote file that has no remote name or options.
                List<object> matches = new List<object>();
                foreach (Model model in Options2.GetDocument().Models)
                {
                    if (!ModelFilter.IsExportable(model.RootItem))
                    {
                        continue;
                    }
                    // FileName keeps only the file-name part for display and extension checks,
                    // while path keeps the model's full file name.
                    ModelFile file = new ModelFile() { FileName = Path.GetFileName(model.FileName) };
                    file.ModelGuid = model.Guid.ToString();
                    file.Model = model;
                    file.Color = Brushes.Red;
                    file.Checked = true;
                    file.UploadRooms = true;
                    file.Completion = 5;
                    file.path = model.FileName;
                    ModelMatch match = new ModelMatch() { CheckedModel = file };
                    match.SelectedFile = new ModelFile() { FileName = StringTable.Get(319415107), RemoteName = null, IsRemote = false, FileOptions = null };
                    matches.Add(match);
                }
                // A new list is assigned, so bindings update; an empty result puts a notice in
                // AccountRestrictions instead of clearing it.
                ModelMatches = matches;
                if (ModelMatches.Count == 0)
                {
                    AccountRestrictions = StringTable.Get(319415218);
                    return;
                }
                AccountRestrictions = string.Empty;
            }

            /// <summary>
            /// Used both for local model rows and for placeholder remote selections; only Enabled,
            /// Checked and UploadRooms raise change notifications, and they do so even when the
            /// value is unchanged.
            /// </summary>
            public sealed class ModelFile : INotifyPropertyChanged
            {
                private PropertyChangedEventHandler _PropertyChanged;
                private string _FileName;
                private bool _Enabled;
                public bool IsRemote;
                public string RemoteName;
                public string ModelGuid;
                public FileOptions FileOptions;
                public Model Model;
                private SolidColorBrush _Color;
                private bool _Checked;
                private bool _UploadRooms;
                private int _Completion;
                private string _path;

                public event PropertyChangedEventHandler PropertyChanged
                {
                    add
                    {
                        PropertyChangedEventHandler oEvent = _PropertyChanged;
                        PropertyChangedEventHandler h2;
                        do
                        {
                            h2 = oEvent;
                            PropertyChangedEventHandler h3 = h2 + value;
                            oEvent = System.Threading.Interlocked.CompareExchange(ref _PropertyChanged, h3, h2);
                        } while (oEvent != h2);
                    }
                    remove
                    {
                        PropertyChangedEventHandler oEvent = _PropertyChanged;
                        PropertyChangedEventHandler h2;
                        do
                        {
                            h2 = oEvent;
                            PropertyChangedEventHandler h3 = (PropertyChangedEventHandler)Delegate.Remove(h2, value);
                            oEvent = System.Threading.Interlocked.CompareExchange(ref _PropertyChanged, h3, h2);
                        } while (oEvent != h2);
                    }
                }

                public string FileName
                {
                    get { return _FileName; }
                    set { _FileName = value; }
                }

                public bool Enabled
                {
                    get { return _Enabled; }
                    set
                    {
                        _Enabled = value;
                        OnPropertyChanged(StringTable.Get(319415555));
                    }
                }

                public SolidColorBrush Color
                {
                    get { return _Color; }
                    set { _Color = value; }
                }

                public bool Checked
                {
                    get { return _Checked; }
                    set
                    {
                        _Checked = value;
                        OnPropertyChanged(StringTable.Get(319415665));
                    }
                }

                public bool UploadRooms
                {
                    get { return _UploadRooms; }
                    set
                    {
                        _UploadRooms = value;
                        OnPropertyChanged(StringTable.Get(319415679));
                    }
                }

                public int Completion
                {
                    get { return _Completion; }
                    set { _Completion = value; }
                }

                public string path
                {
                    get { return _path; }
                    set { _path = value; }
                }

                private void OnPropertyChanged(string propertyName)
                {
                    // Copying to a local first means a concurrent removal between the null test
                    // and the call cannot leave a null delegate to invoke.
                    PropertyChangedEventHandler handler = _PropertyChanged;
                    if (handler != null)
                    {
                        handler(this, new PropertyChangedEventArgs(propertyName));
                    }
                }
            }
        }
    }
}
