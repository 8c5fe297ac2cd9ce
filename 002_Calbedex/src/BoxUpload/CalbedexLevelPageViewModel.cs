using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Collections.ObjectModel;
using ExistingLevelInfo = Calbedex.Plugins.Core.RPC.ViewLevel;
using LevelQueryResult = PluginCore.RPC.LevelMapping;

namespace BoxUpload
{
    // LevelSelectionStep's view model, moved unchanged out of the WPF control (CalbedexLevelPage.xaml.cs) so its
    // level rules load without WPF.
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
            /// Called on the UI thread with the toggled row as state, and a null state does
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
                LevelQueryResult response = null;
                try
                {
                    response = Options.GetClient().GetLevelMapping(Options.ProjectID, null);
                }
                catch (Exception)
                {
                }

                if (response != null && response.Levels != null)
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
