/*
 * Lists building levels from the document's grid systems so the user can choose which ones to pass
 * on with the linked models' transforms, alongside levels the abstraction provider already
 * reports. RetrieveLevels builds the list on the UI thread from grid systems whose names match an
 * entry in Options.RevitLinkTransforms, either directly or through a link item's ancestor. It then
 * queues RetrieveExistingLevels on the thread pool, which fetches the level mapping, marks near or
 * equal levels on the dispatcher and re-sorts the list by elevation. Check box clicks call
 * ManageLevels to disable levels too close to a chosen one. NextPage copies the checked levels
 * into the matching transform's Levels before raising NextPageRequested. The page and its view
 * model share one Options object, which must be set before SkipPage, RetrieveLevels or NextPage
 * are used, since all of them dereference it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Controls;
using Autodesk.Navisworks.Api.DocumentParts;
using PluginCore.RPC;

namespace PelleRex.WpfViewWizards
{
    /// <summary>
    /// PageLevels UI.
    /// </summary>
    public partial class PageLevels : UserControl, IPageControl
    {
        #region PageControl

        /// <summary>
        /// The page forwards the NextEnabledChanged event of the view model created here to its own
        /// ViewModelNextEnabledChanged event, through UpdatePageSkipping.
        /// </summary>
        public PageLevels()
        {
            InitializeComponent();
            this.DataContext = new PageLevelsViewModel();
            ViewModel.NextEnabledChanged += new EventHandler(UpdatePageSkipping);
        }
        /// <summary>
        /// Passes straight through to the view model, so the page's Options and ViewModel.Options
        /// are one object; the methods below read it through either name.
        /// </summary>
        public Options Options
        {
            get { return ViewModel.Options; }
            set { ViewModel.Options = value; }
        }
        public string Title          // Page Title
        { get { return "CalbedexDesign"; } }
        /// <summary>
        /// Evaluated on every read, so each check runs the document search in GetRevitLinks again.
        /// </summary>
        public bool SkipPage => SkipNavigation();
        /// <summary>
        /// Returns false, so the page is shown, only when ReadTransform is set and some grid system
        /// can be tied to a transform. A grid system is tied when its name, with or without
        /// extension, equals a transform file name without extension, or when a visible link item
        /// of that name has an ancestor whose display name equals a transform FileName exactly.
        /// Example: grid system "Tower.rvt" yields the names {"Tower.rvt","Tower"}, and a transform
        /// FileName of "Tower.rvt" reduces to "Tower", so they match. With ReadTransform off, or
        /// with no grid systems, the page is skipped.
        /// </summary>
        private bool SkipNavigation()
        {
            ModelItemCollection revitLinkItem = GetRevitLinks();
            //Get the transform from the option
            if (ViewModel.Options.ReadTransform)
            {
                var revitLinks = Autodesk.Navisworks.Api.Application.ActiveDocument.Grids.Systems;
                // Each grid system is tested in turn, and the first one that ties to a transform
                // ends the loop.
                foreach (var revitLink in revitLinks)
                {
                    var revitFileName = new List<string>
                {
                   revitLink.DisplayName,
                   Path.GetFileNameWithoutExtension(revitLink.DisplayName),
                };
                    // Check for attached Revit Model
                    if (Options.RevitLinkTransforms.Exists(t => revitFileName.Contains(Path.GetFileNameWithoutExtension(t.FileName))))
                    {
                        return false;
                    }
                    // Link items are matched by their own display name stripped of its extension.
                    // Only the first matching item is examined, so a second item with the same
                    // name is never checked.
                    var rl = revitLinkItem.FirstOrDefault(i => revitFileName.Contains(Path.GetFileNameWithoutExtension(i.DisplayName)));
                    if (rl != null)
                    {
                        if (rl.Ancestors.Any(GetRevitLocation))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Collect Levels from the Revit models and CalbedexDesign
        /// </summary>
        public void RetrieveLevels()
        {
            // A fresh collection replaces any previous list, so calling this again rebuilds the
            // list rather than appending to it; the setter raises a LevelsList change notice.
            ViewModel.LevelsList = new ObservableCollection<PageLevelsViewModel.LevelTransfer>();
            var levelsTransferList = Autodesk.Navisworks.Api.Application.ActiveDocument.Grids.Systems;
            ModelItemCollection revitLinks = GetRevitLinks();
            // A grid system is skipped unless its name matches either a transform file name or a
            // visible link item's name, both compared without extension.
            foreach (var grid in levelsTransferList)
            {
                var gridFileNames = new List<string>
                {
                    Path.GetFileNameWithoutExtension(grid.DisplayName),
                    grid.DisplayName,
                };
                if (!Options.RevitLinkTransforms.Any(t => gridFileNames.Contains(Path.GetFileNameWithoutExtension(t.FileName)))
                    && !revitLinks.Any(i => gridFileNames.Contains(Path.GetFileNameWithoutExtension(i.DisplayName))))
                {
                    continue;
                }
                // A direct match by transform file name wins, and the source file is then that
                // transform's file name without extension.
                var revitLevels = Options.RevitLinkTransforms.FirstOrDefault(t => gridFileNames.Contains(Path.GetFileNameWithoutExtension(t.FileName)));
                var revitFile = revitLevels != null ? Path.GetFileNameWithoutExtension(revitLevels.FileName) : null;
                if (revitLevels == null)
                {
                    // Reaching this point means no transform matched by name, so the skip test
                    // above guarantees that some link item matched and this lookup is not null.
                    // The source file then comes from the link item's name. The transform is
                    // looked up among the item's ancestors by exact FileName equality rather than
                    // by the stripped name.
                    ModelItem revitLink = revitLinks.FirstOrDefault(i => gridFileNames.Contains(Path.GetFileNameWithoutExtension(i.DisplayName)));
                    revitFile = Path.GetFileNameWithoutExtension(revitLink.DisplayName);
                    // The first ancestor with a matching transform is what decides the result.
                    foreach (ModelItem ancestor in revitLink.Ancestors)
                    {
                        revitLevels = Options.RevitLinkTransforms.FirstOrDefault(t => t.FileName == ancestor.DisplayName);
                        if (revitLevels != null)
                            break;
                    }
                }
                // If neither step found a transform, the grid system adds no levels, because each
                // entry needs the transform's ModelId to fill ModelGuid.
                if (revitLevels != null)
                {
                    foreach (var rLvl in grid.Levels)
                    {
                        var level = new PageLevelsViewModel.LevelTransfer();
                        // The raw elevation is multiplied by the factor Units.LengthConversion
                        // gives for the document's units, then rounded to 3 decimals. Example: a
                        // raw 2.5 with a factor of 1.2 gives 3.0 after rounding. Every later
                        // comparison uses this rounded value, so the exact-match test in
                        // RetrieveExistingLevels needs existing elevations equal to it.
                        level.Elevation = Math.Round(rLvl.Elevation * Units.LengthConversion(Autodesk.Navisworks.Api.Application.ActiveDocument.Units), 3);
                        level.Name = rLvl.DisplayName;
                        level.WizardName = rLvl.DisplayName;
                        // New entries start unchecked, enabled and not existing;
                        // RetrieveExistingLevels may later change IsEnabled and IsExisting.
                        level.IsChecked = false;
                        // The ID is the level object's hash code written as text; NextPage copies
                        // it into LevelInfo.ExternalID.
                        level.ExternalID = rLvl.GetHashCode().ToString();
                        level.SourceFile = revitFile;
                        level.IsEnabled = true;
                        level.IsExisting = false;
                        level.ModelGuid = revitLevels.ModelId.Guid.ToString();
                        ViewModel.LevelsList.Add(level);
                    }
                }
            }
            // The existing-level lookup runs on a pool thread, with this control's Dispatcher
            // passed as its state, so the provider call does not block the UI. It sets NextEnabled
            // to false at its start and back to true at its end.
            System.Threading.ThreadPool.QueueUserWorkItem(ViewModel.RetrieveExistingLevels, this.Dispatcher);
        }

        #endregion

        #region Page Navigation
        /// <summary>
        /// The getter casts DataContext, so it throws if DataContext is ever set to an object of
        /// another type.
        /// </summary>
        public new PageLevelsViewModel ViewModel
        {
            get { return (PageLevelsViewModel)this.DataContext; }
            set { this.DataContext = value; }
        }

        public event EventHandler ViewModelNextEnabledChanged;
        public event System.Windows.RoutedEventHandler NextButtonClicked;
        public event NextPageEventHandler NextPageRequested;

        /// <summary>
        /// Passes the view model's NextEnabledChanged on to page subscribers unchanged; that event
        /// arrives with a null sender and null args.
        /// </summary>
        private void UpdatePageSkipping(object sender, EventArgs e)
        {
            if (ViewModelNextEnabledChanged != null)
            {
                ViewModelNextEnabledChanged(sender, e);
            }
        }

        /// <summary>
        /// Relays the button click to any subscribers of NextButtonClicked.
        /// </summary>
        private void NextButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (NextButtonClicked != null)
            {
                NextButtonClicked(sender, e);
            }
        }

        public bool NextEnabled { get { return ViewModel.NextEnabled; } }

        /// <summary>
        /// Turns a NextButtonClicked notice into a page advance.
        /// </summary>
        private void PageLevels_NextButtonClicked(object sender, System.Windows.RoutedEventArgs e)
        {
            NextPage();
        }
        #endregion

        /// <summary>
        /// Does nothing at all when nothing listens to NextPageRequested, so the transforms' Levels
        /// are then left as they were.
        /// </summary>
        public void NextPage()
        {
            if (NextPageRequested != null)
            {
                // Every transform's Levels list is cleared first, so going forward again after
                // going back replaces the earlier selection rather than duplicating it.
                foreach (var revitLink in Options.RevitLinkTransforms)
                {
                    revitLink.Levels.Clear();
                }
                // Only checked entries are copied. RetrieveExistingLevels unchecks every entry it
                // marks as existing, and it adds existing-only entries unchecked.
                foreach (var levelTransfer in ViewModel.LevelsList)
                {
                    if (!levelTransfer.IsChecked)
                        continue;
                    // The owning transform is found by comparing its ModelId Guid string with the
                    // ModelGuid captured in RetrieveLevels.
                    var levelRevit = Options.RevitLinkTransforms.FirstOrDefault(ra => ra.ModelId.Guid.ToString() == levelTransfer.ModelGuid);
                    var levelInfo = new LevelInfo();
                    levelInfo.Elevation = levelTransfer.Elevation;
                    levelInfo.Name = levelTransfer.Name;
                    // Each copied level is flagged Has3D.
                    levelInfo.Has3D = true;
                    
                    levelInfo.ExternalID = levelTransfer.ExternalID;
                    levelRevit.Levels.Add(levelInfo);
                }
                NextPageRequested();
            }
        }

        /// <summary>
        /// Stores the combo box's selected index on the row's LevelMatch. An index above 0 copies
        /// that list item's Name into CalbedexLevelText. An index of 0 or -1 (no selection) leaves
        /// the text unchanged and stores 0. Example: selecting the third item gives index 2 and the
        /// text of CalbedexLevelList[2].
        /// </summary>
        private void DataGridComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)

        {
            var comboBox = sender as ComboBox;

            var revitLevel = comboBox.DataContext as PageLevelsViewModel.LevelMatch;
            revitLevel.CalbedexLevelIndex = comboBox.SelectedIndex;
            if (revitLevel.CalbedexLevelIndex > 0)
            {
                revitLevel.CalbedexLevelText = revitLevel.CalbedexLevelList[revitLevel.CalbedexLevelIndex].Name;
            }
            else
            {
                revitLevel.CalbedexLevelIndex = 0;
            }
            //Refresh Grid
            revitLevel.OnPropertyChanged(@"NewLevelNameVisibility");
            revitLevel.OnPropertyChanged("CalbedexLevelList");

        }

        private void CheckBox_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Run on the UI thread, so the list is not changed while it is read. Only
            // IsEnabled raises a change notice; IsChecked and IsExisting do not.
            ViewModel.ManageLevels(((CheckBox)sender).DataContext);
        }

        private ModelItemCollection GetRevitLinks()
        {
            Search s = new Autodesk.Navisworks.Api.Search();
            // Finds visible items that have a GeometryFileName property. The whole
            // document is searched, descendants included.
            s.SearchConditions.Add(SearchCondition.HasPropertyByName(PropertyCategoryNames.Item, DataPropertyNames.ItemHidden).EqualValue(VariantData.FromBoolean(false)));
            s.SearchConditions.Add(SearchCondition.HasPropertyByName(PropertyCategoryNames.Item, "GeometryFileName"));
            s.Selection.SelectAll();
            s.Locations = SearchLocations.Descendants;

            return s.FindAll(Autodesk.Navisworks.Api.Application.ActiveDocument, false);
        }
        /// <summary>
        /// Predicate for ancestors in SkipNavigation: true when some transform's FileName equals
        /// the item's display name exactly, with no extension stripping.
        /// </summary>
        private bool GetRevitLocation(ModelItem revitItems)
        {
            return Options.RevitLinkTransforms.Exists(fi => fi.FileName == revitItems.DisplayName);
        }

        /// <summary>
        /// View model shared by the page and its bindings. It holds the level list, the Options the
        /// page reads, and the NextEnabled flag that holds the wizard while the background lookup
        /// runs.
        /// </summary>
        public sealed class PageLevelsViewModel : INotifyPropertyChanged
        {
            private Options options;
            private PropertyChangedEventHandler PropertyChangedEvent;
            private EventHandler NextEnabledChangedEvent;

            /// <summary>
            /// Created when the view model is constructed, so it captures the
            /// SynchronizationContext current on the thread that builds the page. Post uses that
            /// context to raise NextEnabledChanged on that thread, even when NextEnabled is set
            /// from the pool thread.
            /// </summary>
            private readonly System.ComponentModel.AsyncOperation asyncOp =
                System.ComponentModel.AsyncOperationManager.CreateOperation(null);

            private bool _nextEnabled;

            public PageLevelsViewModel()
            {
            }
           

            public Options Options
            {
                get { return options; }
                set { options = value; }
            }

            private void OnPropertyChanged(string name)
            {
                if (PropertyChangedEvent != null)
                {
                    PropertyChangedEvent(this, new PropertyChangedEventArgs(name));
                }
            }

            #region INotifyPropertyChanged

            public event PropertyChangedEventHandler PropertyChanged
            {
                add { PropertyChangedEvent = (PropertyChangedEventHandler)Delegate.Combine(PropertyChangedEvent, value); }
                remove
                {
                    PropertyChangedEvent = (PropertyChangedEventHandler)Delegate.Remove(PropertyChangedEvent, value);
                }
            }

            #endregion

            #region INotifyNextEnabledChanged

            public event EventHandler NextEnabledChanged
            {
                add { NextEnabledChangedEvent = (EventHandler)Delegate.Combine(NextEnabledChangedEvent, value); }
                remove { NextEnabledChangedEvent = (EventHandler)Delegate.Remove(NextEnabledChangedEvent, value); }
            }

            #endregion

            /// <summary>
            /// Setting the same value does nothing. A change raises PropertyChanged at once on the
            /// calling thread, then posts NextEnabledChanged, with a null sender and null args,
            /// through asyncOp.
            /// </summary>
            public bool NextEnabled
            {
                get { return _nextEnabled; }
                set
                {
                    if (_nextEnabled == value)
                        return;

                    _nextEnabled = value;
                    OnPropertyChanged(@"NextEnabled");
                    asyncOp.Post(delegate (object e)
                    {
                        if (NextEnabledChangedEvent != null)
                        {
                            NextEnabledChangedEvent(null, null);
                        }
                    }, null);
                }
            }

            private ObservableCollection<LevelTransfer> _levelsList;

            /// <summary>
            /// Replacing the list raises a LevelsList notice; adding items to the same collection
            /// relies on the ObservableCollection's own notices.
            /// </summary>
            public ObservableCollection<LevelTransfer> LevelsList
            {
                get { return _levelsList; }
                set
                {
                    _levelsList = value;
                    OnPropertyChanged(@"LevelsList");
                }
            }
            /// <summary>
            /// Manages level to know which is existing and which are enabled.
            /// </summary>
            /// <param name="levelToManage"></param>
            internal void ManageLevels(object levelToManage)
            {
                // Recomputes IsEnabled for every entry, not only the clicked one; the argument is
                // only tested for null. An entry is disabled when any other entry that is checked
                // or existing lies less than 0.2 from it in elevation; otherwise it is enabled,
                // unless it is existing. Example: entries at 3.000 and 3.150, with the first
                // checked. For 3.150 the difference of 0.15 is below 0.2, so it is disabled. 3.000
                // stays enabled because 3.150 is neither checked nor existing.
                const double tol = 0.2;

                if (levelToManage != null)
                {
                    int levelCount = 0;
                    foreach (LevelTransfer revitLevel in LevelsList)
                    {
                        foreach (LevelTransfer calbedexLevel in LevelsList)
                        {
                            if (calbedexLevel.IsChecked || calbedexLevel.IsExisting)
                            {
                                // LevelTransfer does not override Equals, so this skips an entry
                                // only when it is the very same object.
                                if (!calbedexLevel.Equals(revitLevel))
                                {
                                    if (Math.Abs(revitLevel.Elevation - calbedexLevel.Elevation) < tol)
                                        levelCount++;
                                }
                            }
                        }
                        if (levelCount > 0)
                        {
                            revitLevel.IsEnabled = false;
                        }
                        else
                        {
                            if (!revitLevel.IsExisting)
                                revitLevel.IsEnabled = true;
                        }
                        // Reset for each outer entry, so each count covers only that entry.
                        levelCount = 0;
                    }
                }
            }

            /// <summary>
            /// Runs on the pool thread that RetrieveLevels queues. The argument must be the page's
            /// Dispatcher, since it is cast to one below.
            /// </summary>
            internal void RetrieveExistingLevels(object dispatcher)
            {

                NextEnabled = false;
                ViewLevel[] levelsArray = new ViewLevel[]{};
                LevelMapping calbedexLevels = null;
                // Any exception from the provider lookup or the mapping call is swallowed and
                // leaves the array empty; the list then keeps only the entries taken from the grid
                // systems.
                try
                {
                    calbedexLevels = Options.GetAbstractionProvider().GetLevelMapping(Options.JULine, null);
                }
                catch (Exception)
                {
                }
             
                
                if (calbedexLevels != null && calbedexLevels.Levels != null)
                {
                    if (calbedexLevels.Levels.Count > 0)
                    {
                        levelsArray = calbedexLevels.Levels.ToArray();
                    }
                }
                // Levels without an elevation, or with a NaN elevation, are dropped, so the Value
                // reads below cannot fail on null.
                levelsArray = levelsArray.Where(ra => ra.Elevation != null && !double.IsNaN((double)ra.Elevation)).ToArray();
                ((System.Windows.Threading.Dispatcher)dispatcher).Invoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    // The list is read and changed inside Dispatcher.Invoke, which blocks the pool
                    // thread until the UI thread has run this block.
                    const double tol = 0.2;
                    foreach (var revitLevel in LevelsList)
                    {
                        foreach (var calbedexLevel in levelsArray)
                        {
                            // Any existing level closer than 0.2 disables the entry. Only an exact
                            // elevation together with an identical name also unchecks the entry,
                            // marks it existing and appends the suffix to SourceFile. Example:
                            // entry 3.0 "L1" against an existing 3.0 "L1" becomes existing, while
                            // against an existing 3.1 "L1" it is only disabled.
                            if (Math.Abs(revitLevel.Elevation - calbedexLevel.Elevation.Value) < tol)
                            {
                                revitLevel.IsEnabled = false;
                                if (Math.Abs(revitLevel.Elevation - calbedexLevel.Elevation.Value) == 0 && revitLevel.Name == calbedexLevel.Name)
                                {
                                    revitLevel.IsChecked = false;
                                    revitLevel.SourceFile += @" (In CalbedexDesign)";
                                    revitLevel.IsExisting = true;
                                }
                            }
                        }
                    }
                    // Existing levels with no entry of the same elevation and name are added as
                    // disabled, existing, unchecked rows, so a near but inexact match still gets
                    // its own row.
                    foreach (var calbedexLevel in levelsArray)
                    {
                        LevelTransfer level;
                        if (!LevelsList.Any(lvl => lvl.Elevation == calbedexLevel.Elevation && lvl.Name == calbedexLevel.Name))
                        {
                            level = new LevelTransfer();
                            level.IsChecked = false;
                            level.Elevation = (double)calbedexLevel.Elevation;
                            level.Name = calbedexLevel.Name;
                            level.WizardName = calbedexLevel.Name;
                            level.SourceFile = @"(In CalbedexDesign) ";
                            level.IsEnabled = false;
                            level.IsExisting = true;
                            LevelsList.Add(level);
                        }
                    }
                }));
                // Still on the pool thread, after the dispatcher block returns, the list is
                // rebuilt in ascending elevation order and assigned through the setter, which
                // raises the LevelsList notice; NextEnabled then returns to true.
                LevelsList = new ObservableCollection<LevelTransfer>(LevelsList.ToList().OrderBy(calbedexLevel => calbedexLevel.Elevation));
                NextEnabled = true;
            }

            /// <summary>
            /// Row model for a combo box choice. It holds the selected index into
            /// CalbedexLevelList, the chosen item's name and a typed new name. Notices are raised
            /// by a few setters and by DataGridComboBox_SelectionChanged rather than by every
            /// property.
            /// </summary>
            public sealed class LevelMatch : INotifyPropertyChanged
            {
                private PropertyChangedEventHandler _propertyChangedEvent;
                private string _calbedexLevelText;
                private string _newLevelText;
                private string _revitLevel;
                private List<CalbedexLevelItem> _calbedexLevelList;
                private int _calbedexLevelIndex;
                public int LevelIndex;
                public string LevelName;
                public double LevelElevation;

                public void OnPropertyChanged(string name)
                {
                    if (_propertyChangedEvent != null)
                    {
                        _propertyChangedEvent(this, new PropertyChangedEventArgs(name));
                    }
                }

                public event PropertyChangedEventHandler PropertyChanged
                {
                    add
                    {
                        _propertyChangedEvent =
                            (PropertyChangedEventHandler)Delegate.Combine(_propertyChangedEvent, value);
                    }
                    remove
                    {
                        _propertyChangedEvent =
                            (PropertyChangedEventHandler)Delegate.Remove(_propertyChangedEvent, value);
                    }
                }

                /// <summary>
                /// A change raises a notice for NewLevelNameVisibility, not for CalbedexLevelText
                /// itself.
                /// </summary>
                public string CalbedexLevelText { get => _calbedexLevelText; set
                    {
                        if (_calbedexLevelText != value)
                        {
                            _calbedexLevelText = value;
                            OnPropertyChanged("NewLevelNameVisibility");
                        }
                    } 
                }

                public string NewLevelText { get => _newLevelText; set
                    {
                        if (_newLevelText != value)
                        {
                            _newLevelText = value;
                            OnPropertyChanged(@"WizardName");
                        }
                    } 
                }
                public string RevitLevel { get => _revitLevel; set=>_revitLevel = value; }

                public List<CalbedexLevelItem> CalbedexLevelList { get => _calbedexLevelList; set => _calbedexLevelList = value; }
                public int CalbedexLevelIndex { get => _calbedexLevelIndex; set => _calbedexLevelIndex = value; }

                /// <summary>
                /// Visible when the index is not negative and the selected item's
                /// NewLevelNameVisibility field is null, otherwise collapsed. The list must be set
                /// and the index must be below its count, or the read throws.
                /// </summary>
                public System.Windows.Visibility NewLevelNameVisibility
                {
                    get
                    {
                        if (CalbedexLevelIndex >= 0 && CalbedexLevelList[CalbedexLevelIndex].NewLevelNameVisibility == null)
                            return System.Windows.Visibility.Visible;
                        else
                            return System.Windows.Visibility.Collapsed;
                    }
                }

                /// <summary>
                /// Combo box item. A null NewLevelNameVisibility field makes the row's
                /// NewLevelNameVisibility Visible when this item is selected.
                /// </summary>
                public sealed class CalbedexLevelItem
                {
                    private string _name;
                    public string NewLevelNameVisibility;
                    public string Name { get => _name; set=>_name = value; }
                }
            }

            /// <summary>
            /// One row of the level list, holding the elevation, both names, the source file, the
            /// owning model Guid and the flags that ManageLevels and RetrieveExistingLevels set.
            /// Both places that create rows start WizardName equal to Name.
            /// </summary>
            public sealed class LevelTransfer : INotifyPropertyChanged
            {
                private PropertyChangedEventHandler _propertyChangedEvent;

                public event PropertyChangedEventHandler PropertyChanged
                {
                    add
                    {
                        _propertyChangedEvent =
                            (PropertyChangedEventHandler)Delegate.Combine(_propertyChangedEvent, value);
                    }
                    remove
                    {
                        _propertyChangedEvent =
                            (PropertyChangedEventHandler)Delegate.Remove(_propertyChangedEvent, value);
                    }
                }

                private string _externalId;

                public string ExternalID
                {
                    get { return _externalId; }
                    set { _externalId = value; }
                }

                private string _name;
                private double _elevation;



                public string Name
                {
                    get { return _name; }
                    set { _name = value; }
                }

                public string WizardName { get => _wizardName; set => _wizardName = value; }

                public double Elevation
                {
                    set
                    {
                        _elevation = value;
                    }
                    get { return _elevation; }
                }

                public bool IsChecked { get => _isChecked; set => _isChecked = value; }
                public bool IsExisting { get => _isExisting; set => _isExisting = value; }
                public string SourceFile { get => _sourceFile; set => _sourceFile= value; }
                public string ModelGuid { get => _modelGuid; set => _modelGuid = value; }
                private bool _isChecked;
                private bool _isExisting;
                private string _sourceFile;
                private string _modelGuid;
                private string _wizardName;

                private void OnPropertyChanged(string name)
                {
                    if (_propertyChangedEvent != null)
                    {
                        _propertyChangedEvent(this, new PropertyChangedEventArgs(name));
                    }
                }

                /// <summary>
                /// Raises its notice on every set, even when the value is unchanged.
                /// </summary>
                public bool IsEnabled
                {
                    set
                    {
                        _isEnabled = value;
                        OnPropertyChanged(@"IsEnabled");
                    }

                    get { return _isEnabled; }
                }

                private bool _isEnabled;
            }
        }
    }
}
