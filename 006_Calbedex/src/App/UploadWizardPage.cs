/*
 * Loads upload data for each export item on a worker thread, shows the files in a grid whose extra
 * columns are built at run time, lets the user give new files a folder, and checks the files
 * before the wizard moves on. BeginLoadFiles queues UploadViewModel.LoadFiles on the thread pool.
 * That method fills Folders, Columns and Properties2, raises its load-finished event so the page
 * rebuilds its dynamic columns on the UI thread, and then publishes the file list. ColumnFactory
 * binds each property cell by index into a row's Properties, so that list's order must match
 * Properties2. ValidateSelectedFiles runs local checks and then a service check, copies each file
 * into the export item that shares its model Guid, and calls the page's completed handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Calbedex.Plugins.Core.RPC;
using MessageBox = System.Windows.MessageBox;

namespace App
{
	/// <summary>
	/// Interaction logic for CalbedexLevel1Panel.xaml
	/// </summary>
	public sealed partial class UploadWizardPage : UserControl, IWizardPage
	{
		/// <summary>
		/// Resource key of the cell style that AddDynamicColumns looks up on the grid and passes to
		/// every read-only text column it creates.
		/// </summary>
		public static readonly string TextCellStyleKey = StringTable.nji(-1973983766);

		/// <summary>
		/// Columns added at run time, kept so RemoveDynamicColumns can take out exactly these and
		/// leave the columns declared in XAML in place; null when none are added.
		/// </summary>
		private List<DataGridColumn> dynamicColumns;

		/// <summary>
		/// Handlers called by ValidateSelectedFiles after every check has passed and the export
		/// items have been filled.
		/// </summary>
		private CompletedHandler completed;

		/// <summary>
		/// Handlers that receive the view model's completed event, which the view model posts
		/// whenever its NextEnabled value changes.
		/// </summary>
		private EventHandler optionsChanged;

		/// <summary>
		/// Mirror of the grid's current selection, rebuilt on each selection change and read by
		/// OnChooseFolderClick.
		/// </summary>
		public List<UploadViewModel.UploadFile> selectedFiles = new List<UploadViewModel.UploadFile>();

		public UploadWizardPage()
		{
			// The view model has to become the DataContext before the next calls, because
			// GetViewModel reads it back from DataContext with a cast.
			InitializeComponent();
			// The view model is built here, on the UI thread, so the AsyncOperation it creates in
			// its field initializer posts its completed callbacks back to this thread.
			SetViewModel(new UploadViewModel());
			GetViewModel().AddCompletedHandler(OnViewModelCompleted);
			GetViewModel().AddLoadFinishedHandler(OnLoadFinished);
		}

		/// <summary>
		/// Write-only; the view model keeps the options, and LoadFiles, SkipPage and the validation
		/// code read them from there.
		/// </summary>
		public ExportOptions Options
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
				return StringTable.nji(-1973982331);
			}
		}

		/// <summary>
		/// Reflects the view model's flag: false while a load runs and, after it, true only if the
		/// load raised no exception.
		/// </summary>
		public bool NextEnabled
		{
			get
			{
				return GetViewModel().NextEnabled;
			}
		}

		public bool SkipPage
		{
			get
			{
				// The page is skipped when Options.eox is null or reports no box page; otherwise
				// it is shown only when Options.epc is true.
				if (GetViewModel().Options.eox == null || !GetViewModel().Options.eox.HasBoxPage)
				{
					return true;
				}
				return !GetViewModel().Options.epc;
			}
		}

		/// <summary>
		/// Direct cast of DataContext, so it throws if anything else has replaced the DataContext
		/// with a different type.
		/// </summary>
		public UploadViewModel GetViewModel()
		{
			return (UploadViewModel)DataContext;
		}

		public void SetViewModel(UploadViewModel viewModel)
		{
			DataContext = viewModel;
		}

		public void AddLoadCompletedHandler(CompletedHandler handler)
		{
			completed += handler;
		}

		public void RemoveLoadCompletedHandler(CompletedHandler handler)
		{
			completed -= handler;
		}

		public void AddOptionsChangedHandler(EventHandler handler)
		{
			optionsChanged += handler;
		}

		public void RemoveOptionsChangedHandler(EventHandler handler)
		{
			optionsChanged -= handler;
		}

		/// <summary>
		/// Forwards the view model's completed event unchanged; the view model raises it with null
		/// sender and null arguments.
		/// </summary>
		private void OnViewModelCompleted(object sender, EventArgs e)
		{
			if (optionsChanged != null)
			{
				optionsChanged(sender, e);
			}
		}

		/// <summary>
		/// Clearing List first empties the grid while the new load runs; LoadFiles then executes on
		/// a thread-pool thread with the Dispatcher as its state argument.
		/// </summary>
		public void BeginLoadFiles()
		{
			GetViewModel().List = null;
			ThreadPool.QueueUserWorkItem(GetViewModel().LoadFiles, Dispatcher);
		}

		public void ValidateSelectedFiles()
		{
			// With no completed handlers the method returns before any check runs, so nothing is
			// validated or copied into the export items.
			if (completed == null)
			{
				return;
			}
			// File builds a new BoxCADFile from each row every time it is read, so this list is a
			// snapshot of the rows at this moment.
			List<BoxCADFile> files = GetViewModel().List.Select(file => file.File).ToList();
			try
			{
				// Local checks come first and show their own message, so the service is only
				// called for files that pass them.
				if (!ValidateFiles(files))
				{
					return;
				}
				List<string> messages = new List<string>();
				// Warnings only inform the user and never stop the page; errors stop it, with one
				// exception described at the next branch.
				Calbedex.Plugins.Core.RPC.ValidationResult result = GetViewModel().Service.lre(files, messages, GetViewModel().Options.eoz, false);
				if (result != null)
				{
					List<string> errors = result.errors;
					if (errors != null && errors.Any())
					{
						// When Options.eon is false, any error blocks. When it is true, a single
						// error equal to one particular table string is let through; two errors,
						// or one different error, still block.
						if (!GetViewModel().Options.eon)
						{
							MessageBox.Show(string.Join(StringTable.nji(-1973962609), errors));
							return;
						}
						if (errors.Count > 1 || !errors.Contains(StringTable.nji(-1973980044)))
						{
							MessageBox.Show(string.Join(StringTable.nji(-1973962609), errors));
							return;
						}
					}
					List<string> warnings = result.warnings;
					if (warnings != null && warnings.Any())
					{
						MessageBox.Show(string.Join(StringTable.nji(-1973962609), warnings));
					}
				}
			}
			catch (Exception ex)
			{
				// Exceptions are reported to the user and end the method, so completed is not
				// called and the export items keep their previous contents.
				if (ex is BoxUploadClient.BoxUploadError)
				{
					MessageBox.Show(ex.Message);
				}
				if (ex is BoxUploadClient.AccessDeniedError)
				{
					MessageBox.Show(StringTable.nji(-1973952072));
				}
				else
				{
					MessageBox.Show(StringTable.nji(-1973982314));
				}
				return;
			}
			// Each export item's eqj list is rebuilt from scratch, taking the rows whose modelGuid
			// equals that item's eqb.Guid. For example, three rows loaded for one item all land
			// back in that item.
			foreach (ExportOptions.ExportFileItem item in GetViewModel().Options.epi)
			{
				item.eqj.Clear();
				foreach (UploadViewModel.UploadFile file in GetViewModel().List)
				{
					// The rows are read again through File here, so each export item gets objects
					// distinct from the ones passed to the service above.
					if (item.eqb.Guid.Equals(file.modelGuid))
					{
						item.eqj.Add(file.File);
					}
				}
			}
			// Reached only when the local checks pass, the service call does not throw, and no
			// blocking error was returned.
			completed();
		}

		/// <summary>
		/// Runs the checks in a fixed order and stops at the first failure, showing one message and
		/// returning false: missing folder, rejected name, model extension, drawing extension, and
		/// a name that is only an extension.
		/// </summary>
		private bool ValidateFiles(List<BoxCADFile> files)
		{
			// A file with no FolderID fails here; new files get a folder through
			// OnChooseFolderClick.
			if (files.Any(file => !file.FolderID.HasValue))
			{
				MessageBox.Show(StringTable.nji(-1973982387));
				return false;
			}
			foreach (BoxCADFile file in files)
			{
				// A true result from FileNameValidator.ewn rejects the file, and the message
				// includes that file's name.
				if (FileNameValidator.ewn(file.Name))
				{
					MessageBox.Show(StringTable.nji(-1973982338) + file.Name + StringTable.nji(-1973982453), StringTable.nji(-1973984054));
					return false;
				}
			}
			if (files.Any(HasInvalidModelExtension))
			{
				// With exactly one allowed extension the message names that entry; with several it
				// joins them all. Zero entries would also go to the joined branch.
				if (GetViewModel().Options.eox.AllowedModelExtension.Count() == 1)
				{
					MessageBox.Show(StringTable.nji(-1973984010) + GetViewModel().Options.eox.AllowedModelExtension.Single());
				}
				else
				{
					MessageBox.Show(StringTable.nji(-1973984090) + string.Join(StringTable.nji(-1973946983), GetViewModel().Options.eox.AllowedModelExtension));
				}
				return false;
			}
			if (files.Any(HasInvalidDrawingExtension))
			{
				if (GetViewModel().Options.eox.AllowedDrawingExtension.Count() == 1)
				{
					MessageBox.Show(StringTable.nji(-1973984161) + GetViewModel().Options.eox.AllowedDrawingExtension.Single());
				}
				else
				{
					MessageBox.Show(StringTable.nji(-1973984244) + string.Join(StringTable.nji(-1973946983), GetViewModel().Options.eox.AllowedDrawingExtension));
				}
				return false;
			}
			// Catches files whose whole name equals an allowed extension. A file named ".ext"
			// passes the EndsWith test when ".ext" is allowed, but it has no base name.
			if (files.Any(IsNameOnlyExtension))
			{
				MessageBox.Show(StringTable.nji(-1973984198));
				return false;
			}
			return true;
		}

		/// <summary>
		/// Rebuilds selectedFiles from scratch on each change, so it always holds the grid's
		/// current selection in the grid's order.
		/// </summary>
		private void OnFileGridSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			selectedFiles.Clear();
			foreach (object item in fileGrid.SelectedItems)
			{
				// The as cast yields null for any selected item that is not an UploadFile, and
				// that null is stored in the list.
				selectedFiles.Add(item as UploadViewModel.UploadFile);
			}
		}

		/// <summary>
		/// Opens the folder dialog over the loaded Folders and applies the chosen folder and its
		/// path to the selected rows.
		/// </summary>
		private void OnChooseFolderClick(object sender, RoutedEventArgs e)
		{
			dje_zBYPAM93MJTY492BDRVLBK7PR8B7SVSSZ9Y7BY8KM2GXGFYQUTEBVZ_ejd dialog = new dje_zBYPAM93MJTY492BDRVLBK7PR8B7SVSSZ9Y7BY8KM2GXGFYQUTEBVZ_ejd(GetViewModel().Folders);
			dialog.ShowDialog();
			// Closing the dialog without a folder leaves every row unchanged.
			if (dialog.GetSelectedFolder() == null)
			{
				return;
			}
			string path = dialog.BuildSelectedPath();
			EntityId? folderId = dialog.GetSelectedFolder()?.ID;
			// Only rows without a MasterId take the new folder; rows already known to the service
			// keep their folder and path.
			foreach (UploadViewModel.UploadFile file in selectedFiles.Where(file => file.NewToBox))
			{
				file.FolderId = folderId;
				file.Path = path;
			}
		}

		/// <summary>
		/// Raised by LoadFiles on its worker thread. Invoke runs RebuildColumns on the UI thread
		/// and blocks the worker until it finishes, so the columns exist before LoadFiles assigns
		/// List.
		/// </summary>
		private void OnLoadFinished(object sender, EventArgs e)
		{
			Dispatcher.Invoke(new Action(RebuildColumns));
		}

		/// <summary>
		/// Removes only the columns tracked in dynamicColumns, then drops the list so the next
		/// AddDynamicColumns starts a new one.
		/// </summary>
		private void RemoveDynamicColumns()
		{
			if (dynamicColumns != null)
			{
				foreach (DataGridColumn column in dynamicColumns)
				{
					fileGrid.Columns.Remove(column);
				}
				dynamicColumns = null;
			}
		}

		/// <summary>
		/// Appends the columns in a fixed order: Version if any file has a version, then asset
		/// type, then status if the load asked for it, then one column per supported property
		/// column.
		/// </summary>
		private void AddDynamicColumns()
		{
			// With no Columns loaded, for example after a failed load, no dynamic column is added
			// at all, not even the fixed ones below.
			if (GetViewModel().Columns == null)
			{
				return;
			}
			if (dynamicColumns == null)
			{
				dynamicColumns = new List<DataGridColumn>();
			}
			// Stays null if the resource is not a Style; CreateTextColumn then keeps the default
			// element style.
			Style textStyle = fileGrid.FindResource(TextCellStyleKey) as Style;
			if (GetViewModel().HasVersions)
			{
				DataGridColumn versionColumn = ColumnFactory.CreateTextColumn("Version", 50, "Version", textStyle);
				fileGrid.Columns.Add(versionColumn);
				dynamicColumns.Add(versionColumn);
			}
			// The asset type column is added on every rebuild that gets past the Columns check.
			DataGridColumn assetTypeColumn = ColumnFactory.CreateTextColumn(StringTable.nji(-1973983867), 50, "AssetType", textStyle);
			fileGrid.Columns.Add(assetTypeColumn);
			dynamicColumns.Add(assetTypeColumn);
			if (GetViewModel().ShowStatusColumn2)
			{
				DataGridColumn statusColumn = ColumnFactory.CreateStatusColumn();
				fileGrid.Columns.Add(statusColumn);
				dynamicColumns.Add(statusColumn);
			}
			// Property columns appear in the order the service returned Columns in; unsupported
			// value types give null and are skipped.
			foreach (BoxCADColumn column in GetViewModel().Columns)
			{
				DataGridColumn propertyColumn = CreatePropertyColumn(column);
				if (propertyColumn == null)
				{
					continue;
				}
				fileGrid.Columns.Add(propertyColumn);
				dynamicColumns.Add(propertyColumn);
			}
		}

		private DataGridColumn CreatePropertyColumn(BoxCADColumn column)
		{
			// Single throws unless exactly one loaded property has this column's master ID, so
			// duplicate or missing definitions stop the rebuild.
			BoxCADProperty property = GetViewModel().Properties2.Single(p => (long)p.PropertyDefinitionMasterID == (long)column.PropertyDefinitionMasterID);
			// The position in Properties2 becomes the binding index into each row's Properties. If
			// a column matches the third property, its cells bind to "Properties[2].DisplayValue",
			// which relies on every row listing its properties in that same order.
			int index = GetViewModel().Properties2.IndexOf(property);
			// Text and Note share one text column; only Text, Note, Date and Enum get a column
			// here.
			switch (column.ValueType)
			{
			case PropertyTypeEnum.Text:
			case PropertyTypeEnum.Note:
				return ColumnFactory.CreateTextPropertyColumn(column, index);
			case PropertyTypeEnum.Date:
				return ColumnFactory.CreateDatePropertyColumn(column, index);
			case PropertyTypeEnum.Enum:
				return ColumnFactory.CreateEnumPropertyColumn(column, index);
			// DateTime and any other value type return null, so AddDynamicColumns leaves them out
			// of the grid.
			default:
				return null;
			}
		}

		/// <summary>
		/// True only for model files whose name ends with none of the allowed model extensions;
		/// EndsWith here uses the default culture-aware, case-sensitive comparison.
		/// </summary>
		private bool HasInvalidModelExtension(BoxCADFile file)
		{
			return file.ModelFile && !GetViewModel().Options.eox.AllowedModelExtension.Any(extension => file.Name.EndsWith(extension));
		}

		/// <summary>
		/// The drawing counterpart of the model check; a model file never fails this test.
		/// </summary>
		private bool HasInvalidDrawingExtension(BoxCADFile file)
		{
			return !file.ModelFile && !GetViewModel().Options.eox.AllowedDrawingExtension.Any(extension => file.Name.EndsWith(extension));
		}

		/// <summary>
		/// Compares the whole name with each allowed extension of either kind, whatever kind of
		/// file it is.
		/// </summary>
		private bool IsNameOnlyExtension(BoxCADFile file)
		{
			return GetViewModel().Options.eox.AllowedDrawingExtension.Contains(file.Name) || GetViewModel().Options.eox.AllowedModelExtension.Contains(file.Name);
		}

		/// <summary>
		/// Removal has to come first; adding without it would append a second copy of every dynamic
		/// column on each load.
		/// </summary>
		private void RebuildColumns()
		{
			RemoveDynamicColumns();
			AddDynamicColumns();
		}

		/// <summary>
		/// Holds the loaded rows and the shared column metadata, and runs the background load. It
		/// reports progress through two events: completed, posted when NextEnabled changes, and
		/// loadFinished, raised before the list is published.
		/// </summary>
		public sealed class UploadViewModel : INotifyPropertyChanged
		{
			/// <summary>
			/// One entry of a row's status dropdown: Key is written back as the row's
			/// SelectedStatus, and Value is the text shown.
			/// </summary>
			public sealed class StatusOption : INotifyPropertyChanged
			{
				public event PropertyChangedEventHandler PropertyChanged;

				public void RaisePropertyChanged(string propertyName)
				{
					if (PropertyChanged != null)
					{
						PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
					}
				}

				private EntityId key;

				public EntityId Key
				{
					get
					{
						return key;
					}
					set
					{
						key = value;
					}
				}

				private string value;

				public string Value
				{
					get
					{
						return this.value;
					}
					set
					{
						this.value = value;
					}
				}
			}

			/// <summary>
			/// Setting a new value raises PropertyChanged and posts completed through
			/// asyncOperation; setting the same value does neither.
			/// </summary>
			public bool NextEnabled
			{
				get
				{
					return nextEnabled;
				}
				set
				{
					if (nextEnabled != value)
					{
						nextEnabled = value;
						RaisePropertyChanged("NextEnabled");
						// Post runs the delegate on the synchronization context captured when the
						// view model was built, so page handlers run on that thread even when
						// LoadFiles sets this flag from the thread pool.
						asyncOperation.Post(delegate
						{
							if (completed != null)
							{
								completed(null, null);
							}
						}, null);
					}
				}
			}

			private bool nextEnabled;

			public UploadViewModel()
			{
			}

			private void RaisePropertyChanged(string propertyName)
			{
				if (PropertyChanged != null)
				{
					PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
				}
			}

			public event PropertyChangedEventHandler PropertyChanged;

			/// <summary>
			/// Created in the field initializer, so it captures whatever synchronization context is
			/// current when the view model is constructed.
			/// </summary>
			private AsyncOperation asyncOperation = AsyncOperationManager.CreateOperation(null);

			/// <summary>
			/// Raised through the posted delegate in NextEnabled, always with null sender and null
			/// arguments.
			/// </summary>
			private EventHandler completed;

			public void AddCompletedHandler(EventHandler handler)
			{
				completed += handler;
			}

			public void RemoveCompletedHandler(EventHandler handler)
			{
				completed -= handler;
			}

			/// <summary>
			/// Raised by LoadFiles on its worker thread after every load, whether it failed or not.
			/// </summary>
			private EventHandler loadFinished;

			public void AddLoadFinishedHandler(EventHandler handler)
			{
				loadFinished += handler;
			}

			public void RemoveLoadFinishedHandler(EventHandler handler)
			{
				loadFinished -= handler;
			}

			/// <summary>
			/// Set from the last export item's files in LoadFiles and read when columns are
			/// rebuilt.
			/// </summary>
			public bool HasVersions;

			public bool ShowStatusColumn2;

			/// <summary>
			/// Folders from the last export item loaded; the folder dialog and FolderPathBuilder
			/// search this list.
			/// </summary>
			public List<BoxCADFolder> Folders;

			public List<BoxCADColumn> Columns;

			/// <summary>
			/// Property definitions of the first file of the last export item; each row's
			/// Properties is expected to follow this order.
			/// </summary>
			public List<BoxCADProperty> Properties2;

			public BoxUploadClient Service;

			/// <summary>
			/// One editable property cell. The underscore accessors read and write the backing
			/// fields without notification, while the plain properties notify only on a real
			/// change.
			/// </summary>
			public sealed class PropertyValue : INotifyPropertyChanged
			{
				public event PropertyChangedEventHandler PropertyChanged;

				public void RaisePropertyChanged(string propertyName)
				{
					if (PropertyChanged != null)
					{
						PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
					}
				}

				/// <summary>
				/// Backs Drawing, which the property columns bind to for visibility; Create sets it
				/// to the opposite of the file's ModelFile flag.
				/// </summary>
				private bool drawing;

				public bool _Drawing
				{
					get
					{
						return drawing;
					}
					set
					{
						drawing = value;
					}
				}

				public bool Drawing
				{
					get
					{
						return _Drawing;
					}
					set
					{
						if (_Drawing != value)
						{
							_Drawing = value;
							RaisePropertyChanged("Drawing");
						}
					}
				}

				private string displayValue;

				public string _DisplayValue
				{
					get
					{
						return displayValue;
					}
					set
					{
						displayValue = value;
					}
				}

				public string DisplayValue
				{
					get
					{
						return _DisplayValue;
					}
					set
					{
						if (_DisplayValue != value)
						{
							_DisplayValue = value;
							RaisePropertyChanged("DisplayValue");
						}
					}
				}

				/// <summary>
				/// Backs Date, read by date columns and by ToBoxProperty for Date and DateTime
				/// properties.
				/// </summary>
				private DateTime? date;

				public DateTime? _Date
				{
					get
					{
						return date;
					}
					set
					{
						date = value;
					}
				}

				public DateTime? Date
				{
					get
					{
						return _Date;
					}
					set
					{
						DateTime? current = _Date;
						// Notifies when exactly one side is null or both have values that differ;
						// null to null, or the same date again, raises nothing.
						if (current.HasValue != value.HasValue || (current.HasValue && current.GetValueOrDefault() != value.GetValueOrDefault()))
						{
							_Date = value;
							RaisePropertyChanged("Date");
						}
					}
				}

				/// <summary>
				/// Seeds the cell from the loaded property: its DummyString becomes the text, its
				/// DummyDateTime the date, and its dropdown list the choices.
				/// </summary>
				public static PropertyValue Create(BoxCADProperty property, bool isDrawing)
				{
					return new PropertyValue
					{
						DisplayValue = property.DummyString,
						Date = property.DummyDateTime,
						DropdownValues = property.DropdownValues,
						Definition = property,
						Drawing = isDrawing
					};
				}

				/// <summary>
				/// Converts the cell back to a property carrying only the master ID and a string
				/// value, chosen by the definition's type.
				/// </summary>
				public BoxCADProperty ToBoxProperty()
				{
					string text;
					switch (Definition.PropertyType)
					{
					case PropertyTypeEnum.Text:
					case PropertyTypeEnum.Note:
						text = DisplayValue;
						break;
					case PropertyTypeEnum.Date:
					case PropertyTypeEnum.DateTime:
					{
						DateTime? value = Date;
						// Dates are sent as their tick count in decimal. A value one day after
						// DateTime.MinValue gives "864000000000", and no date gives a null string.
						text = value.HasValue ? value.GetValueOrDefault().Ticks.ToString() : null;
						break;
					}
					case PropertyTypeEnum.Enum:
						text = DisplayValue;
						break;
					// Types outside the listed cases throw, which makes reading UploadFile.File
					// throw for any row that holds such a property.
					default:
						throw new NotSupportedException();
					}
					return new BoxCADProperty
					{
						PropertyDefinitionMasterID = Definition.PropertyDefinitionMasterID,
						DummyString = text
					};
				}

				/// <summary>
				/// The loaded property this cell came from; ToBoxProperty reads its type and master
				/// ID.
				/// </summary>
				public BoxCADProperty Definition;

				private List<string> dropdownValues;

				public List<string> _DropdownValues
				{
					get
					{
						return dropdownValues;
					}
					set
					{
						dropdownValues = value;
					}
				}

				/// <summary>
				/// Items source of the enum columns' combo box; the notification fires on a new
				/// list instance, not on changes inside the same list.
				/// </summary>
				public List<string> DropdownValues
				{
					get
					{
						return _DropdownValues;
					}
					set
					{
						if (_DropdownValues != value)
						{
							_DropdownValues = value;
							RaisePropertyChanged("DropdownValues");
						}
					}
				}
			}

			/// <summary>
			/// One grid row. Its notifying properties feed the bindings, while FolderId, MasterId,
			/// AreaFileId and ModelFile are plain fields that raise no change.
			/// </summary>
			public sealed class UploadFile : INotifyPropertyChanged
			{
				public event PropertyChangedEventHandler PropertyChanged;

				private void RaisePropertyChanged(string propertyName)
				{
					if (PropertyChanged != null)
					{
						PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
					}
				}

				private string name;

				public string _Name
				{
					get
					{
						return name;
					}
					set
					{
						name = value;
					}
				}

				/// <summary>
				/// Grid-facing name of the file; File copies it into the name the validation
				/// checks.
				/// </summary>
				public string FileName
				{
					get
					{
						return _Name;
					}
					set
					{
						if (_Name != value)
						{
							_Name = value;
							RaisePropertyChanged("FileName");
						}
					}
				}

				public string ExternalId;

				private string navisworksName;

				public string _NavisworksName
				{
					get
					{
						return navisworksName;
					}
					set
					{
						navisworksName = value;
					}
				}

				public string Title
				{
					get
					{
						return _NavisworksName;
					}
					set
					{
						if (_NavisworksName != value)
						{
							_NavisworksName = value;
							RaisePropertyChanged("NavisworksName");
						}
					}
				}

				private string version;

				public string _Version
				{
					get
					{
						return version;
					}
					set
					{
						version = value;
					}
				}

				public string Version
				{
					get
					{
						return _Version;
					}
					set
					{
						if (_Version != value)
						{
							_Version = value;
							RaisePropertyChanged("Version");
						}
					}
				}

				private string path;

				public string _Path
				{
					get
					{
						return path;
					}
					set
					{
						path = value;
					}
				}

				/// <summary>
				/// Shown in the grid and replaced for new files by OnChooseFolderClick; File copies
				/// it into the uploaded data.
				/// </summary>
				public string Path
				{
					get
					{
						return _Path;
					}
					set
					{
						if (_Path != value)
						{
							_Path = value;
							RaisePropertyChanged("Path");
						}
					}
				}

				private EntityId? selectedStatus;

				private string assetType;

				private string GetAssetType()
				{
					return assetType;
				}

				private void SetAssetType(string value)
				{
					assetType = value;
				}

				/// <summary>
				/// Text for the asset type column, set from the loaded file's asset type name.
				/// </summary>
				public string AssetType
				{
					get
					{
						return GetAssetType();
					}
					set
					{
						if (GetAssetType() != value)
						{
							SetAssetType(value);
							RaisePropertyChanged("AssetType");
						}
					}
				}

				private EntityId? GetSelectedStatus()
				{
					return selectedStatus;
				}

				private void SetSelectedStatus(EntityId? value)
				{
					selectedStatus = value;
				}

				/// <summary>
				/// Compares old and new by their long value, so an equal ID set again raises
				/// nothing, while a change to or from null does.
				/// </summary>
				public EntityId? SelectedStatus
				{
					get
					{
						return GetSelectedStatus();
					}
					set
					{
						EntityId? current = GetSelectedStatus();
						long? currentId = current.HasValue ? (long)current.GetValueOrDefault() : (long?)null;
						long? newId = value.HasValue ? (long)value.GetValueOrDefault() : (long?)null;
						if (currentId != newId)
						{
							SetSelectedStatus(value);
							RaisePropertyChanged("SelectedStatus");
						}
					}
				}

				/// <summary>
				/// Checked by ValidateFiles; a row with no folder blocks the wizard until one is
				/// chosen.
				/// </summary>
				public EntityId? FolderId;

				public EntityId? MasterId;

				public EntityId? AreaFileId;

				public bool ModelFile = false;

				/// <summary>
				/// True when the row has no MasterId; only such rows take a folder from the folder
				/// dialog.
				/// </summary>
				public bool NewToBox
				{
					get
					{
						return !MasterId.HasValue;
					}
				}

				private Guid guid;

				public Guid modelGuid
				{
					get
					{
						return guid;
					}
					set
					{
						guid = value;
					}
				}

				/// <summary>
				/// Set directly in LoadFiles' initializer, which skips notification;
				/// ShowStatusColumn is the notifying route to the same field.
				/// </summary>
				public bool statusCodeRequired = false;

				/// <summary>
				/// Each status cell binds its visibility to this, so the column can be shown while
				/// single rows hide their dropdown.
				/// </summary>
				public bool ShowStatusColumn
				{
					get
					{
						return statusCodeRequired;
					}
					set
					{
						if (statusCodeRequired != value)
						{
							statusCodeRequired = value;
							RaisePropertyChanged("ShowStatusColumn");
						}
					}
				}

				/// <summary>
				/// Builds a new BoxCADFile on each read; Properties must not be null, and each
				/// property goes through ToBoxProperty.
				/// </summary>
				public BoxCADFile File
				{
					get
					{
						BoxCADFile boxCADFile = new BoxCADFile
						{
							ExternalID = ExternalId,
							Name = FileName,
							MasterID = MasterId,
							AreaFileID = AreaFileId,
							FolderID = FolderId,
							ModelFile = ModelFile
						};
						// Property order is preserved from the row's Properties list.
						boxCADFile.Properties = Properties.Select(property => property.ToBoxProperty()).ToList();
						boxCADFile.Path = Path;
						boxCADFile.SelectedStatusID = SelectedStatus;
						boxCADFile.StatusCodeRequired = statusCodeRequired;
						return boxCADFile;
					}
				}

				/// <summary>
				/// Cells bind into this list by position, so its order must match the view model's
				/// Properties2.
				/// </summary>
				private ObservableList<PropertyValue> properties;

				public ObservableList<PropertyValue> Properties
				{
					get
					{
						return properties;
					}
					set
					{
						properties = value;
						RaisePropertyChanged("Properties");
					}
				}

				/// <summary>
				/// Choices for the status dropdown, filled from the file's status key-value pairs
				/// and never null after LoadFiles.
				/// </summary>
				private ObservableList<StatusOption> selectableStatuses;

				public ObservableList<StatusOption> SelectableStatuses
				{
					get
					{
						return selectableStatuses;
					}
					set
					{
						selectableStatuses = value;
						RaisePropertyChanged("SelectableStatuses");
					}
				}
			}

			/// <summary>
			/// Set by the page's Options setter before a load; LoadFiles and the page's checks read
			/// through it.
			/// </summary>
			private ExportOptions options;

			public ExportOptions Options
			{
				get
				{
					return options;
				}
				set
				{
					options = value;
				}
			}

			/// <summary>
			/// The rows shown in the grid; replaced as a whole, with a notification on each
			/// replacement.
			/// </summary>
			private ObservableList<UploadFile> list;

			public ObservableList<UploadFile> List
			{
				get
				{
					return list;
				}
				set
				{
					list = value;
					RaisePropertyChanged("List");
				}
			}

			/// <summary>
			/// Runs on a thread-pool thread. It disables Next, creates the client, loads each
			/// export item in turn, and appends its files to one list. It then raises loadFinished,
			/// publishes the rows, and re-enables Next only if nothing threw.
			/// </summary>
			public void LoadFiles(object state)
			{
				// Setting false first posts completed, so the page can refresh its Next state
				// while the load is running.
				NextEnabled = false;
				// A new client is created on every load and kept in Service for
				// ValidateSelectedFiles.
				Service = new BoxUploadClient(Options.eou, Options.eox.ProjectID, Options.eol);
				List<UploadFile> files = new List<UploadFile>();
				List<KeyValueStringString> drawingNames = new List<KeyValueStringString>();
				// Starts empty; it is rebuilt after each service call below.
				Dictionary<string, string> dictionary = drawingNames.ToDictionary(pair => pair.Key, pair => pair.Value);
				bool success = true;
				try
				{
					// Folders, Columns, Properties2, HasVersions and ShowStatusColumn2 are
					// overwritten on each pass, so the last export item's values are the ones
					// kept.
					foreach (ExportOptions.ExportFileItem current in Options.epi)
					{
						string projectFileName = System.IO.Path.GetFileNameWithoutExtension(current.eqd);
						// An eqg of zero is passed as null; any other value is passed as it is.
						BoxCADUploadData boxCADUploadData = Service.lra(drawingNames, Options.epc, projectFileName, (current.eqg != 0) ? new int?(current.eqg) : null, Options.eoz);
						// Rebuilt from drawingNames after the call, so drawing titles are looked
						// up in whatever the list holds at that point; a duplicate key makes
						// ToDictionary throw into the catch.
						dictionary = drawingNames.ToDictionary(pair => pair.Key, pair => pair.Value);
						Folders = boxCADUploadData.Folders;
						Columns = boxCADUploadData.Columns;
						foreach (BoxCADFile boxFile in boxCADUploadData.Files)
						{
							// A missing status list becomes an empty one, so later code never sees
							// null.
							boxFile.SelectableStatusKeyValues = boxFile.SelectableStatusKeyValues ?? new List<KeyValueRPC_IDString>();
							// Picks the status whose key matches the file's SelectedStatusID,
							// falls back to the first status, and gives null if there are none.
							// SingleOrDefault throws if two entries match.
							KeyValueRPC_IDString selectedStatus = boxFile.SelectableStatusKeyValues.SingleOrDefault(status => boxFile.SelectedStatusID.HasValue && (long)status.Key == (long)boxFile.SelectedStatusID.GetValueOrDefault()) ?? boxFile.SelectableStatusKeyValues.FirstOrDefault();

							ObservableList<StatusOption> statusOptions = new ObservableList<StatusOption>(boxFile.SelectableStatusKeyValues.Select(status => new StatusOption
							{
								Key = status.Key,
								Value = status.Value
							}).ToList());
							// Model rows take their title from the export item's file name without
							// extension and keep AreaFileId.
							if (boxFile.ModelFile)
							{
								files.Add(new UploadFile
								{
									Title = projectFileName,
									FileName = boxFile.Name,
									ExternalId = boxFile.ExternalID,
									Path = boxFile.Path,
									Version = boxFile.Version,
									FolderId = boxFile.FolderID,
									MasterId = boxFile.MasterID,
									AreaFileId = boxFile.AreaFileID,
									ModelFile = boxFile.ModelFile,
									Properties = new ObservableList<PropertyValue>(boxFile.Properties.Select(property => PropertyValue.Create(property, !boxFile.ModelFile)).ToList()),
									AssetType = boxFile.AssetTypeName,
									modelGuid = current.eqb.Guid,
									statusCodeRequired = boxFile.StatusCodeRequired,
									SelectableStatuses = statusOptions,
									SelectedStatus = (selectedStatus != null) ? new EntityId?(selectedStatus.Key) : null
								});
							}
							else
							{
								// Drawing rows take their title from the dictionary by ExternalID,
								// which throws into the catch if the ID is absent; they get no
								// AreaFileId.
								files.Add(new UploadFile
								{
									Title = dictionary[boxFile.ExternalID],
									FileName = boxFile.Name,
									ExternalId = boxFile.ExternalID,
									Path = boxFile.Path,
									Version = boxFile.Version,
									FolderId = boxFile.FolderID,
									MasterId = boxFile.MasterID,
									ModelFile = boxFile.ModelFile,
									Properties = new ObservableList<PropertyValue>(boxFile.Properties.Select(property => PropertyValue.Create(property, !boxFile.ModelFile)).ToList()),
									AssetType = boxFile.AssetTypeName,
									modelGuid = current.eqb.Guid,
									statusCodeRequired = boxFile.StatusCodeRequired,
									SelectableStatuses = statusOptions,
									SelectedStatus = (selectedStatus != null) ? new EntityId?(selectedStatus.Key) : null
								});
							}
						}
						// First throws when the service returns no files, and the catch then marks
						// the load as failed.
						Properties2 = boxCADUploadData.Files.First().Properties;
						// Versions count only when at least one file has a version that is not
						// blank.
						HasVersions = boxCADUploadData.Files.Any(file => !string.IsNullOrWhiteSpace(file.Version));
						ShowStatusColumn2 = boxCADUploadData.ShowStatusColumn;
					}
				}
				catch (Exception ex)
				{
					// Each exception is caught here, so files added before the failure are still
					// shown below; success becomes false and Next stays disabled.
					if (ex is BoxUploadClient.BoxUploadError)
					{
						MessageBox.Show(ex.Message);
					}
					if (ex is BoxUploadClient.AccessDeniedError)
					{
						MessageBox.Show("Der blev ikke fundet nogle data på boksens filer");
					}
					success = false;
				}
				// Raised before List is assigned, so the page rebuilds its columns against the new
				// metadata before any rows bind to them.
				if (loadFinished != null)
				{
					loadFinished(this, null);
				}
				// The old list is emptied even when no new list follows, so a load that yields no
				// files leaves an empty or null list.
				List?.Clear();
				// A new list is published only when at least one file was loaded.
				if (files != null && files.Any())
				{
					List = new ObservableList<UploadFile>(files);
				}
				// This posts completed again when the value changes, letting the page read the
				// final Next state.
				NextEnabled = success;
			}
		}

		/// <summary>
		/// Builds grid columns in code; every property column binds into a row's Properties by
		/// index, and every template cell is built through FrameworkElementFactory.
		/// </summary>
		public static class ColumnFactory
		{
			/// <summary>
			/// Makes a read-only text column of fixed width bound to bindingPath; a null style
			/// keeps the default element style.
			/// </summary>
			public static DataGridColumn CreateTextColumn(string header, int width, string bindingPath, Style elementStyle)
			{
				DataGridTextColumn dataGridTextColumn = new DataGridTextColumn();
				dataGridTextColumn.Header = header;
				dataGridTextColumn.Width = width;
				if (elementStyle != null)
				{
					dataGridTextColumn.ElementStyle = elementStyle;
				}
				dataGridTextColumn.IsReadOnly = true;
				dataGridTextColumn.Binding = new Binding
				{
					Path = new PropertyPath(bindingPath, new object[0]),
					UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
				};
				return dataGridTextColumn;
			}

			/// <summary>
			/// Builds a template column whose cell shows the row's Path with a narrow "..." button
			/// on the right, which calls clickHandler.
			/// </summary>
			public static DataGridColumn CreateActionColumn(RoutedEventHandler clickHandler)
			{
				DataGridTemplateColumn dataGridTemplateColumn = new DataGridTemplateColumn();
				dataGridTemplateColumn.Header = "Path";
				dataGridTemplateColumn.Width = 250.0;
				DataTemplate cellTemplate = new DataTemplate();
				FrameworkElementFactory gridFactory = new FrameworkElementFactory(typeof(Grid));
				FrameworkElementFactory textBlockFactory = new FrameworkElementFactory(typeof(TextBlock));
				textBlockFactory.SetBinding(TextBlock.TextProperty, new Binding
				{
					Path = new PropertyPath("Path", new object[0]),
					UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
				});
				FrameworkElementFactory buttonFactory = new FrameworkElementFactory(typeof(Button));
				buttonFactory.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Right);
				buttonFactory.SetValue(FrameworkElement.WidthProperty, 23.0);
				buttonFactory.SetValue(ContentControl.ContentProperty, "...");
				buttonFactory.AddHandler(ButtonBase.ClickEvent, clickHandler);
				gridFactory.AppendChild(textBlockFactory);
				gridFactory.AppendChild(buttonFactory);
				cellTemplate.VisualTree = gridFactory;
				dataGridTemplateColumn.CellTemplate = cellTemplate;
				return dataGridTemplateColumn;
			}

			/// <summary>
			/// Builds an editable text column that writes back to the indexed property's
			/// DisplayValue on each keystroke.
			/// </summary>
			public static DataGridColumn CreateTextPropertyColumn(BoxCADColumn column, int index)
			{
				bool isModel = column.Types.Contains(AssetTypeEnum.Model);
				bool isDrawing = column.Types.Contains(AssetTypeEnum.Drawing);
				// Width never drops below 100; a ColumnWidth of 60 gives 100, and 150 stays 150.
				DataGridTemplateColumn dataGridTemplateColumn = new DataGridTemplateColumn
				{
					Header = column.Name,
					Width = Math.Max(100, column.ColumnWidth)
				};
				DataTemplate cellTemplate = new DataTemplate();
				string valuePath = string.Format("Properties[{0}].{1}", index, "DisplayValue");
				string drawingPath = string.Format("Properties[{0}].{1}", index, "Drawing");
				PropertyPath binding = new PropertyPath(valuePath, new object[0]);
				PropertyPath binding2 = new PropertyPath(drawingPath, new object[0]);
				FrameworkElementFactory frameworkElementFactory = new FrameworkElementFactory(typeof(TextBox));
				frameworkElementFactory.SetBinding(TextBox.TextProperty, new Binding
				{
					Path = binding,
					Mode = BindingMode.TwoWay,
					UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
				});
				frameworkElementFactory.SetValue(Control.VerticalContentAlignmentProperty, VerticalAlignment.Center);
				// Visibility depends on the asset types the column applies to. With both types the
				// cell is always shown; with neither it is hidden.
				if (isModel && isDrawing)
				{
					frameworkElementFactory.SetValue(UIElement.VisibilityProperty, Visibility.Visible);
				}
				else if (isDrawing)
				{
					// A drawing-only column binds visibility to the row property's Drawing flag
					// through the converter.
					frameworkElementFactory.SetBinding(UIElement.VisibilityProperty, new Binding
					{
						Path = binding2,
						Converter = new BoolToVisibilityConverter(),
						UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
					});
				}
				else if (isModel)
				{
					// A model-only column binds to the same Drawing flag with the converter's
					// Invert set, so it responds in the opposite way to a drawing-only column.
					frameworkElementFactory.SetBinding(UIElement.VisibilityProperty, new Binding
					{
						Path = binding2,
						Converter = new BoolToVisibilityConverter
						{
							Invert = true
						},
						UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
					});
				}
				else
				{
					frameworkElementFactory.SetValue(UIElement.VisibilityProperty, Visibility.Hidden);
				}
				cellTemplate.VisualTree = frameworkElementFactory;
				dataGridTemplateColumn.CellTemplate = cellTemplate;
				return dataGridTemplateColumn;
			}

			/// <summary>
			/// Same layout and visibility rules as the text column, but the cell is a date picker
			/// bound to the indexed property's Date.
			/// </summary>
			public static DataGridColumn CreateDatePropertyColumn(BoxCADColumn column, int index)
			{
				bool isModel = column.Types.Contains(AssetTypeEnum.Model);
				bool isDrawing = column.Types.Contains(AssetTypeEnum.Drawing);
				DataGridTemplateColumn dataGridTemplateColumn = new DataGridTemplateColumn
				{
					Header = column.Name,
					Width = Math.Max(100, column.ColumnWidth)
				};
				DataTemplate cellTemplate = new DataTemplate();
				string valuePath = string.Format("Properties[{0}].{1}", index, "Date");
				string drawingPath = string.Format("Properties[{0}].{1}", index, "Drawing");
				PropertyPath binding = new PropertyPath(valuePath, new object[0]);
				PropertyPath binding2 = new PropertyPath(drawingPath, new object[0]);
				FrameworkElementFactory frameworkElementFactory = new FrameworkElementFactory(typeof(DatePicker));
				frameworkElementFactory.SetBinding(DatePicker.SelectedDateProperty, new Binding
				{
					Path = binding,
					UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
				});
				// Sets the picker's flag that highlights today's date in its calendar.
				frameworkElementFactory.SetValue(DatePicker.IsTodayHighlightedProperty, true);
				frameworkElementFactory.SetValue(Control.VerticalContentAlignmentProperty, VerticalAlignment.Center);
				if (isModel && isDrawing)
				{
					frameworkElementFactory.SetValue(UIElement.VisibilityProperty, Visibility.Visible);
				}
				else if (isDrawing)
				{
					frameworkElementFactory.SetBinding(UIElement.VisibilityProperty, new Binding
					{
						Path = binding2,
						Converter = new BoolToVisibilityConverter(),
						UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
					});
				}
				else if (isModel)
				{
					frameworkElementFactory.SetBinding(UIElement.VisibilityProperty, new Binding
					{
						Path = binding2,
						Converter = new BoolToVisibilityConverter
						{
							Invert = true
						},
						UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
					});
				}
				else
				{
					frameworkElementFactory.SetValue(UIElement.VisibilityProperty, Visibility.Hidden);
				}
				cellTemplate.VisualTree = frameworkElementFactory;
				dataGridTemplateColumn.CellTemplate = cellTemplate;
				return dataGridTemplateColumn;
			}

			/// <summary>
			/// Same layout and visibility rules, but the cell is a combo box whose choices come
			/// from DropdownValues and whose selected item is bound to DisplayValue.
			/// </summary>
			public static DataGridColumn CreateEnumPropertyColumn(BoxCADColumn column, int index)
			{
				bool isModel = column.Types.Contains(AssetTypeEnum.Model);
				bool isDrawing = column.Types.Contains(AssetTypeEnum.Drawing);
				DataGridTemplateColumn dataGridTemplateColumn = new DataGridTemplateColumn
				{
					Header = column.Name,
					Width = Math.Max(100, column.ColumnWidth)
				};
				DataTemplate cellTemplate = new DataTemplate();
				string itemsPath = string.Format("Properties[{0}].{1}", index, "DropdownValues");
				string valuePath = string.Format("Properties[{0}].{1}", index, "DisplayValue");
				string drawingPath = string.Format("Properties[{0}].{1}", index, "Drawing");
				PropertyPath binding = new PropertyPath(itemsPath, new object[0]);
				PropertyPath binding2 = new PropertyPath(valuePath, new object[0]);
				PropertyPath binding3 = new PropertyPath(drawingPath, new object[0]);
				FrameworkElementFactory frameworkElementFactory = new FrameworkElementFactory(typeof(ComboBox));
				// The selected item binds to the same DisplayValue that ToBoxProperty sends for
				// Enum properties.
				frameworkElementFactory.SetBinding(Selector.SelectedItemProperty, new Binding
				{
					Path = binding2,
					UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
				});
				frameworkElementFactory.SetBinding(ItemsControl.ItemsSourceProperty, new Binding
				{
					Path = binding,
					UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
				});
				frameworkElementFactory.SetValue(Control.VerticalContentAlignmentProperty, VerticalAlignment.Center);
				if (isModel && isDrawing)
				{
					frameworkElementFactory.SetValue(UIElement.VisibilityProperty, Visibility.Visible);
				}
				else if (isDrawing)
				{
					frameworkElementFactory.SetBinding(UIElement.VisibilityProperty, new Binding
					{
						Path = binding3,
						Converter = new BoolToVisibilityConverter(),
						UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
					});
				}
				else if (isModel)
				{
					frameworkElementFactory.SetBinding(UIElement.VisibilityProperty, new Binding
					{
						Path = binding3,
						Converter = new BoolToVisibilityConverter
						{
							Invert = true
						},
						UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
					});
				}
				else
				{
					frameworkElementFactory.SetValue(UIElement.VisibilityProperty, Visibility.Hidden);
				}
				cellTemplate.VisualTree = frameworkElementFactory;
				dataGridTemplateColumn.CellTemplate = cellTemplate;
				return dataGridTemplateColumn;
			}

			/// <summary>
			/// Builds the status column: a combo box that lists a row's SelectableStatuses and is
			/// shown or hidden per row by ShowStatusColumn.
			/// </summary>
			public static DataGridColumn CreateStatusColumn()
			{
				DataGridTemplateColumn dataGridTemplateColumn = new DataGridTemplateColumn();
				dataGridTemplateColumn.Header = "Status";
				dataGridTemplateColumn.Width = 250.0;
				DataTemplate cellTemplate = new DataTemplate();
				string itemsPath = "SelectableStatuses";
				string valueMemberPath = "Key";
				string displayMemberPath = "Value";
				string selectedPath = "SelectedStatus";
				string visibilityPath = "ShowStatusColumn";
				PropertyPath binding = new PropertyPath(itemsPath, new object[0]);
				PropertyPath binding2 = new PropertyPath(selectedPath, new object[0]);
				PropertyPath binding3 = new PropertyPath(visibilityPath, new object[0]);
				FrameworkElementFactory frameworkElementFactory = new FrameworkElementFactory(typeof(ComboBox));
				// With SelectedValuePath set to Key and DisplayMemberPath set to Value, the box
				// shows each option's text and writes the chosen Key back to SelectedStatus.
				frameworkElementFactory.SetBinding(Selector.SelectedValueProperty, new Binding
				{
					Path = binding2,
					UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
				});
				frameworkElementFactory.SetBinding(ItemsControl.ItemsSourceProperty, new Binding
				{
					Path = binding,
					UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
				});
				frameworkElementFactory.SetValue(ItemsControl.DisplayMemberPathProperty, displayMemberPath);
				frameworkElementFactory.SetValue(Selector.SelectedValuePathProperty, valueMemberPath);
				frameworkElementFactory.SetValue(Control.VerticalContentAlignmentProperty, VerticalAlignment.Center);
				// Visibility is decided per row, so rows that need no status code show an empty
				// cell in the column.
				frameworkElementFactory.SetBinding(UIElement.VisibilityProperty, new Binding
				{
					Path = binding3,
					Converter = new BoolToVisibilityConverter(),
					UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
				});
				cellTemplate.VisualTree = frameworkElementFactory;
				dataGridTemplateColumn.CellTemplate = cellTemplate;
				return dataGridTemplateColumn;
			}
		}

		/// <summary>
		/// Turns a folder and its chain of parents into a path like "A/B/C" using a flat folder
		/// list.
		/// </summary>
		public static class FolderPathBuilder
		{
			/// <summary>
			/// A null ID gives an empty string; otherwise First throws if no folder has that ID.
			/// IDs are compared as long values.
			/// </summary>
			public static string BuildFolderPath(int? folderId, List<BoxCADFolder> folders)
			{
				if (!folderId.HasValue)
				{
					return string.Empty;
				}
				return BuildFolderPath(folders.First(folder => (long)folder.ID == (long)folderId.GetValueOrDefault()), folders);
			}

			/// <summary>
			/// Collects the names from the folder up to the root, then reverses them so the root
			/// comes first.
			/// </summary>
			public static string BuildFolderPath(BoxCADFolder folder, IEnumerable<BoxCADFolder> folders)
			{
				List<string> names = CollectFolderNames(folder, folders);
				// CollectFolderNames returns leaf first: C under B under A gives [C, B, A], which
				// becomes "A/B/C".
				names.Reverse();
				return string.Join("/", names);
			}

			/// <summary>
			/// Recurses through ParentID until a folder with no parent is reached; each parent must
			/// be present in folders, or First throws.
			/// </summary>
			private static List<string> CollectFolderNames(BoxCADFolder folder, IEnumerable<BoxCADFolder> folders)
			{
				List<string> names = new List<string>
				{
					folder.Name
				};
				if (!folder.ParentID.HasValue)
				{
					return names;
				}
				// Parent IDs are compared as long values, in the same way as the lookup in
				// BuildFolderPath.
				BoxCADFolder parent = folders.First(candidate => (long)candidate.ID == (long)folder.ParentID.GetValueOrDefault());
				names.AddRange(CollectFolderNames(parent, folders));
				return names;
			}
		}
	}
}
