/*
 * Drives a wizard page where the user picks a site, a capture group and the open Navisworks models
 * to export, then fills the shared ExportOptions from those choices. ExportModel is the page's
 * DataContext and holds the bound lists and flags; sites and capture groups are fetched on
 * thread-pool threads through the service returned by exportOptions.epv(), while the model list is
 * rebuilt on the dispatcher thread from exportOptions.epu().Models. Options must be set before
 * BeginSiteLoad, because every load reads exportOptions. Changing site clears capture groups and
 * starts a new capture-group load, and choosing a capture group turns Next on or off. Each real
 * change to NextEnabled is posted back as a ready event, which the page relays to its changed
 * handlers so the wizard can re-read NextEnabled. CommitExport checks the name, container files
 * and the checked rows before it fills the export file list and calls the next handler.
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
using System.Reflection;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.DocumentParts;
using Autodesk.Navisworks.Api.Plugins;
using Calbedex.Plugins.Core.RPC;
using Application = Autodesk.Navisworks.Api.Application;
using DataTable = System.Data.DataTable;
using Model = Autodesk.Navisworks.Api.Model;
using View = Autodesk.Navisworks.Api.View;
using System.Linq.Expressions;

namespace App
{
    /// <summary>
    /// Interaction logic for ExportSelectionPage.xaml
    /// </summary>
    public partial class ExportSelectionPage : UserControl, IWizardPage
    {
        /// <summary>
        /// Holds the page state bound by the view. Most setters raise PropertyChanged only when the
        /// new value differs: lists are compared by reference, so assigning a new list always
        /// notifies, while changing the contents of the same list never does.
        /// </summary>
        public class ExportModel : INotifyPropertyChanged
        {
            /// <summary>
            /// Backing fields for cbItems and SelectedcbItem. Neither property raises change
            /// notification.
            /// </summary>
            private ObservableCollection<ComboBoxItem> comboBoxItems;
            private ComboBoxItem selectedComboBoxItem;

            #region Fields

            /// <summary>
            /// Shared with the page through GetOptions and Options. Site and capture-group loads,
            /// RefreshModels and CommitExport all read or fill this object.
            /// </summary>
            public ExportOptions exportOptions;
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
            /// <summary>
            /// Invoked by OnReady, which is posted after each change of NextEnabled. The page
            /// subscribes OnModelReady here in its constructor.
            /// </summary>
            private EventHandler readyHandler;
            private PropertyChangedEventHandler propertyChanged;
            private ExportSettings exportSettings;
            /// <summary>
            /// Counts capture-group loads that have been started. A load may publish its results
            /// only if its own number is still the latest.
            /// </summary>
            private int captureGroupLoad;
            private readonly object captureGroupLock = new object();
            /// <summary>
            /// Captures the synchronization context that is current when the model is constructed.
            /// NextEnabled posts OnReady through it, so ready handlers run on that context and not
            /// on the thread that changed the flag.
            /// </summary>
            private AsyncOperation asyncOperation = AsyncOperationManager.CreateOperation(null);

            #endregion

            #region Constructor

            /// <summary>
            /// Sites and CaptureGroups start as empty lists. ModelMatches stays null until
            /// BeginSiteLoad or RefreshModels assigns it.
            /// </summary>
            public ExportModel()
            {
                var list = new List<object>();
                sites = list;
                list = new List<object>();
                captureGroups = list;
            }

            #endregion

            #region Properties

            public ObservableCollection<ComboBoxItem> cbItems
            {
                get
                {
                    var self = this;

                    var result = self.comboBoxItems;

                    return result;
                }
                set => comboBoxItems = value;
            }

            public ComboBoxItem SelectedcbItem
            {
                get
                {
                    var self = this;

                    var result = self.selectedComboBoxItem;

                    return result;
                }
                set => selectedComboBoxItem = value;
            }

            /// <summary>
            /// Raw accessor for the model-match list, with no notification. The public ModelMatches
            /// property wraps it and raises "ModelMatches".
            /// </summary>
            public List<object> _ModelMatches
            {
                get
                {
                    var self = this;

                    var result = self.modelMatches;

                    return result;
                }
                set => modelMatches = value;
            }

            #endregion

            /// <summary>
            /// Lock-free subscribe: combines the handler with a snapshot of the field and stores
            /// the result only if the field still holds that snapshot. If another thread changed
            /// the field in between, the loop retries with the new value, so no concurrent add or
            /// remove is lost.
            /// </summary>
            public void AddReadyHandler(EventHandler handler)
            {
                EventHandler current = readyHandler;
                EventHandler original;
                do
                {
                    original = current;
                    var combined = (EventHandler) Delegate.Combine(original, handler);
                    current = Interlocked.CompareExchange(ref readyHandler, combined, original);
                } while (current != original);
            }

            /// <summary>
            /// Same compare-exchange retry loop as AddReadyHandler, but it removes the handler.
            /// Removing a handler that was never added leaves the list unchanged.
            /// </summary>
            public void RemoveReadyHandler(EventHandler handler)
            {
                EventHandler current = readyHandler;
                EventHandler original;
                do
                {
                    original = current;
                    var removed = (EventHandler) Delegate.Remove(original, handler);
                    current = Interlocked.CompareExchange(ref readyHandler, removed, original);
                } while (current != original);
            }

            #region INotifyPropertyChanged Members

            /// <summary>
            /// Explicit accessors that use the same compare-exchange loop on the propertyChanged
            /// field, so WPF bindings can subscribe and unsubscribe from any thread.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged
            {
                add
                {
                    PropertyChangedEventHandler current = propertyChanged;
                    PropertyChangedEventHandler original;
                    do
                    {
                        original = current;
                        var combined = (PropertyChangedEventHandler) Delegate.Combine(original, value);
                        current = Interlocked.CompareExchange(ref propertyChanged, combined, original);
                    } while (current != original);
                }
                remove
                {
                    PropertyChangedEventHandler current = propertyChanged;
                    PropertyChangedEventHandler original;
                    do
                    {
                        original = current;
                        var removed = (PropertyChangedEventHandler) Delegate.Remove(original, value);
                        current = Interlocked.CompareExchange(ref propertyChanged, removed, original);
                    } while (current != original);
                }
            }

            /// <summary>
            /// Does nothing when no one has subscribed. Otherwise it raises the event with this
            /// model as sender.
            /// </summary>
            protected void RaisePropertyChanged(string propertyName)
            {
                var self = this;

                if (self.propertyChanged == null) return;

                var sender = this;

                sender.propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }

            #endregion

            #region Navigation properties

            public List<object> Sites
            {
                get
                {
                    var self = this;

                    var result = self.sites;

                    return result;
                }
                set
                {
                    if (Equals(sites, value)) return;

                    sites = value;

                    RaisePropertyChanged("Sites");
                }
            }

            public string AccountRestrictions
            {
                get
                {
                    var self = this;

                    var result = self.accountRestrictions;

                    return result;
                }
                set
                {
                    if (accountRestrictions == value) return;

                    accountRestrictions = value;

                    RaisePropertyChanged("AccountRestrictions");
                }
            }

            public List<object> CaptureGroups
            {
                get
                {
                    var self = this;

                    var result = self.captureGroups;

                    return result;
                }
                set
                {
                    if (Equals(captureGroups, value)) return;

                    captureGroups = value;

                    RaisePropertyChanged("CaptureGroups");
                }
            }

            public List<object> ModelMatches
            {
                get
                {
                    var self = this;

                    var result = self._ModelMatches;

                    return result;
                }
                set
                {
                    if (Equals(_ModelMatches, value)) return;

                    _ModelMatches = value;

                    RaisePropertyChanged("ModelMatches");
                }
            }

            public bool SitesEnabled
            {
                get
                {
                    var self = this;

                    var result = self.sitesEnabled;

                    return result;
                }
                set
                {
                    if (sitesEnabled == value) return;

                    sitesEnabled = value;

                    RaisePropertyChanged("SitesEnabled");
                }
            }

            public bool CaptureGroupsEnabled
            {
                get
                {
                    var self = this;

                    var result = self.captureGroupsEnabled;

                    return result;
                }
                set
                {
                    if (captureGroupsEnabled == value) return;

                    captureGroupsEnabled = value;

                    RaisePropertyChanged("CaptureGroupsEnabled");
                }
            }

            /// <summary>
            /// Also raises "Controls", the same name NextEnabled raises, so anything bound to
            /// "Controls" is refreshed when either flag changes.
            /// </summary>
            public bool BuildingModelsEnabled
            {
                get
                {
                    var self = this;

                    var result = self.buildingModelsEnabled;

                    return result;
                }
                set
                {
                    if (buildingModelsEnabled == value) return;

                    buildingModelsEnabled = value;

                    RaisePropertyChanged("BuildingModelsEnabled");

                    RaisePropertyChanged("Controls");
                }
            }

            public ExportSettings ExportSettings
            {
                get
                {
                    var self = this;

                    var result = self.exportSettings;

                    return result;
                }
                set
                {
                    if (exportSettings == value) return;

                    exportSettings = value;

                    RaisePropertyChanged("ExportSettings");
                }
            }

            public bool NextEnabled
            {
                get
                {
                    var self = this;

                    var result = self.nextEnabled;

                    return result;
                }
                // Only a real change goes on. It raises "Controls" and "NextEnabled", then posts
                // OnReady through asyncOperation, and the page relays that to the wizard's changed
                // handlers.
                set
                {
                    if (nextEnabled == value) return;

                    nextEnabled = value;

                    RaisePropertyChanged("Controls");

                    RaisePropertyChanged("NextEnabled");

                    asyncOperation.Post(OnReady, null);
                }
            }

            #endregion

            #region Actions

            /// <summary>
            /// Holds either a ViewSite or a MessageItem placeholder. LoadCaptureGroups and
            /// CommitExport both depend on it being a ViewSite.
            /// </summary>
            public object SelectedSite
            {
                get
                {
                    var self = this;

                    var result = self.selectedSite;

                    return result;
                }
                set
                {
                    if (selectedSite == value) return;

                    selectedSite = value;

                    RaisePropertyChanged("SelectedSite");
                }
            }

            /// <summary>
            /// Holds either a ViewCaptureGroup or a MessageItem prompt.
            /// CaptureGroupBox_SelectionChanged treats anything that is not a ViewCaptureGroup as
            /// no choice.
            /// </summary>
            public object SelectedCaptureGroup
            {
                get
                {
                    var self = this;

                    var result = self.selectedCaptureGroup;

                    return result;
                }
                set
                {
                    if (selectedCaptureGroup == value) return;

                    selectedCaptureGroup = value;

                    RaisePropertyChanged("SelectedCaptureGroup");
                }
            }

            public string Message
            {
                get
                {
                    var self = this;

                    var result = self.message;

                    return result;
                }
                set
                {
                    if (message == value) return;

                    message = value;

                    RaisePropertyChanged("Message");
                }
            }

            #endregion

            #region Commands

            /// <summary>
            /// Runs on a thread-pool thread from BeginSiteLoad. The state argument is not read. The
            /// list it builds is never empty, so items[0] is always valid. With more than one site,
            /// a "Select a site" prompt comes first. With no sites, only a "No sites" message is
            /// added. With one site, that site is both the only entry and the selection. If dlp
            /// throws, only the rights message is added.
            /// </summary>
            internal void LoadSites(object state)
            {
                List<ViewSite> siteList;

                var service = exportOptions.epv();

                var items = new List<object>();

                try
                {
                    var loaded = service.dlp();

                    siteList = loaded;

                    if (siteList.Count > 1)
                        items.Add(new MessageItem<string>("Select a site"));
                    else if (siteList.Count == 0) items.Add(new MessageItem<string>("No sites"));

                    items.AddRange(siteList);
                }
                catch (Exception)
                {
                    items.Add(new MessageItem<string>("Your account has inadequate rights to use this"));
                }

                // Prefixes each ViewSite's name with its distinct application names. For example,
                // applications whose ToString values are "Bim_One" and "Fm_Two" give "BIM One & FM
                // Two:\t" followed by the old name. Message items are skipped.
                foreach (var item in items)
                {
                    var site = item as ViewSite;

                    if (site == null) continue;

                    var names = new StringBuilder();

                    foreach (var application in site.Applications.Distinct())
                    {
                        if (names.Length > 0) names.Append(" & ");

                        var name = application.ToString().Replace("Bim", "BIM").Replace("Fm", "FM").Replace("_", " ");

                        names.Append(name);
                    }

                    // A site with no applications keeps its name unchanged, because names is still
                    // empty.
                    if (names.Length > 0) site.Name = names + ":\t" + site.Name;
                }

                // Publishes the list before it sets the selection, so the selected item is already
                // part of Sites when SelectedSite changes.
                Sites = items;

                SelectedSite = items[0];

                SitesEnabled = true;
            }

            /// <summary>
            /// Runs on a thread-pool thread. It reads SelectedSite when it runs, not when it was
            /// queued. The counter is bumped before the site check, so even a load that returns
            /// early makes any load still in flight stale.
            /// </summary>
            internal void LoadCaptureGroups(object state)
            {
                ViewCaptureGroup[] groups;

                var load = Interlocked.Increment(ref captureGroupLoad);

                if (!(SelectedSite is ViewSite)) return;

                var site = (ViewSite) SelectedSite;

                var service = exportOptions.epv();

                // Any failure from dlf, of any exception type, is turned into a null array and
                // reported below as the rights message, not thrown.
                try
                {
                    groups = service.dlf(site.ID).ToArray();
                }
                catch
                {
                    groups = null;
                }

                var items = new List<object>();

                if (groups == null)
                {
                    items.Add(new MessageItem<string>("Your account has inadequate rights to use this"));
                }
                else
                {
                    // With at least one group, a prompt item comes first, so the initial selection
                    // is not a real group and Next stays off until the user picks one. With no
                    // groups, the list starts with the synthetic ID-0 entry, so that entry is
                    // selected at once.
                    if (groups.Length != 0) items.Add(new MessageItem<string>(StringTable.nji(-1973986063)));

                    // Synthetic entry with ID 0. CommitExport treats ID 0 as needing an output
                    // name, and the selection handler shows the name box when it finds this entry
                    // by name.
                    items.Add(new ViewCaptureGroup {Name = StringTable.nji(-1973986156), ID = 0});

                    items.AddRange(groups);
                }

                // The check and the publish happen under one lock, so a newer load cannot slip in
                // between them. For example, if load 1 finishes after load 2 has started, load 1
                // reads 2 and discards its items.
                lock (captureGroupLock)
                {
                    // Only the most recently started load may publish its groups.
                    if (load != Volatile.Read(ref captureGroupLoad)) return;

                    SelectedCaptureGroup = items[0];

                    CaptureGroups = items;

                    CaptureGroupsEnabled = true;
                }
            }

            /// <summary>
            /// Queued from ModelGrid_IsVisibleChanged with the page Dispatcher as state. It waits
            /// 100 ms on the pool thread, then runs RefreshModels synchronously on that
            /// dispatcher's thread.
            /// </summary>
            internal void RefreshModelsOnUi(object state)
            {
                Thread.Sleep(100);

                ((Dispatcher) state).Invoke(RefreshModels);
            }

            #endregion

            #region Event Handler

            /// <summary>
            /// Called through asyncOperation.Post. Handlers get a null sender and null args.
            /// </summary>
            private void OnReady(object state)
            {
                var self = this;

                if (self.readyHandler == null) return;

                var sender = this;

                sender.readyHandler(null, null);
            }

            #endregion

            #region View methods

            /// <summary>
            /// Rebuilds the match list from the models of the document returned by epu(). Only
            /// models whose root item passes ModelTreeHelper.vkk are kept. Each kept model becomes
            /// a checked entry with rooms upload on, paired with a placeholder "Select a model"
            /// file whose selectedPath is null.
            /// </summary>
            private void RefreshModels()
            {
                var matches = new List<object>();

                var models = exportOptions.epu().Models;

                foreach (var model in models)
                {
                    if (!ModelTreeHelper.vkk(model.RootItem)) continue;

                    var entry = new ModelEntry {FileName = Path.GetFileName(model.FileName)};

                    var guid = model.Guid;

                    entry.modelGuid = guid.ToString();

                    entry.navisModel = model;

                    entry.Color = Brushes.Red;

                    entry.Checked = true;

                    entry.UploadRooms = true;

                    // Set through the non-notifying setter, like FileName, Color and FilePath.
                    entry.Completion = 5;

                    entry.FilePath = model.FileName;

                    var match = new ModelMatch {CheckedModel = entry};

                    match.SelectedFile = new ModelEntry
                    {
                        FileName = "Select a model",
                        selectedPath = null,
                        isExcluded = false,
                        buildingModel = null
                    };

                    matches.Add(match);
                }

                // Always a new list, so the setter always raises "ModelMatches", even when the
                // model count is unchanged.
                ModelMatches = matches;

                // With no qualifying models, a string-table message goes into AccountRestrictions.
                // Otherwise it is cleared to empty, which replaces the "Retrieving job list..."
                // text set before the refresh.
                if (ModelMatches.Count == 0)
                {
                    AccountRestrictions = StringTable.nji(-1973986137);

                    return;
                }

                AccountRestrictions = string.Empty;
            }

            #endregion

            #region Nested type: ModelEntry

            /// <summary>
            /// One row's data for a model. Only Enabled, Checked and UploadRooms raise
            /// PropertyChanged, and they do so on every set, even when the value is the same.
            /// FileName, Color, Completion and FilePath change without notification.
            /// </summary>
            public sealed class ModelEntry : INotifyPropertyChanged
            {
                private bool enabled;
                public bool isExcluded;
                private SolidColorBrush color;
                private bool isChecked;
                private bool uploadRooms;
                private int completion;

                #region INotifyPropertyChanged Members

                public event PropertyChangedEventHandler PropertyChanged;

                #endregion

                #region Properties

                public string FileName
                {
                    get
                    {
                        var self = this;

                        var result = self.fileName;

                        return result;
                    }
                    set => fileName = value;
                }

                public bool Enabled
                {
                    get
                    {
                        var self = this;

                        var result = self.enabled;

                        return result;
                    }
                    set
                    {
                        enabled = value;

                        RaisePropertyChanged("Enabled");
                    }
                }

                public SolidColorBrush Color
                {
                    get
                    {
                        var self = this;

                        var result = self.color;

                        return result;
                    }
                    set => color = value;
                }

                public bool Checked
                {
                    get
                    {
                        var self = this;

                        var result = self.isChecked;

                        return result;
                    }
                    set
                    {
                        isChecked = value;

                        RaisePropertyChanged("Checked");
                    }
                }

                public bool UploadRooms
                {
                    get
                    {
                        var self = this;

                        var result = self.uploadRooms;

                        return result;
                    }
                    set
                    {
                        uploadRooms = value;

                        RaisePropertyChanged(StringTable.nji(-1973983999));
                    }
                }

                public int Completion
                {
                    get
                    {
                        var self = this;

                        var result = self.completion;

                        return result;
                    }
                    set => completion = value;
                }

                public string FilePath
                {
                    get
                    {
                        var self = this;

                        var result = self.filePath;

                        return result;
                    }
                    set => filePath = value;
                }

                #endregion

                #region Fields

                private string fileName;
                /// <summary>
                /// Path of the chosen counterpart file. CommitExport copies it from the match's
                /// SelectedFile into the export item. The placeholder entry leaves it null.
                /// </summary>
                public string selectedPath;
                public string modelGuid;
                public ViewBuildingModel buildingModel;
                private string filePath;

                #endregion

                /// <summary>
                /// The Navisworks model this entry stands for. CommitExport reads FileName and
                /// SourceFileName from it.
                /// </summary>
                public Model navisModel;

                #region Methods

                /// <summary>
                /// Reads the event field once into a local, then invokes that copy. The copy is not
                /// affected if another thread unsubscribes between the null check and the call.
                /// </summary>
                private void RaisePropertyChanged(string propertyName)
                {
                    var self = this;

                    var handler = self.PropertyChanged;

                    if (handler == null) return;

                    handler(this, new PropertyChangedEventArgs(propertyName));
                }

                #endregion
            }

            #endregion
        }

        #region Nested type: ModelMatch

        /// <summary>
        /// One grid row: the local model entry paired with the file picked for it. It derives from
        /// ExportModel so it can use RaisePropertyChanged, which also gives every row its own empty
        /// site and capture-group lists.
        /// </summary>
        public sealed class ModelMatch : ExportModel
        {
            private object checkedModel;
            private object selectedFile;
            private List<object> files;

            #region Properties

            /// <summary>
            /// Holds an ExportModel.ModelEntry. CheckBox_Click, HasContainers and CommitExport all
            /// cast it back to that type. Changing it raises no notification.
            /// </summary>
            public object CheckedModel
            {
                get
                {
                    var self = this;

                    var result = self.checkedModel;

                    return result;
                }
                set
                {
                    if (checkedModel == value) return;

                    checkedModel = value;
                }
            }

            /// <summary>
            /// Compares by reference through GetSelectedFile and raises "SelectedFile" only when a
            /// different object is assigned. CommitExport casts the value to ModelEntry.
            /// </summary>
            public object SelectedFile
            {
                get
                {
                    object result;

                    result = GetSelectedFile();

                    return result;
                }
                set
                {
                    if (GetSelectedFile() == value) return;

                    SetSelectedFile(value);

                    RaisePropertyChanged("SelectedFile");
                }
            }

            /// <summary>
            /// Cleared to a new empty list for every row whenever the site selection changes.
            /// </summary>
            public List<object> Files
            {
                get
                {
                    var self = this;

                    var result = self.files;

                    return result;
                }
                set
                {
                    if (Equals(files, value)) return;

                    files = value;

                    RaisePropertyChanged("Files");
                }
            }

            #endregion

            #region Methods

            private void SetSelectedFile(object value)
            {
                selectedFile = value;
            }

            private object GetSelectedFile()
            {
                var self = this;

                var result = self.selectedFile;

                return result;
            }

            #endregion
        }

        #endregion

        #region Constructors

        /// <summary>
        /// In the designer, it returns before creating a view model, so DataContext stays unset
        /// there. At run time, it subscribes OnModelReady to this first model only. A model later
        /// assigned through SetViewModel gets no ready subscription.
        /// </summary>
        public ExportSelectionPage()
        {
            InitializeComponent();

            if (DesignerProperties.GetIsInDesignMode(this)) return;

            var model = new ExportModel();

            DataContext = model;

            GetViewModel().AddReadyHandler(OnModelReady);
        }

        #endregion

        #region Properties

        public ExportOptions GetOptions()
        {
            var self = this;

            var result = self.GetViewModel().exportOptions;

            return result;
        }

        /// <summary>
        /// Write-only. It stores the options on the current view model, so it must be set again
        /// after SetViewModel replaces that model.
        /// </summary>
        public ExportOptions Options
        {
            set => GetViewModel().exportOptions = value;
        }

        public string Title => StringTable.nji(-1973986198);

        /// <summary>
        /// This page is never skipped by the wizard.
        /// </summary>
        public bool SkipPage => false;

        public bool NextEnabled => GetViewModel().NextEnabled;

        #endregion

        private CompletedHandler nextHandler;
        private EventHandler changedHandler;

        /// <summary>
        /// Same compare-exchange retry loop as the view model's handler methods, applied to the
        /// next handler, which CommitExport invokes once validation passes.
        /// </summary>
        public void AddNextHandler(CompletedHandler handler)
        {
            CompletedHandler current = nextHandler;
            CompletedHandler original;
            do
            {
                original = current;
                var combined = (CompletedHandler) Delegate.Combine(original, handler);
                current = Interlocked.CompareExchange(ref nextHandler, combined, original);
            } while (current != original);
        }

        public void RemoveNextHandler(CompletedHandler handler)
        {
            CompletedHandler current = nextHandler;
            CompletedHandler original;
            do
            {
                original = current;
                var removed = (CompletedHandler) Delegate.Remove(original, handler);
                current = Interlocked.CompareExchange(ref nextHandler, removed, original);
            } while (current != original);
        }

        /// <summary>
        /// The changed handlers receive the view model's ready events through OnModelReady.
        /// </summary>
        public void AddChangedHandler(EventHandler handler)
        {
            EventHandler current = changedHandler;
            EventHandler original;
            do
            {
                original = current;
                var combined = (EventHandler) Delegate.Combine(original, handler);
                current = Interlocked.CompareExchange(ref changedHandler, combined, original);
            } while (current != original);
        }

        public void RemoveChangedHandler(EventHandler handler)
        {
            EventHandler current = changedHandler;
            EventHandler original;
            do
            {
                original = current;
                var removed = (EventHandler) Delegate.Remove(original, handler);
                current = Interlocked.CompareExchange(ref changedHandler, removed, original);
            } while (current != original);
        }

        #region Event Handlers

        /// <summary>
        /// Forwards the ready event's arguments unchanged, which as posted by OnReady are both
        /// null.
        /// </summary>
        private void OnModelReady(object sender, EventArgs e)
        {
            var handler = changedHandler;

            if (handler == null) return;

            handler(sender, e);
        }

        /// <summary>
        /// Applies the clicked box's state to every selected grid row, not only the row that was
        /// clicked. A three-state box in its null state changes nothing. Each selected item is
        /// assumed to be a ModelMatch.
        /// </summary>
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            var checkBox = sender as CheckBox;

            if (checkBox == null || !checkBox.IsChecked.HasValue) return;

            foreach (var item in modelGrid.SelectedItems)
                ((item as ModelMatch).CheckedModel as ExportModel.ModelEntry).Checked = checkBox.IsChecked.Value;
        }

        /// <summary>
        /// A null selection or a MessageItem prompt hides the name box and warning and turns Next
        /// off. The synthetic ID-0 entry is recognised by comparing its name with the same
        /// string-table text used when it was created. It shows the name box and warning, while any
        /// other group hides them. Any real group turns Next on and becomes epg.
        /// </summary>
        private void CaptureGroupBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var captureGroup = GetViewModel().SelectedCaptureGroup as ViewCaptureGroup;

            if (captureGroup == null)
            {
                outputNameBox.Visibility = Visibility.Collapsed;

                warningLabel.Visibility = Visibility.Collapsed;

                GetViewModel().NextEnabled = false;

                return;
            }

            if (captureGroup.Name.Equals(StringTable.nji(-1973986156)))
            {
                outputNameBox.Visibility = Visibility.Visible;

                warningLabel.Visibility = Visibility.Visible;
            }
            else
            {
                outputNameBox.Visibility = Visibility.Collapsed;

                warningLabel.Visibility = Visibility.Collapsed;
            }

            GetViewModel().NextEnabled = true;

            GetOptions().epg = captureGroup;
        }

        /// <summary>
        /// Passes the cell on, or null when the sender is not a DataGridCell.
        /// </summary>
        private void Cell_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var cell = sender as DataGridCell;

            HandleCellInput(cell, e);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Clears the model rows and sites and disables the site box before queuing LoadSites. The
        /// dispatcher passed as state is not read by LoadSites.
        /// </summary>
        public void BeginSiteLoad()
        {
            GetViewModel().ModelMatches = new List<object>();

            GetViewModel().Sites = new List<object>();

            GetViewModel().SitesEnabled = false;

            ThreadPool.QueueUserWorkItem(GetViewModel().LoadSites, Dispatcher);
        }

        /// <summary>
        /// The trimmed output name is always stored first. An ID-0 capture group with an empty name
        /// stops here with a message box, whether or not a next handler is attached. The site must
        /// be a ViewSite at this point because of the cast.
        /// </summary>
        public void CommitExport()
        {
            GetOptions().eph = outputNameBox.Text.Trim();

            if (GetOptions().epg.ID == 0)
            {
                if (string.IsNullOrEmpty(GetOptions().eph))
                {
                    MessageBox.Show("Missing a model name", "Missing Model Name", MessageBoxButton.OK);

                    return;
                }
            }

            if (nextHandler != null)
            {
                var siteId = ((ViewSite) GetViewModel().SelectedSite).ID;

                // The file list is cleared before the container check, so a refusal by
                // HasContainers leaves epi empty.
                GetOptions().epi.Clear();

                GetViewModel().exportOptions.epv();

                if (HasContainers()) return;

                var count = 0;

                // Only checked rows become export items. For example, with three rows of which two
                // are checked, epi gets two items and count ends at 2. With none checked, the "No
                // models selected" box is shown and the next handler is not called.
                foreach (ModelMatch match in GetViewModel().ModelMatches)
                {
                    var entry = match.CheckedModel as ExportModel.ModelEntry;

                    if (!entry.Checked) continue;

                    count++;

                    var selected = (ExportModel.ModelEntry) match.SelectedFile;

                    // The same site ID is written on every pass. It is set only when at least one
                    // row is checked.
                    GetOptions().eov = siteId;

                    var item = new ExportOptions.ExportFileItem
                    {
                        eqb = entry.navisModel,

                        eqd = Path.GetFileName(entry.navisModel.FileName),

                        eqe = Path.GetFileName(entry.navisModel.SourceFileName),

                        eqf = selected.selectedPath
                    };

                    GetOptions().epi.Add(item);
                }

                if (count == 0)
                {
                    MessageBox.Show("No models selected", "No Selected Models", MessageBoxButton.OK);

                    return;
                }

                nextHandler.Invoke();
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Counts checked rows whose file name ends in .nwd or .nwf. A single such row is enough to
        /// show the message and return true. For example, checked rows "a.nwd" and "b.nwc" give
        /// documentCount 1 and block the export. Unchecked rows are never counted.
        /// </summary>
        private bool HasContainers()
        {
            var documentCount = 0;

            var federatedCount = 0;

            foreach (var item in GetViewModel().ModelMatches)
            {
                var entry = ((ModelMatch) item).CheckedModel as ExportModel.ModelEntry;

                if (!entry.Checked) continue;

                var extension = Path.GetExtension(entry.FileName);

                if (extension == ".nwd")
                {
                    documentCount++;

                    continue;
                }

                if (extension != ".nwf") continue;

                federatedCount++;
            }

            if (documentCount <= 0 && federatedCount <= 0) return false;

            MessageBox.Show("You can't export containers", "You Can't Export Containers",
            MessageBoxButton.OK);

            return true;
        }

        /// <summary>
        /// Tests the page's own Visibility property, not the new value carried by the event. While
        /// the page is visible, every change in the grid's visibility sets the status text and
        /// queues a model refresh on the UI dispatcher.
        /// </summary>
        private void ModelGrid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (Visibility != Visibility.Visible) return;

            GetViewModel().AccountRestrictions = "Retrieving job list...";

            ThreadPool.QueueUserWorkItem(GetViewModel().RefreshModelsOnUi, Dispatcher);
        }

        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// Casts DataContext, so it throws if DataContext holds something other than an
        /// ExportModel, and returns null where no model was created, as in the designer.
        /// </summary>
        public ExportModel GetViewModel()
        {
            var model = (ExportModel) DataContext;

            return model;
        }

        public void SetViewModel(ExportModel model)
        {
            DataContext = model;
        }

        /// <summary>
        /// Resets everything that depends on the site before queuing the new capture-group load.
        /// Turning NextEnabled off also posts a ready event, so the wizard re-reads NextEnabled
        /// while the load runs.
        /// </summary>
        private void SiteBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            GetViewModel().CaptureGroups = new List<object>();

            GetViewModel().CaptureGroupsEnabled = false;

            foreach (var match in GetViewModel().ModelMatches) ((ModelMatch) match).Files = new List<object>();

            GetViewModel().BuildingModelsEnabled = false;

            GetViewModel().NextEnabled = false;

            ThreadPool.QueueUserWorkItem(GetViewModel().LoadCaptureGroups);
        }

        /// <summary>
        /// Opens the help page through the shell's default handler for the address.
        /// </summary>
        private void HelpLink_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("https://docs.example/bim-navisworks-visualizer/analysis-basics/clash-matching");
        }

        private void Cell_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var cell = sender as DataGridCell;
            var args = e;

            HandleCellInput(cell, args);
        }

        /// <summary>
        /// Walks up the visual tree starting with the element itself, so an element that is already
        /// a T is returned as is. The walk stops with null at the root, or when a parent is not a
        /// UIElement.
        /// </summary>
        private static T FindVisualParent<T>(UIElement element) where T : UIElement
        {
            T found = null;
            UIElement current = element;

            while (current != null)
            {
                var candidate = current as T;

                if (candidate != null)
                {
                    found = candidate;

                    break;
                }

                var parent = VisualTreeHelper.GetParent(current) as UIElement;

                current = parent;
            }

            return found;
        }
    }
}
