/*
 * Hosts a step-by-step import wizard as a WPF user control, building either a two-page flow or a
 * four-page flow depending on the constructor flag. Each page sits in its own Grid whose
 * Visibility is bound, through BoolToVisibilityConverter, to one bool flag on the nested
 * WizardState object that serves as DataContext. Navigation only changes
 * WizardState.SelectedIndex, whose setter recomputes the flags so at most one grid shows, then
 * raises stateChanged, which the control forwards to listeners of its initialized event. Pages
 * report completion back into MoveForward, which skips pages flagged SkipPage, raises advanced and
 * validates the new page. All pages share one DocumentContext instance.
 */
using BoolToVisibilityConverter = App.Export.BoolToVisibilityConverter;

namespace BoxUpload {
public sealed partial class ImportWizard : System.Windows.Controls.UserControl {
		/// <summary>
		/// Raised by MoveForward, with null sender and args, after the selection has moved to a
		/// later step.
		/// </summary>
		private System.EventHandler advanced;

		/// <summary>
		/// Raised with null sender and args from the constructor and from OnPageChanged, so every
		/// page data change and every WizardState stateChanged reaches its listeners.
		/// </summary>
		private System.EventHandler initialized;

		/// <summary>
		/// Pages in display order; an entry's index is the SelectedIndex value that makes its grid
		/// visible in WizardState.UpdateVisibility. Stays null in design mode, because the
		/// constructor builds nothing there.
		/// </summary>
		internal IWizardPage[] steps;

		private string titleOverride;

		/// <summary>
		/// A single instance handed to every page in the constructor, so all steps read and write
		/// the same options object.
		/// </summary>
		private DocumentContext options = new DocumentContext();

		public ImportWizard(bool isPc) {
			InitializeComponent();
			// In the designer no state or pages are created, leaving DataContext and steps unset.
			if (!System.ComponentModel.DesignerProperties.GetIsInDesignMode(this)) {
				// The state must exist before the subscription below, since GetState reads it back
				// from DataContext; its own constructor already applies index 0, so the first page
				// starts visible.
				DataContext = new WizardState(isPc);
				if (isPc) {
					CreatePcSteps();
				}
				else {
					CreateSteps();
				}
				if (initialized != null) {
					initialized(null, null);
				}
				// OnStateChanged takes object parameters; method group conversion still accepts it
				// as an EventHandler because EventArgs converts to object.
				GetState().AddStateChanged(new System.EventHandler(OnStateChanged));
				// Runs after the pages exist, since steps is only assigned inside CreatePcSteps or
				// CreateSteps.
				foreach (IWizardPage page in steps) {
					page.Options = options;
				}
			}
		}

		/// <summary>
		/// Registered as an int with default metadata, under the same resource key that WizardState
		/// passes to OnPropertyChanged when SelectedIndex changes.
		/// </summary>
		private static readonly System.Windows.DependencyProperty SelectedIndexProperty = System.Windows.DependencyProperty.Register(ResourceStrings.klh(190454648), typeof(int), typeof(ImportWizard), new System.Windows.PropertyMetadata());
			/// <summary>
			/// Lock-free subscribe: combines the handler into a snapshot and publishes it with
			/// CompareExchange, retrying whenever another thread replaced the delegate in between,
			/// so concurrent adds are not lost. The other add and remove methods follow the same
			/// loop.
			/// </summary>
			public void AddAdvanced(System.EventHandler handler) {
				System.EventHandler current = advanced;
				System.EventHandler previous;
				do  {
					previous = current;
					System.EventHandler combined = (System.EventHandler)System.Delegate.Combine(previous, handler);
					current = System.Threading.Interlocked.CompareExchange(ref advanced, combined, previous);
				}
				while (current != (object)previous);
			}

			/// <summary>
			/// Same retry loop with Delegate.Remove; removing a handler that was never added leaves
			/// the list unchanged.
			/// </summary>
			public void RemoveAdvanced(System.EventHandler handler) {
				System.EventHandler current = advanced;
				System.EventHandler previous;
				do  {
					previous = current;
					System.EventHandler combined = (System.EventHandler)System.Delegate.Remove(previous, handler);
					current = System.Threading.Interlocked.CompareExchange(ref advanced, combined, previous);
				}
				while (current != (object)previous);
			}

			public void AddInitialized(System.EventHandler handler) {
				System.EventHandler current = initialized;
				System.EventHandler previous;
				do  {
					previous = current;
					System.EventHandler combined = (System.EventHandler)System.Delegate.Combine(previous, handler);
					current = System.Threading.Interlocked.CompareExchange(ref initialized, combined, previous);
				}
				while (current != (object)previous);
			}

			public void RemoveInitialized(System.EventHandler handler) {
				System.EventHandler current = initialized;
				System.EventHandler previous;
				do  {
					previous = current;
					System.EventHandler combined = (System.EventHandler)System.Delegate.Remove(previous, handler);
					current = System.Threading.Interlocked.CompareExchange(ref initialized, combined, previous);
				}
				while (current != (object)previous);
			}

					/// <summary>
					/// Builds the two-page flow: site selection, then summary. A completed page
					/// calls MoveForward, and the selection page's data changes go to
					/// OnPageChanged.
					/// </summary>
					private void CreatePcSteps() {
						App.Export.SiteSelectionPage buildingSelection = new App.Export.SiteSelectionPage();
						BoxCadSummaryPage summary = new BoxCadSummaryPage();
						buildingSelection.AddDataChangedHandler(new System.EventHandler(OnPageChanged));
						buildingSelection.AddCompletedHandler(new ImportCompletedHandler(MoveForward));
						summary.Loaded += new System.Windows.RoutedEventHandler(OnSummaryLoaded);
						summary.AddCompletedHandler(new ImportCompletedHandler(MoveForward));
						System.Windows.Controls.Grid buildingGrid = new System.Windows.Controls.Grid();
						buildingGrid.Margin = new System.Windows.Thickness(0.0);
						// The path uses the same resource key that the BuildingSelectionPCVisible
						// setter passes to OnPropertyChanged, so a change of that flag
						// re-evaluates this grid's Visibility.
						System.Windows.PropertyPath buildingPath = new System.Windows.PropertyPath(ResourceStrings.klh(190454555), System.Array.Empty<object>());
						System.Windows.Data.Binding buildingBinding = new System.Windows.Data.Binding();
						buildingBinding.Path = buildingPath;
						buildingBinding.Converter = new BoolToVisibilityConverter();
						buildingBinding.Mode = System.Windows.Data.BindingMode.OneWay;
						buildingBinding.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;
						buildingGrid.SetBinding(System.Windows.UIElement.VisibilityProperty, buildingBinding);
						buildingGrid.Children.Add(buildingSelection);
						// Panel order matches steps order, but which grid shows is decided by the
						// bound flags, not by position.
						stepsPanel.Children.Add(buildingGrid);
						System.Windows.Controls.Grid summaryGrid = new System.Windows.Controls.Grid();
						summaryGrid.Margin = new System.Windows.Thickness(0.0);
						// Same key as the ConfirmStartVisible setter; the four-page flow binds its
						// summary grid to this flag too.
						System.Windows.PropertyPath summaryPath = new System.Windows.PropertyPath(ResourceStrings.klh(190454565), System.Array.Empty<object>());
						System.Windows.Data.Binding summaryBinding = new System.Windows.Data.Binding();
						summaryBinding.Path = summaryPath;
						summaryBinding.Converter = new BoolToVisibilityConverter();
						summaryBinding.Mode = System.Windows.Data.BindingMode.OneWay;
						summaryBinding.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;
						summaryGrid.SetBinding(System.Windows.UIElement.VisibilityProperty, summaryBinding);
						summaryGrid.Children.Add(summary);
						stepsPanel.Children.Add(summaryGrid);
						steps = new IWizardPage[] {
						buildingSelection,
						summary
					}
	;
					}

					/// <summary>
					/// Builds the four-page flow: building selection, level selection, upload,
					/// summary. The upload page's completed handler goes to OnPageChanged, while
					/// its refresh handler goes to MoveForward.
					/// </summary>
					private void CreateSteps() {
						UploadPage2 buildingSelection = new UploadPage2();
						LevelSelectionStep levelSelection = new LevelSelectionStep();
						UploadPage upload = new UploadPage();
						BoxCadSummaryPage summary = new BoxCadSummaryPage();
						buildingSelection.AddStateChanged(new System.EventHandler(OnPageChanged));
						buildingSelection.AddUploadFinished(new ImportCompletedHandler(MoveForward));
						levelSelection.NextEnabledChanged += new System.EventHandler(OnPageChanged);
						levelSelection.Completed += new ImportCompletedHandler(MoveForward);
						upload.AddCompletedHandler(new System.EventHandler(OnPageChanged));
						upload.AddRefreshHandler(new ImportCompletedHandler(MoveForward));
						summary.Loaded += new System.Windows.RoutedEventHandler(OnSummaryLoaded);
						summary.AddCompletedHandler(new ImportCompletedHandler(MoveForward));
						System.Windows.Controls.Grid buildingGrid = new System.Windows.Controls.Grid();
						buildingGrid.Margin = new System.Windows.Thickness(0.0);
						// The keys for these grids match the BuildingSelectionVisible,
						// LevelSelectionVisible and BoxUploadVisible setters, and the summary key
						// matches ConfirmStartVisible, giving each of the four grids its own flag.
						System.Windows.PropertyPath buildingPath = new System.Windows.PropertyPath(ResourceStrings.klh(190454519), System.Array.Empty<object>());
						System.Windows.Data.Binding buildingBinding = new System.Windows.Data.Binding();
						buildingBinding.Path = buildingPath;
						buildingBinding.Converter = new BoolToVisibilityConverter();
						buildingBinding.Mode = System.Windows.Data.BindingMode.OneWay;
						buildingBinding.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;
						buildingGrid.SetBinding(System.Windows.UIElement.VisibilityProperty, buildingBinding);
						buildingGrid.Children.Add(buildingSelection);
						stepsPanel.Children.Add(buildingGrid);
						System.Windows.Controls.Grid levelGrid = new System.Windows.Controls.Grid();
						levelGrid.Margin = new System.Windows.Thickness(0.0);
						System.Windows.PropertyPath levelPath = new System.Windows.PropertyPath(ResourceStrings.klh(190454486), System.Array.Empty<object>());
						System.Windows.Data.Binding levelBinding = new System.Windows.Data.Binding();
						levelBinding.Path = levelPath;
						levelBinding.Converter = new BoolToVisibilityConverter();
						levelBinding.Mode = System.Windows.Data.BindingMode.OneWay;
						levelBinding.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;
						levelGrid.SetBinding(System.Windows.UIElement.VisibilityProperty, levelBinding);
						levelGrid.Children.Add(levelSelection);
						stepsPanel.Children.Add(levelGrid);
						System.Windows.Controls.Grid uploadGrid = new System.Windows.Controls.Grid();
						uploadGrid.Margin = new System.Windows.Thickness(0.0);
						System.Windows.PropertyPath uploadPath = new System.Windows.PropertyPath(ResourceStrings.klh(190454474), System.Array.Empty<object>());
						System.Windows.Data.Binding uploadBinding = new System.Windows.Data.Binding();
						uploadBinding.Path = uploadPath;
						uploadBinding.Converter = new BoolToVisibilityConverter();
						uploadBinding.Mode = System.Windows.Data.BindingMode.OneWay;
						uploadBinding.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;
						uploadGrid.SetBinding(System.Windows.UIElement.VisibilityProperty, uploadBinding);
						uploadGrid.Children.Add(upload);
						stepsPanel.Children.Add(uploadGrid);
						System.Windows.Controls.Grid summaryGrid = new System.Windows.Controls.Grid();
						summaryGrid.Margin = new System.Windows.Thickness(0.0);
						System.Windows.PropertyPath summaryPath = new System.Windows.PropertyPath(ResourceStrings.klh(190454565), System.Array.Empty<object>());
						System.Windows.Data.Binding summaryBinding = new System.Windows.Data.Binding();
						summaryBinding.Path = summaryPath;
						summaryBinding.Converter = new BoolToVisibilityConverter();
						summaryBinding.Mode = System.Windows.Data.BindingMode.OneWay;
						summaryBinding.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;
						summaryGrid.SetBinding(System.Windows.UIElement.VisibilityProperty, summaryBinding);
						summaryGrid.Children.Add(summary);
						stepsPanel.Children.Add(summaryGrid);
						// Array order must stay in step with the case numbers in
						// WizardState.UpdateVisibility, or the visible grid and the step used by
						// Title, NextEnabled and Validate would differ.
						steps = new IWizardPage[] {
						buildingSelection,
						levelSelection,
						upload,
						summary
					}
	;
					}

					private void OnStateChanged(object sender, object e) {
						// Every state change, including each SelectedIndex change, is re-raised as
						// the initialized event.
						OnPageChanged(null, null);
					}

					/// <summary>
					/// Calls Initialize on the selected page; does nothing for a negative index.
					/// </summary>
					public void ActivateCurrentStep() {
						if (SelectedIndex < 0) {
							return;
						}
						steps[SelectedIndex].Initialize();
					}

					public void GoBack() {
						// Plain decrement with no skipping or lower bound; from 0 it gives -1,
						// which the negative-index checks in ActivateCurrentStep, NextEnabled,
						// Title and ExportEnabled handle, and for which UpdateVisibility shows no
						// grid.
						SelectedIndex -= 1;
					}
			public bool PrevEnabled {
				get { return SelectedIndex > 0; }
			}

			/// <summary>
			/// Defers to the selected page's own NextEnabled; false when no page is selected.
			/// </summary>
			public bool NextEnabled {
				get {
					if (SelectedIndex < 0) {
						return false;
					}
					return steps[SelectedIndex].NextEnabled; }
			}

			public string Title {
				get {
					// A negative index yields a fixed resource string instead of a page title.
					if (SelectedIndex < 0) {
						return ResourceStrings.klh(190454612);
					}
					return steps[SelectedIndex].Title; }
			}

					public DocumentContext GetOptions() {
						return options;
					}

					/// <summary>
					/// A direct cast, so DataContext must hold a WizardState or null; any other
					/// type throws InvalidCastException.
					/// </summary>
					public WizardState GetState() {
						return (WizardState)DataContext;
					}

					public void SetState(WizardState state) {
						// Replacing the state moves the stateChanged subscription made in the
						// constructor over to the new object.
						GetState()?.RemoveStateChanged(new System.EventHandler(OnStateChanged));
						// The grid bindings have no explicit source, so they resolve against the
						// inherited DataContext and follow the new state's flags.
						DataContext = state;
						state?.AddStateChanged(new System.EventHandler(OnStateChanged));
					}

			/// <summary>
			/// Nothing is stored here: reads and writes go straight to WizardState, whose setter
			/// drives visibility and notifications.
			/// </summary>
			public int SelectedIndex {
				get { return GetState().SelectedIndex; }
				set { GetState().SelectedIndex = value; }
			}

					public void SetTitleOverride(string title) {
						titleOverride = title;
					}

					public void MoveBackward() {
						// Clamped at 0, then walks back past pages flagged SkipPage but never
						// below 0, so page 0 is chosen even when flagged. Example: from 3, with
						// steps[2].SkipPage true and steps[1] false, the result is 1. Unlike
						// MoveForward, it raises no advanced event and calls no Validate.
						int index = System.Math.Max(0, SelectedIndex - 1);
						while (index > 0 && steps[index].SkipPage) {
							index--;
						}
						SelectedIndex = index;
					}

					private void MoveForward() {
						// Example in the four-page flow: from 0, with steps[1].SkipPage true and
						// steps[2] false, the loop stops at 2.
						int index = SelectedIndex + 1;
						// Bounded by the steps array: if the current step is the last one, or every
						// later step sets SkipPage, the selection stays where it is.
						while (index < steps.Length && steps[index].SkipPage) {
							index++;
						}
						if (index >= steps.Length) {
							return;
						}
						SelectedIndex = index;
						// Raised after SelectedIndex is set, so visibility is already updated and
						// initialized has already fired through stateChanged.
						if (advanced != null) {
							advanced(null, null);
						}
						if (SelectedIndex >= 0) {
							// Validate runs on the newly selected page, after listeners of
							// advanced have returned.
							steps[SelectedIndex].Validate();
						}
					}

					private void OnPageChanged(object sender, System.EventArgs e) {
						if (initialized != null) {
							initialized(null, null);
						}
					}

			/// <summary>
			/// True only while the summary page, the last entry in either flow, is selected.
			/// </summary>
			public bool ExportEnabled {
				// A negative index gives false instead of indexing steps.
				get { return SelectedIndex >= 0 && steps[SelectedIndex] is BoxCadSummaryPage; }
			}

			public bool CancelEnabled {
				get { return true; }
			}
					private void OnSummaryLoaded(object sender, System.Windows.RoutedEventArgs e) {
					}

					/// <summary>
					/// Holds the selected index and one visibility flag per page grid, raising
					/// PropertyChanged for bindings and stateChanged for the owning wizard.
					/// </summary>
					public sealed class WizardState : System.ComponentModel.INotifyPropertyChanged {
						public WizardState(bool isPc) {
							// Assigned before UpdateVisibility, which uses it to choose between
							// the two-page and four-page mapping; with selectedIndex still 0 this
							// shows the first page. No stateChanged handler exists yet at this
							// point.
							this.isPc = isPc;
							UpdateVisibility();
						}

						public void AddStateChanged(System.EventHandler handler) {
							System.EventHandler current = stateChanged;
							System.EventHandler previous;
							do  {
								previous = current;
								System.EventHandler combined = (System.EventHandler)System.Delegate.Combine(previous, handler);
								current = System.Threading.Interlocked.CompareExchange(ref stateChanged, combined, previous);
							}
							while (current != (object)previous);
						}

						public void RemoveStateChanged(System.EventHandler handler) {
							System.EventHandler current = stateChanged;
							System.EventHandler previous;
							do  {
								previous = current;
								System.EventHandler combined = (System.EventHandler)System.Delegate.Remove(previous, handler);
								current = System.Threading.Interlocked.CompareExchange(ref stateChanged, combined, previous);
							}
							while (current != (object)previous);
						}

						/// <summary>
						/// Reads the field into a local before invoking, and skips the call when
						/// nothing is subscribed.
						/// </summary>
						private void OnPropertyChanged(string propertyName) {
							if (propertyChanged == null) {
								return;
							}
							System.ComponentModel.PropertyChangedEventHandler handler = propertyChanged;
							handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
						}

						/// <summary>
						/// Each setter returns early when the value is unchanged, so
						/// PropertyChanged is raised only on real changes.
						/// </summary>
						public bool NextReady {
							get { return nextReady; }
							set {
								if (nextReady == value) {
									return;
								}
								nextReady = value;
								OnPropertyChanged(ResourceStrings.klh(190454407));
							}
						}

						public bool BuildingSelectionVisible {
							get { return buildingSelectionVisible; }
							set {
								if (buildingSelectionVisible == value) {
									return;
								}
								buildingSelectionVisible = value;
								OnPropertyChanged(ResourceStrings.klh(190454519));
							}
						}

						public bool LevelSelectionVisible {
							get { return levelSelectionVisible; }
							set {
								if (levelSelectionVisible == value) {
									return;
								}
								levelSelectionVisible = value;
								OnPropertyChanged(ResourceStrings.klh(190454486));
							}
						}

						public bool BoxUploadVisible {
							get { return boxUploadVisible; }
							set {
								if (boxUploadVisible == value) {
									return;
								}
								boxUploadVisible = value;
								OnPropertyChanged(ResourceStrings.klh(190454474));
							}
						}

						public bool ConfirmStartVisible {
							get { return confirmStartVisible; }
							set {
								if (confirmStartVisible == value) {
									return;
								}
								confirmStartVisible = value;
								OnPropertyChanged(ResourceStrings.klh(190454565));
							}
						}

						public bool BuildingSelectionPCVisible {
							get { return buildingSelectionPCVisible; }
							set {
								if (buildingSelectionPCVisible == value) {
									return;
								}
								buildingSelectionPCVisible = value;
								OnPropertyChanged(ResourceStrings.klh(190454555));
							}
						}

						public int SelectedIndex {
							get { return selectedIndex; }
							set {
								// Assigning the current index does nothing: no PropertyChanged, no
								// visibility update and no stateChanged. MoveBackward at index 0
								// therefore raises nothing.
								if (selectedIndex == value) {
									return;
								}
								selectedIndex = value;
								OnPropertyChanged(ResourceStrings.klh(190454648));
								UpdateVisibility();
							}
						}

						/// <summary>
						/// Clears all five flags, then sets at most one. Example in the four-page
						/// flow, moving from 1 to 2: LevelSelectionVisible goes from true to false
						/// and BoxUploadVisible from false to true, so only those two raise
						/// PropertyChanged. An index with no case, such as -1, or 2 in the two-page
						/// flow, leaves every grid hidden.
						/// </summary>
						private void UpdateVisibility() {
							BuildingSelectionVisible = false;
							ConfirmStartVisible = false;
							LevelSelectionVisible = false;
							BoxUploadVisible = false;
							BuildingSelectionPCVisible = false;
							if (isPc) {
								switch (SelectedIndex) {
								case 0:
									BuildingSelectionPCVisible = true;
									break;
								case 1:
									ConfirmStartVisible = true;
									break;
								}
							}
							else {
								switch (SelectedIndex) {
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

							// Raised on every call, after all flags are settled, so the wizard
							// sees the final visibility.
							if (stateChanged != null) {
								stateChanged(this, null);
							}
						}

						/// <summary>
						/// Subscribed by the wizard through AddStateChanged and moved by SetState
						/// when the state is replaced.
						/// </summary>
						private System.EventHandler stateChanged;

						private bool nextReady;

						private bool buildingSelectionVisible;

						private bool buildingSelectionPCVisible;

						private bool levelSelectionVisible;

						private bool boxUploadVisible;

						private bool confirmStartVisible;

						private int selectedIndex;

						/// <summary>
						/// Fixed at construction; selects which case table UpdateVisibility uses.
						/// </summary>
						private bool isPc;

						private System.ComponentModel.PropertyChangedEventHandler propertyChanged;
			/// <summary>
			/// Explicit accessors over the propertyChanged field, using the same retry loop as
			/// AddStateChanged; WPF bindings on the grids subscribe through this
			/// INotifyPropertyChanged event.
			/// </summary>
			public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
				add {
					System.ComponentModel.PropertyChangedEventHandler current = propertyChanged;
					System.ComponentModel.PropertyChangedEventHandler previous;
					do {
						previous = current;
						System.ComponentModel.PropertyChangedEventHandler combined = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Combine(previous, value);
						current = System.Threading.Interlocked.CompareExchange(ref propertyChanged, combined, previous);
					}
					while (current != (object)previous);
				}

				remove {
					System.ComponentModel.PropertyChangedEventHandler current = propertyChanged;
					System.ComponentModel.PropertyChangedEventHandler previous;
					do {
						previous = current;
						System.ComponentModel.PropertyChangedEventHandler combined = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Remove(previous, value);
						current = System.Threading.Interlocked.CompareExchange(ref propertyChanged, combined, previous);
					}
					while (current != (object)previous);
				}
			}
			}
}
}
