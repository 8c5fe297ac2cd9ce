/*
 * Loads upload candidates from a server, shows them in an editable grid, and checks them before
 * writing them back to the wizard's model entries. Validate clears the row list and runs
 * UploadViewModel.RunUpload on a thread-pool thread. RunUpload calls UploadClient.GetUploadData
 * once per model entry and turns each returned file into an UploadItem with PropertyValue and
 * StatusOption children. When loading ends, the loaded event rebuilds the server-defined grid
 * columns on the UI thread through ColumnFactory, and the NextEnabled change is posted back as
 * optionsChanged, which the page forwards to its completed handlers. Initialize later turns the
 * rows back into BoxCADFile objects, checks them locally and on the server, refills each entry's
 * Files and calls the refresh handler.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using BoolToVisibilityConverter = App.Export.BoolToVisibilityConverter;

namespace BoxUpload;

public sealed partial class UploadPage : UserControl, IWizardPage
{
	/// <summary>
	/// Serves as the page's DataContext. It holds the rows plus the folders, columns and property
	/// layout from the last load. RunUpload fills it from a worker thread, so its loaded event
	/// fires on that thread, while optionsChanged is posted through asyncOperation.
	/// </summary>
	public sealed class UploadViewModel : INotifyPropertyChanged
	{
		/// <summary>
		/// One choice in a row's status combo box. Key and Value are written once, when RunUpload
		/// builds the options, and raise no change notification.
		/// </summary>
		public sealed class StatusOption : INotifyPropertyChanged
		{
			private EntityId key;

			private string text;

			public event PropertyChangedEventHandler PropertyChanged;

			public void RaisePropertyChanged(string propertyName)
			{
				if (this.PropertyChanged != null)
				{
					this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
				}
			}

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

			public string Value
			{
				get
				{
					return text;
				}
				set
				{
					text = value;
				}
			}
		}

		/// <summary>
		/// One grid row for one server file. The underscore-prefixed properties write their backing
		/// field without notification, while the matching unprefixed properties notify only when
		/// the value differs. The public fields (ExternalId, FolderId, MasterId, AreaFileId,
		/// IsModel, RequiresStatusCode) raise nothing, so bindings do not see later writes to them.
		/// </summary>
		public sealed class UploadItem : INotifyPropertyChanged
		{
			public string ExternalId;

			private string name;

			private string title;

			private string version;

			private string path;

			private string assetType;

			private EntityId? selectedStatus;

			public EntityId? FolderId;

			public EntityId? MasterId;

			public EntityId? AreaFileId;

			public bool IsModel;

			private Guid modelGuidValue;

			public bool RequiresStatusCode;

			private ObservableCollection<PropertyValue> properties;

			private ObservableCollection<StatusOption> selectableStatuses;

			public event PropertyChangedEventHandler PropertyChanged;

			private void RaisePropertyChanged(string propertyName)
			{
				if (this.PropertyChanged != null)
				{
					this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
				}
			}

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
			/// Compares before storing, so assigning the same name again raises no second
			/// notification.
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
						RaisePropertyChanged(ResourceStrings.klh(190554815));
					}
				}
			}

			public string _NavisworksName
			{
				get
				{
					return title;
				}
				set
				{
					title = value;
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
						RaisePropertyChanged(ResourceStrings.klh(190452893));
					}
				}
			}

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
						RaisePropertyChanged(ResourceStrings.klh(190525274));
					}
				}
			}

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
						RaisePropertyChanged(ResourceStrings.klh(190452797));
					}
				}
			}

			private string GetAssetType()
			{
				return assetType;
			}

			private void SetAssetType(string value)
			{
				assetType = value;
			}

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
						RaisePropertyChanged(ResourceStrings.klh(190452982));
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

			public EntityId? SelectedStatus
			{
				get
				{
					return GetSelectedStatus();
				}
				set
				{
					// Both sides are cast to long? so statuses are compared by numeric value. Null
					// equals null and differs from any id, so clearing or setting a status both
					// notify.
					if ((long?)GetSelectedStatus() != (long?)value)
					{
						SetSelectedStatus(value);
						RaisePropertyChanged(ResourceStrings.klh(190452842));
					}
				}
			}

			/// <summary>
			/// True when the server returned no MasterID for the file. OnSelectFolderClick moves
			/// only rows where this is true.
			/// </summary>
			public bool NewToBox => MasterId == null;

			public Guid modelGuid
			{
				get
				{
					return modelGuidValue;
				}
				set
				{
					modelGuidValue = value;
				}
			}

			/// <summary>
			/// Exposes the RequiresStatusCode field with change notification; the status combo's
			/// visibility binds to it. RunUpload writes the field directly, so no notification
			/// fires during loading.
			/// </summary>
			public bool ShowStatusColumn
			{
				get
				{
					return RequiresStatusCode;
				}
				set
				{
					if (RequiresStatusCode != value)
					{
						RequiresStatusCode = value;
						RaisePropertyChanged(ResourceStrings.klh(190452898));
					}
				}
			}

			/// <summary>
			/// Builds a new BoxCADFile on every read, so a copy taken earlier does not follow later
			/// grid edits. Title, Version and AssetType are not copied. Each property goes through
			/// ToBoxProperty, which throws NotSupportedException for a type it does not handle, so
			/// reading File can throw.
			/// </summary>
			public Calbedex.Plugins.Core.RPC.BoxCADFile File
			{
				get
				{
					Calbedex.Plugins.Core.RPC.BoxCADFile boxCADFile = new Calbedex.Plugins.Core.RPC.BoxCADFile
					{
						ExternalID = ExternalId,
						Name = FileName,
						MasterID = MasterId,
						AreaFileID = AreaFileId,
						FolderID = FolderId,
						ModelFile = IsModel,
						Properties = Properties.Select(property => property.ToBoxProperty()).ToList()
					};
					boxCADFile.Path = Path;
					boxCADFile.SelectedStatusID = SelectedStatus;
					boxCADFile.StatusCodeRequired = RequiresStatusCode;
					return boxCADFile;
				}
			}

			/// <summary>
			/// Raises on every assignment, even when the same collection is assigned again.
			/// </summary>
			public ObservableCollection<PropertyValue> Properties
			{
				get
				{
					return properties;
				}
				set
				{
					properties = value;
					RaisePropertyChanged(ResourceStrings.klh(190548067));
				}
			}

			public ObservableCollection<StatusOption> SelectableStatuses
			{
				get
				{
					return selectableStatuses;
				}
				set
				{
					selectableStatuses = value;
					RaisePropertyChanged(ResourceStrings.klh(190452807));
				}
			}
		}

		/// <summary>
		/// Editable value behind one property cell. SourceProperty keeps the server property so
		/// that ToBoxProperty can read its type and definition id.
		/// </summary>
		public sealed class PropertyValue : INotifyPropertyChanged
		{
			public Calbedex.Plugins.Core.RPC.BoxCADProperty SourceProperty;

			private bool drawing;

			private string displayValue;

			private DateTime? date;

			private List<string> dropdownValues;

			public event PropertyChangedEventHandler PropertyChanged;

			public void RaisePropertyChanged(string propertyName)
			{
				if (this.PropertyChanged != null)
				{
					this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
				}
			}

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

			/// <summary>
			/// Cell visibility bindings in ColumnFactory read this flag. RunUpload sets it to the
			/// negation of the file's ModelFile, so it is true for drawing rows.
			/// </summary>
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
						RaisePropertyChanged(ResourceStrings.klh(190546991));
					}
				}
			}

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
						RaisePropertyChanged(ResourceStrings.klh(190452768));
					}
				}
			}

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
					// Hand-written lifted comparison. For example, null to null raises nothing,
					// null to a date raises, and the same date twice raises once.
					DateTime? dateTime = _Date;
					DateTime? dateTime2 = value;
					if (dateTime.HasValue != dateTime2.HasValue || (dateTime.HasValue && dateTime.GetValueOrDefault() != dateTime2.GetValueOrDefault()))
					{
						_Date = value;
						RaisePropertyChanged(ResourceStrings.klh(190452966));
					}
				}
			}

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
						RaisePropertyChanged(ResourceStrings.klh(190452849));
					}
				}
			}

			/// <summary>
			/// Seeds the editable text, date and dropdown list from the server property, which is
			/// also kept as SourceProperty. The isDrawing flag records whether the owning row is a
			/// drawing.
			/// </summary>
			public static PropertyValue FromBoxProperty(Calbedex.Plugins.Core.RPC.BoxCADProperty property, bool isDrawing)
			{
				return new PropertyValue
				{
					DisplayValue = property.DummyString,
					Date = property.DummyDateTime,
					DropdownValues = property.DropdownValues,
					SourceProperty = property,
					Drawing = isDrawing
				};
			}

			/// <summary>
			/// Returns a new property that carries only the definition id and DummyString, with
			/// every type encoded as text. Text, Note and Enum send DisplayValue, Date and DateTime
			/// send the date's tick count, and any other type throws NotSupportedException.
			/// </summary>
			public Calbedex.Plugins.Core.RPC.BoxCADProperty ToBoxProperty()
			{
				switch (SourceProperty.PropertyType)
				{
				case Calbedex.Plugins.Core.RPC.PropertyTypeEnum.Text:
				case Calbedex.Plugins.Core.RPC.PropertyTypeEnum.Note:
					return new Calbedex.Plugins.Core.RPC.BoxCADProperty
					{
						PropertyDefinitionMasterID = SourceProperty.PropertyDefinitionMasterID,
						DummyString = DisplayValue
					};
				case Calbedex.Plugins.Core.RPC.PropertyTypeEnum.Date:
				case Calbedex.Plugins.Core.RPC.PropertyTypeEnum.DateTime:
				{
					// For example, midnight on 1 January 2000 becomes "630822816000000000". A null
					// Date yields a null DummyString.
					DateTime? date = Date;
					return new Calbedex.Plugins.Core.RPC.BoxCADProperty
					{
						PropertyDefinitionMasterID = SourceProperty.PropertyDefinitionMasterID,
						DummyString = date?.Ticks.ToString()
					};
				}
				case Calbedex.Plugins.Core.RPC.PropertyTypeEnum.Enum:
				{
					// The combo box column binds its SelectedItem to DisplayValue, so the chosen
					// dropdown entry is what gets sent here.
					string dummyString = DisplayValue;
					return new Calbedex.Plugins.Core.RPC.BoxCADProperty
					{
						PropertyDefinitionMasterID = SourceProperty.PropertyDefinitionMasterID,
						DummyString = dummyString
					};
				}
				default:
					throw new NotSupportedException();
				}
			}
		}

		/// <summary>
		/// Backing delegate for PropertyChanged. The custom add and remove accessors below update
		/// it.
		/// </summary>
		private PropertyChangedEventHandler propertyChanged;

		private EventHandler optionsChanged;

		private EventHandler loaded;

		/// <summary>
		/// Captures the SynchronizationContext that is current when the view model is created. The
		/// page constructor creates it, so posts made later from the RunUpload worker thread run on
		/// that context.
		/// </summary>
		private readonly AsyncOperation asyncOperation = AsyncOperationManager.CreateOperation(null);

		private bool nextEnabled;

		private DocumentContext options;

		private ObservableCollection<UploadItem> list;

		/// <summary>
		/// The following fields are set inside RunUpload's per-entry loop, so with several entries
		/// the last entry's values remain. AddDynamicColumns and OnSelectFolderClick read them.
		/// </summary>
		public bool AnyVersioned;

		public bool ShowStatusColumn2;

		public List<Calbedex.Plugins.Core.RPC.BoxCADFolder> Folders;

		public List<Calbedex.Plugins.Core.RPC.BoxCADColumn> Columns;

		public List<Calbedex.Plugins.Core.RPC.BoxCADProperty> Properties2;

		public UploadClient client;

		/// <summary>
		/// Lock-free subscription. Each pass combines the handler into a snapshot and swaps it in
		/// only if the field still holds that snapshot, and otherwise retries with the newer value,
		/// so concurrent adds and removes are not lost.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				PropertyChangedEventHandler current = propertyChanged;
				PropertyChangedEventHandler previous;
				do
				{
					previous = current;
					PropertyChangedEventHandler combined = (PropertyChangedEventHandler)Delegate.Combine(previous, value);
					current = Interlocked.CompareExchange(ref propertyChanged, combined, previous);
				}
				while (current != previous);
			}
			remove
			{
				PropertyChangedEventHandler current = propertyChanged;
				PropertyChangedEventHandler previous;
				do
				{
					previous = current;
					PropertyChangedEventHandler remaining = (PropertyChangedEventHandler)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange(ref propertyChanged, remaining, previous);
				}
				while (current != previous);
			}
		}

		/// <summary>
		/// Same compare-and-swap pattern as PropertyChanged, used here for optionsChanged. The page
		/// subscribes through this method because the event has no public declaration.
		/// </summary>
		public void AddOptionsChanged(EventHandler handler)
		{
			EventHandler current = optionsChanged;
			EventHandler previous;
			do
			{
				previous = current;
				EventHandler combined = (EventHandler)Delegate.Combine(previous, handler);
				current = Interlocked.CompareExchange(ref optionsChanged, combined, previous);
			}
			while (current != previous);
		}

		public void RemoveOptionsChanged(EventHandler handler)
		{
			EventHandler current = optionsChanged;
			EventHandler previous;
			do
			{
				previous = current;
				EventHandler remaining = (EventHandler)Delegate.Remove(previous, handler);
				current = Interlocked.CompareExchange(ref optionsChanged, remaining, previous);
			}
			while (current != previous);
		}

		/// <summary>
		/// Same compare-and-swap pattern, used for loaded. RunUpload invokes it from its worker
		/// thread once loading ends.
		/// </summary>
		public void AddLoaded(EventHandler handler)
		{
			EventHandler current = loaded;
			EventHandler previous;
			do
			{
				previous = current;
				EventHandler combined = (EventHandler)Delegate.Combine(previous, handler);
				current = Interlocked.CompareExchange(ref loaded, combined, previous);
			}
			while (current != previous);
		}

		public void RemoveLoaded(EventHandler handler)
		{
			EventHandler current = loaded;
			EventHandler previous;
			do
			{
				previous = current;
				EventHandler remaining = (EventHandler)Delegate.Remove(previous, handler);
				current = Interlocked.CompareExchange(ref loaded, remaining, previous);
			}
			while (current != previous);
		}

		private void RaisePropertyChanged(string propertyName)
		{
			if (this.propertyChanged != null)
			{
				this.propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Page-level NextEnabled reads this value. RunUpload sets it to false at the start and to
		/// the outcome at the end, and each real change also notifies optionsChanged.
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
					RaisePropertyChanged(ResourceStrings.klh(190452970));
					// Post is asynchronous, so RunUpload continues while NotifyOptionsChanged
					// later runs on the captured context.
					asyncOperation.Post(NotifyOptionsChanged, null);
				}
			}
		}

		public DocumentContext Options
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

		public ObservableCollection<UploadItem> List
		{
			get
			{
				return list;
			}
			set
			{
				list = value;
				RaisePropertyChanged(ResourceStrings.klh(190450085));
			}
		}

		/// <summary>
		/// Runs on a thread-pool thread queued by Validate; the state argument is not read. A new
		/// client is stored in the client field, where Initialize later uses it for server
		/// validation. Rows from every entry are gathered into a local list and published as List
		/// only at the end.
		/// </summary>
		public void RunUpload(object state)
		{
			NextEnabled = false;
			client = new UploadClient(Options.ServerAddress, Options.Project.ProjectID, Options.SourcePath);
			List<UploadItem> items = new List<UploadItem>();
			List<Calbedex.Plugins.Core.RPC.KeyValueStringString> source = new List<Calbedex.Plugins.Core.RPC.KeyValueStringString>();
			// The dictionary is rebuilt from source after each GetUploadData call, so it holds the
			// titles the client adds to source during that call.
			Dictionary<string, string> titles = source.ToDictionary(entry => entry.Key, entry => entry.Value);
			bool success = true;
			try
			{
				foreach (DocumentContext.ModelEntry item in Options.Entries)
				{
					// Strips the folder and extension from the entry title, for example
					// "C:\\Models\\Site.nwd" becomes "Site". Model-file rows show this value as
					// their title.
					string title = System.IO.Path.GetFileNameWithoutExtension(item.Title);
					// A zero GeometryId is sent as null rather than as 0.
					Calbedex.Plugins.Core.RPC.BoxCADUploadData boxCADUploadData = client.GetUploadData(source, Options.Merge, title, item.GeometryId == 0 ? null : item.GeometryId, Options.BuildingBaseId);
					titles = source.ToDictionary(entry => entry.Key, entry => entry.Value);
					// Overwritten on each entry, so the last entry's folders and columns are kept.
					Folders = boxCADUploadData.Folders;
					Columns = boxCADUploadData.Columns;
					foreach (Calbedex.Plugins.Core.RPC.BoxCADFile file in boxCADUploadData.Files)
					{
						// Replacing a missing list with an empty one lets the lookups and the
						// option list below run without null checks.
						file.SelectableStatusKeyValues = file.SelectableStatusKeyValues ?? new List<Calbedex.Plugins.Core.RPC.KeyValueRPC_IDString>();
						// Picks the option whose key matches the file's SelectedStatusID,
						// otherwise the first option, otherwise null. For example, with no
						// preselected id and options 4 and 7, status 4 is chosen. SingleOrDefault
						// throws if two options share the matching key, and the catch below turns
						// that into a failed load.
						Calbedex.Plugins.Core.RPC.KeyValueRPC_IDString selectedStatus = file.SelectableStatusKeyValues.SingleOrDefault(status => (long)status.Key == (long?)file.SelectedStatusID) ?? file.SelectableStatusKeyValues.FirstOrDefault();
						ObservableCollection<StatusOption> statusOptions = new ObservableCollection<StatusOption>(file.SelectableStatusKeyValues.Select(status => new StatusOption
						{
							Key = status.Key,
							Value = status.Value
						}).ToList());
						// Model files take the entry's title and keep AreaFileID. Other files take
						// their title from the titles dictionary by ExternalID, so a missing key
						// throws KeyNotFoundException, which the catch also handles.
						if (file.ModelFile)
						{
							items.Add(new UploadItem
							{
								Title = title,
								FileName = file.Name,
								ExternalId = file.ExternalID,
								Path = file.Path,
								Version = file.Version,
								FolderId = file.FolderID,
								MasterId = file.MasterID,
								AreaFileId = file.AreaFileID,
								IsModel = file.ModelFile,
								Properties = new ObservableCollection<PropertyValue>(file.Properties.Select(property => PropertyValue.FromBoxProperty(property, !file.ModelFile)).ToList()),
								AssetType = file.AssetTypeName,
								modelGuid = item.Model.Guid,
								RequiresStatusCode = file.StatusCodeRequired,
								SelectableStatuses = statusOptions,
								SelectedStatus = selectedStatus?.Key
							});
						}
						else
						{
							items.Add(new UploadItem
							{
								Title = titles[file.ExternalID],
								FileName = file.Name,
								ExternalId = file.ExternalID,
								Path = file.Path,
								Version = file.Version,
								FolderId = file.FolderID,
								MasterId = file.MasterID,
								IsModel = file.ModelFile,
								Properties = new ObservableCollection<PropertyValue>(file.Properties.Select(property => PropertyValue.FromBoxProperty(property, !file.ModelFile)).ToList()),
								AssetType = file.AssetTypeName,
								modelGuid = item.Model.Guid,
								RequiresStatusCode = file.StatusCodeRequired,
								SelectableStatuses = statusOptions,
								SelectedStatus = selectedStatus?.Key
							});
						}
					}
					// Property cells are bound by position in Properties2, so every row's
					// Properties list must follow the first file's order. First throws on an empty
					// Files list, which counts as a failed load.
					Properties2 = boxCADUploadData.Files.First().Properties;
					// Any file with a non-blank Version makes AddDynamicColumns show the version
					// column.
					AnyVersioned = boxCADUploadData.Files.Any(file => !string.IsNullOrWhiteSpace(file.Version));
					ShowStatusColumn2 = boxCADUploadData.ShowStatusColumn;
				}
			}
			catch (Exception ex)
			{
				// UploadException shows the server message, and ConnectionException shows a fixed
				// resource message. Any other exception shows nothing, but every exception still
				// sets success to false.
				if (ex is UploadClient.UploadException)
				{
					MessageBox.Show(ex.Message);
				}
				if (ex is UploadClient.ConnectionException)
				{
					MessageBox.Show(ResourceStrings.klh(190541781));
				}
				success = false;
			}
			// Raised whether or not loading succeeded, and before List is replaced, so the columns
			// are rebuilt first. OnViewModelLoaded blocks this thread until the UI thread has
			// finished. Rows gathered before an exception are still published, even though Next
			// stays disabled.
			loaded?.Invoke(this, null);
			List?.Clear();
			// When nothing was collected, List is left cleared, or left null when Validate has
			// already set it to null, rather than being replaced with an empty list.
			if (items != null && items.Any())
			{
				List = new ObservableCollection<UploadItem>(items);
			}
			NextEnabled = success;
		}

		/// <summary>
		/// Runs through asyncOperation on the captured context. It raises optionsChanged with a
		/// null sender and null arguments, which the page passes on unchanged.
		/// </summary>
		private void NotifyOptionsChanged(object state)
		{
			if (this.optionsChanged != null)
			{
				this.optionsChanged(null, null);
			}
		}
	}

	/// <summary>
	/// Turns a folder id into a display path by walking ParentID links up to the root in the given
	/// folder list.
	/// </summary>
	public static class FolderPathHelper
	{
		public static string BuildPath(int? folderId, List<Calbedex.Plugins.Core.RPC.BoxCADFolder> folders)
		{
			// A null id yields an empty string. A non-null id that is not in the list makes First
			// throw InvalidOperationException.
			if (!folderId.HasValue)
			{
				return string.Empty;
			}
			return BuildPath(folders.First(folder => (long)folder.ID == folderId), folders);
		}

		public static string BuildPath(Calbedex.Plugins.Core.RPC.BoxCADFolder folder, IEnumerable<Calbedex.Plugins.Core.RPC.BoxCADFolder> folders)
		{
			// CollectNames returns names from the leaf up to the root, and Reverse puts the root
			// first. For example, folder C inside B inside A gives [C, B, A], then [A, B, C],
			// joined with the resource separator.
			List<string> list = CollectNames(folder, folders);
			list.Reverse();
			return string.Join(ResourceStrings.klh(190517200), list);
		}

		/// <summary>
		/// Recursive, one level per ancestor. It stops at a folder with no ParentID and throws if a
		/// parent id is missing from the list.
		/// </summary>
		private static List<string> CollectNames(Calbedex.Plugins.Core.RPC.BoxCADFolder folder, IEnumerable<Calbedex.Plugins.Core.RPC.BoxCADFolder> folders)
		{
			List<string> list = new List<string>();
			list.Add(folder.Name);
			if (!folder.ParentID.HasValue)
			{
				return list;
			}
			Calbedex.Plugins.Core.RPC.BoxCADFolder parent = folders.First(candidate => (long)candidate.ID == (long?)folder.ParentID);
			list.AddRange(CollectNames(parent, folders));
			return list;
		}
	}

	public static class ColumnFactory
	{
		/// <summary>
		/// Read-only text column for a row property. A null elementStyle keeps the default style.
		/// The binding updates as soon as the row raises a change for bindingPath.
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
				Path = new PropertyPath(bindingPath),
				UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
			};
			return dataGridTextColumn;
		}

		/// <summary>
		/// Path column with a read-only text and a small button. The same resource key is used both
		/// for the header and for the binding path that the UploadItem.Path setter notifies on.
		/// </summary>
		public static DataGridColumn CreateButtonColumn(RoutedEventHandler clickHandler)
		{
			DataGridTemplateColumn column = new DataGridTemplateColumn
			{
				Header = ResourceStrings.klh(190452797),
				Width = 250.0
			};
			DataTemplate dataTemplate = new DataTemplate();
			// The text block and the button share one Grid cell. The 23-pixel button is
			// right-aligned over the end of the text, and each generated button gets clickHandler.
			FrameworkElementFactory gridFactory = new FrameworkElementFactory(typeof(Grid));
			FrameworkElementFactory textBlockFactory = new FrameworkElementFactory(typeof(TextBlock));
			textBlockFactory.SetBinding(TextBlock.TextProperty, new Binding
			{
				Path = new PropertyPath(ResourceStrings.klh(190452797)),
				UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
			});
			FrameworkElementFactory buttonFactory = new FrameworkElementFactory(typeof(Button));
			buttonFactory.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Right);
			buttonFactory.SetValue(FrameworkElement.WidthProperty, 23.0);
			buttonFactory.SetValue(ContentControl.ContentProperty, ResourceStrings.klh(190551496));
			buttonFactory.AddHandler(Button.ClickEvent, clickHandler);
			gridFactory.AppendChild(textBlockFactory);
			gridFactory.AppendChild(buttonFactory);
			dataTemplate.VisualTree = gridFactory;
			column.CellTemplate = dataTemplate;
			return column;
		}

		/// <summary>
		/// Editable text cell for a Text or Note property at position index in the row's
		/// Properties. The width is at least 100, so a server width of 60 becomes 100 and 180 stays
		/// 180.
		/// </summary>
		public static DataGridColumn CreateTextBoxColumn(Calbedex.Plugins.Core.RPC.BoxCADColumn boxColumn, int index)
		{
			bool isModel = boxColumn.Types.Contains(Calbedex.Plugins.Core.RPC.AssetTypeEnum.Model);
			bool isDrawing = boxColumn.Types.Contains(Calbedex.Plugins.Core.RPC.AssetTypeEnum.Drawing);
			DataGridTemplateColumn column = new DataGridTemplateColumn
			{
				Header = boxColumn.Name,
				Width = Math.Max(100, boxColumn.ColumnWidth)
			};
			DataTemplate dataTemplate = new DataTemplate();
			string propertiesPath = ResourceStrings.klh(190548067);
			string valueName = ResourceStrings.klh(190452768);
			// The value and drawing paths are built from the same format resource, the properties
			// key, the index and a member key. The drawing key matches the one the
			// PropertyValue.Drawing setter notifies on.
			PropertyPath valuePath = new PropertyPath(string.Format(ResourceStrings.klh(190452767), propertiesPath, index, valueName));
			string drawingName = ResourceStrings.klh(190546991);
			PropertyPath drawingPath = new PropertyPath(string.Format(ResourceStrings.klh(190452767), propertiesPath, index, drawingName));
			FrameworkElementFactory frameworkElementFactory = new FrameworkElementFactory(typeof(TextBox));
			frameworkElementFactory.SetBinding(TextBox.TextProperty, new Binding
			{
				Path = valuePath,
				Mode = BindingMode.TwoWay,
				UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
			});
			frameworkElementFactory.SetValue(Control.VerticalContentAlignmentProperty, VerticalAlignment.Center);
			// A column for both asset types is always visible. A drawing-only column shows the box
			// only on rows whose Drawing is true, and a model-only column shows it only when
			// Drawing is false, through the inverted converter. A column for neither type is
			// hidden.
			if (isDrawing && isModel)
			{
				frameworkElementFactory.SetValue(UIElement.VisibilityProperty, Visibility.Visible);
			}
			else if (isDrawing)
			{
				frameworkElementFactory.SetBinding(UIElement.VisibilityProperty, new Binding
				{
					Path = drawingPath,
					Converter = new BoolToVisibilityConverter(),
					UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
				});
			}
			else if (isModel)
			{
				frameworkElementFactory.SetBinding(UIElement.VisibilityProperty, new Binding
				{
					Path = drawingPath,
					Converter = new BoolToVisibilityConverter
					{
						Inverted = true
					},
					UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
				});
			}
			else
			{
				// Hidden, unlike Collapsed, keeps the cell's layout space, so row heights stay
				// even.
				frameworkElementFactory.SetValue(UIElement.VisibilityProperty, Visibility.Hidden);
			}
			dataTemplate.VisualTree = frameworkElementFactory;
			column.CellTemplate = dataTemplate;
			return column;
		}

		/// <summary>
		/// Date cell for the property at position index, with the same width floor and the same
		/// visibility rules as the text column.
		/// </summary>
		public static DataGridColumn CreateDatePickerColumn(Calbedex.Plugins.Core.RPC.BoxCADColumn boxColumn, int index)
		{
			bool isModel = boxColumn.Types.Contains(Calbedex.Plugins.Core.RPC.AssetTypeEnum.Model);
			bool isDrawing = boxColumn.Types.Contains(Calbedex.Plugins.Core.RPC.AssetTypeEnum.Drawing);
			DataGridTemplateColumn column = new DataGridTemplateColumn
			{
				Header = boxColumn.Name,
				Width = Math.Max(100, boxColumn.ColumnWidth)
			};
			DataTemplate dataTemplate = new DataTemplate();
			string propertiesPath = ResourceStrings.klh(190548067);
			string dateName = ResourceStrings.klh(190452746);
			PropertyPath datePath = new PropertyPath(string.Format(ResourceStrings.klh(190452767), propertiesPath, index, dateName));
			string drawingName = ResourceStrings.klh(190546991);
			PropertyPath drawingPath = new PropertyPath(string.Format(ResourceStrings.klh(190452767), propertiesPath, index, drawingName));
			FrameworkElementFactory frameworkElementFactory = new FrameworkElementFactory(typeof(DatePicker));
			// No Mode is given, so this uses SelectedDate's default two-way binding, and picking a
			// date writes back to PropertyValue.Date.
			frameworkElementFactory.SetBinding(DatePicker.SelectedDateProperty, new Binding
			{
				Path = datePath,
				UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
			});
			frameworkElementFactory.SetValue(DatePicker.IsTodayHighlightedProperty, value: true);
			frameworkElementFactory.SetValue(Control.VerticalContentAlignmentProperty, VerticalAlignment.Center);
			if (isDrawing && isModel)
			{
				frameworkElementFactory.SetValue(UIElement.VisibilityProperty, Visibility.Visible);
			}
			else if (isDrawing)
			{
				frameworkElementFactory.SetBinding(UIElement.VisibilityProperty, new Binding
				{
					Path = drawingPath,
					Converter = new BoolToVisibilityConverter(),
					UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
				});
			}
			else if (isModel)
			{
				frameworkElementFactory.SetBinding(UIElement.VisibilityProperty, new Binding
				{
					Path = drawingPath,
					Converter = new BoolToVisibilityConverter
					{
						Inverted = true
					},
					UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
				});
			}
			else
			{
				frameworkElementFactory.SetValue(UIElement.VisibilityProperty, Visibility.Hidden);
			}
			dataTemplate.VisualTree = frameworkElementFactory;
			column.CellTemplate = dataTemplate;
			return column;
		}

		/// <summary>
		/// Dropdown cell for an Enum property. The items come from the property's DropdownValues
		/// and the selection is stored in DisplayValue, using the same visibility rules as the
		/// other property columns.
		/// </summary>
		public static DataGridColumn CreateComboBoxColumn(Calbedex.Plugins.Core.RPC.BoxCADColumn boxColumn, int index)
		{
			bool isModel = boxColumn.Types.Contains(Calbedex.Plugins.Core.RPC.AssetTypeEnum.Model);
			bool isDrawing = boxColumn.Types.Contains(Calbedex.Plugins.Core.RPC.AssetTypeEnum.Drawing);
			DataGridTemplateColumn dataGridTemplateColumn = new DataGridTemplateColumn
			{
				Header = boxColumn.Name,
				Width = Math.Max(100, boxColumn.ColumnWidth)
			};
			DataTemplate dataTemplate = new DataTemplate();
			string propertiesPath = ResourceStrings.klh(190548067);
			string dropdownName = ResourceStrings.klh(190452849);
			string valueName = ResourceStrings.klh(190452768);
			PropertyPath dropdownPath = new PropertyPath(string.Format(ResourceStrings.klh(190452767), propertiesPath, index, dropdownName));
			PropertyPath valuePath = new PropertyPath(string.Format(ResourceStrings.klh(190452767), propertiesPath, index, valueName));
			string drawingName = ResourceStrings.klh(190546991);
			PropertyPath drawingPath = new PropertyPath(string.Format(ResourceStrings.klh(190452767), propertiesPath, index, drawingName));
			FrameworkElementFactory frameworkElementFactory = new FrameworkElementFactory(typeof(ComboBox));
			// SelectedItem binds two-way by default, so choosing an entry writes that string into
			// DisplayValue, and ToBoxProperty sends it for Enum properties.
			frameworkElementFactory.SetBinding(Selector.SelectedItemProperty, new Binding
			{
				Path = valuePath,
				UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
			});
			frameworkElementFactory.SetBinding(ItemsControl.ItemsSourceProperty, new Binding
			{
				Path = dropdownPath,
				UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
			});
			frameworkElementFactory.SetValue(Control.VerticalContentAlignmentProperty, VerticalAlignment.Center);
			if (isDrawing && isModel)
			{
				frameworkElementFactory.SetValue(UIElement.VisibilityProperty, Visibility.Visible);
			}
			else if (isDrawing)
			{
				frameworkElementFactory.SetBinding(UIElement.VisibilityProperty, new Binding
				{
					Path = drawingPath,
					Converter = new BoolToVisibilityConverter(),
					UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
				});
			}
			else if (isModel)
			{
				frameworkElementFactory.SetBinding(UIElement.VisibilityProperty, new Binding
				{
					Path = drawingPath,
					Converter = new BoolToVisibilityConverter
					{
						Inverted = true
					},
					UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
				});
			}
			else
			{
				frameworkElementFactory.SetValue(UIElement.VisibilityProperty, Visibility.Hidden);
			}
			dataTemplate.VisualTree = frameworkElementFactory;
			dataGridTemplateColumn.CellTemplate = dataTemplate;
			return dataGridTemplateColumn;
		}

		/// <summary>
		/// Per-row status picker over UploadItem.SelectableStatuses. The combo shows one
		/// resource-named member of each StatusOption and writes another into SelectedStatus.
		/// </summary>
		public static DataGridColumn CreateStatusColumn()
		{
			DataGridTemplateColumn column = new DataGridTemplateColumn
			{
				Header = ResourceStrings.klh(190566166),
				Width = 250.0
			};
			DataTemplate dataTemplate = new DataTemplate();
			string selectedName = ResourceStrings.klh(190452842);
			string statusesName = ResourceStrings.klh(190452807);
			string displayMemberPath = ResourceStrings.klh(190519867);
			string selectedValuePath = ResourceStrings.klh(190452924);
			PropertyPath statusesPath = new PropertyPath(statusesName);
			PropertyPath selectedPath = new PropertyPath(selectedName);
			PropertyPath visibilityPath = new PropertyPath(ResourceStrings.klh(190452898));
			FrameworkElementFactory frameworkElementFactory = new FrameworkElementFactory(typeof(ComboBox));
			// SelectedValue binds two-way by default, so a user choice updates the row's
			// SelectedStatus through its notifying setter.
			frameworkElementFactory.SetBinding(Selector.SelectedValueProperty, new Binding
			{
				Path = selectedPath,
				UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
			});
			frameworkElementFactory.SetBinding(ItemsControl.ItemsSourceProperty, new Binding
			{
				Path = statusesPath,
				UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
			});
			frameworkElementFactory.SetValue(ItemsControl.DisplayMemberPathProperty, displayMemberPath);
			frameworkElementFactory.SetValue(Selector.SelectedValuePathProperty, selectedValuePath);
			frameworkElementFactory.SetValue(Control.VerticalContentAlignmentProperty, VerticalAlignment.Center);
			// Visibility follows each row's ShowStatusColumn, so rows that do not need a status
			// code show an empty cell even when the column exists.
			frameworkElementFactory.SetBinding(UIElement.VisibilityProperty, new Binding
			{
				Path = visibilityPath,
				Converter = new BoolToVisibilityConverter(),
				UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
			});
			dataTemplate.VisualTree = frameworkElementFactory;
			column.CellTemplate = dataTemplate;
			return column;
		}
	}

	/// <summary>
	/// Columns that AddDynamicColumns put into ResultsGrid. RemoveDynamicColumns removes exactly
	/// these before a reload, and any other columns stay in place.
	/// </summary>
	private List<DataGridColumn> dynamicColumns;

	/// <summary>
	/// Called at the end of a successful Initialize. When none is subscribed, Initialize does
	/// nothing at all.
	/// </summary>
	private ImportCompletedHandler refreshHandler;

	/// <summary>
	/// Receives each optionsChanged notification that the view model posts whenever NextEnabled
	/// changes.
	/// </summary>
	private EventHandler completedHandler;

	/// <summary>
	/// Mirror of the grid selection, rebuilt on each selection change. OnSelectFolderClick reads
	/// it.
	/// </summary>
	public List<UploadViewModel.UploadItem> SelectedUploads = new List<UploadViewModel.UploadItem>();

	/// <summary>
	/// Write-only; the value is stored on the view model, where RunUpload, SkipPage and Initialize
	/// read it.
	/// </summary>
	public DocumentContext Options
	{
		set
		{
			GetViewModel().Options = value;
		}
	}

	public string Title => ResourceStrings.klh(190452952);

	public bool NextEnabled => GetViewModel().NextEnabled;

	public bool SkipPage
	{
		get
		{
			// The page is shown only when the selected entry has a Box page and Merge is set. Every
			// other case skips it, including a null Project.
			if (GetViewModel().Options.Project != null && GetViewModel().Options.Project.HasBoxPage)
			{
				return !GetViewModel().Options.Merge;
			}
			return true;
		}
	}

	/// <summary>
	/// The view model must be the DataContext before the subscriptions, because GetViewModel reads
	/// DataContext.
	/// </summary>
	public UploadPage()
	{
		InitializeComponent();
		SetViewModel(new UploadViewModel());
		GetViewModel().AddOptionsChanged(OnOptionsChanged);
		GetViewModel().AddLoaded(OnViewModelLoaded);
	}

	/// <summary>
	/// Casts DataContext, so it throws InvalidCastException if DataContext has been replaced with
	/// another type.
	/// </summary>
	public UploadViewModel GetViewModel()
	{
		return (UploadViewModel)base.DataContext;
	}

	public void SetViewModel(UploadViewModel viewModel)
	{
		base.DataContext = viewModel;
	}

	/// <summary>
	/// Same compare-and-swap subscription as the view model events.
	/// </summary>
	public void AddRefreshHandler(ImportCompletedHandler handler)
	{
		ImportCompletedHandler current = refreshHandler;
		ImportCompletedHandler previous;
		do
		{
			previous = current;
			ImportCompletedHandler combined = (ImportCompletedHandler)Delegate.Combine(previous, handler);
			current = Interlocked.CompareExchange(ref refreshHandler, combined, previous);
		}
		while (current != previous);
	}

	public void RemoveRefreshHandler(ImportCompletedHandler handler)
	{
		ImportCompletedHandler current = refreshHandler;
		ImportCompletedHandler previous;
		do
		{
			previous = current;
			ImportCompletedHandler remaining = (ImportCompletedHandler)Delegate.Remove(previous, handler);
			current = Interlocked.CompareExchange(ref refreshHandler, remaining, previous);
		}
		while (current != previous);
	}

	/// <summary>
	/// Same pattern, for the handlers that OnOptionsChanged invokes.
	/// </summary>
	public void AddCompletedHandler(EventHandler handler)
	{
		EventHandler current = completedHandler;
		EventHandler previous;
		do
		{
			previous = current;
			EventHandler combined = (EventHandler)Delegate.Combine(previous, handler);
			current = Interlocked.CompareExchange(ref completedHandler, combined, previous);
		}
		while (current != previous);
	}

	public void RemoveCompletedHandler(EventHandler handler)
	{
		EventHandler current = completedHandler;
		EventHandler previous;
		do
		{
			previous = current;
			EventHandler remaining = (EventHandler)Delegate.Remove(previous, handler);
			current = Interlocked.CompareExchange(ref completedHandler, remaining, previous);
		}
		while (current != previous);
	}

	/// <summary>
	/// Forwards the view model's optionsChanged, with its null sender and arguments, to the
	/// completed handlers.
	/// </summary>
	private void OnOptionsChanged(object sender, EventArgs e)
	{
		if (this.completedHandler != null)
		{
			this.completedHandler(sender, e);
		}
	}

	/// <summary>
	/// Setting List to null empties the grid at once. RunUpload then runs on the thread pool, so
	/// this method returns before loading ends.
	/// </summary>
	public void Validate()
	{
		GetViewModel().List = null;
		ThreadPool.QueueUserWorkItem(GetViewModel().RunUpload, base.Dispatcher);
	}

	/// <summary>
	/// Needs a finished RunUpload, which supplies List and client. The rows are converted to
	/// BoxCADFile once, so the local checks and the server validation see the same snapshot. Any
	/// failed check shows a message and returns before the entries or the refresh handler are
	/// touched.
	/// </summary>
	public void Initialize()
	{
		if (refreshHandler == null)
		{
			return;
		}
		List<Calbedex.Plugins.Core.RPC.BoxCADFile> list = (from item in GetViewModel().List
			select item.File).ToList();
		try
		{
			if (!ValidateFiles(list))
			{
				return;
			}
			List<string> messages = new List<string>();
			// Uses the client created by the last RunUpload call.
			Calbedex.Plugins.Core.RPC.ValidationResult validationResult = GetViewModel().client.Validate(list, messages, GetViewModel().Options.BuildingBaseId, false);
			if (validationResult != null)
			{
				List<string> errors = validationResult.errors;
				if (errors != null && errors.Any())
				{
					// When AllowOverride is set, a single error that equals one specific known message is
					// accepted, and the upload goes ahead. Any other error, or more than one
					// error, stops the upload.
					if (!GetViewModel().Options.AllowOverride)
					{
						MessageBox.Show(string.Join(ResourceStrings.klh(190514340), errors));
						return;
					}
					if (errors.Count() > 1 || !errors.Contains(ResourceStrings.klh(190448710)))
					{
						MessageBox.Show(string.Join(ResourceStrings.klh(190514340), errors));
						return;
					}
				}
				// Warnings are only shown and do not stop the upload.
				List<string> warnings = validationResult.warnings;
				if (warnings != null && warnings.Any())
				{
					MessageBox.Show(string.Join(ResourceStrings.klh(190514340), warnings));
				}
			}
		}
		catch (Exception ex)
		{
			// Every exception is logged. The user then sees the server message, a connection
			// message or a generic resource message, depending on the exception type.
			Logger.LogError(ResourceStrings.klh(190452937), ex);
			if (ex is UploadClient.UploadException)
			{
				MessageBox.Show(ex.Message);
			}
			else if (ex is UploadClient.ConnectionException)
			{
				MessageBox.Show(ResourceStrings.klh(190541781));
			}
			else
			{
				MessageBox.Show(ResourceStrings.klh(190453012));
			}
			return;
		}
		// The selection is rebuilt from the current grid rows, matched by model Guid. Each item's
		// Files is cleared first, so an item with no matching rows ends up with nothing to upload.
		foreach (DocumentContext.ModelEntry item in GetViewModel().Options.Entries)
		{
			item.Files.Clear();
			foreach (UploadViewModel.UploadItem upload in GetViewModel().List)
			{
				if (item.Model.Guid.Equals(upload.modelGuid))
				{
					item.Files.Add(upload.File);
				}
			}
		}
		// Invoked only after every entry's Files has been refilled, so the handler sees the final
		// selection.
		refreshHandler();
	}

	/// <summary>
	/// Runs its checks in a fixed order and stops at the first failure with one message. The order
	/// is: a missing folder, invalid characters in a name (the first offending file is named), a
	/// model or drawing extension not in the project's allowed list, and a name equal to an allowed
	/// extension entry.
	/// </summary>
	private bool ValidateFiles(List<Calbedex.Plugins.Core.RPC.BoxCADFile> files)
	{
		if (files.Any(file => !file.FolderID.HasValue))
		{
			MessageBox.Show(ResourceStrings.klh(190453100));
			return false;
		}
		foreach (Calbedex.Plugins.Core.RPC.BoxCADFile file in files)
		{
			if (NameValidator.HasInvalidCharacters(file.Name))
			{
				MessageBox.Show(ResourceStrings.klh(190453181) + file.Name + ResourceStrings.klh(190453142), ResourceStrings.klh(190453225));
				return false;
			}
		}
		// Uses string.EndsWith with each allowed extension, so the match is case-sensitive. The
		// message lists one extension alone or all of them joined with a separator.
		if (files.Any(file => file.ModelFile && !GetViewModel().Options.Project.AllowedModelExtension.Any(file.Name.EndsWith)))
		{
			if (GetViewModel().Options.Project.AllowedModelExtension.Count() == 1)
			{
				MessageBox.Show(ResourceStrings.klh(190453301) + GetViewModel().Options.Project.AllowedModelExtension.Single());
			}
			else
			{
				MessageBox.Show(ResourceStrings.klh(190453253) + string.Join(ResourceStrings.klh(190535317), GetViewModel().Options.Project.AllowedModelExtension));
			}
			return false;
		}
		if (files.Any(file => !file.ModelFile && !GetViewModel().Options.Project.AllowedDrawingExtension.Any(file.Name.EndsWith)))
		{
			if (GetViewModel().Options.Project.AllowedDrawingExtension.Count() == 1)
			{
				MessageBox.Show(ResourceStrings.klh(190453338) + GetViewModel().Options.Project.AllowedDrawingExtension.Single());
			}
			else
			{
				MessageBox.Show(ResourceStrings.klh(190453423) + string.Join(ResourceStrings.klh(190535317), GetViewModel().Options.Project.AllowedDrawingExtension));
			}
			return false;
		}
		// Matches only when the whole file name equals an entry in either allowed-extension list.
		if (files.Any(file => GetViewModel().Options.Project.AllowedDrawingExtension.Contains(file.Name) || GetViewModel().Options.Project.AllowedModelExtension.Contains(file.Name)))
		{
			MessageBox.Show(ResourceStrings.klh(190453497));
			return false;
		}
		return true;
	}

	/// <summary>
	/// Rebuilds SelectedUploads in the order the grid reports its selected items.
	/// </summary>
	private void OnResultsSelectionChanged(object sender, SelectionChangedEventArgs e)
	{
		SelectedUploads.Clear();
		foreach (object selectedItem in ResultsGrid.SelectedItems)
		{
			SelectedUploads.Add(selectedItem as UploadViewModel.UploadItem);
		}
	}

	/// <summary>
	/// Shows the folder picker as a modal dialog. Cancelling, or closing without a selection,
	/// changes nothing. Otherwise only selected rows that are new to the server get the folder id
	/// and path, and rows that already have a MasterID keep their folder.
	/// </summary>
	private void OnSelectFolderClick(object sender, RoutedEventArgs e)
	{
		FolderSelectionWindow folderSelectionWindow = new FolderSelectionWindow(GetViewModel().Folders);
		folderSelectionWindow.ShowDialog();
		if (folderSelectionWindow.GetSelectedFolder() != null)
		{
			string text = folderSelectionWindow.GetSelectedPath();
			EntityId? folderId = folderSelectionWindow.GetSelectedFolder()?.ID;
			foreach (UploadViewModel.UploadItem item in from upload in SelectedUploads
				where upload.NewToBox
				select upload)
			{
				// FolderId is a plain field and raises nothing. The Path setter notifies, and that
				// is what updates the visible path cell.
				item.FolderId = folderId;
				item.Path = text;
			}
		}
	}

	/// <summary>
	/// Raised on the RunUpload worker thread. Dispatcher.Invoke runs the column rebuild
	/// synchronously on the UI thread, which owns ResultsGrid.
	/// </summary>
	private void OnViewModelLoaded(object sender, EventArgs e)
	{
		base.Dispatcher.Invoke(() =>
		{
			RemoveDynamicColumns();
			AddDynamicColumns();
		});
	}

	/// <summary>
	/// Removes only the tracked columns and drops the list, so a second call does nothing.
	/// </summary>
	private void RemoveDynamicColumns()
	{
		if (dynamicColumns == null)
		{
			return;
		}
		foreach (DataGridColumn item in dynamicColumns)
		{
			ResultsGrid.Columns.Remove(item);
		}
		dynamicColumns = null;
	}

	/// <summary>
	/// Returns without adding anything when no load has set Columns. The columns are added in this
	/// order: version (only if a file has a version), asset type, status (only if the server asks
	/// for it), then one per server column with a supported value type.
	/// </summary>
	private void AddDynamicColumns()
	{
		if (GetViewModel().Columns == null)
		{
			return;
		}
		if (dynamicColumns == null)
		{
			dynamicColumns = new List<DataGridColumn>();
		}
		// FindResource throws if the key is not found. The style is applied to the version and
		// asset type text columns.
		Style elementStyle = ResultsGrid.FindResource(ResourceStrings.klh(190453449)) as Style;
		if (GetViewModel().AnyVersioned)
		{
			DataGridColumn versionColumn = ColumnFactory.CreateTextColumn(ResourceStrings.klh(190525274), 50, ResourceStrings.klh(190525274), elementStyle);
			ResultsGrid.Columns.Add(versionColumn);
			dynamicColumns.Add(versionColumn);
		}
		// The asset type column is always added, with its binding path matching the key the
		// UploadItem.AssetType setter notifies on.
		DataGridColumn dataGridColumn = ColumnFactory.CreateTextColumn(ResourceStrings.klh(190525271), 50, ResourceStrings.klh(190452982), elementStyle);
		ResultsGrid.Columns.Add(dataGridColumn);
		dynamicColumns.Add(dataGridColumn);
		if (GetViewModel().ShowStatusColumn2)
		{
			DataGridColumn dataGridColumn2 = ColumnFactory.CreateStatusColumn();
			ResultsGrid.Columns.Add(dataGridColumn2);
			dynamicColumns.Add(dataGridColumn2);
		}
		foreach (Calbedex.Plugins.Core.RPC.BoxCADColumn item in GetViewModel().Columns)
		{
			DataGridColumn dataGridColumn3 = CreatePropertyColumn(item);
			if (dataGridColumn3 == null)
			{
				continue;
			}
			ResultsGrid.Columns.Add(dataGridColumn3);
			dynamicColumns.Add(dataGridColumn3);
		}
	}

	/// <summary>
	/// Maps a server column to a cell factory. The index passed on is the matching property's
	/// position in Properties2, and it becomes the Properties index used in the cell's binding
	/// paths.
	/// </summary>
	private DataGridColumn CreatePropertyColumn(Calbedex.Plugins.Core.RPC.BoxCADColumn column)
	{
		// Single() throws when Properties2 does not hold exactly one property for the column's
		// definition. Value types without a column factory return null, and no column is added for
		// them.
		Calbedex.Plugins.Core.RPC.BoxCADProperty prop = GetViewModel().Properties2.Single(property => property.PropertyDefinitionMasterID == (long)column.PropertyDefinitionMasterID);
		int index = GetViewModel().Properties2.IndexOf(prop);
		return column.ValueType switch
		{
			Calbedex.Plugins.Core.RPC.PropertyTypeEnum.Text => ColumnFactory.CreateTextBoxColumn(column, index), 
			Calbedex.Plugins.Core.RPC.PropertyTypeEnum.Date => ColumnFactory.CreateDatePickerColumn(column, index), 
			Calbedex.Plugins.Core.RPC.PropertyTypeEnum.Note => ColumnFactory.CreateTextBoxColumn(column, index), 
			Calbedex.Plugins.Core.RPC.PropertyTypeEnum.Enum => ColumnFactory.CreateComboBoxColumn(column, index), 
			_ => null, 
		};
	}
}
