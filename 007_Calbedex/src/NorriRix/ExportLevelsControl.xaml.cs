/*
 * Backs a WPF wizard page that lists grid levels from the active Navisworks document, lets the
 * user pick which ones to export, and attaches them to the export files in the Bacon options.
 * InitializeLevels builds one row per GridLevel of each grid system that matches an export file,
 * either directly by name or through a visible item named "Marker". It then queues
 * UpdateAndConsolidateLevels on the thread pool, which fetches the server's level mapping, marks
 * local rows that sit near or match server levels, adds rows for server-only levels and sorts the
 * list by elevation. Check box events call DisableLevels, and CommitSelectedLevels writes the
 * checked rows into each file's Levels before calling the registered command. The view model's
 * NextEnabled changes reach page hosts through the _changed handlers of both the view model and
 * the control.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Autodesk.Navisworks.Api;
using Calbedex.Plugins.Core.IO;
using Calbedex.Plugins.Core.RPC;
using Calbedex.Plugins.Core.Tasks;
using Calbedex.Plugins.Core.Tasks.Storage;
using Calbedex.Plugins.Core.Util;

namespace NorriRix
{

    /// <summary>
    ///     Interaction logic for ExportLevelsControl.xaml
    /// </summary>
    public partial class ExportLevelsControl : UserControl, ITaskBridge
    {
        /// <summary>
        /// Handlers added through AddChanged; the constructor forwards the view model's change
        /// notifications to them.
        /// </summary>
        private EventHandler _changed;
        /// <summary>
        /// Handlers raised by CheckBox_OnChecked with the original sender and arguments.
        /// </summary>
        private RoutedEventHandler _checkedChanged;
        /// <summary>
        /// Called at the end of CommitSelectedLevels; while it is null, CommitSelectedLevels does
        /// nothing at all.
        /// </summary>
        private CheckedChangedCommand _checkedCommand;
        /// <summary>
        /// The lambda reads _changed when it runs, not when it is created, so handlers added after
        /// construction still receive the view model's notifications.
        /// </summary>
        public ExportLevelsControl()
        {
            InitializeComponent();
            DataContext = new ExportLevelsControlViewModel();
            ViewModel.AddChanged((x, y) =>
            {
                if (_changed != null)
                    _changed(x, y);
            });
        }

        /// <summary>
        /// Passes through to the view model. It must be set before SkipPage, InitializeLevels or
        /// CommitSelectedLevels, because each of them reads it.
        /// </summary>
        public Bacon Options
        {
            set { ViewModel.Options = value; }
            get { return ViewModel.Options; }
        }

        public string Title
        {
            get { return fq.dkq(-642049407); }
        }

        /// <summary>
        /// Returns false, so the page is shown, only when allIfcFiles is set and some grid system
        /// ties to an export file. For example, grid "Tower.dwg" gives the names {"Tower.dwg",
        /// "Tower"}, and a file whose FolderPath is "C:\x\Tower.ifc" reduces to "Tower", so the
        /// page is shown. When allIfcFiles is false, the page is skipped whatever the grids are.
        /// </summary>
        public bool SkipPage
        {
            get
            {
                GridSystem gridsys;
                ModelItemCollection markers = GetMarkers();
                if (ViewModel.Options.allIfcFiles)
                {
                    foreach (GridSystem grid in Autodesk.Navisworks.Api.Application.ActiveDocument.Grids.Systems)
                    {
                        gridsys = grid;
                        var par = new List<string>()
                        {
                            gridsys.DisplayName,
                            System.IO.Path.GetFileNameWithoutExtension(gridsys.DisplayName)
                        };
                        // Direct tie: the file's FolderPath, stripped of its directory and
                        // extension, equals one of the grid's names.
                        if (ViewModel.Options.Files.Exists(x => par.Contains(System.IO.Path.GetFileNameWithoutExtension(x.FolderPath))))
                            return false;
                        // Indirect tie: a Marker whose name matches the grid and that has an
                        // ancestor whose display name equals a file's FolderPath exactly, with no
                        // stripping.
                        var ancestor = markers.FirstOrDefault(x => par.Contains(
                            System.IO.Path.GetFileNameWithoutExtension(x.DisplayName)));
                        if (ancestor != null && ancestor.Ancestors.Any(x =>
                            ViewModel.Options.Files.Exists(y => y.FolderPath == x.DisplayName)))
                            return false;
                    }
                }
                else
                    return true;
                return true;
            }
        }

        /// <summary>
        /// The view model is the DataContext itself, so setting this property replaces the binding
        /// source for the whole control.
        /// </summary>
        public ExportLevelsControlViewModel ViewModel
        {
            get { return ((ExportLevelsControlViewModel)DataContext); }
            set { DataContext = value; }
        }

        /// <summary>
        /// Rebuilds LevelsList from scratch, so rows from earlier calls are discarded. Grid systems
        /// that match neither an export file nor a Marker are skipped, and so are grids for which
        /// no file can be resolved.
        /// </summary>
        public void InitializeLevels()
        {
            ViewModel.LevelsList = new ObservableCollection<ExportLevelsControlViewModel.LevelViewModel>();

            GridSystemCollection gridsto = Autodesk.Navisworks.Api.Application.ActiveDocument.Grids.Systems;
            ModelItemCollection mar = GetMarkers();
            foreach (GridSystem grids in gridsto)
            {
                // Both the raw display name and the name without its extension are kept, so a grid
                // named "Tower.dwg" matches file or marker names of either "Tower.dwg" or "Tower".
                var par = new List<string>()
                {
                    Path.GetFileNameWithoutExtension(grids.DisplayName),
                    grids.DisplayName
                };
                if (!ViewModel.Options.Files.Any(z => par.Contains(Path.GetFileNameWithoutExtension(z.FolderPath))) &&
                    !mar.Any(x => par.Contains(Path.GetFileNameWithoutExtension(x.DisplayName))))
                    continue;
                // A direct file match wins. In that case the row's SourceFile is the file's name
                // without its extension.
                Bacon.FileMeta dwg = ViewModel.Options.Files.FirstOrDefault(x => par.Contains(Path.GetFileNameWithoutExtension(x.FolderPath)));
                string sourceFile = dwg != null ? Path.GetFileNameWithoutExtension(dwg.FolderPath) : null;
                // With no direct match, the Marker supplies the shown source name, and its
                // ancestors are searched for the file.
                if (dwg == null)
                {
                    Autodesk.Navisworks.Api.ModelItem marker = mar.FirstOrDefault(x => par.Contains(Path.GetFileNameWithoutExtension(x.DisplayName)));
                    sourceFile = Path.GetFileNameWithoutExtension(marker.DisplayName);
                    // The first ancestor that names an export file supplies dwg.
                    foreach (Autodesk.Navisworks.Api.ModelItem parent in marker.Ancestors)
                    {
                        dwg = ViewModel.Options.Files.FirstOrDefault(x => x.FolderPath == parent.DisplayName);
                        if (dwg != null)
                            break;
                    }
                }
                // A grid whose file could not be resolved by either route contributes no rows.
                if (dwg != null)
                {
                    foreach (GridLevel d in grids.Levels)
                    {
                        var lvls = new ExportLevelsControlViewModel.LevelViewModel();
                        // Converts to the document's unit scale and rounds to three decimals; with
                        // a factor of 1, an elevation of 3.14159 becomes 3.142. DisableLevels and
                        // UpdateAndConsolidateLevels compare these rounded values.
                        lvls.Elevation = Math.Round(
                            d.Elevation * UnitHelper.UnitScaleFactor(Autodesk.Navisworks.Api.Application.ActiveDocument.Units), 3);
                        lvls.Name = d.DisplayName;
                        lvls.WizardName = d.DisplayName;
                        lvls.IsChecked = false;
                        // The GridLevel's hash code as text becomes LevelInfo.ExternalID when the
                        // row is committed.
                        lvls.ExternalID = d.GetHashCode().ToString();
                        lvls.SourceFile = sourceFile;
                        lvls.IsEnabled = true;
                        lvls.IsExisting = false;
                        // Links the row back to its export file. CommitSelectedLevels finds the
                        // file by comparing this string with ExportedFile.Guid.ToString().
                        lvls.ModelGuid = dwg.ExportedFile.Guid.ToString();
                        ViewModel.LevelsList.Add(lvls);
                    }
                }
            }
            // Consolidation runs on a pool thread with the Dispatcher as its state argument, so
            // the server call does not block the UI, while list edits are marshalled back through
            // Dispatcher.Invoke.
            ThreadPool.QueueUserWorkItem(ViewModel.UpdateAndConsolidateLevels, Dispatcher);
        }

        /// <summary>
        /// Lock-free add. It reads the current delegate and builds the combined one, and
        /// CompareExchange installs it only if the field still holds what was read. If another
        /// thread changed the field in between, the loop retries with the new value.
        /// </summary>
        public void AddChanged(EventHandler x)
        {
            EventHandler comp;
            EventHandler revised;
            do
            {
                comp = _changed;
                revised = comp + x;
            } while (!ReferenceEquals(Interlocked.CompareExchange(ref _changed, revised, comp), comp));

        }

        /// <summary>
        /// Same retry loop with delegate removal. Removing a handler that is not present leaves the
        /// delegate unchanged, and removing the last one leaves null.
        /// </summary>
        public void RemoveChanged(EventHandler x)
        {
            EventHandler comp;
            EventHandler revised;
            do
            {
                comp = _changed;
                revised = comp - x;
            } while (!ReferenceEquals(Interlocked.CompareExchange(ref _changed, revised, comp), comp));
        }

        /// <summary>
        /// Same compare-and-swap add as AddChanged, applied to the check box handlers.
        /// </summary>
        public void AddCheckedChanged(RoutedEventHandler x)
        {
            RoutedEventHandler comp;
            RoutedEventHandler revised;
            do
            {
                comp = _checkedChanged;
                revised = comp + x;
            } while (!ReferenceEquals(Interlocked.CompareExchange(ref _checkedChanged, revised, comp), comp));
        }

        /// <summary>
        /// Same compare-and-swap removal, applied to the check box handlers.
        /// </summary>
        public void RemoveCheckedChanged(RoutedEventHandler x)
        {
            RoutedEventHandler comp;
            RoutedEventHandler revised;
            do
            {
                comp = _checkedChanged;
                revised = comp - x;
            } while (!ReferenceEquals(Interlocked.CompareExchange(ref _checkedChanged, revised, comp), comp));
        }

        /// <summary>
        /// Same compare-and-swap add, applied to the commit callback that CommitSelectedLevels
        /// invokes.
        /// </summary>
        public void AddCheckedCommand(CheckedChangedCommand x)
        {
            CheckedChangedCommand comp;
            CheckedChangedCommand revised;
            do
            {
                comp = _checkedCommand;
                revised = comp + x;
            } while (!ReferenceEquals(Interlocked.CompareExchange(ref _checkedCommand, revised, comp), comp));
        }

        /// <summary>
        /// Same compare-and-swap removal for the commit callback. Once it is null, commits are
        /// skipped.
        /// </summary>
        public void RemoveCheckedCommand(CheckedChangedCommand x)
        {
            CheckedChangedCommand comp;
            CheckedChangedCommand revised;
            do
            {
                comp = _checkedCommand;
                revised = comp - x;
            } while(!ReferenceEquals(Interlocked.CompareExchange(ref _checkedCommand, revised, comp),comp));
        }

        /// <summary>
        /// Forwards the routed event unchanged; with no handlers registered, nothing happens.
        /// </summary>
        private void CheckBox_OnChecked(object sender, RoutedEventArgs e)
        {
            if (_checkedChanged != null)
                _checkedChanged(sender, e);
        }

        /// <summary>
        /// False while UpdateAndConsolidateLevels is running, and true once it has finished.
        /// </summary>
        public bool NextEnabled
        {
            get { return ViewModel.NextEnabled; }
        }

        private void DrawingControl_TaskComplete(object sender, RoutedEventArgs e)
        {
            CommitSelectedLevels();
        }

        /// <summary>
        /// Files' Levels are first cleared, so levels committed earlier and unchecked since do not
        /// remain. Then each checked row becomes a LevelInfo on the file whose Guid string equals
        /// the row's ModelGuid. The command runs only after every level has been added.
        /// </summary>
        public void CommitSelectedLevels()
        {
            if (_checkedCommand != null)
            {
                foreach (Bacon.FileMeta file in Options.Files)
                    file.Levels.Clear();
                foreach (ExportLevelsControlViewModel.LevelViewModel level in ViewModel.LevelsList)
                {
                    if (!level.IsChecked)
                        continue;
                    Bacon.FileMeta file = Options.Files.FirstOrDefault(x => x.ExportedFile.Guid.ToString() == level.ModelGuid);
                    LevelInfo info = new LevelInfo();
                    info.Elevation = level.Elevation;
                    info.Name = level.Name;
                    // Every committed level is flagged as having 3D content, whatever its source.
                    info.Has3D = true;
                    info.ExternalID = level.ExternalID;
                    file.Levels.Add(info);
                }
                _checkedCommand();
            }
        }

        /// <summary>
        /// The combo's DataContext is a MappedLevelList. An index above 0 copies that entry's Name
        /// into CalbedexLevelText. An index of 0, or -1 for no selection, is stored as 0 and leaves
        /// the text as it was.
        /// </summary>
        private void ComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            var viewModel = ((System.Windows.Controls.ComboBox)sender).DataContext as ExportLevelsControlViewModel.MappedLevelList;
            viewModel.CalbedexLevelIndex = ((System.Windows.Controls.ComboBox)sender).SelectedIndex;
            if (viewModel.CalbedexLevelIndex > 0)
                viewModel.CalbedexLevelText = viewModel.CalbedexLevelList[viewModel.CalbedexLevelIndex].Name;
            else
            {
                viewModel.CalbedexLevelIndex = 0;
            }
            // Raised by hand because the CalbedexLevelIndex setter does not notify, and
            // NewLevelNameVisibility is computed from that index.
            viewModel.OnPropertyChanged("CalbedexLevelText");
            viewModel.OnPropertyChanged("NewLevelNameVisibility");
        }

        private void CheckBox_OnChecked3(object sender, RoutedEventArgs e)
        {
            // The row is passed only so that DisableLevels runs; a check box without a DataContext
            // passes null and nothing is re-evaluated.
            ViewModel.DisableLevels(((CheckBox)sender).DataContext);
        }

        /// <summary>
        /// Searches the descendants of every item in the active document for items whose Item
        /// category shows Hidden as false and Name as "Marker". Both conditions must hold.
        /// </summary>
        private ModelItemCollection GetMarkers()
        {
            var markers = new Autodesk.Navisworks.Api.Search();
            markers.SearchConditions.Add(SearchCondition.HasPropertyByName(PropertyCategoryNames.Item, DataPropertyNames.ItemHidden).EqualValue(VariantData.FromBoolean(false)));
            markers.SearchConditions.Add(SearchCondition.HasPropertyByName(PropertyCategoryNames.Item, Autodesk.Navisworks.Api.DataPropertyNames.ItemName)
                                                        .EqualValue(VariantData.FromDisplayString("Marker")));
            markers.Selection.SelectAll();
            markers.Locations = SearchLocations.Descendants;
            return markers.FindAll(Autodesk.Navisworks.Api.Application.ActiveDocument, false);
        }

        /// <summary>
        /// Holds the options, the level rows and the NextEnabled gate. Rows are edited on the UI
        /// thread, while the server lookup runs on a pool thread.
        /// </summary>
        public sealed class ExportLevelsControlViewModel : INotifyPropertyChanged
        {
            private Bacon _options;
            private EventHandler _changed;
            private bool _nextEnabled;
            private ObservableCollection<LevelViewModel> _levelsList;
            /// <summary>
            /// Captures the SynchronizationContext that is current at construction. The control
            /// creates this view model in its constructor, so posts from pool threads run on the UI
            /// thread.
            /// </summary>
            private AsyncOperation _asyncOperation = AsyncOperationManager.CreateOperation(null);

            public Bacon Options
            {
                get { return _options; }
                set { _options = value; }
            }

            private void OnPropertyChanged(string name)
            {
                PropertyChangedEventHandler handler = PropertyChanged;
                handler?.Invoke(this, new PropertyChangedEventArgs(name));
            }

            public event PropertyChangedEventHandler PropertyChanged;

            public void AddChanged(EventHandler x)
            {
                EventHandler comp;
                EventHandler revised;
                do
                {
                    comp = _changed;
                    revised = comp + x;
                } while (!ReferenceEquals(Interlocked.CompareExchange(ref _changed, revised, comp), comp));
            }

            public void RemoveChanged(EventHandler x)
            {
                EventHandler comp;
                EventHandler revised;
                do
                {
                    comp = _changed;
                    revised = comp - x;
                } while (!ReferenceEquals(Interlocked.CompareExchange(ref _changed, revised, comp), comp));
            }

            /// <summary>
            /// The early return means notifications fire only on a real change. PropertyChanged is
            /// raised on the calling thread, while _changed handlers are posted through
            /// _asyncOperation and run later.
            /// </summary>
            public bool NextEnabled
            {
                get { return _nextEnabled; }
                set
                {
                    if (_nextEnabled == value)
                        return;
                    _nextEnabled = value;
                    OnPropertyChanged(fq.dkq(-642044255));
                    _asyncOperation.Post(x =>
                    {
                        if (_changed != null)
                            _changed(null, null);
                    }, null);
                }
            }

            public ObservableCollection<LevelViewModel> LevelsList
            {
                get { return _levelsList; }
                // Raises PropertyChanged even when the same collection is assigned again, so
                // bindings reload.
                set
                {
                    _levelsList = value;
                    OnPropertyChanged(fq.dkq(-642049426));
                }
            }

            /// <summary>
            /// Runs on the UI thread, called from every Checked or Unchecked event. It sets
            /// IsEnabled, which raises PropertyChanged, but it never changes IsChecked. The
            /// argument only acts as a non-null gate, and the whole list is re-evaluated each time,
            /// which is quadratic in the number of rows.
            /// </summary>
            internal void DisableLevels(object param)
            {
                // Elevation tolerance shared with UpdateAndConsolidateLevels. For example, with a
                // checked row at 3.00, a row at 3.15 differs by 0.15 and is disabled, while a row
                // at 3.25 differs by 0.25 and stays enabled.
                var qv = 0.2;
                if (param != null)
                {
                    int clash = 0;
                    foreach (LevelViewModel viewmodel in LevelsList)
                    {
                        foreach (LevelViewModel compareviewmodel in LevelsList)
                        {
                            // Only checked or existing rows can disable others. LevelViewModel
                            // does not override Equals, so the skip below compares references and
                            // a row never clashes with itself.
                            if (compareviewmodel.IsChecked || compareviewmodel.IsExisting)
                            {
                                if (compareviewmodel.Equals(viewmodel))
                                    continue;
                                if (Math.Abs(viewmodel.Elevation - compareviewmodel.Elevation) < qv)
                                    clash++;
                            }
                        }
                        // A checked row is also disabled when another checked or existing row lies
                        // within the tolerance. Existing rows are never re-enabled here and keep
                        // the IsEnabled value they got during consolidation.
                        if (clash > 0)
                            viewmodel.IsEnabled = false;
                        else
                            if (viewmodel.IsExisting == false)
                            viewmodel.IsEnabled = true;
                        // The count is reset so each row is judged only on its own clashes.
                        clash = 0;
                    }
                }
            }

            internal void UpdateAndConsolidateLevels(object param)
            {
                // Brackets the work with NextEnabled false here and true at the end. Any exception
                // from the server call is swallowed, which leaves an empty mapping and only the
                // local rows.
                NextEnabled = false;
                var levelMapping = new ViewLevel[] { };
                LevelMapping _levelMapping = null;
                try
                {
                    _levelMapping = Options.GetServer().GetLevelMapping(Options.ProjectId, null);
                }
                catch (Exception)
                {
                }
                if (_levelMapping != null && _levelMapping.Levels != null)
                    if (_levelMapping.Levels.Count > 0)
                        levelMapping = _levelMapping.Levels.ToArray();
                // Server levels without an elevation, or with NaN, are dropped before comparing.
                levelMapping = levelMapping.Where(o => o.Elevation.HasValue && !double.IsNaN(o.Elevation.Value)).ToArray();

                ((Dispatcher)param).Invoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    var qv = 0.2;
                    foreach (LevelViewModel level in LevelsList)
                    {
                        foreach (ViewLevel l in levelMapping)
                        {
                            // A server level within 0.2 disables the local row. An exact elevation
                            // and name match also unchecks the row, appends a suffix to SourceFile
                            // and marks it existing. For example, local "L2" at 10.0 against
                            // server "L2" at 10.0 becomes existing, while server "L3" at 10.1 only
                            // disables it.
                            if (Math.Abs(level.Elevation - l.Elevation.Value) < qv)
                            {
                                level.IsEnabled = false;
                                if (Math.Abs(level.Elevation - l.Elevation.Value) == 0 && level.Name == l.Name)
                                {
                                    level.IsChecked = false;
                                    level.SourceFile += fq.dkq(-642049289);
                                    level.IsExisting = true;
                                }
                            }
                        }
                    }

                    // Server levels with no local row of the same elevation and name are added as
                    // disabled existing rows. They have no ModelGuid.
                    foreach (var l in levelMapping)
                    {
                        if (!LevelsList.Any(o => Math.Abs(o.Elevation - l.Elevation.Value) == 0 && o.Name == l.Name))
                        {
                            var m = new LevelViewModel();
                            m.IsChecked = false;
                            m.Elevation = l.Elevation.Value;
                            m.Name = l.Name;
                            m.WizardName = l.Name;
                            m.SourceFile = fq.dkq(-642049505);
                            m.IsEnabled = false;
                            m.IsExisting = true;
                            LevelsList.Add(m);
                        }
                    }
                }));
                // The sorted copy replaces the collection, and the setter notifies bindings.
                // OrderBy is stable, so rows with equal elevations keep their earlier order.
                LevelsList = new ObservableCollection<LevelViewModel>(LevelsList.OrderBy(x => x.Elevation).ToList());
                NextEnabled = true;
            }

            /// <summary>
            /// One row in the levels list. Only IsEnabled raises PropertyChanged; the other
            /// properties just store values.
            /// </summary>
            public sealed class LevelViewModel : INotifyPropertyChanged
            {
                private string _externalID;
                private string _name;
                private string _wizardName;
                private double _elevation;
                private bool _isChecked;
                private bool _isExisting;
                private string _sourceFile;
                private string _modelGuid;
                private bool _isEnabled;

                public string ExternalID
                {
                    get { return _externalID; }
                    set { _externalID = value; }
                }

                public string Name
                {
                    get { return _name; }
                    set { _name = value; }
                }
                public string WizardName
                {
                    get { return _wizardName; }
                    set { _wizardName = value; }
                }

                public double Elevation
                {
                    get { return _elevation; }
                    set { _elevation = value; }
                }

                public bool IsChecked
                {
                    get { return _isChecked; }
                    set { _isChecked = value; }
                }
                public bool IsExisting
                {
                    get { return _isExisting; }
                    set { _isExisting = value; }
                }
                public string SourceFile
                {
                    get { return _sourceFile; }
                    set { _sourceFile = value; }
                }
                public string ModelGuid
                {
                    get { return _modelGuid; }
                    set { _modelGuid = value; }
                }
                public bool IsEnabled
                {
                    get { return _isEnabled; }
                    set
                    {
                        _isEnabled = value;
                        OnPropertyChanged("IsEnabled");
                    }
                }
                private void OnPropertyChanged(string name)
                {
                    PropertyChangedEventHandler handler = PropertyChanged;
                    handler?.Invoke(this, new PropertyChangedEventArgs(name));
                }
                public event PropertyChangedEventHandler PropertyChanged;
            }

            /// <summary>
            /// Row model for a level-mapping combo. CalbedexLevelText and NewLevelText notify only
            /// when their value changes, while the index and list setters do not notify.
            /// </summary>
            public sealed class MappedLevelList : INotifyPropertyChanged
            {
                private string _calbedexLevelText;
                private string _newLevelText;
                private string _revitLevel;
                private List<CalbedexLevel> _calbedexLevelList;
                private int _calbedexLevelIndex;
                public int LevelIndex;
                public string LevelName;
                public double LevelElevation;

                public void OnPropertyChanged(string name)
                {
                    PropertyChangedEventHandler handler = PropertyChanged;
                    handler?.Invoke(this, new PropertyChangedEventArgs(name));
                }

                public event PropertyChangedEventHandler PropertyChanged;

                public string CalbedexLevelText
                {
                    get { return _calbedexLevelText; }
                    set
                    {
                        if (_calbedexLevelText == value) return;
                        _calbedexLevelText = value;
                        OnPropertyChanged("CalbedexLevelText");
                    }
                }

                public string NewLevelText
                {
                    get { return _newLevelText; }
                    set
                    {
                        if (_newLevelText == value) return;
                        _newLevelText = value;
                        OnPropertyChanged("NewLevelText");
                    }
                }

                public string RevitLevel
                {
                    get { return _revitLevel; }
                    set
                    {
                        _revitLevel = value;
                    }
                }

                public List<CalbedexLevel> CalbedexLevelList
                {
                    get { return _calbedexLevelList; }
                    set { _calbedexLevelList = value; }
                }

                public int CalbedexLevelIndex
                {
                    get { return _calbedexLevelIndex; }
                    set { _calbedexLevelIndex = value; }
                }

                /// <summary>
                /// Visible only when the selected entry's Id is null. After
                /// ComboBox_SelectionChanged stores index 0, this reads the first entry of
                /// CalbedexLevelList.
                /// </summary>
                public System.Windows.Visibility NewLevelNameVisibility
                {
                    get
                    {
                        if (CalbedexLevelIndex >= 0)
                            if (CalbedexLevelList[CalbedexLevelIndex].Id == null)
                                return System.Windows.Visibility.Visible;
                        return System.Windows.Visibility.Collapsed;
                    }
                }

                /// <summary>
                /// A name and Id pair offered in the mapping combo. A null Id is what shows the
                /// new-level name field.
                /// </summary>
                public sealed class CalbedexLevel
                {
                    private string _name;
                    public string Id;

                    public string Name
                    {
                        get { return _name; }
                        set { _name = value; }
                    }
                }
            }
        }
    }
}
