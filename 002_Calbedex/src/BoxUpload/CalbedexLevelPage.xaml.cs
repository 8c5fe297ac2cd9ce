/*
 * Builds a wizard page that lists grid levels from the active Navisworks document and writes the
 * levels the user checks into the import options. Validate finds visible model items tagged with a
 * fixed type GUID and maps each one to an entry in Options by matching display names in its
 * hierarchy. For each mapped item it takes the grid systems whose names match the source file
 * names found under that item, and fills the view model's LevelsList with their levels.
 * Initialize, run by Next, rebuilds every entry's Levels from the checked rows and then raises
 * Completed. The view model held in DataContext carries all shared state, including Options, and
 * its NextEnabledChanged is passed on through this page's event.
 */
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
        
        /// <summary>
        /// Raised only by passing on the view model's own NextEnabledChanged, with the original
        /// sender.
        /// </summary>
        public event EventHandler NextEnabledChanged;
        public event RoutedEventHandler BackClicked;
        public event ImportCompletedHandler Completed;
        public LevelSelectionStep()
        {
            InitializeComponent();
            this.DataContext = new CalbedexLevelPageViewModel();
            GetContext().NextEnabledChanged += OverrideContext_NextEnabledChanged;
        }
        /// <summary>
        /// Options is stored on the view model, so it follows whichever object currently sits in
        /// DataContext.
        /// </summary>
        public DocumentContext Options { get => GetContext().Options; set => GetContext().Options = value; }
        public string Title => "Levels";
        public bool SkipPage
        {
            // Each read runs the full document search again, so it is not a cheap property.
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
            // LevelsList is emptied before the search runs and replaced once the new list is
            // ready.
            GetContext().LevelsList = new ObservableCollection<CalbedexLevelPageViewModel.Level>();
            GridSystemCollection systems = Application.ActiveDocument.Grids.Systems;
            ModelItemCollection levelIDs = GetLevelsIds();
            GetContext().LevelsList = GetLevelsList(levelIDs, systems);
            // CheckDiscardedLevels runs on a thread-pool thread and gets the Dispatcher as its
            // state argument, so Validate returns before that check finishes.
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
            // With no Completed subscriber, nothing is written into Options, not even the
            // clearing.
            if (Completed == null)
                return;
            // Clearing first makes each call rebuild the lists from the current check states, so
            // pressing Next twice adds no duplicate levels.
            foreach (DocumentContext.ModelEntry item in Options.Entries)
                item.Levels.Clear();
            foreach (CalbedexLevelPageViewModel.Level level in GetContext().LevelsList)
            {
                CalbedexLevelPageViewModel.Level selLevel = level;
                if (selLevel.IsChecked)
                {
                    // Matches by the model Guid's string form, which is the same form
                    // GetLevelsEnabledInColRows stored in ModelGuid.
                    DocumentContext.ModelEntry levelWithColRows = Options.Entries.FirstOrDefault(x => x.Model.Guid.ToString() == selLevel.ModelGuid);
                    RevitLevelRecord newLevel = new RevitLevelRecord
                    {
                        Elevation = selLevel.Elevation,
                        Name = selLevel.Name
                    };
                    newLevel.Has3D = true;
                    newLevel.ExternalID = selLevel.ExternalID;
                    // A checked level whose ModelGuid matches no entry is dropped without notice.
                    if (levelWithColRows == null) continue;
                    levelWithColRows.Levels.Add(newLevel);

                }
            }
            Completed.Invoke();
        }
        private void CalbedexLevel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            CalbedexLevelPageViewModel.RevitLevelItem context = ((System.Windows.Controls.ComboBox)sender).DataContext as CalbedexLevelPageViewModel.RevitLevelItem;
            // A SelectedIndex of 0 or -1 ends up stored as 0 and leaves CalbedexLevelText
            // unchanged. Index 2, for example, sets the text to the Name of CalbedexLevelList[2].
            context.CalbedexLevelIndex = ((System.Windows.Controls.ComboBox)sender).SelectedIndex;
            if (context.CalbedexLevelIndex > 0) {
                context.CalbedexLevelText = context.CalbedexLevelList[context.CalbedexLevelIndex].Name; 
            }
            else
            {
                context.CalbedexLevelIndex = 0;
            }
            // Raised by hand because the index and text were set straight on the item.
            context.OnPropertyChanged("NewLevelNameVisibility");
            context.OnPropertyChanged("CalbedexLevelText");
        }
        private void LevelAdd_CheckBoxChanged(object sender, RoutedEventArgs e)
        {
            // Passes the row item bound to the checkbox, not the checkbox itself.
            GetContext().CheckSimilarLevels(((System.Windows.Controls.CheckBox)sender).DataContext);
        }
        #region Methods
        private ObservableCollection<CalbedexLevelPageViewModel.Level> GetLevelsList(ModelItemCollection modelItemCollection, GridSystemCollection systemCollection)
        {
            ObservableCollection<CalbedexLevelPageViewModel.Level> levelsList = new ObservableCollection<CalbedexLevelPageViewModel.Level>();

            // One Search object is reused for every item, and only its selection changes on each
            // pass.
            var search = new Search();
            search.SearchConditions.Add(SearchCondition.HasPropertyByName(PropertyCategoryNames.Item, DataPropertyNames.ItemSourceFileName));
            search.SearchConditions.Add(SearchCondition.HasPropertyByName(PropertyCategoryNames.Item, "LcOaBaseSourceFileName"));

            foreach (var modelItem in modelItemCollection)
            {
                search.Selection.CopyFrom(new ModelItemCollection() { modelItem });
                search.Locations = SearchLocations.Descendants;
                ModelItemCollection subItemCollection = search.FindAll(Application.ActiveDocument, false);
                // Descendants leaves out the item itself, so it is added back to read its own
                // properties as well.
                subItemCollection.Add(modelItem);

                // Reads LcOaBaseSourceFileName from the LcOaBasepointExportProperties category,
                // skips items without it, and keeps the bare file stem. For example,
                // "C:\a\Tower.rvt" becomes "Tower".
                List<string> colrowsGuids = subItemCollection.Select(x => x.PropertyCategories.FindCategoryByName("LcOaBasepointExportProperties")?.Properties)
                    .Select(x => x?.FindPropertyByName("LcOaBaseSourceFileName")).Where(p => p != null)
                    .Select(p => Path.GetFileNameWithoutExtension(p.Value.ToString())).ToList();

                // A grid system matches when its display name equals a stem, either as is or with
                // its own extension removed.
                var systems = systemCollection.Where(s => colrowsGuids.Contains(s.DisplayName) || colrowsGuids.Contains(Path.GetFileNameWithoutExtension(s.DisplayName)));
                var key = GetLevelsEnabledInColRows(modelItem);

                // Items that map to no Options entry add no levels.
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
            // The list holds the names of the ancestors and of the item itself, so an entry can
            // match at any level of the path.
            var hierarchy = modelItem.Ancestors.Select(to => to.DisplayName).ToList();
            hierarchy.Add(modelItem.DisplayName);
            // The first entry whose Location equals one of these names wins when several match.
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
            // Matches only non-hidden items whose type GUID property equals the fixed value,
            // searching the whole document from its roots down.
            search.SearchConditions.Add(SearchCondition.HasPropertyByName(PropertyCategoryNames.Item, DataPropertyNames.ItemHidden).EqualValue(VariantData.FromBoolean(false)));
            search.SearchConditions.Add(SearchCondition.HasPropertyByName(PropertyCategoryNames.Item, "LcInternalInstancePropertiesCategory/TYPEGUID").EqualValue(VariantData.FromDisplayString("A32EBD8B33F9B942A259AF8D1FFB2573")));
            search.Selection.SelectAll();
            search.Locations = SearchLocations.DescendantsAndSelf;

            return search.FindAll(Application.ActiveDocument, false);
        }
        #endregion

    }
}
