/*
 * Runs a wizard page that picks a site, a capture group and the document models to export. The
 * view creates a SelectionViewModel as its DataContext and relays the model's state changes to
 * handlers registered through AddStateChangedHandler. Validate queues LoadSites on the thread
 * pool. Choosing a site queues LoadCaptureGroups, and showing the page queues a short delay before
 * RefreshModels rebuilds the model rows on the dispatcher. Initialize checks the chosen group and
 * the checked rows, fills ExportOptions.Entries, and only then calls the completion handlers,
 * while NextEnabled changes reach subscribers through an AsyncOperation posted by the view model.
 */
namespace App
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;

    /// <summary>
    /// Interaction logic for SiteSelectionView.xaml
    /// </summary>
    public sealed partial class SiteSelectionView : UserControl, IWizardPage
    {
        /// <summary>
        /// Subscribers added by AddStateChangedHandler; OnStateChanged relays the view model's
        /// state changes to them.
        /// </summary>
        private EventHandler handlerSelectedFileChanged;
        /// <summary>
        /// Subscribers added by AddCompletedHandler; Initialize invokes them once it has filled the
        /// export entries, and skips building the entries when none are registered.
        /// </summary>
        private VoidCallback handlerWizardValidating;

        public SiteSelectionView()
        {
            this.InitializeComponent();

            // Call when not in design mode.
            if (!System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
            {
                // Built only outside the designer, so the view model and the AsyncOperation it
                // captures exist at run time only; GetViewModel depends on this DataContext.
                SelectionViewModel obj = new SelectionViewModel();
                this.DataContext = obj;
                // Routes the view model's posted state changes to OnStateChanged, which passes
                // them on to this page's own subscribers.
                GetViewModel().AddStateChanged(new System.EventHandler(OnStateChanged));
            }
        }

        public ExportOptions GetOptions() { return GetViewModel().Settings; }

        /// <summary>
        /// Replaces the view model's Settings; GetOptions then returns this same object, so the
        /// wizard and the page share one ExportOptions.
        /// </summary>
        public ExportOptions Options { set { GetViewModel().Settings = value; } }

        /// <summary>
        /// Gets the title of the Wizard Page.
        /// </summary>
        public string Title { get { return ResourceStringCache.GetString(-1250917881); } }

        /// <summary>
        /// Gets a value indicating whether or not to skip the page.
        /// </summary>
        public bool SkipPage { get { return false; } }

        /// <summary>
        /// Lock-free add: read the current delegate, build a combined one, and CompareExchange it
        /// in only if the field still holds what was read; if another thread changed it meanwhile,
        /// retry with the new value. The next three methods use the same loop with Combine or
        /// Remove.
        /// </summary>
        public void AddCompletedHandler(VoidCallback handler) { System.Delegate d = this.handlerWizardValidating; while (true) { System.Delegate a1 = d; System.Delegate a2 = System.Delegate.Combine(a1, handler); d = System.Threading.Interlocked.CompareExchange(ref this.handlerWizardValidating, ((VoidCallback)(a2)), ((VoidCallback)(a1))); if (object.ReferenceEquals(d, a1)) { break; } } }

        public void RemoveCompletedHandler(VoidCallback handler) { System.Delegate d = this.handlerWizardValidating; while (true) { System.Delegate a1 = d; System.Delegate a2 = System.Delegate.Remove(a1, handler); d = System.Threading.Interlocked.CompareExchange(ref this.handlerWizardValidating, ((VoidCallback)(a2)), ((VoidCallback)(a1))); if (object.ReferenceEquals(d, a1)) { break; } } }

        public void AddStateChangedHandler(EventHandler handler) { System.Delegate d = this.handlerSelectedFileChanged; while (true) { System.Delegate a1 = d; System.Delegate a2 = System.Delegate.Combine(a1, handler); d = System.Threading.Interlocked.CompareExchange(ref this.handlerSelectedFileChanged, ((EventHandler)(a2)), ((EventHandler)(a1))); if (object.ReferenceEquals(d, a1)) { break; } } }

        public void RemoveStateChangedHandler(EventHandler handler) { System.Delegate d = this.handlerSelectedFileChanged; while (true) { System.Delegate a1 = d; System.Delegate a2 = System.Delegate.Remove(a1, handler); d = System.Threading.Interlocked.CompareExchange(ref this.handlerSelectedFileChanged, ((EventHandler)(a2)), ((EventHandler)(a1))); if (object.ReferenceEquals(d, a1)) { break; } } }

        public bool NextEnabled { get { return GetViewModel().NextEnabled; } }

        /// <summary>
        /// RaiseStateChanged calls this with a null sender and null args, and both are passed on
        /// unchanged.
        /// </summary>
        private void OnStateChanged(object sender, System.EventArgs e)
        {
            if (this.handlerSelectedFileChanged != null) 
            {
                this.handlerSelectedFileChanged(sender, e); 
            }
        }

        private void ClearSelection() { this.ModelsGrid.UnselectAll(); }

        /// <summary>
        /// Applies the clicked box's state to every selected row, so one click in a multi-row
        /// selection checks or unchecks them all; a null IsChecked (indeterminate) changes nothing.
        /// </summary>
        private void OnCheckBoxClick(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Controls.CheckBox cb = sender as System.Windows.Controls.CheckBox;
            if (cb != null) 
            {
                if (cb.IsChecked.HasValue)
                { 
                    foreach (object item in this.ModelsGrid.SelectedItems) 
                    { 
                        ((item as ModelMatch).CheckedModel as SelectionViewModel.ModelFileItem).Checked = cb.IsChecked.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Resets the site and model lists to fresh empty lists and disables the site list before
        /// LoadSites runs on a thread-pool thread; new instances are needed because these setters
        /// only notify when the reference changes.
        /// </summary>
        public void Validate()
        {
            GetViewModel().ModelMatches = new System.Collections.Generic.List<object>();
            GetViewModel().Sites = new System.Collections.Generic.List<object>();
            GetViewModel().SitesEnabled = false;
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.GetViewModel().LoadSites), (object)this.Dispatcher);
        }

        /// <summary>
        /// Steps run in order: store the trimmed group name, reject an id-0 group with no name,
        /// stop if no completion handlers exist, rebuild Entries from checked rows, stop if
        /// HasMixedSelection returns true, and invoke the handlers only when at least one row was
        /// added.
        /// </summary>
        public void Initialize()
        {
            GetOptions().GroupName = this.NameTextBox.Text.Trim();
            // Id 0 marks the entry LoadCaptureGroups adds itself rather than one from the service;
            // e.g. with that entry chosen and "  " typed, the trimmed name is empty, so the
            // message shows and nothing else runs.
            if (GetOptions().SelectedGroup.GetId() == 0L && string.IsNullOrEmpty(GetOptions().GroupName))
            {
                System.Windows.MessageBox.Show(ResourceStringCache.GetString(-1250917848), ResourceStringCache.GetString(-1250917744), System.Windows.MessageBoxButton.OK);
                return;
            }

            if (this.handlerWizardValidating == null) { return; } 

            long siteID = ((ItemGroup)this.GetViewModel().SelectedSite).Id;
            // Cleared before the scan so repeated calls don't keep entries from earlier runs;
            // because this precedes HasMixedSelection, a selection it rejects leaves Entries
            // empty.
            this.GetOptions().Entries.Clear();
            this.GetViewModel().Settings.GetModelService();
            if (HasMixedSelection()) { return; } 

            int numUsableModels = 0;

            // Example: three rows with two checked yield two entries, numUsableModels 2 and one
            // handler call; both file names keep only their last path segment.
            foreach (ModelMatch modelMatch in GetViewModel().ModelMatches)
            {
                SelectionViewModel.ModelFileItem cdmCheck = modelMatch.CheckedModel as SelectionViewModel.ModelFileItem;
                if (cdmCheck != null)
                { 
                    if (cdmCheck.Checked == true)
                    {
                        numUsableModels += 1;
                        SelectionViewModel.ModelFileItem file = (SelectionViewModel.ModelFileItem)modelMatch.SelectedFile;
                        // Every checked row sets the same value; when no row is checked this loop
                        // leaves SiteId untouched.
                        GetOptions().SiteId = siteID;

                        ExportOptions.ExportEntry fileinfo = new ExportOptions.ExportEntry() 
                        { 
                            Model = cdmCheck.Document, 
                            FileName = System.IO.Path.GetFileName(cdmCheck.Document.FileName), 
                            SourceFileName = System.IO.Path.GetFileName(cdmCheck.Document.SourceFileName)
                        };
                        GetOptions().Entries.Add(fileinfo);
                    }
                }
            }

            if (numUsableModels == 0) 
            { 
                System.Windows.MessageBox.Show(ResourceStringCache.GetString(-1250917709), ResourceStringCache.GetString(-1250918132), System.Windows.MessageBoxButton.OK);
            }
            else 
            { 
                this.handlerWizardValidating.Invoke();
            }
        }

        /// <summary>
        /// Counts checked rows whose extension equals either of two resource strings. If either
        /// count is above zero, the message shows and true is returned, so a single checked row
        /// with either extension stops Initialize. Rows with any other extension aren't counted.
        /// </summary>
        private bool HasMixedSelection() 
        {
            int filecount = 0;
            int modelcount = 0;
            foreach (object item in this.GetViewModel().ModelMatches) 
            { 
                SelectionViewModel.ModelFileItem cdmCheck = ((ModelMatch)item).CheckedModel as SelectionViewModel.ModelFileItem;
                if (cdmCheck.Checked == true)
                { 
                    // GetExtension keeps the leading dot, and the == comparison below is ordinal
                    // and case-sensitive.
                    string ext = System.IO.Path.GetExtension(cdmCheck.FileName);
                    if (ext == ResourceStringCache.GetString(-1250858308))
                    { 
                        filecount += 1;
                        continue;
                    }

                    if (ext == ResourceStringCache.GetString(-1250909284))
                    { 
                        modelcount += 1; 
                    }
                }
            }

            if (filecount > 0 || modelcount > 0)
            {
                System.Windows.MessageBox.Show(ResourceStringCache.GetString(-1250918113), ResourceStringCache.GetString(-1250917890), System.Windows.MessageBoxButton.OK);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Tests this control's Visibility rather than the grid's, so it refreshes only while the
        /// page itself is visible. It sets a message that RefreshModels later replaces, then queues
        /// DelayedRefresh on the pool.
        /// </summary>
        private void OnModelsGridVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            if (this.Visibility == System.Windows.Visibility.Visible)
            {
                this.GetViewModel().AccountRestrictions = ResourceStringCache.GetString(-1250918394);
                System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.GetViewModel().DelayedRefresh), (object)this.Dispatcher);
            }
        }

        private void OnVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e) { System.Windows.Visibility visibility = this.Visibility; }

        /// <summary>
        /// Throws InvalidCastException if DataContext holds some other type.
        /// </summary>
        public SelectionViewModel GetViewModel() { return ((SelectionViewModel)(this.DataContext)); }

        public void SetViewModel(SelectionViewModel viewModel) { this.DataContext = viewModel; }

        /// <summary>
        /// Clears everything that depends on the old site: empties the groups, clears each row's
        /// Files, turns off models and Next, then loads groups for the new site on the pool.
        /// Setting NextEnabled to false also posts a state change if it was true.
        /// </summary>
        private void OnSiteSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            GetViewModel().CaptureGroups = new System.Collections.Generic.List<object>();
            GetViewModel().CaptureGroupsEnabled = false;

            foreach (object item in GetViewModel().ModelMatches)
            {
                ((ModelMatch)item).Files = new System.Collections.Generic.List<object>();
            }

            GetViewModel().BuildingModelsEnabled = false;
            GetViewModel().NextEnabled = false;
            // No state object is passed, so LoadCaptureGroups receives null.
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(GetViewModel().LoadCaptureGroups));
        }

        private void OnCaptureGroupSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Null when the selected entry isn't a CaptureGroup, such as a MessageItem prompt or
            // error line; that keeps Next disabled.
            CaptureGroup obj = this.GetViewModel().SelectedCaptureGroup as CaptureGroup;
            if (obj == null)
            { 
                this.NameTextBox.Visibility = System.Windows.Visibility.Collapsed;
                this.HintLabel.Visibility = System.Windows.Visibility.Collapsed; 
                this.GetViewModel().NextEnabled = false;
                return;
            }

            // Uses the same resource key as the name given to the id-0 entry in LoadCaptureGroups,
            // so the name box and hint appear only for that entry.
            if (obj.Name.Equals(ResourceStringCache.GetString(-1250917484))) 
            { 
                this.NameTextBox.Visibility = System.Windows.Visibility.Visible;
                this.HintLabel.Visibility = System.Windows.Visibility.Visible; 
            }
            else 
            { 
                this.NameTextBox.Visibility = System.Windows.Visibility.Collapsed;
                this.HintLabel.Visibility = System.Windows.Visibility.Collapsed; 
            }
            this.GetViewModel().NextEnabled = true;
            this.GetOptions().SelectedGroup = obj;
        }

        /// <summary>
        /// Process.Start with a single string starts it through the shell.
        /// </summary>
        private void OnHelpLinkClick(object sender, System.Windows.RoutedEventArgs e) { System.Diagnostics.Process.Start(ResourceStringCache.GetString(-1250918362)); }

        private void OnCellPreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Windows.Controls.DataGridCell cell = sender as System.Windows.Controls.DataGridCell;
            this.HandleCellInput(cell, e);
        }

        private void OnCellPreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            System.Windows.Controls.DataGridCell cell = sender as System.Windows.Controls.DataGridCell;
            this.HandleCellInput(cell, e);
        }

        /// <summary>
        /// Starts at reference itself, so a T passed in is returned as is. It then climbs
        /// VisualTreeHelper parents and returns null when a parent isn't a UIElement or the root is
        /// passed.
        /// </summary>
        private static T FindAncestor<T>(System.Windows.UIElement reference) where T : System.Windows.UIElement
        {
            T parent = default(T);
            System.Windows.UIElement current = reference;
            while (current != null) 
            {
                parent = current as T;
                if (parent != null) { break; }

                current = System.Windows.Media.VisualTreeHelper.GetParent(current) as System.Windows.UIElement;
            }
            return parent;
        }

        /// <summary>
        /// Holds the state for one page: site, capture-group and model lists, their selections and
        /// enable flags. List setters compare references, so a new list must be assigned for
        /// bindings to refresh. Flag and string setters skip equal values.
        /// </summary>
        public class SelectionViewModel : System.ComponentModel.INotifyPropertyChanged 
        {
            System.Collections.Generic.List<object> sites = new System.Collections.Generic.List<object>();

            /// <summary>
            /// Captures the SynchronizationContext current when the view model is constructed;
            /// NextEnabled posts RaiseStateChanged through it, so state changes reach subscribers
            /// on that context even when the flag is set from a pool thread.
            /// </summary>
            System.ComponentModel.AsyncOperation asyncOperation = System.ComponentModel.AsyncOperationManager.CreateOperation(null);

            System.Collections.ObjectModel.ObservableCollection<System.Windows.Controls.ComboBoxItem> comboBoxItems;

            System.Windows.Controls.ComboBoxItem selectedComboBoxItem;

            public ExportOptions Settings;

            System.Collections.Generic.List<object> captureGroups = new System.Collections.Generic.List<object>();

            System.Collections.Generic.List<object> modelMatches;

            object selectedSite;

            object selectedCaptureGroup;

            bool sitesEnabled;

            bool captureGroupsEnabled;

            bool buildingModelsEnabled;

            bool nextEnabled;

            string accountRestrictions;

            string message;

            private System.EventHandler stateChanged;

            private System.ComponentModel.PropertyChangedEventHandler propertyChanged;

            private ExportConfig exportSettings;

            /// <summary>
            /// Ticket counter for LoadCaptureGroups: each call takes the next value and publishes
            /// only if its value still equals the counter.
            /// </summary>
            private int captureGroupLoad;

            /// <summary>
            /// Serializes the ticket check and the publish at the end of LoadCaptureGroups.
            /// </summary>
            private readonly object captureGroupLock = new object();

            public System.Collections.ObjectModel.ObservableCollection<System.Windows.Controls.ComboBoxItem> cbItems { get { return this.comboBoxItems; } set { this.comboBoxItems = value; } }

            public System.Windows.Controls.ComboBoxItem SelectedcbItem { get { return this.selectedComboBoxItem; } set { this.selectedComboBoxItem = value; } }

            /// <summary>
            /// Backing accessor for ModelMatches; assigning through it raises no change
            /// notification.
            /// </summary>
            public List<object> _ModelMatches { get { return this.modelMatches; } set { this.modelMatches = value; } }

            public void AddStateChanged(EventHandler handler) { System.Delegate d = this.stateChanged; while (true) { System.Delegate a1 = d; System.Delegate a2 = System.Delegate.Combine(a1, handler); d = System.Threading.Interlocked.CompareExchange(ref this.stateChanged, ((EventHandler)(a2)), ((EventHandler)(a1))); if (object.ReferenceEquals(d, a1)) { break; } } }

            public void RemoveStateChanged(EventHandler handler) { System.Delegate d = this.stateChanged; while (true) { System.Delegate a1 = d; System.Delegate a2 = System.Delegate.Remove(a1, handler); d = System.Threading.Interlocked.CompareExchange(ref this.stateChanged, ((EventHandler)(a2)), ((EventHandler)(a1))); if (object.ReferenceEquals(d, a1)) { break; } } }

            /// <summary>
            /// Uses the same compare-and-swap retry loop as the handler methods above, for the
            /// standard PropertyChanged event.
            /// </summary>
            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
            {
                add
                {
                    System.ComponentModel.PropertyChangedEventHandler _; 
                    System.ComponentModel.PropertyChangedEventHandler _2 = this.propertyChanged;
                    do { _ = _2; System.ComponentModel.PropertyChangedEventHandler _3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(_, value))); _2 = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, _3, _); } 
                    while (!object.ReferenceEquals(_2, _));
                }
                remove
                {
                    System.ComponentModel.PropertyChangedEventHandler _; 
                    System.ComponentModel.PropertyChangedEventHandler _2 = this.propertyChanged;
                    do { _ = _2; System.ComponentModel.PropertyChangedEventHandler _3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(_, value))); _2 = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, _3, _); }
                    while (!object.ReferenceEquals(_2, _));
                }
            }

            /// <summary>
            /// Raises PropertyChanged synchronously on the calling thread, so setters run from
            /// LoadSites or LoadCaptureGroups notify on a pool thread.
            /// </summary>
            protected void OnPropertyChanged(string name)
            {
                if (this.propertyChanged != null) { this.propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name)); }
            }

            /// <summary>
            /// Reference comparison: assigning the same list again is ignored, and adding to the
            /// current list raises nothing; only a new list instance notifies.
            /// </summary>
            public List<object> Sites { get { return this.sites; } set { if (object.ReferenceEquals(this.sites, value)) { return; } this.sites = value; this.OnPropertyChanged(ResourceStringCache.GetString(-1250916971)); } }

            public string AccountRestrictions { get { return this.accountRestrictions; } set { if ((string)(this.accountRestrictions) == value) { return; } this.accountRestrictions = value; this.OnPropertyChanged(ResourceStringCache.GetString(-1250916959)); } }

            public List<object> CaptureGroups { get { return this.captureGroups; } set { if (object.ReferenceEquals(this.captureGroups, value)) { return; } this.captureGroups = value; this.OnPropertyChanged(ResourceStringCache.GetString(-1250916913)); } }

            public List<object> ModelMatches { get { return this._ModelMatches; } set { if (object.ReferenceEquals(this._ModelMatches, value)) { return; } this._ModelMatches = value; this.OnPropertyChanged(ResourceStringCache.GetString(-1250916909)); } }

            public bool SitesEnabled { get { return this.sitesEnabled; } set { if ((bool)(this.sitesEnabled) == value) { return; } this.sitesEnabled = value; this.OnPropertyChanged(ResourceStringCache.GetString(-1250916890)); } }

            public bool CaptureGroupsEnabled { get { return this.captureGroupsEnabled; } set { if ((bool)(this.captureGroupsEnabled) == value) { return; } this.captureGroupsEnabled = value; this.OnPropertyChanged(ResourceStringCache.GetString(-1250916875)); } }

            /// <summary>
            /// One real change raises two property names, so two bindings refresh from this single
            /// flag.
            /// </summary>
            public bool BuildingModelsEnabled { get { return this.buildingModelsEnabled; } set { if ((bool)(this.buildingModelsEnabled) == value) { return; } this.buildingModelsEnabled = value; this.OnPropertyChanged(ResourceStringCache.GetString(-1250917360)); this.OnPropertyChanged(ResourceStringCache.GetString(-1250917316)); } }

            public ExportConfig ExportSettings { get { return this.exportSettings; } set { if (object.ReferenceEquals(this.exportSettings, value)) { return; } this.exportSettings = value; this.OnPropertyChanged(ResourceStringCache.GetString(-1250917286)); } }

            /// <summary>
            /// Each real change raises two names and posts one RaiseStateChanged. Example: setting
            /// true and then true again notifies and posts only once.
            /// </summary>
            public bool NextEnabled { get { return this.nextEnabled; } set { if ((bool)(this.nextEnabled) == value) { return; } this.nextEnabled = value; this.OnPropertyChanged(ResourceStringCache.GetString(-1250917265)); this.OnPropertyChanged(ResourceStringCache.GetString(-1250917253)); this.asyncOperation.Post(new System.Threading.SendOrPostCallback(this.RaiseStateChanged), null); } }

            public object SelectedSite { get { return this.selectedSite; } set { if (object.ReferenceEquals(this.selectedSite, value)) { return; } this.selectedSite = value; this.OnPropertyChanged(ResourceStringCache.GetString(-1250917239)); } }

            public object SelectedCaptureGroup { get { return this.selectedCaptureGroup; } set { if (object.ReferenceEquals(this.selectedCaptureGroup, value)) { return; } this.selectedCaptureGroup = value; this.OnPropertyChanged(ResourceStringCache.GetString(-1250917220)); } }

            public string Message { get { return this.message; } set { if ((string)(this.message) == value) { return; } this.message = value; this.OnPropertyChanged(ResourceStringCache.GetString(-1250917189)); } }

            /// <summary>
            /// Runs on a pool thread from Validate. It builds the list to show: a prompt before
            /// several sites, a message when there are none, or only an error message when fetching
            /// fails; each site's name is then prefixed with its kinds.
            /// </summary>
            internal void LoadSites(object dispatcher)
            {
                System.Collections.Generic.List<ItemGroup> foundSites;
                ModelService connection = this.Settings.GetModelService();
                System.Collections.Generic.List<object> items = new System.Collections.Generic.List<object>();
                try 
                {
                    System.Collections.Generic.List<ItemGroup> siteLists = connection.GetSites();
                    
                    foundSites = siteLists;
                    
                    // Example: 3 sites give the prompt plus 3 sites, with the prompt selected; 1
                    // site gives just that site, selected at once; 0 sites give one message.
                    if (siteLists.Count > 1) 
                    { 
                        items.Add(new MessageItem<string>(ResourceStringCache.GetString(-1250917195)));
                    }
                    else if (siteLists.Count == 0) 
                    { 
                        items.Add(new MessageItem<string>(ResourceStringCache.GetString(-1250917159)));
                    }

                    items.AddRange(foundSites);
                }
                catch (Exception) 
                { 
                    items.Add(new MessageItem<string>(ResourceStringCache.GetString(-1250917133))); 
                }

                foreach (object siteThing in items)
                {
                    ItemGroup site = siteThing as ItemGroup;
                    
                    if (site != null) 
                    {
                        System.Text.StringBuilder builder = new System.Text.StringBuilder();
                        // Distinct drops repeated kinds; e.g. Items [A, A, B] yields the rewritten
                        // A, a separator, the rewritten B, then a second separator before the
                        // original name. The ItemGroup's own Name is overwritten.
                        foreach (TenantKind siteUse in site.Items.Distinct())
                        {
                            if (builder.Length > 0) 
                            { 
                                builder.Append(ResourceStringCache.GetString(-1250846940)); 
                            }

                            string useName = siteUse.ToString().Replace(ResourceStringCache.GetString(-1250917603), ResourceStringCache.GetString(-1250917585)).Replace(ResourceStringCache.GetString(-1250917571), ResourceStringCache.GetString(-1250917553)).Replace(ResourceStringCache.GetString(-1250917549), ResourceStringCache.GetString(-1250917530));
                            builder.Append(useName);
                        }

                        if (builder.Length > 0) 
                        { 
                            site.Name = (builder.ToString() + ResourceStringCache.GetString(-1250842185) + site.Name); 
                        }
                    }
                }
                // items always has at least one element here, since every branch above adds one; a
                // null from GetSites fails on Count and lands in the catch.
                this.Sites = items;
                this.SelectedSite = items[0];
                this.SitesEnabled = true;
            }

            internal void LoadCaptureGroups(object dispatcher) 
            {
                CaptureGroup[] groups;
                // Incremented before the site check, so even a call that returns early supersedes
                // any load still running.
                int load = System.Threading.Interlocked.Increment(ref this.captureGroupLoad);
                // The selected site can be a MessageItem; then nothing is published, and the group
                // list stays empty and disabled as OnSiteSelectionChanged left it.
                if (!(this.SelectedSite is ItemGroup)) { return; } 
                ItemGroup site = (ItemGroup)this.SelectedSite;

                ModelService connection = this.Settings.GetModelService();
                // Any failure, including a null result from GetCaptureGroups, leaves groups null
                // and shows the error item.
                try
                {
                    CaptureGroup[] captureGroup = connection.GetCaptureGroups(site.Id).ToArray();
                    
                    groups = captureGroup;  
                }
                catch { groups = null; }

                System.Collections.Generic.List<object> items = new System.Collections.Generic.List<object>();

                if (groups == null) { items.Add(new MessageItem<string>(ResourceStringCache.GetString(-1250917133))); }

                else 
                {
                    // The prompt goes first only when the service returned groups; with none, the
                    // id-0 entry comes first and is selected at once.
                    if (groups.Length != 0) { items.Add(new MessageItem<string>(ResourceStringCache.GetString(-1250917495))); }
                    CaptureGroup newGroup = new CaptureGroup() { Name = ResourceStringCache.GetString(-1250917484) };
                    newGroup.SetId(0L);
                    items.Add(newGroup);
                    items.AddRange(groups);
                }

                // There is always at least one entry: either the error message, or the new-group
                // entry. When groups exist, a prompt comes first and is selected, so Next stays
                // off until a real group is chosen. Only the most recently started load may
                // publish its groups.
                lock (this.captureGroupLock)
                {
                    // Example: loads 1 and 2 start, leaving the counter at 2; load 1 finishes, its
                    // ticket 1 differs from 2, and it drops its result, so only load 2 publishes.
                    if (load != System.Threading.Volatile.Read(ref this.captureGroupLoad)) { return; }
                    // Set before the list is assigned.
                    this.SelectedCaptureGroup = items[0];
                    this.CaptureGroups = items;
                    this.CaptureGroupsEnabled = true;
                }
            }

            /// <summary>
            /// Runs on a pool thread: waits 100 ms, then blocks until RefreshModels has run on the
            /// Dispatcher passed as d.
            /// </summary>
            internal void DelayedRefresh(object d)
            {
                System.Threading.Thread.Sleep(100);
                ((System.Windows.Threading.Dispatcher)(d)).Invoke(new System.Windows.Forms.MethodInvoker(this.RefreshModels));
            }

            /// <summary>
            /// Runs on the context captured by asyncOperation, with null sender and args.
            /// </summary>
            private void RaiseStateChanged(object state) 
            { 
                if (this.stateChanged != null) { this.stateChanged(null, null); } 
            }

            /// <summary>
            /// Runs on the dispatcher through DelayedRefresh. Builds one ModelMatch per document
            /// model with visible geometry, checked by default and carrying a placeholder
            /// SelectedFile.
            /// </summary>
            private void RefreshModels()
            {
                List<object> cdms = new List<object>();
                foreach (Autodesk.Navisworks.Api.Model item in this.Settings.GetDocument().Models)
                { 
                    // Models without visible geometry never become rows, so they can't be checked
                    // or exported.
                    if (!NavisworksExporter.HasVisibleGeometry(item.RootItem))
                    { 
                        continue; 
                    }

                    ModelFileItem CheckListModel = new ModelFileItem() 
                    { 
                        FileName = System.IO.Path.GetFileName(item.FileName), 
                        GuidText = item.Guid.ToString(),
                        Document = item,
                        Color = System.Windows.Media.Brushes.Red,
                        Checked = true,
                        UploadRooms = true,
                        Completion = 5,
                        FilePath = item.FileName
                    };

                    // ModelMatch derives from SelectionViewModel, so each row also creates its own
                    // lists and AsyncOperation.
                    ModelMatch modelMatch = new ModelMatch()
                    {
                        CheckedModel = CheckListModel 
                    };

                    modelMatch.SelectedFile = new ModelFileItem() { FileName = ResourceStringCache.GetString(-1250917445), StatusText = null, IsValidated = false, Target = null };

                    cdms.Add(modelMatch);
                }
                // A new list instance, so the grid's binding is notified.
                ModelMatches = cdms;

                // An empty result sets the restriction message; otherwise the text is cleared,
                // replacing the value set in OnModelsGridVisibleChanged.
                if (ModelMatches.Count == 0) 
                { AccountRestrictions = ResourceStringCache.GetString(-1250917432); }
                else { AccountRestrictions = string.Empty; }
            }

            /// <summary>
            /// Per-model row data. Enabled, Checked and UploadRooms notify on every set, even when
            /// unchanged; the other members are plain, so bindings won't see later changes to them.
            /// </summary>
            public sealed class ModelFileItem : System.ComponentModel.INotifyPropertyChanged 
            {
                private System.ComponentModel.PropertyChangedEventHandler propertyChanged;

                private string fileName;

                private bool enabled;

                public bool IsValidated;

                public string StatusText;

                public string GuidText;

                public ExportTarget Target;

                public Autodesk.Navisworks.Api.Model Document;

                private System.Windows.Media.SolidColorBrush color;

                private bool isChecked;

                private bool uploadRooms;

                private int completion;

                private string filePath;

                public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
                {
                    add
                    {
                        System.ComponentModel.PropertyChangedEventHandler _;
                        System.ComponentModel.PropertyChangedEventHandler _2 = this.propertyChanged;
                        do { _ = _2; System.ComponentModel.PropertyChangedEventHandler _3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(_, value))); _2 = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, _3, _); } 
                        while (!object.ReferenceEquals(_2, _));
                    }
                    remove
                    {
                        System.ComponentModel.PropertyChangedEventHandler _; 
                        System.ComponentModel.PropertyChangedEventHandler _2 = this.propertyChanged;
                        do { _ = _2; System.ComponentModel.PropertyChangedEventHandler _3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(_, value))); _2 = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, _3, _); }
                        while (!object.ReferenceEquals(_2, _));
                    }
                }

                public string FileName { get { return this.fileName; } set { this.fileName = value; } }

                public bool Enabled { get { return this.enabled; } set { this.enabled = value; this.RaisePropertyChanged(ResourceStringCache.GetString(-1250916997)); } }

                public System.Windows.Media.SolidColorBrush Color { get { return this.color; } set { this.color = value; } }

                public bool Checked { get { return this.isChecked; } set { this.isChecked = value; this.RaisePropertyChanged(ResourceStringCache.GetString(-1250917003)); } }

                public bool UploadRooms { get { return this.uploadRooms; } set { this.uploadRooms = value; this.RaisePropertyChanged(ResourceStringCache.GetString(-1250916985)); } }

                public int Completion { get { return this.completion; } set { this.completion = value; } }

                public string FilePath { get { return this.filePath; } set { this.filePath = value; } }

                private void RaisePropertyChanged(string name)
                {
                    // Copied to a local first, so a handler removed by another thread between the
                    // check and the call can't leave null to invoke.
                    System.ComponentModel.PropertyChangedEventHandler handler = this.propertyChanged;
                    if (handler != null) { handler(this, new System.ComponentModel.PropertyChangedEventArgs(name)); }
                }
            }
        }

        /// <summary>
        /// Reuses SelectionViewModel for OnPropertyChanged. CheckedModel changes raise nothing,
        /// while SelectedFile and Files notify only when given a new reference.
        /// </summary>
        public sealed class ModelMatch : SelectionViewModel
        {
            private object checkedModel;

            private object tag;

            private object selectedFile;

            private System.Collections.Generic.List<object> files;

            private void SetSelectedFile(object value) { this.selectedFile = value; }

            private object GetSelectedFile() { return this.selectedFile; }

            public object CheckedModel { get { return this.checkedModel; } set { if (object.ReferenceEquals(this.checkedModel, value)) { return; } this.checkedModel = value; } }

            public object SelectedFile { get { return this.GetSelectedFile(); } set { if (object.ReferenceEquals(this.GetSelectedFile(), value)) { return; } this.SetSelectedFile(value); this.OnPropertyChanged(ResourceStringCache.GetString(-1250917032)); } }

            public List<object> Files { get { return this.files; } set { if (object.ReferenceEquals(this.files, value)) { return; } this.files = value; this.OnPropertyChanged(ResourceStringCache.GetString(-1250917009)); } }
        }
    }
}
