/*
 * Drives one step of an export wizard where the user picks a site, a capture group and the
 * document models to send. The page forwards the view model's data-changed notices to its own
 * subscribers. When Next is taken, it copies the checked models into the shared DocumentContext
 * and then fires its completed callback. Loading is split across thread-pool work: ResetModelLists
 * queues the site fetch, a site selection queues the capture-group fetch, and page visibility
 * queues a model refresh that is marshalled back onto the UI dispatcher. The nested view model
 * holds the list, selection and enabled state that the page reads through its DataContext.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Autodesk.Navisworks.Api;

namespace App.Export {
    public sealed partial class SiteSelectionPage : System.Windows.Controls.UserControl, IWizardPage {
        /// <summary>
        /// Callback fired once OnNextClicked has validated input and filled the options; when it is
        /// null, OnNextClicked stops before building any entries.
        /// </summary>
        private VoidCallback completed;
        /// <summary>
        /// Subscribers to this page's data changes; the constructor's forwarding delegate reads
        /// this field at call time, so handlers added later still receive the view model's notices.
        /// </summary>
        private EventHandler dataChanged;
        public SiteSelectionPage() {
            this.InitializeComponent();
            // The view model is only created outside the designer, so in design mode the
            // DataContext is not set here and GetViewModel would see whatever else was assigned.
            if (!DesignerProperties.GetIsInDesignMode(this)) {
                ExportViewModel viewModel = new ExportViewModel();
                this.DataContext = viewModel;
                // The view model raises its data-changed event through its AsyncOperation, so this
                // forwarder runs on the context that was current when the view model was built.
                GetViewModel().AddDataChangedHandler(delegate (object sender, EventArgs e) {
                    if (dataChanged != null) {
                        dataChanged(sender, e);
                    }
                });
            }
        }
        /// <summary>
        /// Returns the DocumentContext stored on the view model; OnNextClicked and
        /// CaptureGroupSelectionChanged write the label, settings and entries into it.
        /// </summary>
        public DocumentContext GetOptions() {
            return GetViewModel().options;
        }
        public DocumentContext Options {
            set {
                GetViewModel().options = value;
            }
        }
        public string Title {
            get {
                return "Select Site";
            }
        }
        public bool SkipPage {
            get {
                return false;
            }
        }
        /// <summary>
        /// Lock-free add: if another thread swaps the delegate between the read and the
        /// CompareExchange, the exchange returns the newer value, the loop rebuilds the combination
        /// from it and retries, so no concurrent subscription is lost.
        /// </summary>
        public void AddCompletedHandler(VoidCallback handler) {
            VoidCallback current;
            VoidCallback previous;
            current = this.completed;
            do {
                previous = current;
                current = System.Threading.Interlocked.CompareExchange(
                    ref this.completed,
                    (VoidCallback)Delegate.Combine(previous, handler),
                    previous);
            } while ((object)current != previous);
        }
        /// <summary>
        /// Same compare-and-swap loop as the add, using Delegate.Remove; removing a handler that
        /// was never added leaves the list as it was.
        /// </summary>
        public void RemoveCompletedHandler(VoidCallback handler) {
            VoidCallback current;
            VoidCallback previous;
            current = this.completed;
            do {
                previous = current;
                current = System.Threading.Interlocked.CompareExchange(
                    ref this.completed,
                    (VoidCallback)Delegate.Remove(previous, handler),
                    previous);
            } while ((object)current != previous);
        }
        /// <summary>
        /// Compare-and-swap subscription loop for data-changed handlers; it retries until the field
        /// still holds the value the new combination was built from.
        /// </summary>
        public void AddDataChangedHandler(EventHandler handler) {
            EventHandler current;
            EventHandler previous;
            current = this.dataChanged;
            do {
                previous = current;
                current = System.Threading.Interlocked.CompareExchange(
                    ref this.dataChanged,
                    (EventHandler)Delegate.Combine(previous, handler),
                    previous);
            } while ((object)current != previous);
        }
        /// <summary>
        /// Compare-and-swap removal loop matching AddDataChangedHandler.
        /// </summary>
        public void RemoveDataChangedHandler(EventHandler handler) {
            EventHandler current;
            EventHandler previous;
            current = this.dataChanged;
            do {
                previous = current;
                current = System.Threading.Interlocked.CompareExchange(
                    ref this.dataChanged,
                    (EventHandler)Delegate.Remove(previous, handler),
                    previous);
            } while ((object)current != previous);
        }
        /// <summary>
        /// Reflects the view model flag, which CaptureGroupSelectionChanged sets once a capture
        /// group is chosen and SiteSelectionChanged clears.
        /// </summary>
        public bool NextEnabled {
            get {
                return GetViewModel().NextEnabled;
            }
        }
        /// <summary>
        /// Runs the same validation and entry-building path as pressing Next.
        /// </summary>
        void IWizardPage.Initialize() {
            OnNextClicked();
        }
        /// <summary>
        /// Validation here clears the lists and starts a fresh site load rather than checking
        /// input.
        /// </summary>
        void IWizardPage.Validate() {
            ResetModelLists();
        }
        private void UnselectAllModels() {
            this.modelGrid.UnselectAll();
        }
        /// <summary>
        /// Applies the clicked box's state to every selected row, so toggling one box in a
        /// multi-row selection toggles them all; an indeterminate (null) state is ignored. Each
        /// selected item is cast to ModelMatchItem holding an ExportModelFile.
        /// </summary>
        private void ModelCheckBoxClicked(object sender, System.Windows.RoutedEventArgs e) {
            System.Windows.Controls.CheckBox checkBox = sender as
                System.Windows.Controls.CheckBox;
            if ((checkBox != null) &&
                checkBox.IsChecked.HasValue) {
                foreach (object item in modelGrid.SelectedItems) {
                    ((item as ModelMatchItem).CheckedModel as ExportViewModel.ExportModelFile).Checked =
                        checkBox.IsChecked.Value;
                }
            }
        }
        /// <summary>
        /// Empties the bound lists and disables the site picker before the background load, so
        /// stale sites cannot be chosen while LoadSites runs; the dispatcher is passed as state but
        /// LoadSites does not read it.
        /// </summary>
        public void ResetModelLists() {
            GetViewModel().ModelMatches = new List<object>();
            GetViewModel().Sites = new List<object>();
            GetViewModel().SitesEnabled = false;
            ThreadPool.QueueUserWorkItem(GetViewModel().LoadSites, this.Dispatcher);
        }
        /// <summary>
        /// Validates the page and, on success, rebuilds the options' entry list from the checked
        /// models and invokes the completed callback. Each failed check shows a message or returns
        /// silently without calling it.
        /// </summary>
        public void OnNextClicked() {
            // The label is captured before any check, so it is stored even when validation later
            // fails.
            GetOptions().Label =
                outputPathBox.Text.Trim();
            // A counter of zero marks the blank "new" group that LoadCaptureGroups inserts; only
            // that choice needs a typed name, so picking an existing group skips the check.
            if (GetOptions().Settings.GetCounter() == 0) {
                if (string.IsNullOrEmpty(
                    GetOptions().Label)) {
                    MessageBox.Show(
                        "Please enter a Name for the Capture.",
                        "Navisworks",
                        MessageBoxButton.OK);
                    return;
                }
            }
            if (this.completed == null) {
                return;
            }
            // Assumes the selected site is a StorageItem; the cast happens before any entries are
            // cleared.
            long siteId =
                ((StorageItem)GetViewModel().SelectedSite).Id;
            // Entries are cleared before the Navisworks and empty-selection checks, so a rejected
            // attempt leaves the list empty rather than holding a previous run's entries.
            GetOptions().Entries.Clear();
            GetViewModel().options.CreateDocumentInfo();
            // Any checked .nwd or .nwf file aborts the whole step; the user has already seen the
            // message from the helper.
            if (HasNavisworksModelsSelected()) {
                return;
            }
            int selectedCount = 0;
            // Example: three rows, two checked with .rvt names, gives selectedCount 2 and two
            // entries, each titled with the file-name part of its model's FileName and located by
            // the file-name part of its SourceFileName.
            foreach (ModelMatchItem match in GetViewModel().ModelMatches) {
                ExportViewModel.ExportModelFile model = match.CheckedModel as ExportViewModel.ExportModelFile;
                if (model?.Checked == true) {
                    ++selectedCount;
                    ExportViewModel.ExportModelFile selectedFile =
                        (ExportViewModel.ExportModelFile)match.SelectedFile;
                    // The selected site's Id is written into SizeBytes once for every checked
                    // model; the value is the same each time.
                    GetOptions().SizeBytes =
                        siteId;
                    DocumentContext.ModelEntry newEntry =
                        new DocumentContext.ModelEntry();
                    {
                        newEntry.Model =
                            model.SourceModel;
                        newEntry.Title =
                            Path.GetFileName(
                                model.SourceModel.FileName);
                        newEntry.Location =
                            Path.GetFileName(
                                model.SourceModel.SourceFileName);
                    }
                    DocumentContext.ModelEntry entry =
                        newEntry;
                    GetOptions().Entries.Add(entry);
                }
            }
            // Reached when no row is checked, including when ModelMatches is empty.
            if (selectedCount == 0) {
                MessageBox.Show(
                    "Please Select at least One Discipline.",
                    "CC₋3D Capture",
                    MessageBoxButton.OK);
                return;
            }
            // Only reached after every check has passed and at least one entry was added.
            this.completed();
        }
        /// <summary>
        /// Counts checked rows whose file extension is exactly ".nwd" or ".nwf". The comparison is
        /// ordinal and case-sensitive, so only lower-case extensions match. It shows the warning
        /// itself and returns true when either count is non-zero.
        /// </summary>
        private bool HasNavisworksModelsSelected() {
            int nwdCount = 0;
            int nwfCount = 0;
            foreach (ModelMatchItem match in GetViewModel().ModelMatches) {
                ExportViewModel.ExportModelFile model =
                    match.CheckedModel as ExportViewModel.ExportModelFile;
                if (model.Checked) {
                    string extension = Path.GetExtension(
                        model.FileName);
                    if (extension == ".nwd") {
                        ++nwdCount;
                        continue;
                    }
                    if (extension == ".nwf") {
                        ++nwfCount;
                    }
                }
            }
            bool hasNavisworksModels =
                (nwdCount > 0) || (nwfCount > 0);
            if (hasNavisworksModels) {
                MessageBox.Show(
                    "CC₋3D Capture cannot upload Navisworks Models ending in NWD or NWF.",
                    "Navisworks",
                    MessageBoxButton.OK);
            }
            return hasNavisworksModels;
        }
        /// <summary>
        /// Although wired as the grid's handler, it tests the page's own Visibility. Each time the
        /// page becomes visible it clears the restriction text and queues a model refresh that
        /// InvokeModelRefresh marshals back through this dispatcher.
        /// </summary>
        private void ModelGridVisibleChanged(
            object sender,
            DependencyPropertyChangedEventArgs e) {
            if (this.Visibility == System.Windows.Visibility.Visible) {
                GetViewModel().AccountRestrictions = "";
                ThreadPool.QueueUserWorkItem(GetViewModel().InvokeModelRefresh,
                    this.Dispatcher);
            }
        }
        private void PageVisibleChanged(
            object sender,
            DependencyPropertyChangedEventArgs e) {
        }
        /// <summary>
        /// Casts the DataContext; every page method reaches its state through this, so replacing
        /// the DataContext with SetViewModel redirects all of them.
        /// </summary>
        public ExportViewModel GetViewModel() {
            ExportViewModel viewModel =
                (ExportViewModel)this.DataContext;
            return viewModel;
        }
        public void SetViewModel(ExportViewModel viewModel) {
            this.DataContext = viewModel;
        }
        /// <summary>
        /// A new site invalidates everything chosen after it: groups are emptied and disabled, each
        /// row's file list is cleared, and Next is turned off before the groups for the new site
        /// are fetched on the thread pool.
        /// </summary>
        private void SiteSelectionChanged(
            object sender,
            System.Windows.Controls.SelectionChangedEventArgs e) {
            GetViewModel().CaptureGroups = new List<object>();
            GetViewModel().CaptureGroupsEnabled = false;
            foreach (object match in GetViewModel().ModelMatches) {
                ((ModelMatchItem)match).Files = new List<object>();
            }
            GetViewModel().BuildingModelsEnabled = false;
            // Setting Next to false also posts a data-changed notice through the view model, so
            // wizard subscribers see the button state change.
            GetViewModel().NextEnabled = false;
            ThreadPool.QueueUserWorkItem(GetViewModel().LoadCaptureGroups);
        }
        /// <summary>
        /// Items that are not NamedCounter, such as the notice headers LoadCaptureGroups puts in
        /// the list, leave Next disabled and hide the name box.
        /// </summary>
        private void CaptureGroupSelectionChanged(
            object sender,
            System.Windows.Controls.SelectionChangedEventArgs e) {
            NamedCounter group =
                GetViewModel().SelectedCaptureGroup as NamedCounter;
            if (group == null) {
                outputPathBox.Visibility =
                    System.Windows.Visibility.Collapsed;
                validationLabel.Visibility =
                    System.Windows.Visibility.Collapsed;
                GetViewModel().NextEnabled = false;
                return;
            }
            // An empty name identifies the blank group LoadCaptureGroups creates for a new
            // capture; only then is the user asked to type a name, which OnNextClicked later
            // requires.
            if (group.Name.Equals("")) {
                outputPathBox.Visibility =
                    System.Windows.Visibility.Visible;
                validationLabel.Visibility =
                    System.Windows.Visibility.Visible;
            }
            else {
                outputPathBox.Visibility =
                    System.Windows.Visibility.Collapsed;
                validationLabel.Visibility =
                    System.Windows.Visibility.Collapsed;
            }
            GetViewModel().NextEnabled = true;
            // The chosen group becomes the options' Settings, whose counter OnNextClicked checks
            // to decide whether a name is mandatory.
            GetOptions().Settings = group;
        }
        private void HyperlinkClicked(
            object sender,
            System.Windows.RoutedEventArgs e) {
            // Launches the fixed address through Process.Start, leaving it to the system's default
            // handler.
            Process.Start(
                "https://www.vendor.example");
        }
        private void
            CellPreviewMouseLeftButtonDown(
            object sender,
            System.Windows.Input.MouseButtonEventArgs e) {
            // The sender is cast with as, so a non-cell sender reaches HandleCellInput as null.
            DataGridCell cell =
                sender as DataGridCell;
            HandleCellInput(cell, e);
        }
        private void
            CellPreviewTextInput(
            object sender,
            System.Windows.Input.TextCompositionEventArgs e) {
            DataGridCell cell =
                sender as DataGridCell;
            HandleCellInput(cell, e);
        }
        /// <summary>
        /// Walks up the visual tree from the element itself, returning the first element of type T,
        /// or null when the root is passed without a match.
        /// </summary>
        private static
            T FindParent<T>(System.Windows.UIElement element)
            where T : System.Windows.UIElement {
            System.Windows.UIElement current = element;
            while (current != null) {
                T match =
                    current as T;
                if (match != null) {
                    return match;
                }
                current = System.Windows.Media.VisualTreeHelper.GetParent(current) as System.Windows.UIElement;
            }
            return default(T);
        }
        /// <summary>
        /// One row of the model grid: the document model being offered and the account file it is
        /// matched to. It inherits ExportViewModel to reuse its change notification, so each row
        /// also carries its own copy of that state.
        /// </summary>
        public sealed class ModelMatchItem : ExportViewModel {
            private object checkedModel;
            private object selectedFile;
            private List<object> files;
            private void SetSelectedFile(object value) {
                this.selectedFile = value;
            }
            private object GetSelectedFile() {
                return selectedFile;
            }
            /// <summary>
            /// Changing this does not raise PropertyChanged, so bindings only pick up a new value
            /// when another property notifies.
            /// </summary>
            public object CheckedModel {
                get {
                    return checkedModel;
                }
                set {
                    if ((checkedModel == value)) {
                        return;
                    }
                    this.checkedModel = value;
                }
            }
            /// <summary>
            /// Notifies with an empty property name, which WPF treats as all properties of the row
            /// having changed.
            /// </summary>
            public object SelectedFile {
                get {
                    return GetSelectedFile();
                }
                set {
                    if ((GetSelectedFile() == value)) {
                        return;
                    }
                    SetSelectedFile(value);
                    RaisePropertyChanged("");
                }
            }
            /// <summary>
            /// SiteSelectionChanged replaces this with a new empty list for every row when the site
            /// changes.
            /// </summary>
            public List<object> Files {
                get {
                    return files;
                }
                set {
                    if ((this.files == value)) {
                        return;
                    }
                    this.files = value;
                    RaisePropertyChanged("");
                }
            }
        }
        /// <summary>
        /// Holds the state behind the page's controls and runs the background loads. Its setters
        /// skip unchanged values and then raise PropertyChanged, many with an empty name so that
        /// every binding refreshes.
        /// </summary>
        public class ExportViewModel : INotifyPropertyChanged {
            private ObservableCollection<System.Windows.Controls.ComboBoxItem> comboBoxItems;
            private System.Windows.Controls.ComboBoxItem selectedComboBoxItem;
            /// <summary>
            /// Public field shared with the page; the loaders call CreateDocumentInfo on it, so it
            /// must be assigned through the page's Options setter before any load runs.
            /// </summary>
            public DocumentContext options;
            private List<object> sites;
            private object selectedSite;
            private List<object> captureGroups;
            private object selectedCaptureGroup;
            private List<object> modelMatches;
            private bool sitesEnabled;
            private bool captureGroupsEnabled;
            private bool buildingModelsEnabled;
            private bool nextEnabled;
            private string accountRestrictions;
            private string message;
            private EventHandler dataChanged;
            private WizardSettings exportSettings;
            /// <summary>
            /// Generation counter for capture-group loads; each call to LoadCaptureGroups
            /// increments it, and only the call holding the latest value may publish.
            /// </summary>
            private int captureGroupLoad;
            /// <summary>
            /// Serialises the generation check with the publish so two finishing loads cannot
            /// interleave their updates.
            /// </summary>
            private readonly object captureGroupLock = new object();
            /// <summary>
            /// Captures the SynchronizationContext current at construction; on the UI thread that
            /// means RaiseDataChanged is posted back to the dispatcher even when NextEnabled is set
            /// from a worker thread.
            /// </summary>
            private AsyncOperation asyncOperation = AsyncOperationManager.CreateOperation(null);
            /// <summary>
            /// Sites and capture groups start as empty lists, but the model-match list stays null
            /// until ResetModelLists or RefreshModels assigns one.
            /// </summary>
            public ExportViewModel() {
                List<object> siteList =
                    new List<object>();
                this.sites = siteList;
                List<object> groupList =
                    new List<object>();
                this.captureGroups = groupList;
            }
            /// <summary>
            /// Plain storage without change notification, as is SelectedcbItem.
            /// </summary>
            public ObservableCollection<System.Windows.Controls.ComboBoxItem>
                cbItems {
                get {
                    ObservableCollection<System.Windows.Controls.ComboBoxItem> value =
                        comboBoxItems;
                    return value;
                }
                set { comboBoxItems = value; }
            }
            public System.Windows.Controls.ComboBoxItem SelectedcbItem {
                get {
                    System.Windows.Controls.ComboBoxItem value =
                        selectedComboBoxItem;
                    return value;
                }
                set { selectedComboBoxItem = value; }
            }
            /// <summary>
            /// Backing store for ModelMatches; assigning here bypasses the change notification.
            /// </summary>
            public List<object> _ModelMatches {
                get {
                    List<object> value =
                        modelMatches;
                    return value;
                }
                set { modelMatches = value; }
            }
            /// <summary>
            /// Same compare-and-swap subscription loop as the page's, using reference equality to
            /// detect a concurrent change.
            /// </summary>
            public void AddDataChangedHandler(EventHandler handler) {
                EventHandler current = dataChanged;
                EventHandler previous;
                do {
                    previous = current;
                    current =
                        System.Threading.Interlocked.CompareExchange(ref dataChanged,
                            (EventHandler)System.Delegate.Combine(previous, handler),
                            previous);
                }
                while (object.ReferenceEquals(current, previous) == false);
            }
            public void RemoveDataChangedHandler(EventHandler handler) {
                EventHandler current = dataChanged;
                EventHandler previous;
                do {
                    previous = current;
                    current =
                        System.Threading.Interlocked.CompareExchange(ref dataChanged,
                            (EventHandler)
                        System.Delegate.Remove(previous, handler),
                        previous);
                }
                while (object.ReferenceEquals(current, previous) == false);
            }
            public event PropertyChangedEventHandler PropertyChanged;
            /// <summary>
            /// Raised on whatever thread set the property, which for the loaders is a thread-pool
            /// thread.
            /// </summary>
            protected void RaisePropertyChanged(string propertyName) {
                if ((PropertyChanged != null)) {
                    PropertyChanged(this,
                        new PropertyChangedEventArgs(propertyName));
                }
            }
            public List<object> Sites {
                get {
                    return sites;
                }
                set {
                    if ((sites == value)) {
                        return;
                    }
                    sites = value;
                    RaisePropertyChanged("Sites");
                }
            }
            public string AccountRestrictions {
                get {
                    return accountRestrictions;
                }
                set {
                    if ((accountRestrictions == value)) {
                        return;
                    }
                    accountRestrictions = value;
                    // An empty property name refreshes every binding on this object, not just this
                    // property.
                    RaisePropertyChanged("");
                }
            }
            public List<object> CaptureGroups {
                get {
                    List<object> value =
                        captureGroups;
                    return value;
                }
                set {
                    if ((captureGroups == value)) {
                        return;
                    }
                    captureGroups = value;
                    RaisePropertyChanged("");
                }
            }
            public List<object> ModelMatches {
                get {
                    List<object> value =
                        _ModelMatches;
                    return value;
                }
                set {
                    if ((_ModelMatches == value)) {
                        return;
                    }
                    _ModelMatches = value;
                    RaisePropertyChanged("");
                }
            }
            public bool SitesEnabled {
                get {
                    return sitesEnabled;
                }
                set {
                    if (sitesEnabled == value) {
                        return;
                    }
                    this.sitesEnabled = value;
                    RaisePropertyChanged("SitesEnabled");
                }
            }
            public bool CaptureGroupsEnabled {
                get {
                    return captureGroupsEnabled;
                }
                set {
                    if (captureGroupsEnabled == value) {
                        return;
                    }
                    this.captureGroupsEnabled = value;
                    RaisePropertyChanged("");
                }
            }
            public bool BuildingModelsEnabled {
                get {
                    return buildingModelsEnabled;
                }
                set {
                    if (buildingModelsEnabled == value) {
                        return;
                    }
                    this.buildingModelsEnabled = value;
                    RaisePropertyChanged("");
                    // Raised twice in a row with the same empty name.
                    RaisePropertyChanged("");
                }
            }
            public WizardSettings ExportSettings {
                get {
                    return exportSettings;
                }
                set {
                    if ((exportSettings == value)) {
                        return;
                    }
                    exportSettings = value;
                    RaisePropertyChanged("ExportSettings");
                }
            }
            /// <summary>
            /// The only setter that, besides PropertyChanged, posts a data-changed notice; it fires
            /// only when the value actually flips.
            /// </summary>
            public bool NextEnabled {
                get {
                    return nextEnabled;
                }
                set {
                    if ((nextEnabled == value)) {
                        return;
                    }
                    nextEnabled = value;
                    RaisePropertyChanged("");
                    RaisePropertyChanged("NextEnabled");
                    // Posting rather than calling directly keeps the page's subscribers on the
                    // captured context and runs them after this setter has returned.
                    asyncOperation.Post(RaiseDataChanged,
                        null);
                }
            }
            public object SelectedSite {
                get {
                    return selectedSite;
                }
                set {
                    if ((selectedSite == value)) {
                        return;
                    }
                    selectedSite = value;
                    RaisePropertyChanged("SelectedSite");
                }
            }
            public object SelectedCaptureGroup {
                get {
                    return selectedCaptureGroup;
                }
                set {
                    if ((selectedCaptureGroup == value)) {
                        return;
                    }
                    selectedCaptureGroup = value;
                    RaisePropertyChanged("");
                }
            }
            public string Message {
                get {
                    return message;
                }
                set {
                    if ((message == value)) {
                        return;
                    }
                    message = value;
                    RaisePropertyChanged("Message");
                }
            }
            /// <summary>
            /// Fetches sites on a thread-pool thread and publishes them with one item selected.
            /// Example: one site gives a list holding only that site, which becomes selected. Zero
            /// sites, or two and more, put a notice first, and the notice is what gets selected. A
            /// failed fetch yields just the notice.
            /// </summary>
            internal void
                LoadSites(object state) {
                SiteSource source =
                    options.CreateDocumentInfo();
                List<object> items = new List<object>();
                try {
                    List<StorageItem> siteList =
                        source.GetSites();
                    if (siteList.Count > 1) {
                        items.Add(new Notice<string>("Site assignments can't be determined."));
                    }
                    else if (0 == siteList.Count) {
                        items.Add(new Notice<string>("Not assigned to any site."));
                    }
                    // Runs in every non-failing case; for zero sites it adds nothing after the
                    // notice.
                    items.AddRange(siteList);
                }
                catch (Exception) {
                    items.Add(new Notice<string>("Site assignments can't be determined."));
                }
                foreach (object item in items) {
                    StorageItem site = item as StorageItem;
                    if (site != null) {
                        StringBuilder builder = new StringBuilder();
                        // Each site's name is prefixed with its distinct child product types.
                        // Children A, B, A with name N become "A, B - N"; with no children the
                        // name is left as is.
                        foreach (ProductType productType in site.Children.Distinct()) {
                            if (builder.Length > 0) {
                                builder.Append(", ");
                            }
                            string text = productType.ToString().Replace("AND", "AND").Replace("OR", "OR").Replace("NOT", "NOT");
                            builder.Append(text);
                        }
                        if (builder.Length > 0) {
                            site.Name = (builder.ToString() + " - ") + site.Name;
                        }
                    }
                }
                Sites = items;
                // Every path above adds at least one item, so index 0 always exists.
                SelectedSite = items[0];
                SitesEnabled = true;
            }
            /// <summary>
            /// Fetches the capture groups for the selected site on a thread-pool thread. The
            /// generation is taken before anything else, so even a call that returns early because
            /// no StorageItem is selected still invalidates any load already running.
            /// </summary>
            internal void
                LoadCaptureGroups(object state) {
                NamedCounter[] groups;
                int load = Interlocked.Increment(ref captureGroupLoad);
                if (!(SelectedSite is StorageItem site))
                    return;
                SiteSource source =
                    options.CreateDocumentInfo();
                try {
                    NamedCounter[] loadedGroups =
                        source.GetCaptureGroups(site.Id).ToArray();
                    groups = loadedGroups;
                }
                catch {
                    // A failed fetch is turned into a single notice instead of surfacing the
                    // exception.
                    groups = null;
                }
                List<object> items = new List<object>();
                if (groups == null)
                    items.Add(new Notice<string>("Site assignments can't be determined."));
                else {
                    // The header notice is only shown when the site has groups; otherwise the
                    // blank group is first and becomes the selection.
                    if (groups.Length != 0)
                        items.Add(new Notice<string>("Disciplines available for selection in Capture:"));
                    // Blank group with counter 0: CaptureGroupSelectionChanged recognises it by
                    // its empty name and OnNextClicked by its zero counter, both meaning a new
                    // capture that needs a typed name.
                    NamedCounter newGroup = new NamedCounter() {
                        Name = ""
                    };
                    newGroup.SetCounter(0L);
                    items.Add(newGroup);
                    items.AddRange(groups);
                }
                lock (captureGroupLock) {
                    // Only the most recently started load may publish its groups.
                    if (load != Volatile.Read(ref captureGroupLoad))
                        return;
                    // Example: loads 1 and 2 start and load 1 finishes last; it reads generation
                    // 2, differs, and returns, so the newer site's groups stay published.
                    SelectedCaptureGroup = items[0];
                    CaptureGroups = items;
                    CaptureGroupsEnabled = true;
                }
            }
            /// <summary>
            /// Waits 100 ms on the worker, then runs RefreshModels synchronously on the UI
            /// dispatcher passed as state, blocking the worker until the refresh completes.
            /// </summary>
            internal void
                InvokeModelRefresh(object dispatcher) {
                Thread.Sleep(100);
                ((Dispatcher)dispatcher).Invoke((System.Windows.Forms.MethodInvoker)RefreshModels);
            }
            /// <summary>
            /// Invokes subscribers with null sender and null arguments; the page's forwarder passes
            /// both on unchanged.
            /// </summary>
            private void RaiseDataChanged(object state) {
                if (dataChanged != null) {
                    dataChanged(null, null);
                }
            }
            /// <summary>
            /// Builds one row per document model whose root item has geometry that
            /// NavisworksSceneExporter accepts. Each row starts checked, red and with rooms
            /// uploaded, paired with a placeholder file entry saying no account file matched.
            /// Because it reads the document's models, it must run on the UI thread, which
            /// InvokeModelRefresh arranges.
            /// </summary>
            private void RefreshModels() {
                Model model;
                List<object> matches = new List<object>();
                foreach (Model currentModel in options.GetDocument().Models) {
                    model = currentModel;
                    if (!NavisworksSceneExporter.HasMatchingGeometry(model.RootItem)) {
                        continue;
                    }
                    ExportModelFile newFile = new ExportModelFile() {
                        FileName =
                            Path.GetFileName(
                                model.FileName),
                        ModelGuid =
                            model.Guid.ToString(),
                        SourceModel =
                            model,
                        Color =
                            Brushes.Red,
                        Checked = true,
                        UploadRooms =
                            true,
                        Completion = 5,
                        path =
                            model.FileName,
                    };
                    ExportModelFile modelFile = newFile;
                    ModelMatchItem newMatch =
                        new ModelMatchItem();
                    newMatch.CheckedModel =
                        modelFile;
                    ModelMatchItem match =
                        newMatch;
                    match.SelectedFile =
                        new ExportModelFile() {
                            FileName =
                                "No Files matching model name found on the Account",
                            Notes =
                                null,
                            IsReadOnly = false,
                            Settings =
                                null,
                        };
                    matches.Add(match);
                }
                // Replaces the list as a whole, so bindings see a new reference and refresh; an
                // empty result sets the restriction message shown on the page.
                ModelMatches = matches;
                if ((0 == ModelMatches.Count)) {
                    AccountRestrictions =
                        "There are no models for this Site";
                }
                else
                    AccountRestrictions =
                        String.Empty;
            }
            /// <summary>
            /// Describes one model or account file in a row. Only Enabled, Checked and UploadRooms
            /// notify, and they do so on every assignment, even when the value is unchanged.
            /// FileName, Color, Completion and path change silently.
            /// </summary>
            public sealed class ExportModelFile : INotifyPropertyChanged {
                private string fileName;
                private bool enabled;
                /// <summary>
                /// Plain public fields, which WPF binding cannot observe for changes.
                /// </summary>
                public bool IsReadOnly;
                public string Notes;
                public string ModelGuid;
                public FileRecord3 Settings;
                public Model SourceModel;
                private SolidColorBrush color;
                private bool isChecked;
                private bool uploadRooms;
                private int completion;
                private string filePath;
                public event PropertyChangedEventHandler
                    PropertyChanged;
                public string FileName {
                    get {
                        return fileName;
                    }
                    set { fileName = value; }
                }
                public bool Enabled {
                    get {
                        return enabled;
                    }
                    set {
                        enabled = value;
                        RaisePropertyChanged("");
                    }
                }
                public SolidColorBrush
                    Color {
                    get {
                        return color;
                    }
                    set { color = value; }
                }
                public bool Checked {
                    get {
                        return isChecked;
                    }
                    set {
                        // ModelCheckBoxClicked writes here for every selected row, and
                        // OnNextClicked and HasNavisworksModelsSelected read it to decide which
                        // models are exported.
                        isChecked = value;
                        RaisePropertyChanged("");
                    }
                }
                public bool UploadRooms {
                    get {
                        return uploadRooms;
                    }
                    set {
                        uploadRooms = value;
                        RaisePropertyChanged("");
                    }
                }
                public int Completion {
                    get {
                        return completion;
                    }
                    set { completion = value; }
                }
                /// <summary>
                /// Holds the model's full file name, while FileName keeps only the name part.
                /// </summary>
                public string path {
                    get {
                        return filePath;
                    }
                    set { filePath = value; }
                }
                protected void RaisePropertyChanged(string propertyName) {
                    if ((PropertyChanged != null)) {
                        PropertyChanged(this,
                            new PropertyChangedEventArgs(propertyName));
                    }
                }
            }
        }
    }
}
