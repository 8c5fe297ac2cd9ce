/*
 * Builds and manages the levels page of a Navisworks wizard, where the user picks grid levels to
 * map. Initialize reads the levels of the grid systems in visible NWD models, then queues
 * GetCalbedexLevelData on the thread pool. That method fetches the remote level mapping, marks
 * local levels that match or sit near remote ones, adds the remote-only levels and sorts the list
 * by elevation. Ticking a checkbox re-runs CheckLevelIntersections, and OnCancelled writes the
 * ticked levels into Options.systems. Options must be set before SkipPage, Initialize or
 * OnCancelled run, because each of them reads it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Autodesk.Navisworks.Api;
using Calbedex.Plugins.Core.RPC;

namespace ValriLin
{
    public sealed partial class LevelsPageView : UserControl, IPage
    {
        /// <summary>
        /// View model bound as the page's DataContext; it holds the level rows, the shared Options
        /// and the NextEnabled flag, whose changes are reported back through NextChanged.
        /// </summary>
        public sealed class LevelPageViewModel : INotifyPropertyChanged
        {
            /// <summary>
            /// One row of the levels list, either a grid level read from a local model or a level
            /// that exists only in the remote mapping.
            /// </summary>
            public sealed class Level : INotifyPropertyChanged
            {
                private string _externalId;
                public string ExternalID
                {
                    get { return _externalId; }
                    set { _externalId = value; }
                }
                private string _name;
                public string Name
                {
                    get { return _name; }
                    set { _name = value; }
                }
                private string _wizardName;
                public string WizardName
                {
                    get { return _wizardName; }
                    set { _wizardName = value; }
                }
                private Double _elevation;
                public Double Elevation
                {
                    get { return _elevation; }
                    set { _elevation = value; }
                }
                private Boolean _isChecked;
                public Boolean IsChecked
                {
                    get { return _isChecked; }
                    set { _isChecked = value; }
                }
                private Boolean _isExisting;
                public Boolean IsExisting
                {
                    get { return _isExisting; }
                    set { _isExisting = value; }
                }
                private String _sourceFile;
                public String SourceFile
                {
                    get { return _sourceFile; }
                    set { _sourceFile = value; }
                }
                private String _modelGuid;
                public String ModelGuid
                {
                    get { return _modelGuid; }
                    set { _modelGuid = value; }
                }
                /// <summary>
                /// This is the only property of Level that raises PropertyChanged, so it is the
                /// only one whose later changes reach bindings on their own; the intersection
                /// checks depend on this to grey rows out.
                /// </summary>
                private Boolean _isEnabled;
                public Boolean IsEnabled
                {
                    get
                    {
                        return _isEnabled;
                    }
                    set
                    {
                        _isEnabled = value;
                        RaisePropertyChanged("IsEnabled");
                    }
                }
                private void RaisePropertyChanged(string propertyName)
                {
                    var propertyChanged = PropertyChanged;
                    if (propertyChanged != null)
                    {
                        propertyChanged(this, new PropertyChangedEventArgs(propertyName));
                    }
                }
                public event PropertyChangedEventHandler PropertyChanged;
            }
            /// <summary>
            /// Row data for a level-to-mapping combo box: the chosen index into CalbedexLevelList
            /// and the texts shown or typed for that choice.
            /// </summary>
            public sealed class LevelMapData : INotifyPropertyChanged
            {
                public sealed class LevelItem
                {
                    public string Name { get; set; }
                    public string ExternalID;
                }

                public int LevelIndex;
                public string LevelName;
                public double LevelElevation;

                private string _calbedexLevelText;
                public string CalbedexLevelText
                {
                    get
                    {
                        return _calbedexLevelText;
                    }
                    set
                    {
                        if (this._calbedexLevelText != value)
                        {
                            this._calbedexLevelText = value;
                            this.RaisePropertyChanged("CalbedexLevelText");
                        }
                    }
                }
                private string _newLevelText;
                public string NewLevelText
                {
                    get
                    {
                        return _newLevelText;
                    }
                    set
                    {
                        if (this._newLevelText != value)
                        {
                            this._newLevelText = value;
                            this.RaisePropertyChanged("NewLevelText");
                        }
                    }
                }
                private string _revitLevel;
                public string RevitLevel
                {
                    get
                    {
                        return _revitLevel;
                    }
                    set
                    {
                        _revitLevel = value;
                    }
                }
                private List<LevelItem> _calbedexLevelList;
                public List<LevelItem> CalbedexLevelList
                {
                    get
                    {
                        return _calbedexLevelList;
                    }
                    set
                    {
                        _calbedexLevelList = value;
                    }
                }
                private Int32 _calbedexLevelIndex;
                public Int32 CalbedexLevelIndex
                {
                    get
                    {
                        return _calbedexLevelIndex;
                    }
                    set
                    {
                        _calbedexLevelIndex = value;
                    }
                }
                /// <summary>
                /// Shown only when an entry is selected and that entry has no ExternalID; for
                /// example, index 2 pointing at an item whose ExternalID is null gives Visible, and
                /// index -1 gives Collapsed. There must be an entry in CalbedexLevelList at that
                /// index.
                /// </summary>
                public System.Windows.Visibility NewLevelNameVisibility
                {
                    get
                    {
                        if (this.CalbedexLevelIndex >= 0)
                        {
                            if (this.CalbedexLevelList[this.CalbedexLevelIndex].ExternalID == null) return System.Windows.Visibility.Visible;
                        }
                        return System.Windows.Visibility.Collapsed;
                    }
                }
                public void RaisePropertyChanged(string propertyName)
                {
                    var propertyChanged = PropertyChanged;
                    if (propertyChanged != null)
                    {
                        propertyChanged(this, new PropertyChangedEventArgs(propertyName));
                    }
                }
                public event PropertyChangedEventHandler PropertyChanged;
            }

            private Options _options;
            public Options Options
            {
                get
                {
                    return this._options;
                }
                set
                {
                    this._options = value;
                }
            }
            private void RaisePropertyChanged(string propertyName)
            {
                var propertyChanged = PropertyChanged;
                if (propertyChanged != null)
                {
                    propertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
            public event PropertyChangedEventHandler PropertyChanged;
            public event EventHandler NextChanged;
            private Boolean _nextEnabled;
            /// <summary>
            /// Setting the current value again does nothing; a real change notifies bindings and
            /// also raises NextChanged.
            /// </summary>
            public Boolean NextEnabled
            {
                get
                {
                    return _nextEnabled;
                }
                set
                {
                    if (_nextEnabled == value)
                    {
                        return;
                    }
                    _nextEnabled = value;
                    RaisePropertyChanged("NextEnabled");
                    // Posting through _asyncOperation makes NextChanged run on the context that
                    // created the view model, even when the setter runs on the thread-pool worker
                    // in GetCalbedexLevelData.
                    _asyncOperation.Post(OnNextChanged, null);
                }
            }
            /// <summary>
            /// AsyncOperationManager captures the SynchronizationContext that is current when this
            /// field is set, which is the thread that builds the view model in the LevelsPageView
            /// constructor.
            /// </summary>
            private readonly AsyncOperation _asyncOperation = AsyncOperationManager.CreateOperation(null);
            private ObservableCollection<Level> _levelsList;
            public ObservableCollection<Level> LevelsList
            {
                get
                {
                    return _levelsList;
                }
                set
                {
                    _levelsList = value;
                    RaisePropertyChanged("LevelsList");
                }
            }
            /// <summary>
            /// A null state does nothing; addCheckBox always passes the checkbox's DataContext.
            /// Each row is disabled when any other row that is checked or existing lies less than
            /// 0.2 below or above it. Otherwise the row is enabled again, unless it is existing,
            /// because existing rows stay disabled.
            /// </summary>
            internal void CheckLevelIntersections(object state)
            {
                double dist = 0.2;
                if (state != null)
                {
                    Int32 IntersectionCount = 0;
                    foreach (Level revLevel in LevelsList)
                    {
                        foreach (Level item in LevelsList)
                        {
                            if (item.IsChecked || item.IsExisting)
                            {
                                // Equals is not overridden in Level, so this is reference equality
                                // and a row never counts itself. Example: rows at 3.0 (checked),
                                // 3.15 and 3.3 give 3.15 a count of 1 (difference 0.15), so it is
                                // disabled, while 3.3 (difference 0.3) and 3.0 stay enabled.
                                if (!item.Equals(revLevel)
                                && Math.Abs(revLevel.Elevation - item.Elevation) < dist)
                                {
                                    IntersectionCount++;
                                }
                            }
                        }
                        if (IntersectionCount > 0)
                        {
                            revLevel.IsEnabled = false;
                        }
                        else if (!revLevel.IsExisting)
                        {
                            revLevel.IsEnabled = true;
                        }
                        // The count is reset for each outer row, so a row is judged only by its
                        // own neighbours.
                        IntersectionCount = 0;
                    }
                }
            }
            /// <summary>
            /// Runs on a thread-pool thread, queued by Initialize, with the page's Dispatcher as
            /// its argument. Next stays off while the remote call runs, then the list is rebuilt
            /// sorted and Next is turned back on.
            /// </summary>
            internal void GetCalbedexLevelData(object uiDispatcher)
            {
                double dist = 0.2;
                NextEnabled = false;
                ViewLevel[] existLevels = new ViewLevel[0];
                // Blocking remote call; if it fails the list is left without mapping marks and
                // NextEnabled is still set back to true.
                LevelMapping lm = null;
                try
                {
                    lm = Options.GetClient().GetLevelMapping(Options.levelMappingId, null);
                }
                catch (Exception)
                {
                }
                if (lm != null && lm.Levels != null)
                {

                    if (lm.Levels.Count > 0)
                    {
                        existLevels = lm.Levels.ToArray();
                    }
                }
                // Filter null elevations
                existLevels = existLevels.Where(l => l.Elevation.HasValue && !double.IsNaN(l.Elevation.Value)).ToArray();
                (uiDispatcher as System.Windows.Threading.Dispatcher).Invoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    // Runs synchronously on the UI thread, so rows are not changed while bindings
                    // read them. The null and NaN elevations were filtered out above, which lets
                    // Elevation.Value be used here without a check.
                    foreach (Level revLevel in LevelsList)
                    {
                        foreach (ViewLevel item in existLevels)
                        {
                            // Any remote level within 0.2 disables the local row. Only an exact
                            // elevation match with the same name also unchecks the row, tags its
                            // source and marks it existing. Example: local "L1" at 3.0 against
                            // remote "L1" at 3.0 is marked existing; against remote "L2" at 3.1 it
                            // is only disabled.
                            if (Math.Abs(revLevel.Elevation - item.Elevation.Value) < dist)
                            {
                                revLevel.IsEnabled = false;
                                if (Math.Abs(revLevel.Elevation - item.Elevation.Value) == 0 && revLevel.Name == item.Name)
                                {
                                    revLevel.IsChecked = false;
                                    revLevel.SourceFile += " (Exists in Calbedex)";
                                    revLevel.IsExisting = true;
                                }
                            }
                        }
                    }
                    // Remote levels that have no exact name-and-elevation match among the rows are
                    // added as disabled, existing rows, so the user sees every level the mapping
                    // already holds.
                    foreach (ViewLevel item in existLevels)
                    {
                        if ((from c in LevelsList where (Math.Abs(c.Elevation - item.Elevation.Value) == 0) && c.Name == item.Name select c).Any() == false)
                        {
                            var newRevLevel = new Level();
                            newRevLevel.IsChecked = false;
                            newRevLevel.Elevation = item.Elevation.Value;
                            newRevLevel.Name = item.Name;
                            newRevLevel.WizardName = item.Name;
                            newRevLevel.SourceFile = "New Revit Level";
                            newRevLevel.IsEnabled = false;
                            newRevLevel.IsExisting = true;
                            LevelsList.Add(newRevLevel);
                        }
                    }
                }));
                // A new collection is assigned instead of sorting in place, so that the LevelsList
                // setter raises PropertyChanged and the bound list reloads in elevation order.
                LevelsList = new ObservableCollection<Level>(LevelsList.OrderBy(c => c.Elevation).ToList());
                NextEnabled = true;
            }
            /// <summary>
            /// Raises NextChanged with a null sender and null args; the page forwards it as
            /// Activated.
            /// </summary>
            private void OnNextChanged(object status)
            {
                EventHandler nextChanged = NextChanged;
                if (nextChanged != null)
                {
                    nextChanged(null, null);
                }
            }
        }

        public event EventHandler Activated;
        public event RoutedEventHandler Normal;
        public event PageHandler Cancelled;

        /// <summary>
        /// DataContext has to hold the view model before subscribing, because GetViewModel reads it
        /// back by casting.
        /// </summary>
        public LevelsPageView()
        {
            InitializeComponent();
            SetViewModel(new LevelPageViewModel());
            GetViewModel().NextChanged += LevelsPageView_Activated;
        }

        public LevelPageViewModel GetViewModel()
        {
            LevelPageViewModel viewModel = (LevelPageViewModel)DataContext;
            return viewModel;
        }

        public void SetViewModel(LevelPageViewModel data)
        {
            this.DataContext = data;
        }

        public Options GetOptions()
        {
            return GetViewModel().Options;
        }

        public Options Options
        {
            set
            {
                GetViewModel().Options = value;
            }
        }

        public string Title
        {
            get
            {
                return Properties.Resources.LevelsPageTitle;
            }
        }

        /// <summary>
        /// The page is skipped when the document has no grid systems or no visible NWD models;
        /// otherwise it is shown only if Options.mapLevels is set.
        /// </summary>
        public bool SkipPage
        {
            get
            {
                if (Autodesk.Navisworks.Api.Application.ActiveDocument.Grids.Systems.Count != 0
                    && GetVisibleModels().Count != 0)
                {
                    return !GetViewModel().Options.mapLevels;
                }
                return true;
            }
        }

        public void Initialize()
        {
            // The list is first replaced with an empty collection, so the bound view is emptied
            // before the grid levels are read.
            GetViewModel().LevelsList = new ObservableCollection<LevelPageViewModel.Level>();
            GridSystemCollection gridSystems = Autodesk.Navisworks.Api.Application.ActiveDocument.Grids.Systems;
            ModelItemCollection models = GetVisibleModels();
            GetViewModel().LevelsList = GetGridLevels(models, gridSystems);
            // The remote lookup runs off the UI thread; Dispatcher is passed so that the worker
            // can marshal its list changes back.
            ThreadPool.QueueUserWorkItem(GetViewModel().GetCalbedexLevelData, Dispatcher);
        }

        private void LevelsPageView_Activated(object o, EventArgs e)
        {
            EventHandler handler = this.Activated;
            if (handler != null)
            {
                handler(o, e);
            }
        }

        private void LevelsPageView_Normal(Object sender, RoutedEventArgs e)
        {
            RoutedEventHandler handler = this.Normal;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public Boolean NextEnabled
        {
            get
            {
                return GetViewModel().NextEnabled;
            }
        }

        private void LevelsPageView_Cancelled(Object sender, RoutedEventArgs e)
        {
            OnCancelled();
        }

        /// <summary>
        /// Does its work only when a Cancelled handler is attached. The levels of every system in
        /// Options are cleared, then each checked row is added to the system whose model Guid
        /// string equals the row's ModelGuid. Rows marked existing by GetCalbedexLevelData were
        /// unchecked there, so they are not written unless the user ticks them again.
        /// </summary>
        public void OnCancelled()
        {
            var handler = this.Cancelled;
            if (handler != null)
            {
                foreach (var system in GetOptions().systems)
                {
                    system.levels.Clear();
                }

                foreach (LevelPageViewModel.Level revitLevelCheck in GetViewModel().LevelsList)
                {
                    if (revitLevelCheck.IsChecked)
                    {
                        var ourSystem = GetOptions().systems.FirstOrDefault(d => d.model.Guid.ToString() == revitLevelCheck.ModelGuid);
                        LevelInfo level = new LevelInfo();
                        level.Elevation = revitLevelCheck.Elevation;
                        level.Name = revitLevelCheck.Name;
                        // Each level written here has Has3D set to true and keeps the ExternalID
                        // of its row.
                        level.Has3D = true;
                        level.ExternalID = revitLevelCheck.ExternalID;
                        ourSystem.levels.Add(level);
                    }
                }

                handler();
            }
        }

        /// <summary>
        /// Keeps the row's chosen index and text in step with the combo box, then asks bindings to
        /// re-read the values that depend on that selection.
        /// </summary>
        private void addLevelNameComboBox(Object sender, SelectionChangedEventArgs e)
        {
            LevelPageViewModel.LevelMapData levelMap = ((sender as System.Windows.Controls.ComboBox).DataContext as LevelPageViewModel.LevelMapData);
            levelMap.CalbedexLevelIndex =(sender as System.Windows.Controls.ComboBox).SelectedIndex;
            // Index 0 and a missing selection (-1) both fall back to 0, so the first entry is
            // never copied into CalbedexLevelText.
            if (levelMap.CalbedexLevelIndex > 0)
            {
                levelMap.CalbedexLevelText = levelMap.CalbedexLevelList[levelMap.CalbedexLevelIndex].Name;
            }
            else
            {
                levelMap.CalbedexLevelIndex = 0;
            }

            levelMap.RaisePropertyChanged("NewLevelNameVisibility");
            levelMap.RaisePropertyChanged("BackgroundEditColor");
        }

        private void addCheckBox(object sender, RoutedEventArgs e)
        {
            // BeginInvoke queues the check on the UI thread, so it runs after the current click
            // handling finishes instead of inside it.
            Dispatcher.BeginInvoke(new Action<object>(GetViewModel().CheckLevelIntersections), ((System.Windows.Controls.CheckBox)sender).DataContext);
        }

        /// <summary>
        /// Returns one row per level of each grid system that belongs to a visible model's files.
        /// Models whose name chain matches no system in Options are skipped.
        /// </summary>
        private ObservableCollection<LevelPageViewModel.Level> GetGridLevels(
            ModelItemCollection models,
            GridSystemCollection gridSystems)
        {
            ObservableCollection<LevelPageViewModel.Level> list = new ObservableCollection<LevelPageViewModel.Level>();
            Search search = new Search();
            search.SearchConditions.Add(SearchCondition.HasPropertyByName(PropertyCategoryNames.Item, DataPropertyNames.ItemSourceFileName));
            search.SearchConditions.Add(SearchCondition.HasPropertyByName(PropertyCategoryNames.Item, "FileName"));
            foreach (ModelItem model in models)
            {
                // The one Search object is reused for every model; copying a new single-item
                // selection each time limits the search to that model's descendants.
                search.Selection.CopyFrom(new ModelItemCollection()
                {
                    model
                });
                search.Locations = SearchLocations.Descendants;
                ModelItemCollection modelItemCollection = search
                    .FindAll(Autodesk.Navisworks.Api.Application.ActiveDocument, false);
                // The model itself is added, so its own FileName is also among the names that grid
                // systems are matched against.
                modelItemCollection.Add(model);

                List<string> fileNames = (from c in modelItemCollection
                    select c.PropertyCategories.FindCategoryByName("LcOaSceneBaseData").Properties
                    into c
                    select System.IO.Path.GetFileNameWithoutExtension(c.FindPropertyByName("FileName").Value.ToString())).ToList();

                // A grid system matches when its display name, with or without an extension,
                // equals one of the file names, which have their extensions stripped.
                var gridsInFile = from grid in gridSystems
                    where fileNames.Contains(grid.DisplayName) || fileNames.Contains(System.IO.Path.GetFileNameWithoutExtension(grid.DisplayName))
                    select grid;

                string modelGuid = this.GetModelGuid(model);
                if (modelGuid == null)
                {
                    continue;
                }

                foreach (var group in gridsInFile)
                {
                    foreach (var lvl in group.Levels)
                    {
                        // Elevation is converted with the document's unit scale and rounded to 3
                        // decimals, for example 3.04567 becomes 3.046. This rounding matters
                        // because GetCalbedexLevelData compares it for exact equality with remote
                        // elevations. ExternalID comes from the level object's hash code.
                        var obj = new LevelPageViewModel.Level
                        {
                            Elevation = System.Math.Round(lvl.Elevation * ValueScale.GetValueScale(Autodesk.Navisworks.Api.Application.ActiveDocument.Units), 3),
                            Name = lvl.DisplayName,
                            WizardName = lvl.DisplayName,
                            IsChecked = false,
                            ExternalID = lvl.GetHashCode().ToString(),
                            SourceFile = group.DisplayName,
                            IsEnabled = true,
                            IsExisting = false,
                            ModelGuid = modelGuid
                        };
                        list.Add(obj);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Collects the display names of the model and all its ancestors, then takes the first
        /// Options system whose name is among them and returns that system's model Guid as a
        /// string, or null when none matches.
        /// </summary>
        private string GetModelGuid(ModelItem model)
        {
            List<string> names = model.Ancestors.Select(ancestor => ancestor.DisplayName).ToList();
            names.Add(model.DisplayName);
            var system = GetOptions().systems.FirstOrDefault(s => names.Contains(s.name));
            return system?.model.Guid.ToString();
        }

        /// <summary>
        /// Finds every item in the active document, at any depth, that is not hidden and whose
        /// SourceFileType is "NWD".
        /// </summary>
        private ModelItemCollection GetVisibleModels()
        {
            Search search = new Search();
            search.SearchConditions.Add(SearchCondition.HasPropertyByName(PropertyCategoryNames.Item, DataPropertyNames.ItemHidden).EqualValue(VariantData.FromBoolean(false)));
            search.SearchConditions.Add(SearchCondition.HasPropertyByName(PropertyCategoryNames.Item, "SourceFileType").EqualValue(VariantData.FromDisplayString("NWD")));
            search.Selection.SelectAll();
            search.Locations = SearchLocations.DescendantsAndSelf;
            return search.FindAll(Autodesk.Navisworks.Api.Application.ActiveDocument, false);
        }
    }
}
