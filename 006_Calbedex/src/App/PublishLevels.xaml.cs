/*
 * Lists grid levels from the active Navisworks document so the user can choose which ones to
 * publish against linked models. LoadLevels pairs each grid system with a linked model from the
 * import options and fills the view model's list. It then queues a thread-pool job that fetches
 * the project's existing levels, merges them in on the UI thread, sorts by elevation and toggles
 * NextEnabled. Checkbox clicks recompute which rows stay selectable, using a 0.2 elevation
 * tolerance. ApplyLevelSelection copies the checked rows into each linked model's level list and
 * then calls the refresh subscribers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Calbedex.Plugins.Core.RPC;
using Autodesk.Navisworks.Api;
using Application = Autodesk.Navisworks.Api.Application;
using System.IO;
using System.Windows.Threading;


namespace App
{
    /// <summary>
    /// Interaction logic for PublishLevels.xaml
    /// </summary>
    public sealed partial class PublishLevels : UserControl, ILevelImportPage
    {
        /// <summary>
        /// Subscribers from AddSelectionChangedHandler; the relay wired in the constructor invokes
        /// them whenever the view model's NextEnabled value changes.
        /// </summary>
        private EventHandler _evt;
        /// <summary>
        /// Click subscribers, invoked by OnButtonClick with the original sender and arguments.
        /// </summary>
        private RoutedEventHandler _evt2;

        /// <summary>
        /// Refresh subscribers; while this is null, ApplyLevelSelection does nothing at all.
        /// </summary>
        private RefreshHandler _refreshHandler;

        public PublishLevels()
        {
            InitializeComponent();
            // The relay reads _evt at the moment NextEnabledChanged fires, so handlers registered
            // after construction are still reached. Options stays null until the Options setter
            // runs, and GetOptions, SkipPage and LoadLevels all dereference it.
            DataContext = new LevelImportViewModel();
            ((LevelImportViewModel)DataContext).AddNextEnabledChanged((s, e) => _evt?.Invoke(s, e));
        }

        /// <summary>
        /// Returns the view model's current options; ApplyLevelSelection writes selected levels
        /// into the LinkedModels reached through this.
        /// </summary>
        public ImportOptions GetOptions()
        {
            return ((LevelImportViewModel)DataContext).Options;
        }

        /// <summary>
        /// Write-only; the page reads the options back only through GetOptions.
        /// </summary>
        public ImportOptions Options { set => ((LevelImportViewModel)DataContext).Options = value; }
        public string Title => StringTable.Get(-1973985333);
        /// <summary>
        /// The page is skipped unless grid generation is on and some grid system maps to a linked
        /// model, either by file name or through an ancestor of a matching model item. Example:
        /// grid system "Tower.nwc" gives candidates "Tower.nwc" and "Tower"; a linked file
        /// "C:\p\Tower.rvt" reduces to "Tower", so the getter returns false.
        /// </summary>
        public bool SkipPage
        {
            get
            {
                // The search runs on every read of the property, even when grid generation is off.
                ModelItemCollection var_items = FindModelItems();
                if (((LevelImportViewModel)DataContext).Options.GridGeneration)
                {
                    foreach (GridSystem gridLevel in Application.ActiveDocument.Grids.Systems)
                    {
                        // Both the raw and the extension-less display name are candidates, so a
                        // grid system named with or without an extension matches a file name
                        // stripped of its extension.
                        List<string> grids = new List<string>
                        {
                            { gridLevel.DisplayName },
                            { Path.GetFileNameWithoutExtension(gridLevel.DisplayName) }

                        };
                        if (GetOptions().LinkedModels.Exists(l => grids.Contains(Path.GetFileNameWithoutExtension(l.FileName))))
                        {
                            return false;
                        }


                        // Fallback path: a model item whose extension-less name is a candidate,
                        // with an ancestor whose display name equals a linked model's full
                        // FileName. That ancestor comparison does not strip extensions.
                        ModelItem matchingFile = var_items.FirstOrDefault(item => grids.Contains(Path.GetFileNameWithoutExtension(item.DisplayName)));
                        if (matchingFile != null && matchingFile.Ancestors.Any(a => GetOptions().LinkedModels.Exists(l => l.FileName == a.DisplayName)))
                        {
                            return false;
                        }
                    }
                }
                // Reached when grid generation is off, there are no grid systems, or none matched
                // either way.
                return true;
            }
        }


        /// <summary>
        /// The list is replaced rather than cleared, so bindings get a fresh collection through the
        /// LevelsList notification. Calling this again rebuilds everything and queues a new server
        /// merge.
        /// </summary>
        public void LoadLevels()
        {
            ((LevelImportViewModel)DataContext).LevelsList = new ObservableCollection<LevelImportViewModel.LevelEntry>();
            var gridSystems = Application.ActiveDocument.Grids.Systems;
            ModelItemCollection var_items = FindModelItems();
            foreach (GridSystem gridLevel in gridSystems)
            {
                List<string> grids = new List<string>();
                grids.Add(Path.GetFileNameWithoutExtension(gridLevel.DisplayName));
                grids.Add(gridLevel.DisplayName);

                // A grid system with neither a linked-model match nor a matching visible model
                // item adds no rows.
                if (!GetOptions().LinkedModels.Any(l => grids.Contains(Path.GetFileNameWithoutExtension(l.FileName))))
                {
                    if (!var_items.Any(item => grids.Contains(Path.GetFileNameWithoutExtension(item.DisplayName))))
                    {
                        continue;
                    }
                }

                // A direct file-name match wins, and SourceFile is then that linked file's
                // extension-less name.
                ImportOptions.LoadedFile linkedModel = GetOptions().LinkedModels.FirstOrDefault(l => grids.Contains(Path.GetFileNameWithoutExtension(l.FileName)));
                string filename = linkedModel != null ? Path.GetFileNameWithoutExtension(linkedModel.FileName) : null;
                if (linkedModel == null)
                {
                    // The item cannot be null here: reaching this branch means no direct match, so
                    // the check above must have found a matching item.
                    ModelItem item = var_items.FirstOrDefault(i => grids.Contains(Path.GetFileNameWithoutExtension(i.DisplayName)));
                    filename = Path.GetFileNameWithoutExtension(item.DisplayName);
                    // When there is no direct file match, the linked model is looked up through
                    // the item's ancestors. The first ancestor with a matching linked model is
                    // kept, and the result is null when no ancestor matches.
                    foreach (ModelItem model in item.Ancestors)
                    {
                        linkedModel = GetOptions().LinkedModels.FirstOrDefault(m => m.FileName == model.DisplayName);
                        if (linkedModel != null)
                        {
                            break;
                        }
                    }
                }
                // If neither a direct match nor an ancestor lookup finds a linked model, this grid
                // system contributes no rows, even though a matching item exists.
                if (linkedModel != null)
                {
                    foreach (GridLevel level in gridLevel.Levels)
                    {
                        LevelImportViewModel.LevelEntry model = new LevelImportViewModel.LevelEntry();
                        // The elevation is scaled by the document's units and rounded to three
                        // decimals, for example 10.0 × 0.3048 = 3.048. Rounding keeps values
                        // comparable with the exact-equality test in MergeViewLevels.
                        model.Elevation = Math.Round(level.Elevation * UnitConversion.GetScaleFactor(Application.ActiveDocument.Units), 3);
                        model.Name = level.DisplayName;
                        model.WizardName = level.DisplayName;
                        model.IsChecked = false;
                        // The ID is the string form of the GridLevel object's hash code, and it is
                        // carried unchanged into LevelInfo.ExternalID.
                        model.ExternalID = level.GetHashCode().ToString();
                        model.SourceFile = filename;
                        model.IsEnabled = true;
                        model.IsExisting = false;
                        // ApplyLevelSelection uses this Guid string as the key to find the owning
                        // linked model again.
                        model.ModelGuid = linkedModel.Model.Guid.ToString();
                        ((LevelImportViewModel)DataContext).LevelsList.Add(model);
                    }
                }
            }
            // The server fetch runs off the UI thread; the Dispatcher is passed so that the merge
            // can be marshalled back onto it. The local rows are already in the list while the job
            // runs.
            ThreadPool.QueueUserWorkItem(((LevelImportViewModel)DataContext).LoadLevelsAsync, Dispatcher);
        }

        public LevelImportViewModel GetViewModel()
        {
            return (LevelImportViewModel)DataContext;
        }

        /// <summary>
        /// Options, LevelsList and NextEnabled are all read from whichever view model is current
        /// after this call.
        /// </summary>
        public void SetViewModel(LevelImportViewModel value) { DataContext = value; }


        /// <summary>
        /// Lock-free add: read the field, combine, and swap only if the field still holds the value
        /// that was read; otherwise retry with the newer value. This keeps concurrent adds and
        /// removes from overwriting each other.
        /// </summary>
        public void AddSelectionChangedHandler(EventHandler value)
        {
            EventHandler var_old;
            EventHandler var_current = this._evt;
            do
            {
                var_old = var_current;
                EventHandler var_new = (EventHandler)System.Delegate.Combine(var_old, value);
                // CompareExchange returns the value the field held before the attempt; if it
                // equals var_old, the swap took effect and the loop ends.
                var_current = System.Threading.Interlocked.CompareExchange(ref this._evt, var_new, var_old);
            } while ((object)var_current != (object)var_old);
        }

        /// <summary>
        /// Same retry loop. Delegate.Remove drops the last occurrence of the handler, and removing
        /// a handler that is absent leaves the field's value unchanged.
        /// </summary>
        public void RemoveSelectionChangedHandler(EventHandler value)
        {
            EventHandler var_old;
            EventHandler var_current = this._evt;
            do
            {
                var_old = var_current;
                EventHandler var_new = (EventHandler)System.Delegate.Remove(var_old, value);
                var_current = System.Threading.Interlocked.CompareExchange(ref this._evt, var_new, var_old);
            } while ((object)var_current != (object)var_old);
        }

        /// <summary>
        /// Same compare-exchange pattern as above, applied to the click subscribers in _evt2.
        /// </summary>
        public void AddClickHandler(RoutedEventHandler value)
        {
            RoutedEventHandler var_old;
            RoutedEventHandler var_current = this._evt2;
            do
            {
                var_old = var_current;
                RoutedEventHandler var_new = (RoutedEventHandler)System.Delegate.Combine(var_old, value);
                var_current = System.Threading.Interlocked.CompareExchange(ref this._evt2, var_new, var_old);
            } while ((object)var_current != (object)var_old);
        }

        public void RemoveClickHandler(RoutedEventHandler value)
        {
            RoutedEventHandler var_old;
            RoutedEventHandler var_current = this._evt2;
            do
            {
                var_old = var_current;
                RoutedEventHandler var_new = (RoutedEventHandler)System.Delegate.Remove(var_old, value);
                var_current = System.Threading.Interlocked.CompareExchange(ref this._evt2, var_new, var_old);
            } while ((object)var_current != (object)var_old);
        }

        /// <summary>
        /// Same pattern for refresh subscribers; at least one must be registered for
        /// ApplyLevelSelection to do any work.
        /// </summary>
        public void AddRefreshHandler(RefreshHandler value)
        {
            RefreshHandler var_old;
            RefreshHandler var_current = this._refreshHandler;
            do
            {
                var_old = var_current;
                RefreshHandler var_new = (RefreshHandler)System.Delegate.Combine(var_old, value);
                var_current = System.Threading.Interlocked.CompareExchange(ref this._refreshHandler, var_new, var_old);
            } while ((object)var_current != (object)var_old);
        }

        public void RemoveRefreshHandler(RefreshHandler value)
        {
            RefreshHandler var_old;
            RefreshHandler var_current = this._refreshHandler;
            do
            {
                var_old = var_current;
                RefreshHandler var_new = (RefreshHandler)System.Delegate.Remove(var_old, value);
                var_current = System.Threading.Interlocked.CompareExchange(ref this._refreshHandler, var_new, var_old);
            } while ((object)var_current != (object)var_old);
        }

        /// <summary>
        /// Passes the sender and arguments unchanged to the click subscribers; with none
        /// registered, nothing happens.
        /// </summary>
        private void OnButtonClick(object sender, RoutedEventArgs e)
        {
            _evt2?.Invoke(sender, e);
        }

        /// <summary>
        /// Reflects the view model's flag, which is false while LoadLevelsAsync is running.
        /// </summary>
        public bool NextEnabled { get => ((LevelImportViewModel)DataContext).NextEnabled; }

        private void ApplyOnClick(object sender, RoutedEventArgs e)
        {
            ApplyLevelSelection();
        }

        /// <summary>
        /// Every linked model's level list is cleared first, so the result is exactly the rows
        /// checked now and not an accumulation of earlier applies. Each checked row is then added
        /// to the linked model whose Guid string equals the row's ModelGuid.
        /// </summary>
        public void ApplyLevelSelection()
        {
            if (_refreshHandler != null)
            {
                foreach (ImportOptions.LoadedFile buffer in GetOptions().LinkedModels)
                {
                    buffer.LevelsList.Clear();
                }
                foreach (LevelImportViewModel.LevelEntry var_viewModel in ((LevelImportViewModel)DataContext).LevelsList)
                {
                    if (var_viewModel.IsChecked)
                    {
                        ImportOptions.LoadedFile linkedModel = GetOptions().LinkedModels.FirstOrDefault(l => l.Model.Guid.ToString() == var_viewModel.ModelGuid);
                        // Levels written here always carry Has3D = true.
                        linkedModel.LevelsList.Add(new LevelInfo
                        {
                            Elevation = var_viewModel.Elevation,
                            Name = var_viewModel.Name,
                            Has3D = true,
                            ExternalID = var_viewModel.ExternalID
                        });
                    }
                }
                // Refresh subscribers run once, after all the lists have been rebuilt.
                _refreshHandler();
            }
        }

        /// <summary>
        /// Row combo handler. SelectedIndex -1 (nothing selected) and 0 both leave the index at 0
        /// with CalbedexLevelText unchanged. A larger index copies that option's Name, e.g. index 2
        /// takes CalbedexLevelList[2].Name.
        /// </summary>
        private void LevelCombo(object sender, SelectionChangedEventArgs e)
        {
            LevelImportViewModel.LevelRowModel model = (((ComboBox)sender).DataContext) as LevelImportViewModel.LevelRowModel;
            model.CalbedexLevelIndex = ((ComboBox)sender).SelectedIndex;

            if (model.CalbedexLevelIndex > 0)
            {
                model.CalbedexLevelText = model.CalbedexLevelList[model.CalbedexLevelIndex].Name;
            }
            else
            {
                model.CalbedexLevelIndex = 0;
            }

            // Both notifications are raised even when nothing changed, so the bound values are
            // always re-read after a selection.
            model.RaisePropertyChanged(StringTable.Get(-1973985483));
            model.RaisePropertyChanged(StringTable.Get(-1973987133));
        }

        private void GridCellCheckboxClick(object sender, RoutedEventArgs e)
        {
            // The enabled state is recomputed on the UI thread after each check or uncheck. The
            // sender's row is passed only so that the null test in UpdateLevelEnabledState passes.
            ((LevelImportViewModel)DataContext).UpdateLevelEnabledState(((System.Windows.Controls.CheckBox)sender).DataContext);
        }

        /// <summary>
        /// Searches all descendants of the whole model for items whose Item-category hidden flag is
        /// false and whose second Item property equals a value from the string table. SkipPage and
        /// LoadLevels match grid-system names against the results.
        /// </summary>
        private ModelItemCollection FindModelItems()
        {
            Search var_search = new Search();
            var_search.SearchConditions.Add(SearchCondition.HasPropertyByName(PropertyCategoryNames.Item, DataPropertyNames.ItemHidden).EqualValue(VariantData.FromBoolean(false)));
            var_search.SearchConditions.Add(SearchCondition.HasPropertyByName(PropertyCategoryNames.Item, StringTable.Get(-1973987104)).EqualValue(VariantData.FromDisplayString(StringTable.Get(-1973987195))));
            var_search.Selection.SelectAll();
            var_search.Locations = SearchLocations.Descendants;
            return var_search.FindAll(Application.ActiveDocument, false);
        }

        /// <summary>
        /// Holds the options, the level rows and the NextEnabled flag. The background load and the
        /// UI thread both update it.
        /// </summary>
        public sealed class LevelImportViewModel : INotifyPropertyChanged
        {
            private ImportOptions _options;
            private bool _nextEnabled;
            private ObservableCollection<LevelEntry> _levelsList;
            /// <summary>
            /// Created with the view model, so it captures the synchronization context current at
            /// that point; Post then runs callbacks on that context, which is the UI thread when
            /// the page constructor creates the view model.
            /// </summary>
            private AsyncOperation _asyncOperation = AsyncOperationManager.CreateOperation(null);

            private event EventHandler NextEnabledChanged;

            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Plain storage with no change notification.
            /// </summary>
            public ImportOptions Options
            {
                get { return _options; }
                set { _options = value; }
            }

            private void OnPropertyChanged(string propertyName)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }

            public void AddNextEnabledChanged(EventHandler handler)
            {
                NextEnabledChanged += handler;
            }

            public void RemoveNextEnabledChanged(EventHandler handler)
            {
                NextEnabledChanged -= handler;
            }

            /// <summary>
            /// Only real changes notify. PropertyChanged fires on the calling thread, possibly the
            /// thread pool, while NextEnabledChanged is posted through the captured context.
            /// </summary>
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
                    OnPropertyChanged(StringTable.Get(-1973982229));
                    _asyncOperation.Post(state => NextEnabledChanged?.Invoke(null, null), null);
                }
            }

            /// <summary>
            /// Notifies on every set, even when the same instance is assigned.
            /// </summary>
            public ObservableCollection<LevelEntry> LevelsList
            {
                get { return _levelsList; }
                set
                {
                    _levelsList = value;
                    OnPropertyChanged(StringTable.Get(-1973985500));
                }
            }

            /// <summary>
            /// For each row, counts other rows that are checked or existing and lie within 0.2 of
            /// its elevation. Any such neighbour disables the row; otherwise the row is re-enabled
            /// unless it is existing. Example: A at 3.000 checked, B at 3.150 → B disabled (0.15
            /// &lt; 0.2), while A stays enabled because B is neither checked nor existing.
            /// </summary>
            internal void UpdateLevelEnabledState(object level)
            {
                double tolerance = 0.2;
                if (level != null)
                {
                    int duplicates = 0;
                    foreach (LevelEntry current in LevelsList)
                    {
                        foreach (LevelEntry other in LevelsList)
                        {
                            if (other.IsChecked || other.IsExisting)
                            {
                                // LevelEntry does not override Equals, so this is a reference
                                // test; two rows with identical values still count as distinct.
                                if (!other.Equals(current) && Math.Abs(current.Elevation - other.Elevation) < tolerance)
                                {
                                    duplicates++;
                                }
                            }
                        }
                        if (duplicates > 0)
                        {
                            current.IsEnabled = false;
                        }
                        else if (!current.IsExisting)
                        {
                            current.IsEnabled = true;
                        }
                        duplicates = 0;
                    }
                }
            }

            /// <summary>
            /// Runs on a thread-pool thread with the Dispatcher as its argument. NextEnabled stays
            /// false from here until the sorted list is assigned.
            /// </summary>
            internal void LoadLevelsAsync(object dispatcher)
            {
                NextEnabled = false;
                ViewLevel[] viewLevels = new ViewLevel[0];
                LevelMapping mapping = null;
                try
                {
                    // Any failure of the client call is treated as "no server levels", so the page
                    // still finishes with local levels only.
                    mapping = Options.GetClient().GetLevelMapping(Options.ProjectId, default(int?));
                }
                catch (Exception)
                {
                    mapping = null;
                }
                if (mapping != null && mapping.Levels != null)
                {
                    if (mapping.Levels.Count > 0)
                    {
                        viewLevels = mapping.Levels.ToArray();
                    }
                }
                // Levels without an elevation, or with NaN, are dropped because MergeViewLevels
                // reads Elevation.Value directly.
                viewLevels = viewLevels.Where(v => v.Elevation.HasValue && !double.IsNaN(v.Elevation.Value)).ToArray();
                ((Dispatcher)dispatcher).Invoke(new System.Windows.Forms.MethodInvoker(() => MergeViewLevels(viewLevels)), Array.Empty<object>());
                // OrderBy is stable, so rows with equal elevations keep their merged order; the
                // new collection is assigned from the background thread and triggers the
                // LevelsList notification.
                LevelsList = new ObservableCollection<LevelEntry>(LevelsList.OrderBy(level => level.Elevation).ToList());
                NextEnabled = true;
            }

            /// <summary>
            /// Runs on the UI thread through Dispatcher.Invoke. Any local row within 0.2 of a
            /// server level becomes disabled; an exact match on elevation and name also marks it
            /// existing and unchecked, with a suffix appended to SourceFile. Example: local "L2" at
            /// 3.048 and server "Roof" at 3.1 → disabled (0.052 &lt; 0.2), but not marked existing.
            /// </summary>
            private void MergeViewLevels(ViewLevel[] viewLevels)
            {
                double tolerance = 0.2;
                foreach (LevelEntry level in LevelsList)
                {
                    foreach (ViewLevel viewLevel in viewLevels)
                    {
                        if (Math.Abs(level.Elevation - viewLevel.Elevation.Value) < tolerance)
                        {
                            level.IsEnabled = false;
                            if (Math.Abs(level.Elevation - viewLevel.Elevation.Value) == 0d && level.Name == viewLevel.Name)
                            {
                                level.IsChecked = false;
                                level.SourceFile += StringTable.Get(-1973985347);
                                level.IsExisting = true;
                            }
                        }
                    }
                }
                // This check also sees rows added by earlier iterations, so server levels repeated
                // with the same name and elevation are added only once. In the example above,
                // "Roof" is appended as its own disabled, existing row.
                foreach (ViewLevel viewLevel in viewLevels)
                {
                    if (!LevelsList.Any(level => Math.Abs(level.Elevation - viewLevel.Elevation.Value) == 0d && level.Name == viewLevel.Name))
                    {
                        LevelsList.Add(new LevelEntry
                        {
                            IsChecked = false,
                            Elevation = viewLevel.Elevation.Value,
                            Name = viewLevel.Name,
                            WizardName = viewLevel.Name,
                            SourceFile = StringTable.Get(-1973985451),
                            IsEnabled = false,
                            IsExisting = true
                        });
                    }
                }
            }

            /// <summary>
            /// Row model for the level combo box; CalbedexLevelIndex selects an entry of
            /// CalbedexLevelList, and LevelCombo keeps the index and the text in step.
            /// </summary>
            public sealed class LevelRowModel : INotifyPropertyChanged
            {
                private string _calbedexLevelText;
                private string _newLevelText;
                public int ItemOrder;
                public string ItemLabel;
                public double ItemWeight;

                public event PropertyChangedEventHandler PropertyChanged;

                public void RaisePropertyChanged(string propertyName)
                {
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
                }

                public string CalbedexLevelText
                {
                    get { return _calbedexLevelText; }
                    set
                    {
                        if (_calbedexLevelText != value)
                        {
                            _calbedexLevelText = value;
                            RaisePropertyChanged(StringTable.Get(-1973985412));
                        }
                    }
                }

                public string NewLevelText
                {
                    get { return _newLevelText; }
                    set
                    {
                        if (_newLevelText != value)
                        {
                            _newLevelText = value;
                            RaisePropertyChanged(StringTable.Get(-1973985527));
                        }
                    }
                }

                public string RevitLevel { get; set; }

                public List<LevelOption> CalbedexLevelList { get; set; }

                public int CalbedexLevelIndex { get; set; }

                /// <summary>
                /// Collapsed for a negative index; otherwise visible only when the selected option
                /// has no ReplacementName. After LevelCombo runs, a cleared selection has become
                /// index 0, so entry 0 decides the result.
                /// </summary>
                public Visibility NewLevelNameVisibility
                {
                    get
                    {
                        if (CalbedexLevelIndex < 0)
                        {
                            return Visibility.Collapsed;
                        }
                        if (CalbedexLevelList[CalbedexLevelIndex].ReplacementName == null)
                        {
                            return Visibility.Visible;
                        }
                        return Visibility.Collapsed;
                    }
                }

                public sealed class LevelOption
                {
                    public string ReplacementName;

                    public string Name { get; set; }
                }
            }

            /// <summary>
            /// Only IsEnabled raises PropertyChanged; changes to other properties reach bindings
            /// only when LevelsList is replaced.
            /// </summary>
            public sealed class LevelEntry : INotifyPropertyChanged
            {
                private bool _isEnabled;

                public event PropertyChangedEventHandler PropertyChanged;

                private void OnPropertyChanged(string propertyName)
                {
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
                }

                public string ExternalID { get; set; }

                public string Name { get; set; }

                public string WizardName { get; set; }

                public double Elevation { get; set; }

                public bool IsChecked { get; set; }

                public bool IsExisting { get; set; }

                public string SourceFile { get; set; }

                public string ModelGuid { get; set; }

                /// <summary>
                /// Notifies on every set, including when the value is unchanged, as happens on each
                /// pass of UpdateLevelEnabledState.
                /// </summary>
                public bool IsEnabled
                {
                    get { return _isEnabled; }
                    set
                    {
                        _isEnabled = value;
                        OnPropertyChanged(StringTable.Get(-1973985428));
                    }
                }
            }
        }
    }
}
