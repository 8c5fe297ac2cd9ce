/*
 * Shows the files to be uploaded for each model as one wizard step, lets the user change their
 * folders, property values and status, and checks them before the wizard moves on. Activate
 * empties the list and runs FileListViewModel.Load on a pool thread. Load asks the client for
 * upload data per model entry, builds one FileItem per returned file, then raises ColumnsChanged,
 * which the page answers by rebuilding its extra grid columns on the UI thread. Next turns every
 * FileItem back into a file, validates the files locally and then on the server, and hands them to
 * their model entries before raising Finished.
 */
namespace NavisworksBIM2022
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using PluginCore.RPC;
    using Style = System.Windows.Style;

    public partial class FileListPage : UserControl, IWizardControl
    {
        const string PageTitle = "Files to upload";
        const string MessageSeparator = "\n";
        const string ConnectionErrorMessage = "Could not connect to the server";
        const string GenericErrorMessage = "Error preparing file for upload";
        const string FoldersNotSupportedMessage = "Uploading folders is not supported. Aborting";
        const string InvalidFileNamePrefix = "The file name '";
        const string InvalidFileNameSuffix = "' contains characters that are not allowed";
        const string InvalidFileNameCaption = "Invalid file name";
        const string SingleModelExtensionMessage = "Model files must have the extension ";
        const string ModelExtensionsMessage = "Model files must have one of the extensions: ";
        const string SingleDrawingExtensionMessage = "Drawing files must have the extension ";
        const string DrawingExtensionsMessage = "Drawing files must have one of the extensions: ";
        const string ExtensionSeparator = ", ";
        const string MissingFileNameMessage = "A file has no name, only an extension";
        const string NewFolderPrefix = "New folder ";
        const string CellStyleKey = "CellTextStyle";
        const string VersionHeader = "Version";
        const string AssetTypeHeader = "Type";

        /// <summary>
        /// Columns added in code, remembered so the next rebuild removes exactly these and leaves
        /// the columns declared in markup alone; null means none are currently added.
        /// </summary>
        List<DataGridColumn> addedColumns;

        /// <summary>
        /// Mirrors the grid's current selection; FilesGrid_SelectionChanged refills it and
        /// ChangeFolder_Click reads it.
        /// </summary>
        public List<FileListViewModel.FileItem> SelectedFiles = new List<FileListViewModel.FileItem>();

        public event WizardStepHandler Finished;
        public event EventHandler NextEnabledChanged;

        public FileListPage()
        {
            // The view model must be set before the subscriptions below, because GetViewModel
            // reads it back from DataContext.
            InitializeComponent();
            SetViewModel(new FileListViewModel());
            GetViewModel().NextEnabledChanged += OnNextEnabledChanged;
            // Load raises ColumnsChanged on a pool thread, so Invoke runs the rebuild on the UI
            // thread that owns FilesGrid, and the worker waits until it is done.
            GetViewModel().ColumnsChanged += (sender, e) => Dispatcher.Invoke(new Action(RebuildColumns));
        }

        public BoxCADOptions Options
        {
            set { GetViewModel().Options = value; }
        }

        public string Title
        {
            get { return PageTitle; }
        }

        public bool NextEnabled
        {
            get { return GetViewModel().NextEnabled; }
        }

        /// <summary>
        /// The page is skipped when there is no project, when the project has HasBoxPage false, or
        /// when Merge is off; it is shown only with a project that has HasBoxPage and Merge on.
        /// </summary>
        public bool SkipPage
        {
            get
            {
                if (GetViewModel().Options.Project == null || !GetViewModel().Options.Project.HasBoxPage)
                    return true;
                return !GetViewModel().Options.Merge;
            }
        }

        public FileListViewModel GetViewModel()
        {
            return (FileListViewModel)DataContext;
        }

        public void SetViewModel(FileListViewModel viewModel)
        {
            DataContext = viewModel;
        }

        /// <summary>
        /// Forwards the view model's notice to the wizard with the view model's sender and
        /// arguments.
        /// </summary>
        void OnNextEnabledChanged(object sender, EventArgs e)
        {
            if (NextEnabledChanged != null)
                NextEnabledChanged(sender, e);
        }

        public void Activate()
        {
            // Clearing List first empties the grid while the new data loads on the pool thread.
            GetViewModel().List = null;
            ThreadPool.QueueUserWorkItem(GetViewModel().Load, Dispatcher);
        }

        /// <summary>
        /// Runs local checks, then server validation, then copies files into the model entries, and
        /// raises Finished only when every step passes. Any failure shows a message and returns, so
        /// the user stays on the page to correct the list.
        /// </summary>
        public void Next()
        {
            if (Finished == null)
                return;

            // Each read of File builds a new BoxCADFile from the row's current values, so this
            // list is a snapshot of the grid at the moment Next is pressed.
            var files = GetViewModel().List.Select(item => item.File).ToList();
            try
            {
                if (!ValidateFiles(files))
                    return;

                var messages = new List<string>();
                // Server validation runs only after the local checks pass. A null result counts as
                // no errors and no warnings.
                ValidationResult result = GetViewModel().Client.Validate(files, messages, GetViewModel().Options.Settings, false);
                if (result != null)
                {
                    var errors = result.errors;
                    if (errors != null && errors.Any())
                    {
                        // Errors block the step; all of them are shown in one box, one per line.
                        MessageBox.Show(string.Join(MessageSeparator, errors));
                        return;
                    }

                    // Warnings are shown but do not stop the step.
                    var warnings = result.warnings;
                    if (warnings != null && warnings.Any())
                        MessageBox.Show(string.Join(MessageSeparator, warnings));
                }
            }
            catch (Exception ex)
            {
                // A ServerMessageException first shows its own text. Every failure then shows one
                // fixed message: the connection text for a ConnectionException, the generic text
                // for anything else.
                if (ex is BoxCADClient.ServerMessageException)
                    MessageBox.Show(ex.Message);

                if (ex is BoxCADClient.ConnectionException)
                    MessageBox.Show(ConnectionErrorMessage);
                else
                    MessageBox.Show(GenericErrorMessage);
                return;
            }

            // Upload lists are rebuilt from scratch on every Next. Each entry is cleared and then
            // gets every row whose modelGuid matches its model, so a row edited since the last
            // Next is sent in its current form. For example, rows tagged with model A go only to
            // the entry whose model is A.
            foreach (BoxCADOptions.ModelEntry entry in GetViewModel().Options.Files)
            {
                entry.UploadFiles.Clear();
                foreach (var item in GetViewModel().List)
                {
                    if (entry.Model.Guid.Equals(item.modelGuid))
                        entry.UploadFiles.Add(item.File);
                }
            }

            Finished();
        }

        /// <summary>
        /// Applies the rules in order and stops at the first one that fails, showing one message
        /// for it: every file has a folder id, no name has invalid characters, model files end with
        /// an allowed model extension, other files end with an allowed drawing extension, and no
        /// name is only an extension.
        /// </summary>
        bool ValidateFiles(List<BoxCADFile> files)
        {
            // A file whose FolderID has no value stops validation here.
            if (files.Any(file => !file.FolderID.HasValue))
            {
                MessageBox.Show(FoldersNotSupportedMessage);
                return false;
            }

            foreach (var file in files)
            {
                if (!FileNameHelper.HasInvalidCharacters(file.Name))
                    continue;

                MessageBox.Show(InvalidFileNamePrefix + file.Name + InvalidFileNameSuffix, InvalidFileNameCaption);
                return false;
            }

            var project = GetViewModel().Options.Project;

            // EndsWith with a string argument compares case-sensitively under the current culture.
            // For example, with ".nwd" as the only model extension, "site.nwc" fails and the
            // single-extension message names ".nwd".
            if (files.Any(file => file.ModelFile && !project.AllowedModelExtension.Any(extension => file.Name.EndsWith(extension))))
            {
                // Exactly one allowed extension gives the singular wording; any other count lists
                // them all, separated by commas.
                if (project.AllowedModelExtension.Count() == 1)
                    MessageBox.Show(SingleModelExtensionMessage + project.AllowedModelExtension.Single());
                else
                    MessageBox.Show(ModelExtensionsMessage + string.Join(ExtensionSeparator, project.AllowedModelExtension));
                return false;
            }

            // Every file that is not a model file is checked against the drawing extensions.
            if (files.Any(file => !file.ModelFile && !project.AllowedDrawingExtension.Any(extension => file.Name.EndsWith(extension))))
            {
                if (project.AllowedDrawingExtension.Count() == 1)
                    MessageBox.Show(SingleDrawingExtensionMessage + project.AllowedDrawingExtension.Single());
                else
                    MessageBox.Show(DrawingExtensionsMessage + string.Join(ExtensionSeparator, project.AllowedDrawingExtension));
                return false;
            }

            // A name equal to an allowed extension, such as ".nwd", has passed the EndsWith checks
            // above but has no base name, so it is caught here.
            if (files.Any(file => project.AllowedDrawingExtension.Contains(file.Name) || project.AllowedModelExtension.Contains(file.Name)))
            {
                MessageBox.Show(MissingFileNameMessage);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Rebuilds SelectedFiles from the grid's whole selection on every change instead of
        /// applying the added and removed items.
        /// </summary>
        void FilesGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var selected = FilesGrid.SelectedItems;
            SelectedFiles.Clear();
            foreach (var item in selected)
                SelectedFiles.Add(item as FileListViewModel.FileItem);
        }

        /// <summary>
        /// Builds a writable root folder whose name is the prefix plus the given name; for example,
        /// id 7 and name "A" give "New folder A" with no parent.
        /// </summary>
        BoxCADFolder CreateFolder(int id, string name)
        {
            var folder = new BoxCADFolder();
            folder.Name = NewFolderPrefix + name;
            folder.ID = id;
            folder.ParentID = null;
            folder.HasWritePermission = true;
            return folder;
        }

        /// <summary>
        /// ShowDialog blocks until the picker closes, and only then are the chosen path and folder
        /// read.
        /// </summary>
        void ChangeFolder_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new FolderPickerWindow(GetViewModel().Folders);
            dialog.ShowDialog();
            string path = dialog.GetSelectedPath();
            BoxCADFolder folder = dialog.GetSelectedFolder();
            // A cancelled dialog, or one closed with no folder chosen, leaves every file unchanged.
            if (folder == null)
                return;
            int? folderId = folder.ID;

            // Only rows with no MasterID are moved; rows that already have one keep their folder.
            // Setting Path raises PropertyChanged, so the grid shows the new path at once.
            foreach (var item in SelectedFiles.Where(file => file.NewToBox))
            {
                item.FolderID = folderId;
                item.Path = path;
            }
        }

        /// <summary>
        /// Removes only the columns that AddDynamicColumns recorded, then forgets them.
        /// </summary>
        void RemoveDynamicColumns()
        {
            if (addedColumns == null)
                return;

            foreach (var column in addedColumns)
                FilesGrid.Columns.Remove(column);
            addedColumns = null;
        }

        /// <summary>
        /// Adds the Version column when it is enabled, the Type column, the Status column when it
        /// is enabled, and then one column per server column of a supported type, recording each
        /// one. When Columns is null nothing is added, not even Type.
        /// </summary>
        void AddDynamicColumns()
        {
            if (GetViewModel().Columns == null)
                return;

            if (addedColumns == null)
                addedColumns = new List<DataGridColumn>();

            // FindResource throws when the key is not found; a resource of another type gives
            // null, and CreateTextColumn then keeps the default element style.
            var style = FilesGrid.FindResource(CellStyleKey) as Style;

            if (GetViewModel().ShowVersionColumn)
            {
                var versionColumn = ColumnFactory.CreateTextColumn(VersionHeader, 50, nameof(FileListViewModel.FileItem.Version), style);
                FilesGrid.Columns.Add(versionColumn);
                addedColumns.Add(versionColumn);
            }

            var typeColumn = ColumnFactory.CreateTextColumn(AssetTypeHeader, 50, nameof(FileListViewModel.FileItem.AssetType), style);
            FilesGrid.Columns.Add(typeColumn);
            addedColumns.Add(typeColumn);

            if (GetViewModel().ShowStatusColumn)
            {
                var statusColumn = ColumnFactory.CreateStatusColumn();
                FilesGrid.Columns.Add(statusColumn);
                addedColumns.Add(statusColumn);
            }

            foreach (var column in GetViewModel().Columns)
            {
                var gridColumn = CreatePropertyColumn(column);
                if (gridColumn == null)
                    continue;
                FilesGrid.Columns.Add(gridColumn);
                addedColumns.Add(gridColumn);
            }
        }

        /// <summary>
        /// The column binds into each row's Properties list by position, so the index is where the
        /// matching definition sits in PropertyDefinitions. Every row's list must have the same
        /// order as those definitions. Example: definitions with master ids 10 and 20 and a column
        /// for 20 give index 1 and the path "Properties[1].DisplayValue". Single throws when no
        /// definition, or more than one, has the column's id.
        /// </summary>
        DataGridColumn CreatePropertyColumn(BoxCADColumn column)
        {
            var property = GetViewModel().PropertyDefinitions.Single(p => p.PropertyDefinitionMasterID == column.PropertyDefinitionMasterID);
            int index = GetViewModel().PropertyDefinitions.IndexOf(property);

            switch (column.ValueType)
            {
                case PropertyTypeEnum.Text:
                case PropertyTypeEnum.Note:
                    return ColumnFactory.CreateTextPropertyColumn(column, index);
                case PropertyTypeEnum.Date:
                    return ColumnFactory.CreateDatePropertyColumn(column, index);
                case PropertyTypeEnum.Enum:
                    return ColumnFactory.CreateDropdownPropertyColumn(column, index);
                default:
                    // Value types without an editor give no column, and AddDynamicColumns skips
                    // them.
                    return null;
            }
        }

        void RebuildColumns()
        {
            // Removing first keeps repeated loads from stacking duplicate columns.
            RemoveDynamicColumns();
            AddDynamicColumns();
        }

        /// <summary>
        /// Holds the page's state. Load fills it, and the page reads it after ColumnsChanged.
        /// Folders, Columns, PropertyDefinitions and the two Show flags are plain fields that send
        /// no change notice, so the grid learns of them only through the column rebuild.
        /// </summary>
        public sealed class FileListViewModel : INotifyPropertyChanged
        {
            public event PropertyChangedEventHandler PropertyChanged;
            public event EventHandler NextEnabledChanged;
            public event EventHandler ColumnsChanged;

            bool nextEnabled;
            BoxCADOptions options;
            NotifyingList<FileItem> list;

            public bool ShowVersionColumn;
            public bool ShowStatusColumn;
            public List<BoxCADFolder> Folders;
            public List<BoxCADColumn> Columns;
            public List<BoxCADProperty> PropertyDefinitions;
            public BoxCADClient Client;

            /// <summary>
            /// AsyncOperationManager captures the SynchronizationContext that is current when the
            /// view model is created. The page creates it in its constructor, so Post later runs
            /// handlers on that context even when NextEnabled is set from the pool thread.
            /// </summary>
            readonly AsyncOperation asyncOperation = AsyncOperationManager.CreateOperation(null);

            public FileListViewModel()
            {
            }

            void OnPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }

            public bool NextEnabled
            {
                get { return nextEnabled; }
                // Setting the same value does nothing. PropertyChanged fires on the setting
                // thread, while NextEnabledChanged is posted to the captured context.
                set
                {
                    if (nextEnabled == value) return;
                    nextEnabled = value;
                    OnPropertyChanged("NextEnabled");
                    asyncOperation.Post(RaiseNextEnabledChanged, null);
                }
            }

            public BoxCADOptions Options
            {
                get { return options; }
                set { options = value; }
            }

            public NotifyingList<FileItem> List
            {
                get { return list; }
                // Raises PropertyChanged on every set, even when the same list is set again.
                set
                {
                    list = value;
                    OnPropertyChanged("List");
                }
            }

            /// <summary>
            /// Runs on a pool thread. Next stays disabled until the load ends, and a new client is
            /// made on every call. For each model entry it gets upload data, turns each returned
            /// file into a row, and overwrites the folder, column and property definitions, so
            /// after several entries the last entry's values are the ones kept.
            /// </summary>
            public void Load(object state)
            {
                NextEnabled = false;
                Client = new BoxCADClient(Options.ServerAddress, Options.Project.ProjectID, Options.AccessToken);

                var items = new List<FileItem>();
                var exportNames = new List<KeyValueStringString>();
                // The dictionary is rebuilt from exportNames after each GetUploadData call, so it
                // holds what the client adds to exportNames during that call.
                var exportNamesMap = exportNames.ToDictionary(pair => pair.Key, pair => pair.Value);

                var success = true;
                try
                {
                    foreach (BoxCADOptions.ModelEntry entry in Options.Files)
                    {
                        // The title is the model's file name without folder or extension; for
                        // example, "C:\m\Site.nwd" gives "Site".
                        string title = System.IO.Path.GetFileNameWithoutExtension(entry.FileName);
                        // A folder id of 0 means no folder and is passed as null; any other id,
                        // such as 12, is passed as is.
                        int? folderId = entry.FolderId == 0 ? (int?)null : entry.FolderId;

                        // The same exportNames list goes to every call, so pairs added for one
                        // entry are still there for the next.
                        BoxCADUploadData uploadData = Client.GetUploadData(exportNames, Options.Merge, title, folderId, Options.Settings);
                        exportNamesMap = exportNames.ToDictionary(pair => pair.Key, pair => pair.Value);
                        Folders = uploadData.Folders;
                        Columns = uploadData.Columns;

                        foreach (var file in uploadData.Files)
                        {
                            // Picks the option whose key equals SelectedStatusID, or else the
                            // first option, or null when there are no options. For example, keys
                            // 1, 2 and 3 with SelectedStatusID 5 select key 1. SingleOrDefault
                            // throws if two options share the key.
                            var selectedStatus = file.SelectableStatusKeyValues
                                .SingleOrDefault(status => status.Key == file.SelectedStatusID)
                                ?? file.SelectableStatusKeyValues.FirstOrDefault();

                            // Each row gets its own StatusOption copies of the file's selectable
                            // statuses.
                            var statuses = new NotifyingList<StatusOption>(file.SelectableStatusKeyValues
                                .Select(status => new StatusOption { Key = status.Key, Value = status.Value })
                                .ToList());

                            // Model rows take the entry's title and keep AreaFileID. Other rows
                            // take their title from the export names and leave AreaFileID null. In
                            // both branches, a property's Drawing flag is true only for files that
                            // are not model files.
                            if (file.ModelFile)
                            {
                                items.Add(new FileItem
                                {
                                    Title = title,
                                    FileName = file.Name,
                                    ExternalID = file.ExternalID,
                                    Path = file.Path,
                                    Version = file.Version,
                                    FolderID = file.FolderID,
                                    MasterID = file.MasterID,
                                    AreaFileID = file.AreaFileID,
                                    ModelFile = file.ModelFile,
                                    Properties = new NotifyingList<PropertyValue>(file.Properties
                                        .Select(property => PropertyValue.Create(property, !file.ModelFile)).ToList()),
                                    AssetType = file.AssetTypeName,
                                    modelGuid = entry.Model.Guid,
                                    StatusCodeRequired = file.StatusCodeRequired,
                                    SelectableStatuses = statuses,
                                    SelectedStatus = selectedStatus?.Key
                                });
                            }
                            else
                            {
                                // Drawing rows look up their title by ExternalID in
                                // exportNamesMap. That map is rebuilt after GetUploadData above,
                                // so a missing ExternalID makes the indexer throw
                                // KeyNotFoundException, and the catch below then reports it.
                                items.Add(new FileItem
                                {
                                    Title = exportNamesMap[file.ExternalID],
                                    FileName = file.Name,
                                    ExternalID = file.ExternalID,
                                    Path = file.Path,
                                    Version = file.Version,
                                    FolderID = file.FolderID,
                                    MasterID = file.MasterID,
                                    ModelFile = file.ModelFile,
                                    Properties = new NotifyingList<PropertyValue>(file.Properties
                                        .Select(property => PropertyValue.Create(property, !file.ModelFile)).ToList()),
                                    AssetType = file.AssetTypeName,
                                    modelGuid = entry.Model.Guid,
                                    StatusCodeRequired = file.StatusCodeRequired,
                                    SelectableStatuses = statuses,
                                    SelectedStatus = selectedStatus?.Key
                                });
                            }
                        }

                        // Definitions come from the first file of this entry's data; First throws
                        // when the data has no files, and the load then fails through the catch
                        // below.
                        PropertyDefinitions = uploadData.Files.First().Properties;
                        // The version column appears when any file has a non-blank version.
                        ShowVersionColumn = uploadData.Files.Any(file => !string.IsNullOrWhiteSpace(file.Version));
                        ShowStatusColumn = uploadData.ShowStatusColumn;
                    }
                }
                catch (Exception ex)
                {
                    // A server message shows its text and a connection failure shows the fixed
                    // message; any other exception shows nothing. In every case the load counts as
                    // failed, and the rows built before the failure are kept.
                    if (ex is BoxCADClient.ServerMessageException)
                        MessageBox.Show(ex.Message);

                    if (ex is BoxCADClient.ConnectionException)
                        MessageBox.Show(ConnectionErrorMessage);

                    success = false;
                }

                // Raised even after a failure, so the page rebuilds its columns from whatever data
                // was set before the error.
                if (ColumnsChanged != null)
                    ColumnsChanged(this, null);

                // The existing list is cleared before being replaced. When there are no new rows
                // it stays as it is, which after Activate is null.
                List?.Clear();

                if (items != null && items.Any())
                    List = new NotifyingList<FileItem>(items);

                // Next is enabled only when every entry loaded without an exception.
                NextEnabled = success;
            }

            void RaiseNextEnabledChanged(object state)
            {
                // Runs on the captured context and sends null sender and arguments, which the page
                // passes on unchanged.
                if (NextEnabledChanged != null)
                    NextEnabledChanged(null, null);
            }

            /// <summary>
            /// One editable value of one property for one row. The grid's property columns bind
            /// into it by index. The public underscore properties are backing stores, and writing
            /// them directly sends no change notice.
            /// </summary>
            public sealed class PropertyValue : INotifyPropertyChanged
            {
                public event PropertyChangedEventHandler PropertyChanged;

                public BoxCADProperty Property;

                public void OnPropertyChanged(string propertyName)
                {
                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }

                public bool _Drawing { get; set; }

                public bool Drawing
                {
                    get { return _Drawing; }
                    set
                    {
                        if (_Drawing == value) return;
                        _Drawing = value;
                        OnPropertyChanged(nameof(Drawing));
                    }
                }

                public string _DisplayValue { get; set; }

                public string DisplayValue
                {
                    get { return _DisplayValue; }
                    set
                    {
                        if (_DisplayValue == value) return;
                        _DisplayValue = value;
                        OnPropertyChanged(nameof(DisplayValue));
                    }
                }

                public DateTime? _Date { get; set; }

                public DateTime? Date
                {
                    get { return _Date; }
                    set
                    {
                        if (_Date == value) return;
                        _Date = value;
                        OnPropertyChanged(nameof(Date));
                    }
                }

                public List<string> _DropdownValues { get; set; }

                public List<string> DropdownValues
                {
                    get { return _DropdownValues; }
                    set
                    {
                        // Compared by reference, so a different list with the same strings still
                        // raises a notice.
                        if (ReferenceEquals(_DropdownValues, value)) return;
                        _DropdownValues = value;
                        OnPropertyChanged(nameof(DropdownValues));
                    }
                }

                /// <summary>
                /// Text starts from DummyString and the date from DummyDateTime. The dropdown list
                /// is the property's own list object, not a copy. The drawing flag decides which
                /// rows show the editor.
                /// </summary>
                public static PropertyValue Create(BoxCADProperty property, bool drawing)
                {
                    var value = new PropertyValue();
                    value.DisplayValue = property.DummyString;
                    value.Date = property.DummyDateTime;
                    value.DropdownValues = property.DropdownValues;
                    value.Property = property;
                    value.Drawing = drawing;
                    return value;
                }

                /// <summary>
                /// Text, note and enum values are sent as DisplayValue. Date and date-time values
                /// are sent as their tick count in decimal, for example DateTime.MinValue gives
                /// "0", or as null when no date is set. Any other type throws
                /// NotSupportedException. The result carries only the master id and the value.
                /// </summary>
                public BoxCADProperty ToProperty()
                {
                    string value;
                    switch (Property.PropertyType)
                    {
                        case PropertyTypeEnum.Text:
                        case PropertyTypeEnum.Note:
                        case PropertyTypeEnum.Enum:
                            value = DisplayValue;
                            break;
                        case PropertyTypeEnum.Date:
                        case PropertyTypeEnum.DateTime:
                            var date = Date;
                            value = date.HasValue ? date.GetValueOrDefault().Ticks.ToString() : null;
                            break;
                        default:
                            throw new NotSupportedException();
                    }

                    return new BoxCADProperty
                    {
                        PropertyDefinitionMasterID = Property.PropertyDefinitionMasterID,
                        DummyString = value
                    };
                }
            }

            /// <summary>
            /// One choice in a row's status dropdown: the status column stores Key in the row and
            /// displays Value.
            /// </summary>
            public sealed class StatusOption : INotifyPropertyChanged
            {
                public event PropertyChangedEventHandler PropertyChanged;

                public void OnPropertyChanged(string propertyName)
                {
                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }

                public int Key { get; set; }

                public string Value { get; set; }
            }

            /// <summary>
            /// One grid row. The public fields are plain and send no notices, while the properties
            /// below notify the grid. File converts the row back into the form sent for validation
            /// and upload.
            /// </summary>
            public sealed class FileItem : INotifyPropertyChanged
            {
                public event PropertyChangedEventHandler PropertyChanged;

                public string ExternalID;
                public int? FolderID;
                public int? MasterID;
                public int? AreaFileID;
                public bool ModelFile;
                public bool StatusCodeRequired;

                NotifyingList<PropertyValue> properties;
                NotifyingList<StatusOption> selectableStatuses;

                void OnPropertyChanged(string propertyName)
                {
                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }

                public string _Name { get; set; }

                public string FileName
                {
                    get { return _Name; }
                    set
                    {
                        if (_Name == value) return;
                        _Name = value;
                        OnPropertyChanged("FileName");
                    }
                }

                public string _NavisworksName { get; set; }

                public string Title
                {
                    get { return _NavisworksName; }
                    set
                    {
                        if (_NavisworksName == value) return;
                        _NavisworksName = value;
                        OnPropertyChanged("Title");
                    }
                }

                public string _Version { get; set; }

                public string Version
                {
                    get { return _Version; }
                    set
                    {
                        if (_Version == value) return;
                        _Version = value;
                        OnPropertyChanged("Version");
                    }
                }

                public string _Path { get; set; }

                public string Path
                {
                    get { return _Path; }
                    set
                    {
                        if (_Path == value) return;
                        _Path = value;
                        OnPropertyChanged("Path");
                    }
                }

                string _AssetType { get; set; }

                public string AssetType
                {
                    get { return _AssetType; }
                    set
                    {
                        if (_AssetType == value) return;
                        _AssetType = value;
                        OnPropertyChanged("AssetType");
                    }
                }

                int? _SelectedStatus { get; set; }

                public int? SelectedStatus
                {
                    get { return _SelectedStatus; }
                    set
                    {
                        if (_SelectedStatus == value) return;
                        _SelectedStatus = value;
                        OnPropertyChanged("SelectedStatus");
                    }
                }

                /// <summary>
                /// True when the row has no MasterID; ChangeFolder_Click moves only rows for which
                /// this is true.
                /// </summary>
                public bool NewToBox
                {
                    get { return !MasterID.HasValue; }
                }

                /// <summary>
                /// Links the row to its model entry, so Next can hand it to the right entry's
                /// upload list.
                /// </summary>
                public Guid modelGuid { get; set; }

                /// <summary>
                /// Another name for StatusCodeRequired, used by the status column to show its
                /// dropdown only on rows that need a status. Writing the StatusCodeRequired field
                /// directly skips the notice.
                /// </summary>
                public bool ShowStatusColumn
                {
                    get { return StatusCodeRequired; }
                    set
                    {
                        if (StatusCodeRequired == value) return;
                        StatusCodeRequired = value;
                        OnPropertyChanged(nameof(ShowStatusColumn));
                    }
                }

                public BoxCADFile File
                {
                    // Builds a new file on every read and converts each property through
                    // ToProperty. Title, Version and AssetType are for display only and are not
                    // carried into the file.
                    get
                    {
                        var file = new BoxCADFile
                        {
                            ExternalID = ExternalID,
                            Name = FileName,
                            MasterID = MasterID,
                            AreaFileID = AreaFileID,
                            FolderID = FolderID,
                            ModelFile = ModelFile
                        };
                        file.Properties = Properties.Select(property => property.ToProperty()).ToList();
                        file.Path = Path;
                        file.SelectedStatusID = SelectedStatus;
                        file.StatusCodeRequired = StatusCodeRequired;
                        return file;
                    }
                }

                public NotifyingList<PropertyValue> Properties
                {
                    get { return properties; }
                    set
                    {
                        properties = value;
                        OnPropertyChanged("Properties");
                    }
                }

                public NotifyingList<StatusOption> SelectableStatuses
                {
                    get { return selectableStatuses; }
                    set
                    {
                        selectableStatuses = value;
                        OnPropertyChanged("SelectableStatuses");
                    }
                }
            }
        }

        /// <summary>
        /// Builds grid columns in code. Property columns use the path "Properties[index].Member",
        /// so index 2 and DisplayValue give "Properties[2].DisplayValue".
        /// </summary>
        public static class ColumnFactory
        {
            const string PropertyPathFormat = "{0}[{1}].{2}";
            const string PathHeader = "Path";
            const string BrowseButtonContent = "...";
            const string StatusHeader = "Status";

            /// <summary>
            /// Read-only text column with a fixed width; a null style leaves the default element
            /// style.
            /// </summary>
            public static DataGridColumn CreateTextColumn(string header, int width, string path, Style style)
            {
                var column = new DataGridTextColumn();
                column.Header = header;
                column.Width = new DataGridLength(width);

                if (style != null)
                    column.ElementStyle = style;

                column.IsReadOnly = true;

                column.Binding = new Binding
                {
                    Path = new PropertyPath(path),
                    UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
                };

                return column;
            }

            /// <summary>
            /// Both children share one grid cell, so the 23-wide button sits over the right end of
            /// the path text and raises the given click handler.
            /// </summary>
            public static DataGridColumn CreatePathColumn(RoutedEventHandler clickHandler)
            {
                var column = new DataGridTemplateColumn
                {
                    Header = PathHeader,
                    Width = 250
                };
                var template = new DataTemplate();
                var grid = new FrameworkElementFactory(typeof(Grid));
                var text = new FrameworkElementFactory(typeof(TextBlock));
                text.SetBinding(TextBlock.TextProperty,
                    new Binding
                    {
                        Path = new PropertyPath(nameof(FileListViewModel.FileItem.Path)),
                        UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
                    });

                var button = new FrameworkElementFactory(typeof(Button));
                button.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Right);
                button.SetValue(FrameworkElement.WidthProperty, 23.0);
                button.SetValue(ContentControl.ContentProperty, BrowseButtonContent);
                button.AddHandler(ButtonBase.ClickEvent, clickHandler);

                grid.AppendChild(text);
                grid.AppendChild(button);
                template.VisualTree = grid;
                column.CellTemplate = template;
                return column;
            }

            /// <summary>
            /// The width is at least 100, so a server width of 60 gives 100. A column for both
            /// asset types always shows its editor. A drawing-only column shows it where Drawing is
            /// true, a model-only column where Drawing is false, through the inverted converter. A
            /// column for neither type hides the editor in every row.
            /// </summary>
            public static DataGridColumn CreateTextPropertyColumn(BoxCADColumn column, int index)
            {
                bool model = column.Types.Contains(AssetTypeEnum.Model);
                bool drawing = column.Types.Contains(AssetTypeEnum.Drawing);

                var gridColumn = new DataGridTemplateColumn
                {
                    Header = column.Name,
                    Width = Math.Max(100, column.ColumnWidth)
                };
                var template = new DataTemplate();
                string properties = nameof(FileListViewModel.FileItem.Properties);

                var valuePath = new PropertyPath(string.Format(PropertyPathFormat, properties, index,
                    nameof(FileListViewModel.PropertyValue.DisplayValue)));
                var drawingPath = new PropertyPath(string.Format(PropertyPathFormat, properties, index,
                    nameof(FileListViewModel.PropertyValue.Drawing)));

                var editor = new FrameworkElementFactory(typeof(TextBox));
                editor.SetBinding(TextBox.TextProperty,
                    new Binding
                    {
                        Path = valuePath,
                        Mode = BindingMode.TwoWay,
                        UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
                    });
                editor.SetValue(Control.VerticalContentAlignmentProperty, VerticalAlignment.Center);

                if (drawing && model)
                {
                    editor.SetValue(UIElement.VisibilityProperty, Visibility.Visible);
                }
                else if (drawing)
                {
                    editor.SetBinding(UIElement.VisibilityProperty,
                        new Binding
                        {
                            Path = drawingPath,
                            Converter = new BoolToVisibilityConverter(),
                            UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
                        });
                }
                else if (model)
                {
                    editor.SetBinding(UIElement.VisibilityProperty,
                        new Binding
                        {
                            Path = drawingPath,
                            Converter = new BoolToVisibilityConverter { Invert = true },
                            UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
                        });
                }
                else
                {
                    editor.SetValue(UIElement.VisibilityProperty, Visibility.Hidden);
                }

                template.VisualTree = editor;
                gridColumn.CellTemplate = template;
                return gridColumn;
            }

            /// <summary>
            /// Uses the same width and visibility rules as the text column, with a date picker
            /// bound to the row property's Date.
            /// </summary>
            public static DataGridColumn CreateDatePropertyColumn(BoxCADColumn column, int index)
            {
                bool model = column.Types.Contains(AssetTypeEnum.Model);
                bool drawing = column.Types.Contains(AssetTypeEnum.Drawing);

                var gridColumn = new DataGridTemplateColumn
                {
                    Header = column.Name,
                    Width = Math.Max(100, column.ColumnWidth)
                };
                var template = new DataTemplate();
                string properties = nameof(FileListViewModel.FileItem.Properties);

                var valuePath = new PropertyPath(string.Format(PropertyPathFormat, properties, index,
                    nameof(FileListViewModel.PropertyValue.Date)));
                var drawingPath = new PropertyPath(string.Format(PropertyPathFormat, properties, index,
                    nameof(FileListViewModel.PropertyValue.Drawing)));

                var editor = new FrameworkElementFactory(typeof(DatePicker));
                editor.SetBinding(DatePicker.SelectedDateProperty,
                    new Binding
                    {
                        Path = valuePath,
                        UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
                    });
                editor.SetValue(DatePicker.IsTodayHighlightedProperty, true);
                editor.SetValue(Control.VerticalContentAlignmentProperty, VerticalAlignment.Center);

                if (drawing && model)
                {
                    editor.SetValue(UIElement.VisibilityProperty, Visibility.Visible);
                }
                else if (drawing)
                {
                    editor.SetBinding(UIElement.VisibilityProperty,
                        new Binding
                        {
                            Path = drawingPath,
                            Converter = new BoolToVisibilityConverter(),
                            UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
                        });
                }
                else if (model)
                {
                    editor.SetBinding(UIElement.VisibilityProperty,
                        new Binding
                        {
                            Path = drawingPath,
                            Converter = new BoolToVisibilityConverter { Invert = true },
                            UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
                        });
                }
                else
                {
                    editor.SetValue(UIElement.VisibilityProperty, Visibility.Hidden);
                }

                template.VisualTree = editor;
                gridColumn.CellTemplate = template;
                return gridColumn;
            }

            /// <summary>
            /// Uses the same width and visibility rules. The dropdown lists the property's
            /// DropdownValues, and its selected item is bound to DisplayValue, so choosing stores
            /// the chosen string. A DisplayValue not in the list shows no selection.
            /// </summary>
            public static DataGridColumn CreateDropdownPropertyColumn(BoxCADColumn column, int index)
            {
                bool model = column.Types.Contains(AssetTypeEnum.Model);
                bool drawing = column.Types.Contains(AssetTypeEnum.Drawing);

                var gridColumn = new DataGridTemplateColumn
                {
                    Header = column.Name,
                    Width = Math.Max(100, column.ColumnWidth)
                };
                var template = new DataTemplate();
                string properties = nameof(FileListViewModel.FileItem.Properties);

                var itemsPath = new PropertyPath(string.Format(PropertyPathFormat, properties, index,
                    nameof(FileListViewModel.PropertyValue.DropdownValues)));
                var valuePath = new PropertyPath(string.Format(PropertyPathFormat, properties, index,
                    nameof(FileListViewModel.PropertyValue.DisplayValue)));
                var drawingPath = new PropertyPath(string.Format(PropertyPathFormat, properties, index,
                    nameof(FileListViewModel.PropertyValue.Drawing)));

                var editor = new FrameworkElementFactory(typeof(ComboBox));
                editor.SetBinding(Selector.SelectedItemProperty,
                    new Binding
                    {
                        Path = valuePath,
                        UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
                    });
                editor.SetBinding(ItemsControl.ItemsSourceProperty,
                    new Binding
                    {
                        Path = itemsPath,
                        UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
                    });
                editor.SetValue(Control.VerticalContentAlignmentProperty, VerticalAlignment.Center);

                if (drawing && model)
                {
                    editor.SetValue(UIElement.VisibilityProperty, Visibility.Visible);
                }
                else if (drawing)
                {
                    editor.SetBinding(UIElement.VisibilityProperty,
                        new Binding
                        {
                            Path = drawingPath,
                            Converter = new BoolToVisibilityConverter(),
                            UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
                        });
                }
                else if (model)
                {
                    editor.SetBinding(UIElement.VisibilityProperty,
                        new Binding
                        {
                            Path = drawingPath,
                            Converter = new BoolToVisibilityConverter { Invert = true },
                            UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
                        });
                }
                else
                {
                    editor.SetValue(UIElement.VisibilityProperty, Visibility.Hidden);
                }

                template.VisualTree = editor;
                gridColumn.CellTemplate = template;
                return gridColumn;
            }

            /// <summary>
            /// The dropdown lists the row's status options and shows their Value. SelectedValue
            /// uses Key and is bound to SelectedStatus, so choosing stores the status key. Each row
            /// shows the dropdown only when its ShowStatusColumn is true.
            /// </summary>
            public static DataGridColumn CreateStatusColumn()
            {
                var column = new DataGridTemplateColumn { Header = StatusHeader, Width = 250 };
                var template = new DataTemplate();

                var itemsPath = new PropertyPath(nameof(FileListViewModel.FileItem.SelectableStatuses));
                var selectedPath = new PropertyPath(nameof(FileListViewModel.FileItem.SelectedStatus));
                var visibilityPath = new PropertyPath(nameof(FileListViewModel.FileItem.ShowStatusColumn));

                var comboBox = new FrameworkElementFactory(typeof(ComboBox));
                comboBox.SetBinding(Selector.SelectedValueProperty, new Binding
                {
                    Path = selectedPath,
                    UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
                });
                comboBox.SetBinding(ItemsControl.ItemsSourceProperty, new Binding
                {
                    Path = itemsPath,
                    UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
                });
                comboBox.SetValue(ItemsControl.DisplayMemberPathProperty, nameof(FileListViewModel.StatusOption.Value));
                comboBox.SetValue(Selector.SelectedValuePathProperty, nameof(FileListViewModel.StatusOption.Key));
                comboBox.SetValue(Control.VerticalContentAlignmentProperty, VerticalAlignment.Center);
                comboBox.SetBinding(UIElement.VisibilityProperty, new Binding
                {
                    Path = visibilityPath,
                    Converter = new BoolToVisibilityConverter(),
                    UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
                });
                template.VisualTree = comboBox;

                column.CellTemplate = template;
                return column;
            }
        }

        public static class FolderPath
        {
            /// <summary>
            /// A null id gives an empty string. First throws when no folder in the list has the id.
            /// </summary>
            public static string GetPath(int? folderId, List<BoxCADFolder> folders)
            {
                if (!folderId.HasValue) return string.Empty;
                var folder = folders.First(f => f.ID == folderId);
                return GetPath(folder, folders);
            }

            /// <summary>
            /// Names are gathered from the folder up to its root, then reversed and joined with
            /// "/". Example: folder 5 "Plans" with parent 1 "Root", which has no parent, gives
            /// "Root/Plans".
            /// </summary>
            public static string GetPath(BoxCADFolder folder, IEnumerable<BoxCADFolder> folders)
            {
                var names = GetFolderNames(folder, folders);
                names.Reverse();
                return string.Join("/", names);
            }

            /// <summary>
            /// Collects the folder's name and then each parent's name through recursion, so the
            /// list runs leaf first. Recursion depth equals the folder's depth, and First throws
            /// when a parent id is not in the list.
            /// </summary>
            static List<string> GetFolderNames(BoxCADFolder folder, IEnumerable<BoxCADFolder> folders)
            {
                var names = new List<string> { folder.Name };
                if (!folder.ParentID.HasValue) return names;
                BoxCADFolder parent = folders.First(f => f.ID == folder.ParentID);
                names.AddRange(GetFolderNames(parent, folders));
                return names;
            }
        }
    }
}
