/*
 * Hosts a multi-step wizard in a WPF user control, with two steps in export mode and four
 * otherwise. A WizardState object, set as the DataContext, holds the current step index and one
 * visibility flag per step. Changing the index recomputes the flags, and each page sits in a Grid
 * whose Visibility is bound to its flag, so at most one step shows at a time. Index changes also
 * raise the state's stateChanged event, which the control forwards as its refreshed event. Pages
 * report edits through OnPageChanged and ask to advance through GoNext, which skips pages marked
 * SkipPage; all pages share one ImportOptions object.
 */
using App;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Shapes;

namespace App
{
	public sealed partial class ClashTransferPage : UserControl
	{
		/// <summary>
		/// The index-to-flag mapping in UpdateVisibility must match the order of Pages built by
		/// BuildExportPages and BuildUploadPages, because each page's grid binds to one of these
		/// flag names.
		/// </summary>
		public sealed class WizardState : INotifyPropertyChanged
		{
			/// <summary>
			/// Raised with null arguments at the end of every UpdateVisibility, once all flags are
			/// settled; handlers attach through AddStateChanged and RemoveStateChanged rather than
			/// a C# event.
			/// </summary>
			private EventHandler stateChanged;

			private bool nextReady;

			private bool buildingSelectionVisible;

			private bool buildingSelectionPCVisible;

			private bool levelSelectionVisible;

			private bool boxUploadVisible;

			private bool confirmStartVisible;

			private int selectedIndex;

			/// <summary>
			/// Fixed at construction; chooses between the two-step and four-step mapping in
			/// UpdateVisibility.
			/// </summary>
			private bool exportMode;

			private PropertyChangedEventHandler propertyChanged;

			public event PropertyChangedEventHandler PropertyChanged
			{
				add
				{
					// Lock-free subscribe: combine onto a snapshot and publish with
					// CompareExchange, retrying if another thread replaced the delegate between
					// the read and the write, so a concurrent subscription is not lost.
					PropertyChangedEventHandler propertyChangedEventHandler = propertyChanged;
					PropertyChangedEventHandler propertyChangedEventHandler2;
					do
					{
						propertyChangedEventHandler2 = propertyChangedEventHandler;
						PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Combine(propertyChangedEventHandler2, value);
						propertyChangedEventHandler = Interlocked.CompareExchange(ref propertyChanged, value2, propertyChangedEventHandler2);
					}
					while ((object)propertyChangedEventHandler != propertyChangedEventHandler2);
				}
				remove
				{
					// Same retry loop as add, removing the handler instead of combining it.
					PropertyChangedEventHandler propertyChangedEventHandler = propertyChanged;
					PropertyChangedEventHandler propertyChangedEventHandler2;
					do
					{
						propertyChangedEventHandler2 = propertyChangedEventHandler;
						PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Remove(propertyChangedEventHandler2, value);
						propertyChangedEventHandler = Interlocked.CompareExchange(ref propertyChanged, value2, propertyChangedEventHandler2);
					}
					while ((object)propertyChangedEventHandler != propertyChangedEventHandler2);
				}
			}

			public bool NextReady
			{
				get
				{
					return nextReady;
				}
				set
				{
					// Equal values raise nothing, so the reset to false in UpdateVisibility
					// notifies only for flags that were true.
					if (nextReady != value)
					{
						nextReady = value;
						OnPropertyChanged("NextReady");
					}
				}
			}

			public bool BuildingSelectionVisible
			{
				get
				{
					return buildingSelectionVisible;
				}
				set
				{
					if (buildingSelectionVisible != value)
					{
						buildingSelectionVisible = value;
						OnPropertyChanged("BuildingSelectionVisible");
					}
				}
			}

			public bool LevelSelectionVisible
			{
				get
				{
					return levelSelectionVisible;
				}
				set
				{
					if (levelSelectionVisible != value)
					{
						levelSelectionVisible = value;
						OnPropertyChanged("LevelSelectionVisible");
					}
				}
			}

			public bool BoxUploadVisible
			{
				get
				{
					return boxUploadVisible;
				}
				set
				{
					if (boxUploadVisible != value)
					{
						boxUploadVisible = value;
						OnPropertyChanged("BoxUploadVisible");
					}
				}
			}

			public bool ConfirmStartVisible
			{
				get
				{
					return confirmStartVisible;
				}
				set
				{
					if (confirmStartVisible != value)
					{
						confirmStartVisible = value;
						OnPropertyChanged("ConfirmStartVisible");
					}
				}
			}

			public bool BuildingSelectionPCVisible
			{
				get
				{
					return buildingSelectionPCVisible;
				}
				set
				{
					if (buildingSelectionPCVisible != value)
					{
						buildingSelectionPCVisible = value;
						OnPropertyChanged("BuildingSelectionPCVisible");
					}
				}
			}

			public int SelectedIndex
			{
				get
				{
					return selectedIndex;
				}
				set
				{
					if (selectedIndex != value)
					{
						selectedIndex = value;
						OnPropertyChanged("SelectedIndex");
						// The flags are recomputed after SelectedIndex is announced, and only when
						// the index actually changed.
						UpdateVisibility();
					}
				}
			}

			public WizardState(bool exportMode)
			{
				this.exportMode = exportMode;
				// Runs before any handler can be attached, so the initial flag for index 0 is set
				// without raising stateChanged.
				UpdateVisibility();
			}

			public void AddStateChanged(EventHandler handler)
			{
				EventHandler eventHandler = this.stateChanged;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value = (EventHandler)Delegate.Combine(eventHandler2, handler);
					eventHandler = Interlocked.CompareExchange(ref this.stateChanged, value, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}

			public void RemoveStateChanged(EventHandler handler)
			{
				EventHandler eventHandler = this.stateChanged;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, handler);
					eventHandler = Interlocked.CompareExchange(ref this.stateChanged, value, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}

			private void OnPropertyChanged(string propertyName)
			{
				if (this.propertyChanged != null)
				{
					this.propertyChanged(this, new PropertyChangedEventArgs(propertyName));
				}
			}

			private void UpdateVisibility()
			{
				// Every flag is cleared first, then at most one is set. An index with no case,
				// such as -1, or 2 in export mode, leaves all pages hidden. Example: upload mode
				// with index 2 leaves only BoxUploadVisible true.
				BuildingSelectionVisible = false;
				ConfirmStartVisible = false;
				LevelSelectionVisible = false;
				BoxUploadVisible = false;
				BuildingSelectionPCVisible = false;
				if (exportMode)
				{
					switch (SelectedIndex)
					{
					case 0:
						BuildingSelectionPCVisible = true;
						break;
					case 1:
						ConfirmStartVisible = true;
						break;
					}
				}
				else
				{
					switch (SelectedIndex)
					{
					case 0:
						BuildingSelectionVisible = true;
						break;
					case 1:
						LevelSelectionVisible = true;
						break;
					case 2:
						BoxUploadVisible = true;
						break;
					case 3:
						ConfirmStartVisible = true;
						break;
					}
				}
				// Raised only after the flags settle, so listeners see one consistent set.
				if (this.stateChanged != null)
				{
					this.stateChanged(this, null);
				}
			}
		}

		private EventHandler nextRequested;

		private EventHandler refreshed;

		/// <summary>
		/// Indexed by SelectedIndex. It stays null until the constructor builds the pages, and
		/// stays null in design mode.
		/// </summary>
		internal ILevelImportPage[] Pages;

		private string heading;

		/// <summary>
		/// One instance is handed to every page in the constructor and returned by GetOptions, so
		/// changes made through one page are visible to the others.
		/// </summary>
		private ImportOptions options = new ImportOptions();

		private static readonly DependencyProperty SelectedIndexProperty = DependencyProperty.Register("SelectedIndex", typeof(int), typeof(ClashTransferPage), new PropertyMetadata());

		public bool PrevEnabled
		{
			get
			{
				if (SelectedIndex > 0)
				{
					return true;
				}
				return false;
			}
		}

		public bool NextEnabled
		{
			get
			{
				// Only negative indexes are guarded; otherwise the current page decides, so the
				// index must lie inside Pages.
				if (SelectedIndex < 0)
				{
					return false;
				}
				return this.Pages[SelectedIndex].NextEnabled;
			}
		}

		public string Title
		{
			get
			{
				if (SelectedIndex < 0)
				{
					return "";
				}
				return this.Pages[SelectedIndex].Title;
			}
		}

		public int SelectedIndex
		{
			get
			{
				// Delegates to the WizardState in DataContext. The control keeps no index of its
				// own, so replacing the state through SetState also replaces the current step.
				return this.GetState().SelectedIndex;
			}
			set
			{
				this.GetState().SelectedIndex = value;
			}
		}

		public bool ExportEnabled
		{
			get
			{
				ILevelImportPage[] array = this.Pages;
				// Like NextEnabled and Title, a negative index gives false instead of indexing the
				// page array.
				return SelectedIndex >= 0 && array[SelectedIndex] is ConfirmStartPage;
			}
		}

		public bool CancelEnabled => true;

		public ClashTransferPage(bool exportMode)
		{
			InitializeComponent();
			// In the designer the control gets no state, no pages and no event wiring.
			if (!DesignerProperties.GetIsInDesignMode(this))
			{
				// The state is set before the pages are built, so the grid visibility bindings
				// created there have it to read from.
				DataContext = new WizardState(exportMode);
				if (exportMode)
				{
					BuildExportPages();
				}
				else
				{
					BuildUploadPages();
				}
				if (this.refreshed != null)
				{
					this.refreshed(null, null);
				}
				// Attached after the state was created, so its initial UpdateVisibility did not
				// reach OnStateChanged. From here on, every index change raises refreshed.
				GetState().AddStateChanged(OnStateChanged);
				// Pages is assigned by the build call above, so this loop must come after it.
				ILevelImportPage[] array = this.Pages;
				foreach (ILevelImportPage page in array)
				{
					page.Options = options;
				}
			}
		}

		public void AddNextRequested(EventHandler handler)
		{
			EventHandler eventHandler = this.nextRequested;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value = (EventHandler)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref this.nextRequested, value, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}

		public void RemoveNextRequested(EventHandler handler)
		{
			EventHandler eventHandler = this.nextRequested;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref this.nextRequested, value, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}

		public void AddRefreshed(EventHandler handler)
		{
			EventHandler eventHandler = this.refreshed;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value = (EventHandler)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref this.refreshed, value, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}

		public void RemoveRefreshed(EventHandler handler)
		{
			EventHandler eventHandler = this.refreshed;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref this.refreshed, value, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}

		private void BuildExportPages()
		{
			ExportSelectionPage exportPage = new ExportSelectionPage();
			ConfirmStartPage confirmPage = new ConfirmStartPage();
			// Edits on the page raise refreshed; the page's next request advances the wizard.
			exportPage.AddChangedHandler(OnPageChanged);
			exportPage.AddNextHandler(GoNext);
			confirmPage.Loaded += OnLastPageLoaded;
			confirmPage.AddCompletedHandler(GoNext);
			Grid grid = new Grid();
			grid.Margin = new Thickness(0.0);
			Grid element = grid;
			// No Source is given, so the binding reads the flag from the inherited DataContext,
			// which is the WizardState.
			BindingBase binding = new Binding
			{
				Path = new PropertyPath("BuildingSelectionPCVisible", new object[0]),
				Converter = new BoolToVisibilityConverter(),
				Mode = BindingMode.OneWay,
				UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
			};
			element.SetBinding(UIElement.VisibilityProperty, binding);
			grid.Children.Add(exportPage);
			pageHost.Children.Add(grid);
			Grid grid2 = new Grid();
			grid2.Margin = new Thickness(0.0);
			grid = grid2;
			binding = new Binding
			{
				Path = new PropertyPath("ConfirmStartVisible", new object[0]),
				Converter = new BoolToVisibilityConverter(),
				Mode = BindingMode.OneWay,
				UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
			};
			grid.SetBinding(UIElement.VisibilityProperty, binding);
			grid.Children.Add(confirmPage);
			pageHost.Children.Add(grid);
			// This order must match the export cases in UpdateVisibility: index 0 shows exportPage
			// and index 1 shows confirmPage.
			Pages = new ILevelImportPage[2] { exportPage, confirmPage };
		}

		private void BuildUploadPages()
		{
			UploadPage uploadPage = new UploadPage();
			LevelSelectionPage levelPage = new LevelSelectionPage();
			UploadWizardPage uploadWizardPage = new UploadWizardPage();
			ConfirmStartPage confirmPage = new ConfirmStartPage();
			// Each page wires a change-type event to OnPageChanged and a completion-type event to
			// GoNext, as in export mode.
			uploadPage.AddNextRequestedHandler(OnPageChanged);
			uploadPage.AddCompletedHandler(GoNext);
			levelPage.AddSelectionChangedHandler(OnPageChanged);
			levelPage.AddRefreshHandler(GoNext);
			uploadWizardPage.AddOptionsChangedHandler(OnPageChanged);
			uploadWizardPage.AddLoadCompletedHandler(GoNext);
			confirmPage.Loaded += OnLastPageLoaded;
			confirmPage.AddCompletedHandler(GoNext);
			Grid grid;
			Grid element = (grid = new Grid());
			grid.Margin = new Thickness(0.0);
			BindingBase binding = new Binding
			{
				Path = new PropertyPath("BuildingSelectionVisible", new object[0]),
				Converter = new BoolToVisibilityConverter(),
				Mode = BindingMode.OneWay,
				UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
			};
			element.SetBinding(UIElement.VisibilityProperty, binding);
			grid.Children.Add(uploadPage);
			pageHost.Children.Add(grid);
			Grid grid2 = new Grid();
			grid2.Margin = new Thickness(0.0);
			grid = grid2;
			binding = new Binding
			{
				Path = new PropertyPath("LevelSelectionVisible", new object[0]),
				Converter = new BoolToVisibilityConverter(),
				Mode = BindingMode.OneWay,
				UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
			};
			grid.SetBinding(UIElement.VisibilityProperty, binding);
			grid.Children.Add(levelPage);
			pageHost.Children.Add(grid);
			grid2 = new Grid();
			grid2.Margin = new Thickness(0.0);
			grid = grid2;
			binding = new Binding
			{
				Path = new PropertyPath("BoxUploadVisible", new object[0]),
				Converter = new BoolToVisibilityConverter(),
				Mode = BindingMode.OneWay,
				UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
			};
			grid.SetBinding(UIElement.VisibilityProperty, binding);
			grid.Children.Add(uploadWizardPage);
			pageHost.Children.Add(grid);
			grid2 = new Grid();
			grid2.Margin = new Thickness(0.0);
			grid = grid2;
			binding = new Binding
			{
				Path = new PropertyPath("ConfirmStartVisible", new object[0]),
				Converter = new BoolToVisibilityConverter(),
				Mode = BindingMode.OneWay,
				UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
			};
			grid.SetBinding(UIElement.VisibilityProperty, binding);
			grid.Children.Add(confirmPage);
			pageHost.Children.Add(grid);
			// This order matches the upload cases 0 to 3 in UpdateVisibility, one grid per page.
			Pages = new ILevelImportPage[4] { uploadPage, levelPage, uploadWizardPage, confirmPage };
		}

		/// <summary>
		/// Bridges the state's stateChanged event to the control's refreshed event.
		/// </summary>
		private void OnStateChanged(object sender, object e)
		{
			OnPageChanged(null, null);
		}

		public void ActivateCurrentPage()
		{
			if (SelectedIndex >= 0)
			{
				// Calls Commit, not Activate, on the current page; nothing happens while the index
				// is negative.
				this.Pages[SelectedIndex].Commit();
			}
		}

		public void GoBack()
		{
			// Unlike GoPrevious, this has no skipping and no lower bound. From index 0 the index
			// becomes -1, which hides every page and makes NextEnabled, ExportEnabled and Title
			// fall back to false and an empty string.
			SelectedIndex--;
		}

		public ImportOptions GetOptions()
		{
			return options;
		}

		public WizardState GetState()
		{
			// A DataContext that is not a WizardState makes this cast throw.
			return (WizardState)DataContext;
		}

		/// <summary>
		/// Replacing the state rebinds the page grids and moves the stateChanged handler from the
		/// old state object to the new one, so later index changes still raise refreshed.
		/// </summary>
		public void SetState(WizardState state)
		{
			GetState()?.RemoveStateChanged(OnStateChanged);
			DataContext = state;
			state?.AddStateChanged(OnStateChanged);
		}

		public void SetHeading(string value)
		{
			heading = value;
		}

		public void GoPrevious()
		{
			// Stops at index 0 even if page 0 has SkipPage set. Example: from index 3 with pages 2
			// and 1 skipped, num goes 2, then 1, then 0, and the wizard lands on page 0.
			int num = Math.Max(0, SelectedIndex - 1);
			while (num > 0 && this.Pages[num].SkipPage)
			{
				num--;
			}
			SelectedIndex = num;
		}

		private void GoNext()
		{
			int selectedIndex = SelectedIndex + 1;
			// Forward moves skip pages whose SkipPage is set. The index never runs past the end
			// of Pages: if no later page remains, the wizard stays on the current page.
			while (selectedIndex < this.Pages.Length && this.Pages[selectedIndex].SkipPage)
			{
				selectedIndex++;
			}
			if (selectedIndex >= this.Pages.Length)
			{
				return;
			}
			// Setting the index recomputes visibility and raises refreshed through OnStateChanged,
			// before nextRequested fires and the new page's Activate runs.
			SelectedIndex = selectedIndex;
			if (this.nextRequested != null)
			{
				this.nextRequested(null, null);
			}
			if (SelectedIndex >= 0)
			{
				this.Pages[SelectedIndex].Activate();
			}
		}

		/// <summary>
		/// Called for page edits and, through OnStateChanged, for index changes; it raises
		/// refreshed with a null sender and null arguments.
		/// </summary>
		private void OnPageChanged(object sender, EventArgs e)
		{
			if (this.refreshed != null)
			{
				this.refreshed(null, null);
			}
		}

		private void OnLastPageLoaded(object sender, RoutedEventArgs e)
		{
		}
	}
}
