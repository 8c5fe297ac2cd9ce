/*
 * Loads the upload targets for checked Navisworks models in three steps, each run on a pool
 * thread: sites from the server, then buildings of the chosen site, then for each model the server
 * files of the chosen building. Results are published through properties that raise change
 * notifications. checkMdelFiles builds one ModelMatch row per exportable model in the document,
 * and each loader asks the SiteSource from Options2 for saved export settings so it can preselect
 * the site, building or file a model used last. The steps depend on each other: LoadBuildings
 * needs SelectedSite to be a StorageItem, LoadBuildingModels needs SelectedBuilding to be a
 * ViewBuilding, and LoadModelFiles decides NextEnabled. A change of NextEnabled is reported
 * through stateChanged, posted via an AsyncOperation captured at construction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Controls;
using System.Threading;
using System.Windows.Media;
using System.Collections.ObjectModel;
using Calbedex.Plugins.Core.RPC;
using PluginCore.RPC;
using Model = Autodesk.Navisworks.Api.Model;

namespace BoxUpload
{
    public partial class UploadPage2
    {
        public class ViewModel : INotifyPropertyChanged
        {
            /// <summary>
            /// CreateOperation(null) captures the SynchronizationContext that is current when the
            /// view model is built, so Post in the NextEnabled setter delivers
            /// RaiseEventInNewThread to that context, not to the thread that changed the value.
            /// </summary>
            private readonly System.ComponentModel.AsyncOperation _asyncOperation = AsyncOperationManager.CreateOperation(null);

            /// <summary>
            /// Every loader gets its SiteSource from here and checkMdelFiles gets the document from
            /// it; the page assigns it through its Options setter, so it must be set before any
            /// loader runs.
            /// </summary>
            public DocumentContext Options2;

            /// <summary>
            /// Sites and Buildings start as empty lists so bindings and the Count check in
            /// RefreshAfterDelay see a list; ModelMatches stays null until something assigns it.
            /// </summary>
            public ViewModel()
            {
                Sites = new List<object>();

                Buildings = new List<object>();
            }

            public ObservableCollection<ComboBoxItem> cbItems { get; set; }

            public ComboBoxItem SelectedcbItem { get; set; }
            /// <summary>
            /// Each element is cast to ModelMatch by the loaders, which iterate it without a null
            /// check, so it must hold a list before LoadSites, LoadBuildings, LoadModelFiles or
            /// LoadBuildingModels runs.
            /// </summary>
            public List<object> _ModelMatches { get; set; }
            public event PropertyChangedEventHandler PropertyChanged;
            /// <summary>
            /// Raised only by RaiseEventInNewThread; the page subscribes through AddStateChanged
            /// and forwards it to the wizard.
            /// </summary>
            EventHandler stateChanged;
            /// <summary>
            /// Lock-free add: the handler is combined into a snapshot of the field and published
            /// with CompareExchange; if another thread changed the field in between, the returned
            /// value differs from the snapshot and the loop retries with the newer delegate.
            /// </summary>
            public void AddStateChanged(EventHandler del) { EventHandler comparand = stateChanged; EventHandler value; do { value = comparand; EventHandler d = (EventHandler)Delegate.Combine(value, del); comparand = System.Threading.Interlocked.CompareExchange(ref stateChanged, d, value); } while (comparand != value); }
            /// <summary>
            /// Same retry loop as AddStateChanged but with Delegate.Remove; removing a handler that
            /// is not attached leaves the delegate as it was.
            /// </summary>
            public void RemoveStateChanged(EventHandler del) { EventHandler comparand = stateChanged; EventHandler value; do { value = comparand; EventHandler d = (EventHandler)Delegate.Remove(value, del); comparand = System.Threading.Interlocked.CompareExchange(ref stateChanged, d, value); } while (comparand != value); }

            /// <summary>
            /// ModelMatch rows inherit this method and use it for their own SelectedFile and Files
            /// notifications.
            /// </summary>
            protected void RaisePropertyChanged(string prop)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(prop));
                }
            }

            private List<object> _Sites;
            /// <summary>
            /// Holds StorageItem sites and Notice placeholders; like every setter here it compares
            /// by reference, so only a new list instance raises a notification.
            /// </summary>
            public List<object> Sites
            {
                get { return this._Sites; }
                set
                {
                    if (this._Sites == value)
                        return;
                    this._Sites = value;
                    this.RaisePropertyChanged("Sites");
                }
            }

            private string _AccountRestrictions;
            /// <summary>
            /// Message text for the user; loaders overwrite it once per model that has settings, so
            /// the last such model's ModelConflictMessage is what remains.
            /// </summary>
            public string AccountRestrictions
            {
                get { return this._AccountRestrictions; }
                set
                {
                    if (this._AccountRestrictions == value)
                        return;
                    this._AccountRestrictions = value;
                    this.RaisePropertyChanged("AccountRestrictions");
                }
            }

            private List<object> _Buildings;
            public List<object> Buildings
            {
                get { return this._Buildings; }
                set
                {
                    if (_Buildings == value)
                        return;
                    this._Buildings = value;
                    this.RaisePropertyChanged("Buildings");
                }
            }

            public List<object> ModelMatches
            {
                get { return this._ModelMatches; }
                set
                {
                    if (this._ModelMatches == value)
                        return;
                    this._ModelMatches = value;
                    this.RaisePropertyChanged("ModelMatches");
                }
            }

            private bool _SitesEnabled;
            public bool SitesEnabled
            {
                get { return this._SitesEnabled; }
                set
                {
                    if (this._SitesEnabled == value)
                        return;
                    this._SitesEnabled = value;
                    this.RaisePropertyChanged("SitesEnabled");
                }
            }
            private bool _BuildingsEnabled;
            public bool BuildingsEnabled
            {
                get { return this._BuildingsEnabled; }
                set
                {
                    if (this._BuildingsEnabled == value)
                        return;
                    this._BuildingsEnabled = value;
                    this.RaisePropertyChanged("BuildingsEnabled");
                }
            }
            private bool _BuildingModelsEnabled;
            /// <summary>
            /// Also raises BuildingModelsColumnEnabled so bindings that use that name refresh
            /// together with this flag.
            /// </summary>
            public bool BuildingModelsEnabled
            {
                get { return this._BuildingModelsEnabled; }
                set
                {
                    if (this._BuildingModelsEnabled == value)
                        return;
                    this._BuildingModelsEnabled = value;
                    this.RaisePropertyChanged("BuildingModelsEnabled");
                    this.RaisePropertyChanged("BuildingModelsColumnEnabled");
                }
            }
            private string _NewUploadVisibility;
            /// <summary>
            /// Holds the strings "Visible" or "Collapsed", which Validate chooses from the
            /// UseNewUpload setting.
            /// </summary>
            public string NewUploadVisibility
            {
                get { return this._NewUploadVisibility; }
                set
                {
                    if (this._NewUploadVisibility == value)
                        return;
                    this._NewUploadVisibility = value;
                    this.RaisePropertyChanged(nameof(NewUploadVisibility));
                }
            }
            private ExportSettings _ExportSettings;
            public ExportSettings ExportSettings
            {
                get { return this._ExportSettings; }
                set
                {
                    if (this._ExportSettings == value)
                        return;
                    this._ExportSettings = value;
                    this.RaisePropertyChanged("ExportSettings");
                }
            }

            private bool _NextEnabled;
            /// <summary>
            /// The page reports this value to the wizard as its own NextEnabled, so it gates moving
            /// to the upload.
            /// </summary>
            public bool NextEnabled
            {
                get
                {
                    return this._NextEnabled;
                }
                set
                {
                    if (this._NextEnabled == value)
                        return;
                    this._NextEnabled = value;
                    this.RaisePropertyChanged("NextEnabled");
                    this.RaisePropertyChanged("NextDisabled");

                    // Posting instead of raising directly runs the stateChanged subscribers on the
                    // captured context, even when this setter runs on a pool thread as it does
                    // from LoadModelFiles; it happens only when the value actually changes.
                    _asyncOperation.Post(new SendOrPostCallback(RaiseEventInNewThread), null);
                }
            }

            private object _SelectedSite;
            /// <summary>
            /// Either a StorageItem or a Notice placeholder; LoadBuildings and LoadBuildingModels
            /// proceed only when it is a StorageItem, and Initialize casts it to one.
            /// </summary>
            public object SelectedSite
            {
                get { return this._SelectedSite; }
                set
                {
                    if (this._SelectedSite == value)
                        return;
                    this._SelectedSite = value;
                    this.RaisePropertyChanged("SelectedSite");
                }
            }

            private object _SelectedBuilding;
            /// <summary>
            /// Either a ViewBuilding or a Notice placeholder; LoadBuildingModels returns early
            /// unless it is a ViewBuilding.
            /// </summary>
            public object SelectedBuilding
            {
                get { return this._SelectedBuilding; }
                set
                {
                    if (this._SelectedBuilding == value)
                        return;

                    this._SelectedBuilding = value;
                    this.RaisePropertyChanged("SelectedBuilding");
                }
            }

            private string _message;
            public string Message
            {
                get { return this._message; }
                set
                {
                    if (this._message == value)
                        return;
                    this._message = value;
                    this.RaisePropertyChanged("Message");
                }
            }

            /// <summary>
            /// Runs on a pool thread; state is ignored. It builds the site list, prefixes each site
            /// name with its restriction descriptions, publishes Sites, then preselects the site
            /// that the models' saved export settings agree on.
            /// </summary>
            internal void LoadSites(object state)
            {
                SiteSource api = Options2.CreateDocumentInfo();
                List<object> sites = new List<object>();
                try
                {
                    List<StorageItem> vs = api.GetSites();
                    // Three sites give [Notice "Select site", s1, s2, s3]; one site gives [s1] so
                    // it is selected by default; none gives a single notice. In every branch the
                    // list has at least one item, which sites[0] below relies on.
                    if (vs.Count > 1)
                    {
                        sites.Add(new App.Export.Notice<string>("Select site"));
                    }
                    else if (vs.Count == 0)
                    {
                        sites.Add(new App.Export.Notice<string>("No site available"));
                    }
                    sites.AddRange(vs);
                }
                catch (Exception)
                {
                    // A failed request leaves a list with only this notice, so the page shows the
                    // message instead of sites.
                    sites.Add(new App.Export.Notice<string>("Failed to retrieve Account Id. Check internet connection. Check that Calbedex settings are valid, in case of internal network."));
                }

                foreach (var item in sites)
                {
                    StorageItem vs2 = item as StorageItem;
                    if (vs2 == null)
                        continue;

                    StringBuilder sb = new StringBuilder();
                    var restrictions = vs2.Children;
                    // Distinct drops repeated descriptions before they are joined, so two children
                    // with the same description show their text once.
                    var gets = restrictions.Select(w => EnumExtensions.GetDescription(w)).Distinct();
                    foreach (var value in gets)
                    {
                        if (sb.Length > 0)
                            sb.Append("; ");
                        // The replacements are applied to each description before it is joined.
                        var val = value.ToString().Replace("Printing", "Exporting").Replace("Linking", "updating").Replace("Creating External Reference", "Creating Item Groups");
                        sb.Append(val);
                    }

                    // A site "North" whose children have descriptions A and B becomes "A; B\t
                    // \tNorth"; a site with no children keeps its name.
                    if (sb.Length > 0)
                        vs2.Name = sb.ToString() + "\t \t" + vs2.Name;
                }

                this.Sites = sites;
                object matchedSite = null;
                bool sameAccount = true;

                // Preselection: matchedSite takes the first site whose Id equals a model's
                // SelectedSiteID; if a later model points to a different site, sameAccount turns
                // false and stays false.
                foreach (ModelMatch item in this.ModelMatches)
                {
                    ExportSettings _exSettings = null;
                    try
                    {
                        ModelFile vmItem = item.CheckedModel as ModelFile;
                        // The lookup passes 0 as the site ID, because no site is chosen at this
                        // stage.
                        _exSettings = api.GetExportSettings(0, vmItem.ModelGuid, vmItem.FileName, 0);
                    }
                    catch
                    {
                    }

                    // A SelectedSiteID of 0 means the model has no saved site, so it does not
                    // vote.
                    if (_exSettings != null && _exSettings.SelectedSiteID != 0)
                    {
                        foreach (var sit in sites)
                        {
                            if (sit is StorageItem)
                            {
                                StorageItem candidate = sit as StorageItem;
                                if (candidate.Id == _exSettings.SelectedSiteID)
                                {
                                    if (matchedSite != null && !candidate.Equals(matchedSite))
                                    {
                                        sameAccount = false;
                                        matchedSite = candidate;
                                        break;
                                    }
                                    else
                                    {
                                        matchedSite = candidate;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // Only runs when settings came back; each model overwrites the previous
                    // model's message.
                    if (_exSettings != null)
                        this.AccountRestrictions = _exSettings.ModelConflictMessage;
                }
                // Two models saved on sites 7 and 9 leave sameAccount false, so the first list
                // entry (a notice or the only site) is selected instead of guessing.
                if (sameAccount && matchedSite != null)
                    this.SelectedSite = matchedSite;
                else
                    this.SelectedSite = sites[0];

                this.SitesEnabled = true;
            }

            /// <summary>
            /// Runs on a pool thread after a site change and mirrors LoadSites: it fetches
            /// buildings of the selected site, adds a leading notice when there are zero or
            /// several, and preselects the building that all models' saved settings point to.
            /// </summary>
            internal void LoadBuildings(object state)
            {
                ViewBuilding[] vb = null;
                // A Notice in SelectedSite means no real site is selected; the method returns
                // without touching Buildings or BuildingsEnabled.
                if (!(this.SelectedSite is StorageItem))
                    return;
                var siteInfo = (StorageItem)this.SelectedSite;
                SiteSource api = Options2.CreateDocumentInfo();
                try
                {
                    var vb2 = api.GetBuildings(siteInfo.Id).ToArray();
                    vb = vb2;
                }
                catch
                {
                    vb = null;
                }

                List<object> buildings = new List<object>();

                // A null vb stands for a failed request, which is different from an empty array
                // (no buildings).
                if (vb == null)
                {
                    buildings.Add(new App.Export.Notice<string>("Failed to retrieve Account Id. Check internet connection. Check that Calbedex settings are valid, in case of internal network."));
                }
                else
                {
                    if (vb.Length > 1)
                    {
                        buildings.Add(new App.Export.Notice<string>("Select building"));
                    }
                    else if (vb.Length == 0)
                    {
                        buildings.Add(new App.Export.Notice<string>("No building available"));
                    }
                    buildings.AddRange(vb);
                }

                // Same agreement rule as in LoadSites: one different SelectedBuildingID among the
                // models makes sameBuilding false and falls back to buildings[0].
                object modelOwningBuilding = null;
                bool sameBuilding = true;
                foreach (ModelMatch item in this.ModelMatches)
                {
                    ExportSettings _exSettings = null;
                    try
                    {
                        ModelFile vmItem = item.CheckedModel as ModelFile;
                        // Unlike in LoadSites, the lookup passes the selected site's Id.
                        _exSettings = api.GetExportSettings(siteInfo.Id, vmItem.ModelGuid, vmItem.FileName, 0);
                    }
                    catch
                    {
                    }
                    if (this.ExportSettings != null)
                        this.AccountRestrictions = _exSettings.ModelConflictMessage;
                    if (_exSettings != null && _exSettings.SelectedBuildingID != 0)
                    {
                        foreach (var building in buildings)
                        {
                            if (building is ViewBuilding)
                            {
                                ViewBuilding vs2 = building as ViewBuilding;
                                if (vs2.BuildingID == _exSettings.SelectedBuildingID)
                                {
                                    if (modelOwningBuilding != null && !vs2.Equals(modelOwningBuilding))
                                    {
                                        sameBuilding = false;
                                        modelOwningBuilding = vs2;
                                        break;
                                    }
                                    else
                                    {
                                        modelOwningBuilding = vs2;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                // SelectedBuilding is assigned before Buildings is published, and BuildingsEnabled
                // is set last.
                if (sameBuilding && modelOwningBuilding != null)
                    this.SelectedBuilding = modelOwningBuilding;
                else
                    this.SelectedBuilding = buildings[0];

                Buildings = buildings;
                this.BuildingsEnabled = true;
            }

            /// <summary>
            /// Recomputes NextEnabled. When state is the ModelMatch of a row whose file combo just
            /// closed, it first asks for that model's export settings against the chosen file and
            /// shows the returned ModelConflictMessage.
            /// </summary>
            internal void LoadModelFiles(object state)
            {
                SiteSource api = Options2.CreateDocumentInfo();

                // Callers pass null when they only need NextEnabled recomputed, as
                // LoadBuildingModels and the check-all box do.
                if (state != null)
                {
                    ModelMatch item2 = state as ModelMatch;
                    if (item2.SelectedFile is ModelFile)
                    {
                        ExportSettings exSettings2 = null;

                        var fileInfo = ((ModelFile)item2.SelectedFile).SourceItem;
                        StorageItem siteInfo = SelectedSite as StorageItem;

                        try
                        {
                            var accountId = siteInfo != null ? siteInfo.Id : 0;
                            // The site ID falls back to 0 when no real site is selected, and the
                            // file ID falls back to 0 for "Create new file", whose SourceItem is
                            // null.
                            exSettings2 = api.GetExportSettings(accountId, ((ModelFile)item2.CheckedModel).NavisModel.Guid.ToString(), System.IO.Path.GetFileName(((ModelFile)item2.CheckedModel).NavisModel.FileName), fileInfo != null ? fileInfo.ID : 0);
                        }
                        catch
                        {
                            AccountRestrictions = "Settings are not available";
                        }

                        if (exSettings2 != null)
                            this.AccountRestrictions = exSettings2.ModelConflictMessage;
                    }
                }
                // A checked model whose selected entry is not a ModelFile (nothing chosen, or a
                // Notice) makes samefileparam false; unchecked models do not count.
                bool samefileparam = true;
                foreach (ModelMatch item2 in this.ModelMatches)
                {
                    ModelFile m = item2.CheckedModel as ModelFile;
                    if (!(item2.SelectedFile is ModelFile) && m.Checked)
                        samefileparam = false;
                }

                // Next is enabled only when building files have loaded and every checked model has
                // a real file entry selected.
                this.NextEnabled = this.BuildingModelsEnabled & samefileparam;
            }

            internal static void NormalizeFileName(ModelFile cm, bool ve)
            {
                var t = ".ifc";
                if (cm.FileName.Contains(t) & ve)
                    cm.FileName = cm.FileName.Substring(0, cm.FileName.IndexOf(t));
                // A null Suffix passes both tests, and concatenating null adds nothing, so the
                // name just gains ".ifc".
                if (cm.Suffix != "\u0000" && cm.Suffix != String.Empty)
                    cm.FileName = cm.FileName += t + cm.Suffix;
            }

            /// <summary>
            /// Runs on a pool thread after a building change. It loads the building's server files,
            /// sets RoomsEnabled from the building settings, then gives each model row a file list
            /// that starts with "Create new file" and preselects the entry that matches the model.
            /// </summary>
            internal void LoadBuildingModels(object state)
            {
                List<ViewBuildingModel> files = null;
                // A Notice in SelectedBuilding means no real building is selected; the method
                // returns and BuildingModelsEnabled stays false.
                if (!(this.SelectedBuilding is ViewBuilding))
                    return;
                ViewBuilding buildingInfo = (ViewBuilding)this.SelectedBuilding;
                SiteSource api = Options2.CreateDocumentInfo();
                try
                {
                    files = api.GetBuildingFiles(buildingInfo.BuildingID).Cast<ViewBuildingModel>().ToList();
                }
                catch
                {
                    files = null;
                }

                try
                {
                    // If the settings request fails, the method returns before any row gets files,
                    // so BuildingModelsEnabled and NextEnabled stay false.
                    Options2.RoomsEnabled = api.GetBuildingSettings(buildingInfo.BuildingID, null).LevelsAllowed;
                }
                catch
                {
                    return;
                }

                foreach (ModelMatch item in this.ModelMatches)
                {
                    // Each model row gets its own list and its own ModelFile objects, so Enabled
                    // and SelectedFile set for one row do not affect another.
                    List<object> _files = new List<object>();
                    if (files == null)
                        _files.Add(new App.Export.Notice<string>("Failed to retrieve Account Id. Check internet connection. Check that Calbedex settings are valid, in case of internal network."));
                    else
                    {
                        List<ModelFile> fls = new List<ModelFile>();
                        foreach (ViewBuildingModel file in files)
                        {
                            // A file without MainUpload gets a null FileName, which becomes
                            // "Empty" on the next line; the server file's Name goes into Suffix.
                            ModelFile fil = new ModelFile() { SourceItem = file, FileName = file.MainUpload != null ? file.MainUpload.FileName : null, Suffix = file.Name, RoomsRequired = file.Surroundings };
                            if (fil.FileName == string.Empty || fil.FileName == null)
                                fil.FileName = "Empty";
                            NormalizeFileName(fil, false);
                            fls.Add(fil);
                        }
                        // "Create new file" is always first and has no SourceItem, so it is always
                        // enabled and selected unless a later entry replaces it.
                        _files.Add(new ModelFile() { FileName = "Create new file", Suffix = null, RoomsRequired = false, SourceItem = null });
                        _files.AddRange(fls);
                    }

                    ModelFile vmItem = item.CheckedModel as ModelFile;

                    foreach (var entry in _files)
                    {
                        ModelFile file = entry as ModelFile;
                        if (file == null)
                            continue;

                        var guid = file.SourceItem != null && file.SourceItem.MainUpload != null ? file.SourceItem.MainUpload.ExternalID : null;

                        // Entries whose uploaded ExternalID belongs to another model are disabled.
                        // All others are enabled and become SelectedFile in turn, so the last one
                        // wins: for [Create new, F1 with the model's Guid, F2 with no upload], F2
                        // ends up selected.
                        if (guid != null && guid != vmItem.ModelGuid)
                        {
                            file.Enabled = false;
                        }
                        else
                        {
                            file.Enabled = true;
                            item.SelectedFile = file;
                        }
                    }

                    // Files is assigned after SelectedFile, and only a new list instance raises a
                    // notification.
                    item.Files = _files;
                }

                // LoadModelFiles(null) then recomputes NextEnabled from the selections made above.
                this.BuildingModelsEnabled = true;
                LoadModelFiles(null);
            }

            /// <summary>
            /// Runs on a pool thread with the page dispatcher as state. It rebuilds ModelMatches on
            /// the dispatcher, then reloads building files when there are models and a building
            /// list.
            /// </summary>
            internal void RefreshAfterDelay(object state)
            {
                Thread.Sleep(100);

                ((System.Windows.Threading.Dispatcher)state).Invoke(checkMdelFiles);
                // Dispatcher.Invoke is synchronous, so ModelMatches is already replaced here.
                // Buildings.Count also counts notices, but LoadBuildingModels returns unless
                // SelectedBuilding is a ViewBuilding.
                if (ModelMatches.Count > 0)
                {
                    if (Buildings.Count > 0)
                    {
                        LoadBuildingModels(this);
                    }
                }
            }

            /// <summary>
            /// Invoked only through _asyncOperation.Post from the NextEnabled setter; sender and
            /// arguments are null.
            /// </summary>
            private void RaiseEventInNewThread(object arg)
            {
                if (stateChanged != null)
                    stateChanged(null, null);
            }

            /// <summary>
            /// Must run on the dispatcher thread that owns the Navisworks document;
            /// RefreshAfterDelay calls it through Invoke. It replaces ModelMatches with a new list,
            /// so any earlier file choices and check states are dropped.
            /// </summary>
            void checkMdelFiles()
            {
                List<object> _ModelMatches = new List<object>();
                foreach (Model image in Options2.GetDocument().Models)
                {
                    // Models for which HasFirstMatch is false on the root item get no row.
                    if (!NavisworksSceneExporter.HasFirstMatch(image.RootItem))
                        continue;

                    // New rows start checked and with rooms upload on.
                    ModelFile cm = new ModelFile()
                    {
                        FileName = Path.GetFileName(image.FileName),

                        ModelGuid = image.Guid.ToString(),

                        NavisModel = image,

                        Color = Brushes.Red,

                        Checked = true,

                        UploadRooms = true,

                        Completion = 5,

                        FilePath = image.FileName
                    };

                    ModelMatch ami = new ModelMatch();

                    ami.CheckedModel = cm;

                    _ModelMatches.Add(ami);
                }

                this.ModelMatches = _ModelMatches;
                // With no rows, Next can never become true, because LoadBuildingModels and
                // LoadModelFiles have nothing to enable.
                if (this.ModelMatches.Count == 0)
                {
                    AccountRestrictions = "No model found in Navisworks BIM client";
                }
                else
                    AccountRestrictions = string.Empty;
            }

            /// <summary>
            /// Used both for a document model (CheckedModel) and for an entry in a row's file list
            /// (SelectedFile, Files). Only Enabled, Checked and UploadRooms raise change
            /// notifications; FileName, Color, Completion and FilePath do not, so a later change to
            /// them does not refresh bound views.
            /// </summary>
            public sealed class ModelFile : INotifyPropertyChanged
            {
                public event PropertyChangedEventHandler PropertyChanged;

                public bool RoomsRequired;
                public string Suffix;
                public string ModelGuid;
                public ViewBuildingModel SourceItem;
                public Model NavisModel;

                private string _FileName;
                public string FileName
                {
                    get { return this._FileName; }
                    set
                    {
                        this._FileName = value;
                    }
                }
                private bool _Enabled;
                /// <summary>
                /// Unlike the view model setters, these setters raise a notification even when the
                /// value is unchanged.
                /// </summary>
                public bool Enabled
                {
                    get { return this._Enabled; }
                    set
                    {
                        this._Enabled = value;
                        this.RaisePropertyChanged("Enabled");
                    }
                }
                private System.Windows.Media.SolidColorBrush _Color;
                public System.Windows.Media.SolidColorBrush Color
                {
                    get { return this._Color; }
                    set
                    {
                        this._Color = value;
                    }
                }
                private bool _Checked;
                public bool Checked
                {
                    get { return this._Checked; }
                    set
                    {
                        this._Checked = value;
                        this.RaisePropertyChanged("Checked");
                    }
                }
                private bool _UploadRooms;
                public bool UploadRooms
                {
                    get { return this._UploadRooms; }
                    set
                    {
                        this._UploadRooms = value;
                        this.RaisePropertyChanged("UploadRooms");
                    }
                }
                private int _Completion;
                public int Completion
                {
                    get { return this._Completion; }
                    set
                    {
                        this._Completion = value;
                    }
                }

                private string _path;
                public string FilePath
                {
                    get { return this._path; }
                    set
                    {
                        this._path = value;
                    }
                }
                private void RaisePropertyChanged(string prop)
                {
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs(prop));
                    }
                }
            }
        }

        /// <summary>
        /// One grid row. It derives from ViewModel to reuse RaisePropertyChanged, so each row also
        /// gets its own empty Sites and Buildings lists and its own AsyncOperation.
        /// </summary>
        public sealed class ModelMatch : ViewModel
        {
            private object _CheckedModel;
            /// <summary>
            /// Holds the document model's ModelFile; its setter raises no notification.
            /// </summary>
            public object CheckedModel
            {
                get { return this._CheckedModel; }
                set
                {
                    if (this._CheckedModel == value)
                        return;
                    this._CheckedModel = value;
                }
            }
            private object _SelectedFile;
            /// <summary>
            /// Holds the chosen entry from Files, a ModelFile or a Notice; LoadModelFiles checks it
            /// with "is ModelFile" to gate Next.
            /// </summary>
            public object SelectedFile
            {
                get { return this._SelectedFile; }
                set
                {
                    if (this._SelectedFile == value)
                        return;
                    this._SelectedFile = value;
                    this.RaisePropertyChanged("SelectedFile");
                }
            }

            private List<object> _Files;
            public List<object> Files
            {
                get { return this._Files; }
                set
                {
                    if (this._Files == value)
                        return;
                    this._Files = value;
                    this.RaisePropertyChanged("Files");
                }
            }
        }
    }
}
