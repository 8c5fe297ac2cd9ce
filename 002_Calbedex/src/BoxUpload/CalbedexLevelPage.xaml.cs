using Autodesk.Navisworks.Api;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using Application = Autodesk.Navisworks.Api.Application;
using Search = Autodesk.Navisworks.Api.Search;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using RevitLevelRecord = Calbedex.Plugins.Core.RPC.LevelInfo;
using ExistingLevelInfo = Calbedex.Plugins.Core.RPC.ViewLevel;
using LevelQueryResult = PluginCore.RPC.LevelMapping;

namespace BoxUpload
{
    public sealed partial class LevelSelectionStep : System.Windows.Controls.UserControl, IWizardPage
    {
        
        public event EventHandler NextEnabledChanged;
        public event RoutedEventHandler BackClicked;
        public event ImportCompletedHandler Completed;
        public LevelSelectionStep()
        {
            InitializeComponent();
            this.DataContext = new CalbedexLevelPageViewModel();
            // The handler is attached to this first view model only. A context passed later to
            // SetContext is not subscribed.
            GetContext().NextEnabledChanged += OverrideContext_NextEnabledChanged;
        }
        public DocumentContext Options { get => GetContext().Options; set => GetContext().Options = value; }
        public string Title => "Levels";
        public bool SkipPage
        {
            // SkipPage runs a document search on every read. The page is shown only when there are
            // grid systems and matching items and AddLevels is set.
            get
            {
                // Skip if there are no eligible grid systems in the document.
                if (Application.ActiveDocument.Grids.Systems.Count == 0)
                    return true;

                var levelIDs = GetLevelsIds();
                if (levelIDs.Count == 0)
                    return true;

                return !Options.AddLevels;
            }
        }
        #region Methods

        public CalbedexLevelPageViewModel GetContext()
        {
            return (CalbedexLevelPageViewModel)this.DataContext;
        }
        public void SetContext(CalbedexLevelPageViewModel context)
        {
            this.DataContext = context;
        }
        public void Validate()
        {
            GetContext().LevelsList = new ObservableCollection<CalbedexLevelPageViewModel.Level>();
            GridSystemCollection systems = Application.ActiveDocument.Grids.Systems;
            ModelItemCollection levelIDs = GetLevelsIds();
            GetContext().LevelsList = GetLevelsList(levelIDs, systems);
            // The hub comparison runs on the thread pool so the project request does not block the
            // UI. The page Dispatcher is passed as state so that list edits can be marshalled back
            // to the UI thread.
            ThreadPool.QueueUserWorkItem(new WaitCallback(GetContext().CheckDiscardedLevels), Dispatcher);
        }
        #endregion

        private void OverrideContext_NextEnabledChanged(object sender, EventArgs e)
        {
            if (this.NextEnabledChanged != null)
            {
                this.NextEnabledChanged.Invoke(sender, e);
            }
        }
        private void Back_Click(object sender, RoutedEventArgs e)
        {
            if (this.BackClicked != null)
            {
                this.BackClicked.Invoke(sender, e);
            }
        }
        public bool NextEnabled => GetContext().NextEnabled;
        private void Next_Click(object sender, RoutedEventArgs e)
        {
            Initialize();
        }
        public void Initialize()
        {
            // With no Completed subscriber nothing is written, and the selections keep their
            // previous levels.
            if (Completed == null)
                return;
            // Levels are cleared first, so pressing Next again does not add the same levels twice.
            foreach (DocumentContext.ModelEntry item in Options.Entries)
                item.Levels.Clear();
            foreach (CalbedexLevelPageViewModel.Level level in GetContext().LevelsList)
            {
                CalbedexLevelPageViewModel.Level selLevel = level;
                if (selLevel.IsChecked)
                {
                    DocumentContext.ModelEntry levelWithColRows = Options.Entries.FirstOrDefault(x => x.Model.Guid.ToString() == selLevel.ModelGuid);
                    RevitLevelRecord newLevel = new RevitLevelRecord
                    {
                        Elevation = selLevel.Elevation,
                        Name = selLevel.Name
                    };
                    newLevel.Has3D = true;
                    newLevel.ExternalID = selLevel.ExternalID;
                    // A checked level whose ModelGuid matches no selection is dropped. Hub-only
                    // rows have no ModelGuid but are never checkable.
                    if (levelWithColRows == null) continue;
                    levelWithColRows.Levels.Add(newLevel);

                }
            }
            Completed.Invoke();
        }
        private void CalbedexLevel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            CalbedexLevelPageViewModel.RevitLevelItem context = ((System.Windows.Controls.ComboBox)sender).DataContext as CalbedexLevelPageViewModel.RevitLevelItem;
            context.CalbedexLevelIndex = ((System.Windows.Controls.ComboBox)sender).SelectedIndex;
            // Index 0 is treated as no choice, and its text is not copied. Any negative index is
            // reset to 0.
            if (context.CalbedexLevelIndex > 0) {
                context.CalbedexLevelText = context.CalbedexLevelList[context.CalbedexLevelIndex].Name; 
            }
            else
            {
                context.CalbedexLevelIndex = 0;
            }
            context.OnPropertyChanged("NewLevelNameVisibility");
            context.OnPropertyChanged("CalbedexLevelText");
        }
        private void LevelAdd_CheckBoxChanged(object sender, RoutedEventArgs e)
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(GetContext().CheckSimilarLevels), ((System.Windows.Controls.CheckBox)sender).DataContext);
        }
        #region Methods
        private ObservableCollection<CalbedexLevelPageViewModel.Level> GetLevelsList(ModelItemCollection modelItemCollection, GridSystemCollection systemCollection)
        {
            ObservableCollection<CalbedexLevelPageViewModel.Level> levelsList = new ObservableCollection<CalbedexLevelPageViewModel.Level>();

            var search = new Search();
            search.SearchConditions.Add(SearchCondition.HasPropertyByName(PropertyCategoryNames.Item, DataPropertyNames.ItemSourceFileName));
            search.SearchConditions.Add(SearchCondition.HasPropertyByName(PropertyCategoryNames.Item, "LcOaBaseSourceFileName"));

            foreach (var modelItem in modelItemCollection)
            {
                // The same search, with its two conditions, is reused, and only its selection is
                // replaced for each model item.
                search.Selection.CopyFrom(new ModelItemCollection() { modelItem });
                search.Locations = SearchLocations.Descendants;
                ModelItemCollection subItemCollection = search.FindAll(Application.ActiveDocument, false);
                // The item itself is added so its own source file name counts along with its
                // descendants'.
                subItemCollection.Add(modelItem);

                // Source file names are stripped of their extension. A grid system then matches
                // whether its display name has the extension or not, so "A.rvt" and "A" both match
                // a source "A.rvt".
                List<string> colrowsGuids = subItemCollection.Select(x => x.PropertyCategories.FindCategoryByName("LcOaBasepointExportProperties").Properties)
                    .Select(x => Path.GetFileNameWithoutExtension(x.FindPropertyByName("LcOaBaseSourceFileName").Value.ToString())).ToList();

                var systems = systemCollection.Where(s => colrowsGuids.Contains(s.DisplayName) || colrowsGuids.Contains(Path.GetFileNameWithoutExtension(s.DisplayName)));
                // A null key means the item is under no selected model, and its grid levels are
                // not listed at all.
                var key = GetLevelsEnabledInColRows(modelItem);

                if (key != null)
                {
                    foreach (GridSystem system in systems)
                    {
                        foreach (GridLevel level in system.Levels)
                        {
                            levelsList.Add(new CalbedexLevelPageViewModel.Level
                            {
                                Elevation = Math.Round(level.Elevation * UnitConversion2.ToMetres(Application.ActiveDocument.Units), 3),
                                Name = level.DisplayName,
                                WizardName = level.DisplayName,
                                IsChecked = false,
                                ExternalID = level.GetHashCode().ToString(),
                                SourceFile = system.DisplayName,
                                IsEnabled = true,
                                IsExisting = false,
                                ModelGuid = key,
                            });
                        }

                    }
                }
            }
            return levelsList;
        }
        private string GetLevelsEnabledInColRows(ModelItem modelItem)
        {
            var hierarchy = modelItem.Ancestors.Select(to => to.DisplayName).ToList();
            hierarchy.Add(modelItem.DisplayName);
            // The first selection whose display name equals the item or any ancestor wins. Its
            // model Guid becomes the row's ModelGuid.
            DocumentContext.ModelEntry key = Options.Entries.FirstOrDefault(x => hierarchy.Contains(x.Location));
            if (key != null)
            {
                return key.Model.Guid.ToString();
            }
            return null;
        }
        private ModelItemCollection GetLevelsIds()
        {
            Search search = new Search();
            search.SearchConditions.Add(SearchCondition.HasPropertyByName(PropertyCategoryNames.Item, DataPropertyNames.ItemHidden).EqualValue(VariantData.FromBoolean(false)));
            // The search covers every non-hidden item in the document with this type id, starting
            // from a full selection.
            search.SearchConditions.Add(SearchCondition.HasPropertyByName(PropertyCategoryNames.Item, "LcInternalInstancePropertiesCategory/TYPEGUID").EqualValue(VariantData.FromDisplayString("A32EBD8B33F9B942A259AF8D1FFB2573")));
            search.Selection.SelectAll();
            search.Locations = SearchLocations.DescendantsAndSelf;

            ModelItemCollection modelItemCollection = search.FindAll(Application.ActiveDocument, false);
            return modelItemCollection;
        }
        #endregion

        #region WizzardView Model
        public sealed class CalbedexLevelPageViewModel : INotifyPropertyChanged
        {
            #region INotifyPropertyChanged
            /// <summary>
            /// The empty default handler means PropertyChanged is never null unless it is cleared
            /// explicitly.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged = delegate { };
            void NotifyPropertyChanged(string propertyName)
            {
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
            #endregion INotifyPropertyChanged
            #region Options
            private DocumentContext _options;
            public DocumentContext Options
            {
                get => _options;
                set => _options = value;
            }
            #endregion
            private readonly AsyncOperation _letBackground;
            public CalbedexLevelPageViewModel()
            {
                this._letBackground = AsyncOperationManager.CreateOperation(null);
            }
            public event EventHandler NextEnabledChanged;
            private bool _nextEnabled;
            public bool NextEnabled
            {
                get => _nextEnabled;
                set
                {
                    if (this._nextEnabled == value)
                    {
                        return;
                    }

                    this._nextEnabled = value;
                    NotifyPropertyChanged("NextEnabled");

                    // The operation was created on the constructing thread, so NextEnabledChanged
                    // subscribers are called on that context even when the setter runs on a pool
                    // thread.
                    this._letBackground.Post(_ =>
                    {
                        if (this.NextEnabledChanged != null)
                        {
                            this.NextEnabledChanged.Invoke(null, null);
                        }
                    }
                    , null
                    );
                }
            }
            #region Properties

            private ObservableCollection<Level> _levelsList;
            public ObservableCollection<Level> LevelsList
            {
                get => _levelsList;
                set
                {
                    _levelsList = value;
                    NotifyPropertyChanged("LevelsList");
                }
            }

            #endregion

            #region Methods

            /// <summary>
            /// Called from a pool thread with the toggled row as state, and a null state does
            /// nothing. A row is disabled when any other checked or existing row lies within 0.2 m,
            /// so checking one level greys out its neighbours. Existing rows are never re-enabled
            /// here.
            /// </summary>
            internal void CheckSimilarLevels(object stateInfo)
            {
                if (stateInfo != null)
                {
                    int counter = 0;
                    foreach (Level currentLevel in LevelsList)
                    {
                        foreach (Level level in LevelsList)
                        {
                            if (level.IsChecked == true ||  level.IsExisting == true)
                            {
                                // Level does not override Equals, so this skips only the same
                                // instance, not a row with equal values.
                                if (!level.Equals(currentLevel))
                                {

                                    if (Math.Abs(currentLevel.Elevation - level.Elevation) < 0.2)
                                    {
                                        counter += 1;
                                    }
                                }
                            }
                        }
                        if (counter > 0)
                        {
                            currentLevel.IsEnabled = false;
                        }
                        else if(!currentLevel.IsExisting) 
                        {
                            currentLevel.IsEnabled = true;
                        }
                        // The counter is reset so each row is judged only by its own neighbours.
                        counter = 0;
                    }
                }
            }

            internal void CheckDiscardedLevels(object stateInfo)
            {
                Level levelToCompare;
                ExistingLevelInfo[] levelsInHub;
                NextEnabled = false;
                ExistingLevelInfo[] levels = new ExistingLevelInfo[0];
                // NextEnabled is cleared before the project request and set again only after the
                // list is merged and sorted, so Next stays off while the check runs.
                LevelQueryResult response = Options.GetClient().GetLevelMapping(Options.ProjectID, null);

                if (response.Levels != null)
                    if (response.Levels.Count > 0)
                        levels = response.Levels.ToArray();
                // Hub levels with a null or NaN elevation are dropped here. This lets the
                // comparisons below read Elevation.Value without a null check.
                levels = levels.Where(level => level.Elevation != null && !double.IsNaN(level.Elevation ?? default)).ToArray();
                ((System.Windows.Threading.Dispatcher)stateInfo).Invoke(new System.Windows.Forms.MethodInvoker(delegate
                {
                    foreach (Level item in this.LevelsList)
                    {
                        levelToCompare = item;
                        levelsInHub = levels;

                        foreach (var item2 in levelsInHub)
                        {
                            // Elevations are in meters, rounded to 3 decimals, so 0.2 is 20 cm. A
                            // model level at 3.000 is disabled by a hub level at 3.150 (diff
                            // 0.150) but not by one at 3.250 (diff 0.250).
                            if (Math.Abs(levelToCompare.Elevation - item2.Elevation.Value) < 0.2)
                            {
                                item.IsEnabled = false;
                                // Only an exact match on both elevation and name marks the row as
                                // already in the hub. A near match is just disabled and stays a
                                // candidate.
                                if (Math.Abs(levelToCompare.Elevation - item2.Elevation.Value) == 0 && levelToCompare.Name == item2.Name)
                                {
                                    item.IsChecked = false;
                                    item.SourceFile = item.SourceFile + " (Found in Project Hub)";
                                    item.IsExisting = true;
                                }
                            }
                        }
                    }
                    // Hub levels without an exact match in the list are added as disabled,
                    // existing rows. They then count as neighbours in CheckSimilarLevels.
                    foreach (var level in levels)
                    {
                        if (!this.LevelsList.Any(le => le.Elevation == level.Elevation.Value
                            && le.Name == level.Name))
                        {
                            Level calbedexLevelNotInNavisworks = new Level
                            {
                                IsChecked = false,
                                Elevation = level.Elevation.Value,
                                Name = level.Name,
                                WizardName = level.Name,
                                SourceFile = "Not Found In Navisworks",
                                IsEnabled = false,
                                IsExisting = true
                            };
                            this.LevelsList.Add(calbedexLevelNotInNavisworks);
                        }
                    }
                }), null
                );

                // Dispatcher.Invoke is synchronous, so all edits above are done before the list is
                // sorted by elevation. Replacing the collection raises LevelsList, which makes the
                // grid rebind and show the IsChecked and SourceFile changes that Level does not
                // notify on its own.
                LevelsList = new ObservableCollection<Level>(LevelsList.OrderBy(level => level.Elevation).ToList());
                NextEnabled = true;
            }
            #endregion
            //Container for the Elevation, Name and Status from the Navisworks Model.
            public sealed class Level : INotifyPropertyChanged
            {
                #region INotifyPropertyChanged
                public event PropertyChangedEventHandler PropertyChanged = delegate { };
                void OnPropertyChanged(string property)
                {
                    if (this.PropertyChanged != null)
                    {
                        this.PropertyChanged(this, new PropertyChangedEventArgs(property));
                    }
                }
                #endregion INotifyPropertyChanged

                #region Properties

                private string _externalID;
                private string _name;
                private string _wizardName;
                private double _elevation;
                private bool _isChecked;
                private bool _isExisting;
                private string _sourceFile;
                private string _modelguid;
                private bool _isEnabled;

                public string ExternalID
                {
                    get => _externalID;
                    set
                    {
                        _externalID = value;
                    }
                }
                public string Name
                {
                    get => _name;
                    set
                    {
                        _name = value;
                    }
                }
                public string WizardName
                {
                    get => _wizardName;
                    set
                    {
                        _wizardName = value;
                    }
                }
                public double Elevation
                {
                    get => _elevation;
                    set
                    {
                        _elevation = value;
                    }
                }
                public bool IsChecked
                {
                    get => _isChecked;
                    set
                    {
                        _isChecked = value;
                    }
                }
                public bool IsExisting
                {
                    get => _isExisting;
                    set
                    {
                        _isExisting = value;
                    }
                }
                public string SourceFile
                {
                    get => _sourceFile;
                    set
                    {
                        _sourceFile = value;
                    }
                }
                public string ModelGuid
                {
                    get => _modelguid;
                    set
                    {
                        _modelguid = value;
                    }
                }
                public bool IsEnabled
                {
                    get => _isEnabled;
                    set
                    {
                        // IsEnabled is the only Level property that raises PropertyChanged. Other
                        // changes made in code reach the grid only when LevelsList is replaced.
                        _isEnabled = value;
                        OnPropertyChanged("IsEnabled");
                    }
                }
                #endregion
            }
            public sealed class RevitLevelItem : INotifyPropertyChanged
            {
                #region INotifyPropertyChanged
                public event PropertyChangedEventHandler PropertyChanged = delegate { };
                public void OnPropertyChanged(string property)
                {
                    if (this.PropertyChanged != null)
                    {
                        this.PropertyChanged(this, new PropertyChangedEventArgs(property));
                    }
                }
                #endregion INotifyPropertyChanged

                private string _calbedexLevelText;
                private string _newLevelText;
                private string _revitLevel;
                private List<CalbedexLevel> _calbedexLevelList;
                private int _calbedexLevelIndex;
                public int LevelId;
                public string LevelName;
                public double LevelElevation;

                public string CalbedexLevelText
                {
                    get => _calbedexLevelText;
                    set
                    {
                        if (_calbedexLevelText != value)
                        {
                            _calbedexLevelText = value;
                            OnPropertyChanged("CalbedexLevelText");
                        }
                    }
                }
                public string NewLevelText
                {
                    get => _newLevelText;
                    set
                    {
                        if (_newLevelText != value)
                        {
                            _newLevelText = value;
                            OnPropertyChanged("NewLevelText");
                        }
                    }
                }
                public string RevitLevel
                {
                    get => _revitLevel;
                    set
                    {
                        _revitLevel = value;
                    }
                }
                public List<CalbedexLevel> CalbedexLevelList
                {
                    get => _calbedexLevelList;
                    set
                    {
                        _calbedexLevelList = value;
                    }
                }
                public int CalbedexLevelIndex
                {
                    get => _calbedexLevelIndex;
                    set
                    {
                        _calbedexLevelIndex = value;
                    }
                }
                public Visibility NewLevelNameVisibility
                {
                    get
                    {
                        // A negative index hides the new-name box. An entry with a null Id stands
                        // for a new level and shows it.
                        if (CalbedexLevelIndex < 0)
                        {
                            return Visibility.Collapsed;
                        }
                        else if (CalbedexLevelList[CalbedexLevelIndex].Id == null)
                        {
                            return Visibility.Visible;
                        }
                        else
                        {
                            return Visibility.Collapsed;
                        }
                    }
                }
                public sealed class CalbedexLevel
                {
                    private string _name;
                    public string Id;
                    public string Name
                    {
                        get => _name;
                        set
                        {
                            _name = value;
                        }
                    }
                }
            }
        }
        #endregion WizzardView Model
    }
}
