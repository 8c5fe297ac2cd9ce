/*
 * A wizard page that collects the IFC upload target and drives its view model. Validate resets the
 * view model and loads sites on a pool thread, and a site or building change clears the lists that
 * depend on it and queues the next loader. Initialize turns the chosen site, building and
 * per-model files into DocumentContext settings and entries, asking the server for model
 * information and optional upload info for each checked model. It calls uploadFinished only when
 * at least one model was checked and no step failed or was cancelled. The view model's
 * stateChanged is forwarded through the page's own stateChanged so the wizard can re-read
 * NextEnabled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Calbedex.Plugins.Core.Config;
using Calbedex.Plugins.Core.RPC;
using PluginCore.RPC;

namespace BoxUpload
{
    public sealed partial class UploadPage2 : UserControl, IWizardPage
    {
        /// <summary>
        /// Invoked after the new upload option is turned on, so the host can react to the changed
        /// configuration.
        /// </summary>
        public Action ConfigChanged;
        /// <summary>
        /// Initialize does nothing at all unless at least one handler is attached here.
        /// </summary>
        private ImportCompletedHandler uploadFinished;
        private EventHandler stateChanged;

        public UploadPage2()
        {
            InitializeComponent();

            // In the designer no view model is created, so GetViewModel returns null there.
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
            { return; }

            ViewModel _vm = new ViewModel();
            DataContext = _vm;
            // The view model's stateChanged is relayed through OnStateChanged, so wizard
            // subscribers only need to attach to the page.
            GetViewModel().AddStateChanged(new EventHandler(OnStateChanged));
        }

        public DocumentContext GetOptions() { return GetViewModel().Options2; }
        /// <summary>
        /// Write-only here; GetOptions reads the same Options2 field of the view model.
        /// </summary>
        public DocumentContext Options { set { GetViewModel().Options2 = value; } }

        public string Title { get { return "Send IFC"; } }
        public bool SkipPage { get { return false; } }

        /// <summary>
        /// Same CompareExchange retry loop as the view model's AddStateChanged, used for each of
        /// these four methods.
        /// </summary>
        public void AddUploadFinished(ImportCompletedHandler del) { ImportCompletedHandler comparand = uploadFinished; ImportCompletedHandler value; do { value = comparand; ImportCompletedHandler d = (ImportCompletedHandler)Delegate.Combine(value, del); comparand = Interlocked.CompareExchange(ref uploadFinished, d, value); } while (comparand != value); }
        public void RemoveUploadFinished(ImportCompletedHandler del) { ImportCompletedHandler comparand = uploadFinished; ImportCompletedHandler value; do { value = comparand; ImportCompletedHandler d = (ImportCompletedHandler)Delegate.Remove(value, del); comparand = Interlocked.CompareExchange(ref uploadFinished, d, value); } while (comparand != value); }
        public void AddStateChanged(EventHandler del) { EventHandler comparand = stateChanged; EventHandler value; do { value = comparand; EventHandler d = (EventHandler)Delegate.Combine(value, del); comparand = Interlocked.CompareExchange(ref stateChanged, d, value); } while (comparand != value); }
        public void RemoveStateChanged(EventHandler del) { EventHandler comparand = stateChanged; EventHandler value; do { value = comparand; EventHandler d = (EventHandler)Delegate.Remove(value, del); comparand = Interlocked.CompareExchange(ref stateChanged, d, value); } while (comparand != value); }

        public bool NextEnabled { get { return GetViewModel().NextEnabled; } }

        /// <summary>
        /// Relays the view model's arguments unchanged, so the sender is null.
        /// </summary>
        private void OnStateChanged(object source, EventArgs e)
        {
            if (stateChanged != null)
            {
                stateChanged(source, e);
            }
        }

        /// <summary>
        /// Removing before adding keeps a single handler when Loaded fires more than once for the
        /// same ComboBox; removing a handler that is not attached does nothing.
        /// </summary>
        void ComboBox_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as ComboBox).DropDownClosed -= new EventHandler(ComboBox_DropDownClosed);
            (sender as ComboBox).DropDownClosed += new EventHandler(ComboBox_DropDownClosed);
        }

        void ComboBox_DropDownClosed(object sender, EventArgs e)
        {
            // The ComboBox's DataContext is the row's ModelMatch, which LoadModelFiles uses to
            // query settings for that row's chosen file.
            ThreadPool.QueueUserWorkItem(new WaitCallback(GetViewModel().LoadModelFiles), (sender as ComboBox).DataContext);
            ClearGridSelection();
        }

        void ClearGridSelection()
        {
            ModelGrid.UnselectAll();
        }

        /// <summary>
        /// Resets the page for a new run: it empties rows and sites, disables the site combo until
        /// LoadSites finishes, and sets the new-upload link's visibility from config.
        /// </summary>
        public void Validate()
        {
            GetViewModel().ModelMatches = new List<object>();
            GetViewModel().Sites = new List<object>();
            GetViewModel().SitesEnabled = false;
            GetViewModel().NewUploadVisibility = PluginConfigKey.UseNewUpload.GetBoolean() ? "Collapsed" : "Visible";
            // The dispatcher is passed as state but LoadSites ignores it.
            ThreadPool.QueueUserWorkItem(new WaitCallback(GetViewModel().LoadSites), this.Dispatcher);
        }

        /// <summary>
        /// Builds the upload job. Any failure shows a message and returns early; uploadFinished
        /// runs only after every checked model has been processed.
        /// </summary>
        public void Initialize()
        {
            if (uploadFinished != null)
            {
                // These casts assume a real StorageItem and ViewBuilding are selected, not a
                // placeholder. NextEnabled only becomes true after building models have loaded for
                // a ViewBuilding.
                long siteId = (GetViewModel().SelectedSite as StorageItem).Id;
                string siteName = (GetViewModel().SelectedSite as StorageItem).Path;
                long accountId = (GetViewModel().SelectedSite as StorageItem).Size;
                int buildingId = (GetViewModel().SelectedBuilding as ViewBuilding).BuildingID;
                int buildingFloorId = (GetViewModel().SelectedBuilding as ViewBuilding).BaseID;
                // Clearing Entries first means only this call's checked models end up in the job.
                GetOptions().Entries.Clear();

                SiteSource api = GetOptions().CreateDocumentInfo();
                BuildingModelSelection mi = null;
                // The user cancelled the native-model notice, so nothing is uploaded.
                if (ConfirmNativeModels())
                    return;

                int filesToUpload = 0;
                foreach (ModelMatch item in GetViewModel().ModelMatches)
                {
                    var m = item.CheckedModel as ViewModel.ModelFile;
                    if (m.Checked)
                    {
                        filesToUpload++;
                        ViewModel.ModelFile file = (ViewModel.ModelFile)item.SelectedFile;
                        // "Create new file" has no SourceItem, so geometryId is 0 and revisionGuid
                        // is null for it.
                        int geometryId = file.SourceItem != null ? file.SourceItem.ID : 0;
                        string revisionGuid = file.SourceItem != null && file.SourceItem.MainUpload != null ? file.SourceItem.MainUpload.ExternalID : null;

                        try
                        {
                          mi = api.GetModelInformation(siteId, buildingId, geometryId, m.ModelGuid, m.FileName);
                        }
                        catch (Exception)
                        {
                          mi = null;
                        }

                        if (mi == null)
                        {
                            System.Windows.MessageBox.Show("Upload information could not be generated at server!");
                            return;
                        }

                        var modelCode = mi.BuildingModelExternalId;
                        // A blank or whitespace-only external ID is treated as missing.
                        if (modelCode != null && modelCode.Trim() == string.Empty)
                          modelCode = null;
                        // Entries always get a code: with no server ID a new random GUID string is
                        // used, while Options.ModelCode keeps the possibly null value.
                        var modelCodeNotNull = modelCode != null ? modelCode : Guid.NewGuid().ToString();

                        // Answering No stops the whole upload, including models not yet processed.
                        if (mi.ShowMsgBox && System.Windows.MessageBox.Show(m.FileName + ".ifc" + mi.DisplayMessage, m.FileName + ".ifc" + mi.Title, System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.No)
                        {
                            return;
                        }

                        // These shared options are overwritten for every checked model, so after
                        // the loop they hold the last checked model's values.
                        GetOptions().SizeBytes = siteId;
                        GetOptions().SiteName = siteName;
                        GetOptions().AccountId = accountId;
                        GetOptions().BuildingId = buildingId;
                        GetOptions().BuildingBaseId = buildingFloorId;
                        GetOptions().ModelCode = modelCode;
                        GetOptions().RevisionGuid = revisionGuid;
                        GetOptions().RoomsRequired = file.RoomsRequired;

                        GetOptions().Entries.Add(new DocumentContext.ModelEntry()
                        {
                            Model = m.NavisModel,
                            Title = Path.GetFileName(m.NavisModel.FileName),
                            Location = Path.GetFileName(m.NavisModel.SourceFileName),
                            UploadRooms = m.UploadRooms,
                            GeometryId = geometryId,
                            Suffix = file.Suffix,
                            ModelCode = modelCodeNotNull,
                        });

                        // Merge is only ever set to true here, never reset, so one model that
                        // requires rooms leaves it on.
                        if (GetOptions().RoomsRequired)
                        {
                            GetOptions().Merge = true;
                        }

                        // The export hook is informed with the account ID, and SourcePath is taken
                        // from the status it returns; a failure aborts the upload.
                        if (AppSettings.Use3dDataExchangeV2Export != null)
                        {
                            try
                            {
                                AppSettings.Use3dDataExchangeV2Export.RevitFileExportStep3(accountId);
                                GetOptions().SourcePath = AppSettings.Use3dDataExchangeV2Export.Check3DV2ExportStatus();
                            }
                            catch (Exception)
                            {
                                System.Windows.MessageBox.Show("Failed to inform exporter about the upload!");
                                return; 
                            }
                        }

                        // Upload info is fetched only when a source path is set, from the hook or
                        // from earlier settings.
                        if (!string.IsNullOrWhiteSpace(GetOptions().SourcePath))
                        {
                            try
                            {
                                UploadClient r = new UploadClient(GetOptions().ServerAddress, default(EntityId), GetOptions().SourcePath);
                                GetOptions().Project = r.GetUploadInfo(accountId, geometryId);
                            }
                            catch (Exception ex)
                            {
                                // An UploadException shows its own message and then also the
                                // generic one, because the else belongs only to the
                                // ConnectionException test.
                                if (ex is UploadClient.UploadException)
                                    System.Windows.MessageBox.Show(ex.Message);
                                if (ex is UploadClient.ConnectionException)
                                    System.Windows.MessageBox.Show("Upload file could not be validated at server! Please check that the Geometry ID in Calbedex Field is set for the file that you are uploading.");
                                else
                                    System.Windows.MessageBox.Show("Upload information could not be generated at server!");
                                return;
                            }
                        }
                    }
                }

                // Reached when no row is checked; the loop above has added no entries.
                if (filesToUpload == 0)
                {
                    string msg = "No items selected for upload";
                    string cpt = "Select files";
                    System.Windows.MessageBox.Show(msg, cpt, System.Windows.MessageBoxButton.OK);
                    return;
                }

                // Called without a null check here; the outer test made sure a handler was
                // attached.
                uploadFinished();
            }
        }

        /// <summary>
        /// Counts checked models whose file name ends in .rvt or .dwg and, if there are any, shows
        /// a notice. It returns true only when the user picks Cancel, which makes Initialize abort.
        /// </summary>
        bool ConfirmNativeModels()
        {
            int skipCnt = 0;
            int skipCncnt = 0;
            foreach (ModelMatch item in GetViewModel().ModelMatches)
            {
                ViewModel.ModelFile vm = item.CheckedModel as ViewModel.ModelFile;
                if (vm.Checked)
                {
                    var ext = Path.GetExtension(vm.FileName);
                    // The switch compares exactly, so ".RVT" or ".DWG" in upper case is not
                    // counted.
                    switch (ext)
                    {
                        case ".rvt":
                            skipCnt++;
                            break;
                        case ".dwg":
                            skipCncnt++;
                            break;
                    }
                }
            }

            if (skipCnt > 0 || skipCncnt > 0)
            {
                if (System.Windows.MessageBox.Show("Models are not uploaded to Calbedex Field as native Revit/AutoCAD models.\n\nReview uploaded IFC data in Calbedex Field before publishing the models to the Project Folder or Model app." + "It can take up to 3 minutes from uploading the models in the plugin until the they are shown in Calbedex Field.", "Beta feature for IFC export", System.Windows.MessageBoxButton.OKCancel) == System.Windows.MessageBoxResult.Cancel)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// When the page becomes visible it clears the message and queues RefreshAfterDelay with
        /// the page dispatcher, so the model rows are rebuilt on the UI thread.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            // Reads the Visibility property, not e.NewValue, so a visibility change that leaves
            // Visibility as Visible still triggers a refresh.
            if (Visibility == System.Windows.Visibility.Visible)
            {
                GetViewModel().AccountRestrictions = "";
                ThreadPool.QueueUserWorkItem(new WaitCallback(GetViewModel().RefreshAfterDelay), this.Dispatcher);
            }
        }

        private void UserControl_IsVisibilityChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
        }

        private void lblNewUpload_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            UserConfig.SetProperty(c => c.UseNewUpload, true);
            if (ConfigChanged != null)
                ConfigChanged();
        }

        /// <summary>
        /// Throws if DataContext holds something other than a ViewModel; it returns null when
        /// DataContext is null.
        /// </summary>
        public ViewModel GetViewModel()
        {
            return (ViewModel)DataContext;
        }

        public void SetViewModel(ViewModel vm)
        {
            DataContext = vm;
        }
        
        /// <summary>
        /// A site change invalidates everything below it: buildings and each row's files are
        /// cleared, and both combos and Next are disabled before LoadBuildings runs on a pool
        /// thread.
        /// </summary>
        private void ComboSite_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Picking a real site clears SiteFromSettings; picking a Notice leaves the flag as it
            // was.
            if (GetViewModel().SelectedSite is StorageItem)
                GetOptions().SiteFromSettings = false;
                
            GetViewModel().Buildings = new List<object>();
            GetViewModel().BuildingsEnabled = false;
            foreach (var item in GetViewModel().ModelMatches)
            {
                (item as ModelMatch).Files = new List<object>();
            }
            GetViewModel().BuildingModelsEnabled = false;
            GetViewModel().NextEnabled = false;
            ThreadPool.QueueUserWorkItem(new WaitCallback(GetViewModel().LoadBuildings));
        }

        /// <summary>
        /// A building change clears each row's file list and disables Next; the files are reloaded
        /// only when there are model rows.
        /// </summary>
        private void ComboBuilding_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            foreach (var item in GetViewModel().ModelMatches)
            {
                (item as ModelMatch).Files = new List<object>();
            }
            GetViewModel().BuildingModelsEnabled = false;
            GetViewModel().NextEnabled = false;
            if (GetViewModel().ModelMatches.Count > 0)
            {
                ThreadPool.QueueUserWorkItem(new WaitCallback(GetViewModel().LoadBuildingModels));
            }
        }

        /// <summary>
        /// Applies the header checkbox to the rows selected in the grid, not to every row, then
        /// recomputes NextEnabled because checked models must each have a file.
        /// </summary>
        private void uiSelectPageAllCheckbox_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            if (cb != null && cb.IsChecked != null)
            {
                foreach (var checkedItem in ModelGrid.SelectedItems)
                {
                    ((checkedItem as ModelMatch).CheckedModel as ViewModel.ModelFile).Checked = cb.IsChecked.Value;
                }
            }
            // No state is passed, so LoadModelFiles only recomputes NextEnabled and makes no
            // settings request.
            ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(GetViewModel().LoadModelFiles));
        }

        /// <summary>
        /// Sets UploadRooms on the selected grid rows only; it does not affect NextEnabled, so
        /// nothing is recomputed.
        /// </summary>
        private void uiSelectPageAllCheckboxUploadRooms_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            if (cb != null && cb.IsChecked != null)
            {
                foreach (var checkedItem in ModelGrid.SelectedItems)
                {
                    ((checkedItem as ModelMatch).CheckedModel as ViewModel.ModelFile).UploadRooms = cb.IsChecked.Value;
                }
            }
        }
        
        /// <summary>
        /// Process.Start with a web address hands it to the shell, which opens it in the default
        /// browser.
        /// </summary>
        private void LinkPreview_RequestNavigate(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.calbedex.com/field/navisworks/ifc-export/");
        }
    }
}
