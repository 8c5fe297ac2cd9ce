/*
 * Runs a wizard page that uploads the loaded Navisworks models: the user picks a site, a building
 * and, for each model row, a target building model. The selection handlers load each level on pool
 * threads through UploadViewModel, and each one first replaces the lists below it with empty ones.
 * LoadModelSettings recomputes NextEnabled, and the view model posts that change back to the page,
 * which passes it on to the wizard. UploadModels then writes one file item per checked model into
 * the shared ExportOptions and raises the completed event. ExportOptions has to be assigned before
 * any list is loaded.
 */
using Calbedex.Plugins.Core.RPC;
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

namespace App
{
    public sealed partial class UploadPage : UserControl, IWizardPage
    {
        /// <summary>
        /// Raised by UploadModels only after every checked model has been added and every prompt
        /// and upload check has passed. With no handler registered, UploadModels does nothing at
        /// all.
        /// </summary>
        private event CompletedHandler _completed;

        /// <summary>
        /// Passes the view model's next-changed notice on to the wizard. The page keeps no flag of
        /// its own and reads NextEnabled from the view model.
        /// </summary>
        event EventHandler _nextEnabledChanged = null;

        public UploadPage()
        {
            InitializeComponent();
            // The view model is built only at run time. In design mode DataContext stays unset, so
            // GetViewModel returns null there.
            if (!DesignerProperties.GetIsInDesignMode(this)) {
                var context = new UploadViewModel();
                this.DataContext = context;
                // The relay is hooked before any loading starts, so each NextEnabled change the
                // view model posts reaches handlers added through AddNextRequestedHandler.
                GetViewModel().AddNextHandler(new EventHandler(DataContext_NextEnabledChanged));
            }
        }

        /// <summary>
        /// Returns the view model's own ExportOptions instance, so UploadModels writes straight
        /// into the object the wizard reads afterwards.
        /// </summary>
        public ExportOptions GetExportOptions()
        {
            return GetViewModel().ExportOptions;
        }

        /// <summary>
        /// Write-only. It must be set before sites, buildings or models are loaded, because every
        /// load method reads its service or its models from it.
        /// </summary>
        public ExportOptions Options
        {
            set
            {
                GetViewModel().ExportOptions = value;
            }
        }

        #region IWizardPage Members

        public string Title
        {
            get
            {
                return StringTable.nji(-1973985211);
            }
        }

        /// <summary>
        /// The wizard never skips this page.
        /// </summary>
        public bool SkipPage
        {
            get { return false; }
        }

        public void AddCompletedHandler(CompletedHandler handler)
        {
            _completed += handler;
        }

        public void RemoveCompletedHandler(CompletedHandler handler)
        {
            _completed -= handler;
        }

        /// <summary>
        /// Despite the name, these handlers run whenever the view model's NextEnabled value
        /// changes, not when the user asks for the next page.
        /// </summary>
        public void AddNextRequestedHandler(EventHandler eventHandler)
        {
            _nextEnabledChanged += eventHandler;
        }

        public void RemoveNextRequestedHandler(EventHandler eventHandler)
        {
            _nextEnabledChanged -= eventHandler;
        }
        public bool NextEnabled // next page button enabled state
        {
            get
            {
                return GetViewModel().NextEnabled;
            }
        }

        /// <summary>
        /// Runs on the context the view model captured when it was created, because the notice is
        /// posted through its AsyncOperation. Sender and arguments arrive as null.
        /// </summary>
        private void DataContext_NextEnabledChanged(object sender, EventArgs e)
        {
            _nextEnabledChanged?.Invoke(sender, e);
        }

        #endregion

        private void ModelComboBox_Loaded(object sender, RoutedEventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            // Removing before adding keeps a single subscription when a combo box raises Loaded
            // more than once. Removing a handler that was never added does nothing.
            comboBox.DropDownClosed -= new EventHandler(ModelComboBox_DropDownClosed);
            comboBox.DropDownClosed += new EventHandler(ModelComboBox_DropDownClosed);
        }

        private void ModelComboBox_DropDownClosed(object sender, EventArgs e)
        {
            // Passes the row's ModelMatch, which is the combo box's DataContext, so
            // LoadModelSettings fetches settings for that row's chosen target and then recomputes
            // NextEnabled. The service call runs on a pool thread, not the UI thread.
            ThreadPool.QueueUserWorkItem(new WaitCallback(GetViewModel().LoadModelSettings), ((ComboBox)sender).DataContext);
            // The checkbox handlers act on ModelGrid.SelectedItems, so clearing the selection here
            // empties the set of rows a later click would change.
            ClearGridSelection();
        }

        private void ClearGridSelection()
        {
            this.ModelGrid.UnselectAll();
        }

        /// <summary>
        /// Replaces matches and sites with new lists, disables the site box, then loads sites on a
        /// pool thread. LoadSites does not read the dispatcher passed as state. With ModelMatches
        /// emptied here, LoadSites finds no saved site per model unless LoadModels refills the list
        /// first, and it then falls back to the first list entry.
        /// </summary>
        public void ResetAndLoadSites()
        {
            GetViewModel().ModelMatches = new List<object>();
            GetViewModel().Sites = new List<object>();
            GetViewModel().SitesEnabled = false;
            ThreadPool.QueueUserWorkItem(new WaitCallback(GetViewModel().LoadSites), this.Dispatcher);
        }

        public void UploadModels()
        {
            // With no completed handler, nothing is checked and ExportOptions is left untouched.
            if (_completed != null)
            {
                // These casts need the selected site and building to be real ViewSite and
                // ViewBuilding entries, not message items. NextEnabled only becomes true after
                // LoadBuildingModels has run past its ViewBuilding check.
                int siteId = ((ViewSite)GetViewModel().SelectedSite).ID;
                string proxyUrl = ((ViewSite)GetViewModel().SelectedSite).ProxyUrl;
                int adminSiteRightsId = ((ViewSite)GetViewModel().SelectedSite).AdminSiteRightsID;
                int buildingId = ((ViewBuilding)GetViewModel().SelectedBuilding).BuildingID;
                int baseId = ((ViewBuilding)GetViewModel().SelectedBuilding).BaseID;
                // The file list is rebuilt on each call, so a repeated attempt does not stack
                // items from an earlier run.
                GetExportOptions().epi.Clear();
                SiteService service = GetViewModel().ExportOptions.epv();
                BuildingModelSelection selection = null;
                // The prompt covers all checked models at once. It runs before any service call
                // and before any change to ExportOptions other than the cleared file list.
                if (IsUploadCancelled())
                {
                    return;
                }
                int checkedCount = 0;
                foreach (ModelMatch match in GetViewModel().ModelMatches)
                {
                    // CheckedModel is the local model. SelectedFile is the chosen server target,
                    // which is the first, unlinked entry with no BuildingModel when no existing
                    // model is picked.
                    UploadViewModel.ModelFile model = match.CheckedModel as UploadViewModel.ModelFile;
                    if (!model.Checked)
                    {
                        continue;
                    }
                    checkedCount++;
                    UploadViewModel.ModelFile target = (UploadViewModel.ModelFile)match.SelectedFile;
                    // An unlinked target gives building model ID 0 and a null main-upload external
                    // ID.
                    int buildingModelId = target.BuildingModel != null ? target.BuildingModel.ID : 0;
                    string mainUploadExternalId = target.BuildingModel != null && target.BuildingModel.MainUpload != null ? target.BuildingModel.MainUpload.ExternalID : null;
                    // A null selection stops the whole upload with a message. File items already
                    // added for earlier models stay in epi, and _completed is not raised.
                    selection = service.dlt(siteId, buildingId, new int?(buildingModelId), model.ModelGuid, model.FileName);
                    if (selection == null)
                    {
                        MessageBox.Show(StringTable.nji(-1973985186));
                        return;
                    }
                    string buildingModelExternalId = selection.BuildingModelExternalId;
                    // A blank external ID is treated as none, so the file GUID becomes a freshly
                    // generated one. For example, an ID of "   " becomes null and eqh gets a new
                    // GUID.
                    if (buildingModelExternalId != null && buildingModelExternalId.Trim() == string.Empty)
                    {
                        buildingModelExternalId = null;
                    }
                    string fileGuid = buildingModelExternalId != null ? buildingModelExternalId : Guid.NewGuid().ToString();
                    // When the service asks for confirmation, the prompt joins the file name to
                    // the service's message and title. Answering No abandons the whole upload.
                    if (selection.ShowMsgBox && MessageBox.Show(model.FileName + StringTable.nji(-1973946410) + selection.DisplayMessage, model.FileName + StringTable.nji(-1973946410) + selection.Title, MessageBoxButton.YesNo) == MessageBoxResult.No)
                    {
                        return;
                    }
                    // These site and building fields are shared by all models and are overwritten
                    // on each pass, so after the loop they hold the last checked model's values.
                    // Only epi gathers one entry per model.
                    GetExportOptions().eov = siteId;
                    GetExportOptions().eos = ExportHandler.fph(proxyUrl);
                    GetExportOptions().eow = adminSiteRightsId;
                    GetExportOptions().eoy = buildingId;
                    GetExportOptions().eoz = baseId;
                    GetExportOptions().eop = buildingModelExternalId;
                    GetExportOptions().eor = mainUploadExternalId;
                    GetExportOptions().epb = target.HasSurroundings;
                    // Each checked model adds one file item. It pairs the local model and its two
                    // file names with the target's ID and name, the UploadRooms flag and the
                    // chosen GUID.
                    ExportOptions.ExportFileItem fileItem = new ExportOptions.ExportFileItem();
                    fileItem.eqb = model.NavisModel;
                    fileItem.eqd = Path.GetFileName(model.NavisModel.FileName);
                    fileItem.eqe = Path.GetFileName(model.NavisModel.SourceFileName);
                    fileItem.eqc = model.UploadRooms;
                    fileItem.eqg = buildingModelId;
                    fileItem.eqf = target.ModelName;
                    fileItem.eqh = fileGuid;
                    GetExportOptions().epi.Add(fileItem);
                    // This method only ever sets epc to true and never clears it, so one target
                    // with surroundings leaves it true.
                    if (GetExportOptions().epb)
                    {
                        GetExportOptions().epc = true;
                    }
                    try
                    {
                        // A failed token lookup is logged, not shown, and eol keeps its earlier
                        // value. The upload check below is skipped when eol is blank.
                        if (ExportHandler.fpd != null)
                        {
                            ExportHandler.fpd.szr(adminSiteRightsId);
                            GetExportOptions().eol = ExportHandler.fpd.szn();
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.ooh().oom(StringTable.nji(-1973985276), ex, false, true);
                    }
                    // The upload check runs only when a token is present, and its result is stored
                    // in eox.
                    if (!string.IsNullOrWhiteSpace(GetExportOptions().eol))
                    {
                        try
                        {
                            BoxUploadClient uploadClient = new BoxUploadClient(GetExportOptions().eou, default(EntityId), GetExportOptions().eol);
                            GetExportOptions().eox = uploadClient.lqz(adminSiteRightsId, new int?(buildingModelId));
                        }
                        catch (Exception ex)
                        {
                            // A BoxUploadError first shows its own message. After that, an
                            // access-denied error shows a dedicated message and any other failure
                            // the generic one. Every failure ends the upload without raising
                            // _completed.
                            if (ex is BoxUploadClient.BoxUploadError)
                            {
                                MessageBox.Show(ex.Message);
                            }
                            if (ex is BoxUploadClient.AccessDeniedError)
                            {
                                MessageBox.Show(StringTable.nji(-1973952072));
                            }
                            else
                            {
                                MessageBox.Show(StringTable.nji(-1973985186));
                            }
                            return;
                        }
                    }
                }
                // Reached only after every row has been processed. When no model is checked, the
                // user is told and the page does not complete.
                if (checkedCount == 0)
                {
                    MessageBox.Show(StringTable.nji(-1973985005), StringTable.nji(-1973984538), MessageBoxButton.OK);
                    return;
                }
                _completed();
            }
        }

        /// <summary>
        /// Counts checked models whose file extension, with its dot, equals either of two string
        /// table entries. If any match, an OK/Cancel prompt appears and Cancel returns true; with
        /// no match there is no prompt. The comparison is ordinal, so letter case must match the
        /// entry.
        /// </summary>
        private bool IsUploadCancelled()
        {
            int firstTypeCount = 0;
            int secondTypeCount = 0;
            foreach (object item in GetViewModel().ModelMatches)
            {
                UploadViewModel.ModelFile model = ((ModelMatch)item).CheckedModel as UploadViewModel.ModelFile;
                if (model.Checked)
                {
                    string extension = Path.GetExtension(model.FileName);
                    if (extension == StringTable.nji(-1973958682))
                    {
                        firstTypeCount++;
                    }
                    else if (extension == StringTable.nji(-1973982466))
                    {
                        secondTypeCount++;
                    }
                }
            }
            if (firstTypeCount > 0 || secondTypeCount > 0)
            {
                if (MessageBox.Show(StringTable.nji(-1973984523) + StringTable.nji(-1973984300), StringTable.nji(-1973984269), MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
                {
                    return true;
                }
            }
            return false;
        }

        private void ModelGrid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // This reads the page's own Visibility property rather than the grid's new value from
            // the event arguments.
            if (this.Visibility == Visibility.Visible)
            {
                // Shows a string table message until LoadModels replaces it with empty text or its
                // no-models message.
                GetViewModel().AccountRestrictions = StringTable.nji(-1973984373);
                // WaitAndRefresh casts its state to Dispatcher so it can run LoadModels on the UI
                // thread.
                ThreadPool.QueueUserWorkItem(new WaitCallback(GetViewModel().WaitAndRefresh), this.Dispatcher);
            }
        }

        private void UploadPage_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Throws InvalidCastException if DataContext holds another type. Returns null in design
        /// mode, where no view model is assigned.
        /// </summary>
        public UploadViewModel GetViewModel()
        {
            return (UploadViewModel)this.DataContext;
        }

        /// <summary>
        /// Only DataContext changes here. The constructor's relay stays subscribed to the view
        /// model it created, so a model assigned here has no relay unless one is added.
        /// </summary>
        public void SetViewModel(UploadViewModel viewModel)
        {
            this.DataContext = viewModel;
        }

        /// <summary>
        /// A new site clears everything below it: buildings and every row's files get empty lists,
        /// the building list, the target column and Next are disabled, and buildings reload on a
        /// pool thread. If the new selection is a message item, LoadBuildings returns at once and
        /// BuildingsEnabled stays false.
        /// </summary>
        private void cb_Sites_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            GetViewModel().Buildings = new List<object>();
            GetViewModel().BuildingsEnabled = false;
            foreach (object modelMatch in GetViewModel().ModelMatches)
            {
                ((ModelMatch)modelMatch).Files = new List<object>();
            }
            GetViewModel().BuildingModelsEnabled = false;
            GetViewModel().NextEnabled = false;
            ThreadPool.QueueUserWorkItem(new WaitCallback(GetViewModel().LoadBuildings));
        }
        /// <summary>
        /// Keeps the building list but clears every row's files and disables Next. Targets are
        /// loaded only when there is at least one model row, because LoadBuildingModels fills files
        /// row by row.
        /// </summary>
        private void cb_Buildings_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            foreach (object modelMatch in GetViewModel().ModelMatches)
            {
                ((ModelMatch)modelMatch).Files = new List<object>();
            }
            GetViewModel().BuildingModelsEnabled = false;
            GetViewModel().NextEnabled = false;
            if (GetViewModel().ModelMatches.Count > 0)
            {
                ThreadPool.QueueUserWorkItem(new WaitCallback(GetViewModel().LoadBuildingModels));
            }
        }

        /// <summary>
        /// Runs only when an item was added, so clearing the list does not trigger it. Null state
        /// makes LoadModelSettings skip the settings lookup and only recompute NextEnabled.
        /// </summary>
        private void cb_ModelMatch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                ThreadPool.QueueUserWorkItem(new WaitCallback(GetViewModel().LoadModelSettings));
            }
        }

        /// <summary>
        /// Sets Checked on every selected grid row to the box's value, so several rows change
        /// together; an indeterminate box changes nothing. NextEnabled is recomputed either way,
        /// because it depends on which rows are checked.
        /// </summary>
        private void onModelStateCheckBoxElementCheckChanged(object sender, RoutedEventArgs e)
        {
            CheckBox _checkBox = sender as CheckBox;
            if (_checkBox != null && _checkBox.IsChecked.HasValue)
            {
                foreach (object item in this.ModelGrid.SelectedItems) {
                    ((item as ModelMatch).CheckedModel as UploadViewModel.ModelFile).Checked = _checkBox.IsChecked.Value;
                }
            }
            ThreadPool.QueueUserWorkItem(new WaitCallback(GetViewModel().LoadModelSettings));
        }

        /// <summary>
        /// Same multi-row rule, but for UploadRooms, which later becomes the file item's eqc.
        /// NextEnabled does not depend on it, so nothing reloads.
        /// </summary>
        private void onModelStateCheckBoxSurroundingsCheckChanged(object sender, RoutedEventArgs e)
        {
            CheckBox _checkBox = sender as CheckBox;
            if (_checkBox != null && _checkBox.IsChecked.HasValue)
            {
                foreach (object item in this.ModelGrid.SelectedItems) {
                    ((item as ModelMatch).CheckedModel as UploadViewModel.ModelFile).UploadRooms = _checkBox.IsChecked.Value;
                }
            }
        }

        private void showRoomsLabel_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void Hyperlink_OpenSupport(object sender, RoutedEventArgs e)
        {
            Process.Start(StringTable.nji(-1973984341));
        }

        private void DataGridCell_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Both handlers pass the cell, or null when sender is not a DataGridCell, together
            // with the event arguments to upl.
            upl(sender as DataGridCell, e);
        }

        private void DataGridCell_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            upl(sender as DataGridCell, e);
        }

        /// <summary>
        /// Walks up from the element itself and returns the first element of type T, which may be
        /// the element passed in. Returns null when none is found; the walk also ends at a parent
        /// that is not a UIElement, because the as cast yields null.
        /// </summary>
        private static T FindVisualParent<T>(System.Windows.UIElement element) where T : System.Windows.UIElement
        {
            T parent = default;

            var currentElement = element;

            while (currentElement != null)
            {
                parent = currentElement as T;

                if (parent != null)
                {
                    break;
                }

                currentElement = System.Windows.Media.VisualTreeHelper.GetParent(currentElement) as System.Windows.UIElement;
            }

            return parent;
        }

        /// <summary>
        /// Holds the page's lists and selections and loads them from the site service. Its load
        /// methods run on pool threads and raise PropertyChanged from there. Choices flow from site
        /// to building to each row's target, and NextEnabled is the one value the wizard reads.
        /// </summary>
        public class UploadViewModel : INotifyPropertyChanged
        {
            private List<object> _sites;
            private object _selectedSite;
            private List<object> _buildings;
            private object _selectedBuilding;
            private bool _sitesEnabled;
            private bool _buildingsEnabled;
            private bool _buildingModelsEnabled;
            private bool _nextEnabled;
            private string _accountRestrictions;
            private string _message;
            private ExportSettings _exportSettings;
            /// <summary>
            /// Captures the SynchronizationContext that is current when the instance is
            /// constructed. NextEnabled posts through it, so the next-changed event runs on that
            /// context even when the setter runs on a pool thread.
            /// </summary>
            private AsyncOperation _asyncOperation = AsyncOperationManager.CreateOperation(null);

            public ExportOptions ExportOptions;

            /// <summary>
            /// Invoked by OnNextChanged with null sender and arguments after each change of
            /// NextEnabled.
            /// </summary>
            private event EventHandler _next;

            public event PropertyChangedEventHandler PropertyChanged;

            public UploadViewModel()
            {
                _sites = new List<object>();
                _buildings = new List<object>();
            }

            public ObservableCollection<ComboBoxItem> cbItems { get; set; }

            public ComboBoxItem SelectedcbItem { get; set; }

            /// <summary>
            /// Backing store for ModelMatches. Assigning it directly raises no change notice.
            /// </summary>
            public List<object> _ModelMatches { get; set; }

            public void AddNextHandler(EventHandler handler)
            {
                _next += handler;
            }

            public void RemoveNextHandler(EventHandler handler)
            {
                _next -= handler;
            }

            protected void RaisePropertyChanged(string propertyName)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }

            public List<object> Sites
            {
                get { return _sites; }
                set
                {
                    // These guards compare by reference. Assigning a new list always notifies
                    // bindings, while changing the old list in place raises nothing; the page's
                    // handlers assign new lists.
                    if (_sites == value)
                    {
                        return;
                    }
                    _sites = value;
                    RaisePropertyChanged(StringTable.nji(-1973983981));
                }
            }

            public string AccountRestrictions
            {
                get { return _accountRestrictions; }
                set
                {
                    if (_accountRestrictions == value)
                    {
                        return;
                    }
                    _accountRestrictions = value;
                    RaisePropertyChanged(StringTable.nji(-1973983961));
                }
            }

            public List<object> Buildings
            {
                get { return _buildings; }
                set
                {
                    if (_buildings == value)
                    {
                        return;
                    }
                    _buildings = value;
                    RaisePropertyChanged(StringTable.nji(-1973983943));
                }
            }

            public List<object> ModelMatches
            {
                get { return _ModelMatches; }
                set
                {
                    if (_ModelMatches == value)
                    {
                        return;
                    }
                    _ModelMatches = value;
                    RaisePropertyChanged(StringTable.nji(-1973983543));
                }
            }

            public bool SitesEnabled
            {
                get { return _sitesEnabled; }
                set
                {
                    if (_sitesEnabled == value)
                    {
                        return;
                    }
                    _sitesEnabled = value;
                    RaisePropertyChanged(StringTable.nji(-1973983516));
                }
            }

            public bool BuildingsEnabled
            {
                get { return _buildingsEnabled; }
                set
                {
                    if (_buildingsEnabled == value)
                    {
                        return;
                    }
                    _buildingsEnabled = value;
                    RaisePropertyChanged(StringTable.nji(-1973983497));
                }
            }

            public bool BuildingModelsEnabled
            {
                get { return _buildingModelsEnabled; }
                set
                {
                    if (_buildingModelsEnabled == value)
                    {
                        return;
                    }
                    _buildingModelsEnabled = value;
                    // Both names are raised together, so anything bound to either one refreshes
                    // when the flag changes.
                    RaisePropertyChanged(StringTable.nji(-1973983602));
                    RaisePropertyChanged(StringTable.nji(-1973983582));
                }
            }

            public ExportSettings ExportSettings
            {
                get { return _exportSettings; }
                set
                {
                    if (_exportSettings == value)
                    {
                        return;
                    }
                    _exportSettings = value;
                    RaisePropertyChanged(StringTable.nji(-1973983676));
                }
            }

            public bool NextEnabled
            {
                get { return _nextEnabled; }
                set
                {
                    if (_nextEnabled == value)
                    {
                        return;
                    }
                    _nextEnabled = value;
                    RaisePropertyChanged(StringTable.nji(-1973983663));
                    RaisePropertyChanged(StringTable.nji(-1973982229));
                    // Post is asynchronous, so the wizard hears of the change after this setter
                    // has returned.
                    _asyncOperation.Post(new SendOrPostCallback(OnNextChanged), null);
                }
            }

            public object SelectedSite
            {
                get { return _selectedSite; }
                set
                {
                    if (_selectedSite == value)
                    {
                        return;
                    }
                    _selectedSite = value;
                    RaisePropertyChanged(StringTable.nji(-1973983643));
                }
            }

            public object SelectedBuilding
            {
                get { return _selectedBuilding; }
                set
                {
                    if (_selectedBuilding == value)
                    {
                        return;
                    }
                    _selectedBuilding = value;
                    RaisePropertyChanged(StringTable.nji(-1973983632));
                }
            }

            public string Message
            {
                get { return _message; }
                set
                {
                    if (_message == value)
                    {
                        return;
                    }
                    _message = value;
                    RaisePropertyChanged(StringTable.nji(-1973983729));
                }
            }

            /// <summary>
            /// Builds the site list, prefixes each site's name with its applications, picks a
            /// default from each model's saved settings, then enables the site box. State is not
            /// read.
            /// </summary>
            internal void LoadSites(object state)
            {
                SiteService service = ExportOptions.epv();
                List<object> items = new List<object>();
                try
                {
                    List<ViewSite> viewSites = service.dlp();
                    // The list can never be empty. Several sites get a leading message item, no
                    // sites gives a message item on its own, and a service failure gives one error
                    // item. So items[0] below always exists, and it is a site only when exactly
                    // one site was returned.
                    if (viewSites.Count > 1)
                    {
                        items.Add(new MessageItem<string>(StringTable.nji(-1973983715)));
                    }
                    else if (viewSites.Count == 0)
                    {
                        items.Add(new MessageItem<string>(StringTable.nji(-1973983703)));
                    }
                    items.AddRange(viewSites);
                }
                catch (Exception)
                {
                    items.Add(new MessageItem<string>(StringTable.nji(-1973983273)));
                }
                foreach (object item in items)
                {
                    ViewSite viewSite = item as ViewSite;
                    if (viewSite == null)
                    {
                        continue;
                    }
                    StringBuilder applications = new StringBuilder();
                    // Each site's distinct application types become names through three string
                    // table replacements and are joined with a table separator. The result is put
                    // in front of the site name with another separator; a site with no
                    // applications keeps its name.
                    foreach (ViewSiteApplicationTypeEnum application in viewSite.Applications.Distinct())
                    {
                        if (applications.Length > 0)
                        {
                            applications.Append(StringTable.nji(-1973946983));
                        }
                        string applicationName = application.ToString().Replace(StringTable.nji(-1973983243), StringTable.nji(-1973983237)).Replace(StringTable.nji(-1973983339), StringTable.nji(-1973983333)).Replace(StringTable.nji(-1973983305), StringTable.nji(-1973983422));
                        applications.Append(applicationName);
                    }
                    if (applications.Length > 0)
                    {
                        viewSite.Name = applications.ToString() + StringTable.nji(-1973981568) + viewSite.Name;
                    }
                }
                Sites = items;

                object defaultSite = null;
                bool chooser = true;
                // Each model's saved settings, read with site ID 0, may name a site. The first
                // match becomes the default, and a later model naming a different site clears
                // chooser. Example: two models pointing at site 5 select site 5; sites 5 and 7
                // fall back to items[0]. A failed lookup for one model is ignored.
                foreach (ModelMatch modelMatch in ModelMatches)
                {
                    ExportSettings exportSettings = null;
                    try
                    {
                        ModelFile model = modelMatch.CheckedModel as ModelFile;
                        exportSettings = service.dlk(0, model.ModelGuid, model.FileName, 0);
                    }
                    catch
                    {
                    }
                    if (exportSettings != null && exportSettings.SelectedSiteID != 0)
                    {
                        foreach (object item in items)
                        {
                            if (item is ViewSite)
                            {
                                ViewSite viewSite = item as ViewSite;
                                if (viewSite.ID == exportSettings.SelectedSiteID)
                                {
                                    if (defaultSite != null && !viewSite.Equals(defaultSite))
                                    {
                                        chooser = false;
                                        defaultSite = viewSite;
                                        break;
                                    }
                                    defaultSite = viewSite;
                                    break;
                                }
                            }
                        }
                    }
                    if (exportSettings != null)
                    {
                        // AccountRestrictions ends up holding the message of the last model whose
                        // settings loaded.
                        AccountRestrictions = exportSettings.ModelConflictMessage;
                    }
                }
                // With several sites, items[0] is the leading message item, so LoadBuildings,
                // which needs a ViewSite, does nothing until the user picks one.
                if (chooser && defaultSite != null)
                {
                    SelectedSite = defaultSite;
                }
                else
                {
                    SelectedSite = items[0];
                }
                SitesEnabled = true;
            }

            /// <summary>
            /// Loads the selected site's buildings with the same message-item and default rules as
            /// LoadSites, passing the site's ID when reading each model's saved settings. Returns
            /// at once if the selection is a message item.
            /// </summary>
            internal void LoadBuildings(object state)
            {
                if (!(SelectedSite is ViewSite))
                {
                    return;
                }
                ViewSite selectedSite = (ViewSite)SelectedSite;
                SiteService service = ExportOptions.epv();
                ViewBuilding[] viewBuildings;
                try
                {
                    viewBuildings = service.dln(selectedSite.ID).ToArray();
                }
                catch
                {
                    // A failed lookup becomes null, which yields a single error item and keeps
                    // items non-empty for items[0].
                    viewBuildings = null;
                }
                List<object> items = new List<object>();
                if (viewBuildings == null)
                {
                    items.Add(new MessageItem<string>(StringTable.nji(-1973983273)));
                }
                else
                {
                    if (viewBuildings.Length > 1)
                    {
                        items.Add(new MessageItem<string>(StringTable.nji(-1973983399)));
                    }
                    else if (viewBuildings.Length == 0)
                    {
                        items.Add(new MessageItem<string>(StringTable.nji(-1973983375)));
                    }
                    items.AddRange(viewBuildings);
                }
                object defaultBuilding = null;
                bool whollyMatching = true;
                // Unlike LoadSites, the restriction message is taken before the building match. A
                // saved building ID of 0 is skipped.
                foreach (ModelMatch modelMatch in ModelMatches)
                {
                    ExportSettings exportSettings = null;
                    try
                    {
                        ModelFile model = modelMatch.CheckedModel as ModelFile;
                        exportSettings = service.dlk(selectedSite.ID, model.ModelGuid, model.FileName, 0);
                    }
                    catch
                    {
                    }
                    if (exportSettings != null)
                    {
                        AccountRestrictions = exportSettings.ModelConflictMessage;
                    }
                    if (exportSettings != null && exportSettings.SelectedBuildingID != 0)
                    {
                        foreach (object item in items)
                        {
                            if (item is ViewBuilding)
                            {
                                ViewBuilding viewBuilding = item as ViewBuilding;
                                if (viewBuilding.BuildingID == exportSettings.SelectedBuildingID)
                                {
                                    if (defaultBuilding != null && !viewBuilding.Equals(defaultBuilding))
                                    {
                                        whollyMatching = false;
                                        defaultBuilding = viewBuilding;
                                        break;
                                    }
                                    defaultBuilding = viewBuilding;
                                    break;
                                }
                            }
                        }
                    }
                }
                if (whollyMatching && defaultBuilding != null)
                {
                    SelectedBuilding = defaultBuilding;
                }
                else
                {
                    SelectedBuilding = items[0];
                }
                Buildings = items;
                BuildingsEnabled = true;
            }

            /// <summary>
            /// With a ModelMatch as state, asks the service for the settings of that row's local
            /// model and chosen target, then shows its conflict message. With null state that step
            /// is skipped. Either way NextEnabled is recomputed.
            /// </summary>
            internal void LoadModelSettings(object state)
            {
                SiteService service = ExportOptions.epv();
                if (state != null)
                {
                    ModelMatch modelMatch = state as ModelMatch;
                    if (modelMatch.SelectedFile is ModelFile)
                    {
                        ExportSettings exportSettings = null;
                        ViewBuildingModel buildingModel = ((ModelFile)modelMatch.SelectedFile).BuildingModel;
                        ViewSite selectedSite = SelectedSite as ViewSite;
                        try
                        {
                            ModelFile model = (ModelFile)modelMatch.CheckedModel;
                            // Site 0 and building model 0 are sent when no real site or existing
                            // model is chosen.
                            int siteId = selectedSite != null ? selectedSite.ID : 0;
                            Guid modelGuid = model.NavisModel.Guid;
                            exportSettings = service.dlk(siteId, modelGuid.ToString(), Path.GetFileName(model.NavisModel.FileName), buildingModel != null ? buildingModel.ID : 0);
                        }
                        catch
                        {
                            // A failed lookup shows a string table message instead of keeping the
                            // previous text.
                            AccountRestrictions = StringTable.nji(-1973983461);
                        }
                        if (exportSettings != null)
                        {
                            AccountRestrictions = exportSettings.ModelConflictMessage;
                        }
                    }
                }
                // Next needs building models loaded and a ModelFile chosen for every checked row;
                // unchecked rows are ignored. If every row is unchecked, allSelected stays true,
                // and UploadModels then reports that nothing is checked.
                bool allSelected = true;
                foreach (ModelMatch modelMatch in ModelMatches)
                {
                    ModelFile model = modelMatch.CheckedModel as ModelFile;
                    if (!(modelMatch.SelectedFile is ModelFile) && model.Checked)
                    {
                        allSelected = false;
                    }
                }
                NextEnabled = BuildingModelsEnabled & allSelected;
            }

            /// <summary>
            /// With stripModelName set, cuts the name at the first separator. It then appends the
            /// separator and ModelName unless ModelName equals one string table entry or is empty.
            /// Example: "a.nwd" with model "L1" becomes "a.nwd", separator, "L1", and stripping
            /// first stops a second suffix. A null ModelName appends only the separator.
            /// </summary>
            internal static void NormalizeFileName(ModelFile file, bool stripModelName)
            {
                string separator = StringTable.nji(-1973946410);
                if (file.FileName.Contains(separator) & stripModelName)
                {
                    file.FileName = file.FileName.Substring(0, file.FileName.IndexOf(separator));
                }
                if (file.ModelName != StringTable.nji(-1973983430) && file.ModelName != string.Empty)
                {
                    file.FileName = file.FileName + separator + file.ModelName;
                }
            }

            /// <summary>
            /// Fills every row's Files with an unlinked first entry followed by one ModelFile per
            /// building model, chooses each row's default, then enables the column and recomputes
            /// NextEnabled.
            /// </summary>
            internal void LoadBuildingModels(object state)
            {
                if (!(SelectedBuilding is ViewBuilding))
                {
                    return;
                }
                ViewBuilding selectedBuilding = (ViewBuilding)SelectedBuilding;
                SiteService service = ExportOptions.epv();
                List<ViewBuildingModel> viewBuildingModels;
                try
                {
                    viewBuildingModels = service.dlh(selectedBuilding.BuildingID);
                }
                catch
                {
                    viewBuildingModels = null;
                }
                // If the building settings cannot be read, nothing below runs and no match list is
                // filled.
                try
                {
                    ExportOptions.epm = service.dlo(selectedBuilding.BuildingID, null).LevelsAllowed;
                }
                catch
                {
                    return;
                }
                foreach (ModelMatch modelMatch in ModelMatches)
                {
                    List<object> items = new List<object>();
                    if (viewBuildingModels == null)
                    {
                        // A notice item is not a ModelFile, so the matching loop below leaves this
                        // row's SelectedFile as it was.
                        items.Add(new NoticeItem<string>(StringTable.nji(-1973983273)));
                    }
                    else
                    {
                        List<ModelFile> modelFiles = new List<ModelFile>();
                        foreach (ViewBuildingModel viewBuildingModel in viewBuildingModels)
                        {
                            ModelFile modelFile = new ModelFile()
                            {
                                BuildingModel = viewBuildingModel,
                                FileName = viewBuildingModel.MainUpload != null ? viewBuildingModel.MainUpload.FileName : null,
                                ModelName = viewBuildingModel.Name,
                                HasSurroundings = viewBuildingModel.Surroundings
                            };
                            // An empty or missing upload file name gets a string table label
                            // before the model name is appended.
                            if (modelFile.FileName == string.Empty || modelFile.FileName == null)
                            {
                                modelFile.FileName = StringTable.nji(-1973946821);
                            }
                            NormalizeFileName(modelFile, false);
                            modelFiles.Add(modelFile);
                        }
                        // The first entry has no BuildingModel, so choosing it gives building
                        // model ID 0 in UploadModels.
                        items.Add(new ModelFile()
                        {
                            FileName = StringTable.nji(-1973995222),
                            ModelName = null,
                            HasSurroundings = false,
                            BuildingModel = null
                        });
                        items.AddRange(modelFiles);
                    }
                    ModelFile checkedModel = modelMatch.CheckedModel as ModelFile;
                    foreach (ModelFile item in items.OfType<ModelFile>())
                    {
                        // An entry whose main upload came from a different model GUID is disabled;
                        // entries with no upload, including the first, stay enabled. Each enabled
                        // entry is assigned in turn, so the last one in list order wins. Example:
                        // first entry, then M1 uploaded from another model, then M2 from this one:
                        // M1 is disabled and M2 is selected.
                        string externalId = item.BuildingModel != null && item.BuildingModel.MainUpload != null ? item.BuildingModel.MainUpload.ExternalID : null;
                        if (externalId != null && externalId != checkedModel.ModelGuid)
                        {
                            item.Enabled = false;
                        }
                        else
                        {
                            item.Enabled = true;
                            modelMatch.SelectedFile = item;
                        }
                    }
                    modelMatch.Files = items;
                }
                BuildingModelsEnabled = true;
                // Null state recomputes NextEnabled now that BuildingModelsEnabled is true,
                // without a settings lookup.
                LoadModelSettings(null);
            }

            /// <summary>
            /// Waits 100 ms, runs LoadModels synchronously on the dispatcher passed as state, then
            /// reloads targets on this pool thread when there are rows and buildings. Buildings is
            /// empty until LoadBuildings has filled it, so before that only the rows refresh.
            /// </summary>
            internal void WaitAndRefresh(object state)
            {
                Thread.Sleep(100);
                ((Dispatcher)state).Invoke(new System.Windows.Forms.MethodInvoker(LoadModels), Array.Empty<object>());
                if (ModelMatches.Count > 0)
                {
                    if (Buildings.Count > 0)
                    {
                        // LoadBuildingModels does not read this state, and it returns early if the
                        // selected building is a message item.
                        LoadBuildingModels(this);
                    }
                }
            }

            private void OnNextChanged(object state)
            {
                _next?.Invoke(null, null);
            }

            /// <summary>
            /// Adds one row for each model from epu() whose root item passes ModelTreeHelper.vkl.
            /// Each row starts checked, with UploadRooms on, Completion 5 and a red brush. It runs
            /// on the UI thread through WaitAndRefresh.
            /// </summary>
            private void LoadModels()
            {
                List<object> modelMatches = new List<object>();
                foreach (Autodesk.Navisworks.Api.Model model in ExportOptions.epu().Models)
                {
                    if (!ModelTreeHelper.vkl(model.RootItem))
                    {
                        continue;
                    }
                    ModelFile modelFile = new ModelFile()
                    {
                        FileName = Path.GetFileName(model.FileName),
                        ModelGuid = model.Guid.ToString(),
                        NavisModel = model,
                        Color = Brushes.Red,
                        Checked = true,
                        UploadRooms = true,
                        Completion = 5,
                        FilePath = model.FileName
                    };
                    modelMatches.Add(new ModelMatch() { CheckedModel = modelFile });
                }
                // The new list replaces the old one, so every row's earlier target choice is
                // dropped.
                ModelMatches = modelMatches;
                if (ModelMatches.Count == 0)
                {
                    AccountRestrictions = StringTable.nji(-1973985072);
                    return;
                }
                AccountRestrictions = string.Empty;
            }

            /// <summary>
            /// Describes either a local model held in a row's CheckedModel, with NavisModel and
            /// ModelGuid set, or a server target in a row's Files, with BuildingModel set or null
            /// for the first, unlinked entry.
            /// </summary>
            public sealed class ModelFile : INotifyPropertyChanged
            {
                private bool _enabled;
                private bool _checked;
                private bool _uploadRooms;

                /// <summary>
                /// These are fields, so WPF bindings cannot target them and changes raise no
                /// notice.
                /// </summary>
                public bool HasSurroundings;
                public string ModelName;
                public string ModelGuid;
                public ViewBuildingModel BuildingModel;
                public Autodesk.Navisworks.Api.Model NavisModel;

                public event PropertyChangedEventHandler PropertyChanged;

                public string FileName { get; set; }

                /// <summary>
                /// Unlike the view model's setters, these three raise a notice on every assignment,
                /// even when the value is unchanged.
                /// </summary>
                public bool Enabled
                {
                    get { return _enabled; }
                    set
                    {
                        _enabled = value;
                        RaisePropertyChanged(StringTable.nji(-1973983891));
                    }
                }

                public SolidColorBrush Color { get; set; }

                public bool Checked
                {
                    get { return _checked; }
                    set
                    {
                        _checked = value;
                        RaisePropertyChanged(StringTable.nji(-1973983885));
                    }
                }

                public bool UploadRooms
                {
                    get { return _uploadRooms; }
                    set
                    {
                        _uploadRooms = value;
                        RaisePropertyChanged(StringTable.nji(-1973983999));
                    }
                }

                public int Completion { get; set; }

                public string FilePath { get; set; }

                private void RaisePropertyChanged(string propertyName)
                {
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }

        /// <summary>
        /// One grid row: the local model, the chosen target and the list of targets. It derives
        /// from UploadViewModel to reuse its change notification, so each row also carries that
        /// class's lists and its own AsyncOperation.
        /// </summary>
        public sealed class ModelMatch : UploadViewModel
        {
            private object _checkedModel;
            private object _selectedFile;
            private List<object> _files;

            /// <summary>
            /// Changing CheckedModel raises no notice, so a binding to it keeps showing the old
            /// value.
            /// </summary>
            public object CheckedModel
            {
                get { return _checkedModel; }
                set
                {
                    if (_checkedModel == value)
                    {
                        return;
                    }
                    _checkedModel = value;
                }
            }

            public object SelectedFile
            {
                get { return _selectedFile; }
                set
                {
                    if (_selectedFile == value)
                    {
                        return;
                    }
                    _selectedFile = value;
                    // LoadBuildingModels sets SelectedFile and Files from a pool thread, so these
                    // notices are raised off the UI thread.
                    RaisePropertyChanged(StringTable.nji(-1973983922));
                }
            }

            public List<object> Files
            {
                get { return _files; }
                set
                {
                    if (_files == value)
                    {
                        return;
                    }
                    _files = value;
                    RaisePropertyChanged(StringTable.nji(-1973983911));
                }
            }
        }
    }
}
