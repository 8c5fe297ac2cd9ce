/*
 * A wizard window hosts a PageHostControl, copies the host's navigation state into a
 * WizardViewModel bound through DataContext, and lists the pages as side labels coloured by
 * selection and skip state. Host state and page events drive RefreshButtonStates and
 * UpdateMenuColors, while the buttons call into the host and set ExportConfirmed on the options
 * object returned by GetSession. A separate data class holds point cloud processing values, with a
 * nested vector class that has public fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using BimServer.Rendering.PointClouds.Contracts;

namespace App

{
	public sealed partial class PageWizardWindow : System.Windows.Window
	{

		/// <summary>
		/// Created in the constructor and added to ContentGrid; every GetSession call goes through
		/// it, so it must exist before any handler runs.
		/// </summary>
		public readonly PageHostControl PageHost;
		public PageWizardWindow()
		{
			this.InitializeComponent();
			this.AddMenuItems();
			PageHost = new PageHostControl();
			ContentGrid.Children.Add(PageHost);
			// Runs after InitializeComponent, so the resource string is appended to whatever title
			// the markup already set.
			this.Title += ResourceStringCache.GetString(-1250910246);
			// The view model is set before the host handlers are attached, because
			// RefreshButtonStates and UpdateMenuColors read it through GetViewModel.
			this.SetViewModel(new WizardViewModel());
			this.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;

			// In the designer no handlers are attached and no initial refresh happens; otherwise
			// OnHostStateChanged(null, null) seeds the button state from the host once.
			if (!System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
			{
				PageHost.AddStateChangedHandler(this.OnHostStateChanged);
				PageHost.AddPageChangedHandler(this.OnHostPageChanged);
				this.OnHostStateChanged(null, null);
			}

			// MenuSelectedIndex is still 0 here, so the first label starts highlighted.
			this.UpdateMenuColors();
		}
		public ExportOptions GetSession()
		{
			return PageHost.GetOptions();
		}

		/// <summary>
		/// UpdateMenuColors reads PageHost.Pages[i] for each label index i, so the host needs at
		/// least as many pages as labels added here.
		/// </summary>
		private void AddMenuItems()
		{
			int item1 = this.PageList.Items.Add(new System.Windows.Controls.Label
			{
				Content = ResourceStringCache.GetString(-1250917881),
				Foreground = Brushes.Black
			});

			this.PageList.Items.Add(new System.Windows.Controls.Label
			{
				Content = ResourceStringCache.GetString(-1250918223),
				Foreground = Brushes.Black
			});

		}
		/// <summary>
		/// Invoke runs RefreshButtonStates on the window's dispatcher thread and waits for it to
		/// finish, so the host may raise this event from another thread.
		/// </summary>
		private void OnHostStateChanged(object navigationSender, System.EventArgs args)
		{
			this.Dispatcher.Invoke(new System.Windows.Forms.MethodInvoker(this.RefreshButtonStates), new object[0] { });
		}
		/// <summary>
		/// Only the session title is updated here, not the host or the view model as in
		/// SetTitleText.
		/// </summary>
		public void ApplyPageChange(EnvironmentConfig parameters)
		{
			Endpoint endpoint = parameters.CurrentEndpoint;
			this.GetSession().Title = endpoint.Name;
		}
		private void OnNextClick(object s, RoutedEventArgs e)
		{
			this.PageHost.GoNext();
		}

		/// <summary>
		/// For each label i: the selected index gets white text on dark blue; otherwise a skipped
		/// page gets dark grey text and any other page gets black, both on a transparent
		/// background. With MenuSelectedIndex 1 and page 0 skipped, label 0 is dark grey and label
		/// 1 is white on blue.
		/// </summary>
		private void UpdateMenuColors()
		{
			for (int i = 0; i < PageList.Items.Count; i++)
			{
				((Label)PageList.Items[i]).Foreground = new SolidColorBrush(this.GetViewModel().MenuSelectedIndex == i ? Colors.White : PageHost.Pages[i].SkipPage ? Colors.DarkGray : Colors.Black);
				((Label)PageList.Items[i]).Background= new SolidColorBrush(this.GetViewModel().MenuSelectedIndex == i ? Color.FromRgb(8,36,107) : Colors.Transparent);
			}
		}
		/// <summary>
		/// Copies the host's new index into the view model, then repaints the labels to match.
		/// </summary>
		private void OnHostPageChanged(object s, EventArgs e)
		{
			this.GetViewModel().MenuSelectedIndex = PageHost.SelectedIndex;
			UpdateMenuColors();
		}
		/// <summary>
		/// After GoPrevious the index is copied and the labels are repainted directly, while
		/// OnNextClick only calls GoNext.
		/// </summary>
		private void OnPreviousClick(object s, RoutedEventArgs e)
		{
			this.PageHost.GoPrevious();
			this.GetViewModel().MenuSelectedIndex = PageHost.SelectedIndex;
			UpdateMenuColors();
		}
		/// <summary>
		/// Hide does not raise Closing, so OnClosing does not reset the flag and ExportConfirmed
		/// stays true for the caller reading GetSession.
		/// </summary>
		private async void OnExportClick(object s, RoutedEventArgs e)
		{
			this.GetSession().ExportConfirmed = true;
			this.Hide();
		}

		private void OnCancelClick(object s, RoutedEventArgs e)
		{
			this.GetSession().ExportConfirmed = false;
			this.Close();
		}

		/// <summary>
		/// Any close, including the title-bar button, clears ExportConfirmed. Only OnExportClick
		/// sets it to true, and that path hides the window instead of closing it.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			this.GetSession().ExportConfirmed = false;
			base.OnClosing(e);
		}

		/// <summary>
		/// The cast throws if DataContext holds another type, and it returns null if DataContext is
		/// null.
		/// </summary>
		public WizardViewModel GetViewModel()
		{
			return (WizardViewModel)this.DataContext;
		}

		public void SetViewModel(WizardViewModel value)
		{
			this.DataContext = value;
		}

		/// <summary>
		/// Passes the document straight to the session options.
		/// </summary>
		internal void OnDocumentChanged(Autodesk.Navisworks.Api.Document value)
		{
			this.GetSession().SetDocument(value);
		}

		internal void HandleSelectionChanged(ExportCommand value)
		{
		}

		internal void HandleSpatialUpdate(Vector32 value)
		{
		}

		/// <summary>
		/// Sets the title on both the session and the host; RefreshButtonStates later copies
		/// PageHost.Title into the view model.
		/// </summary>
		internal void SetTitleText(string value)
		{
			this.GetSession().Title = value;
			this.PageHost.SetTitle(value);
		}

		/// <summary>
		/// Each setter returns early when the value is unchanged, so PropertyChanged fires only on
		/// real changes. The property names passed to it come from ResourceStringCache.
		/// </summary>
		public sealed class WizardViewModel : System.ComponentModel.INotifyPropertyChanged
		{
			private bool prevEnabled;
			private bool nextEnabled;
			private bool exportEnabled;
			private bool cancelEnabled;
			private int menuSelectedIndex;
			private System.ComponentModel.PropertyChangedEventHandler propertyChanged;
			/// <summary>
			/// Starts with the same resource string that RefreshButtonStates assigns, so that
			/// assignment raises no change.
			/// </summary>
			private string cancelName = ResourceStringCache.GetString(-1250835112);
			private string title;
			/// <summary>
			/// Add and remove are lock-free. Each reads the current delegate, builds the combined
			/// or reduced delegate, and uses CompareExchange to swap it in. If another thread
			/// changed the field in between, the returned value differs and the loop retries from
			/// it.
			/// </summary>
			public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
			{
				add
				{
					System.ComponentModel.PropertyChangedEventHandler eventHandler = this.propertyChanged;
					System.ComponentModel.PropertyChangedEventHandler eventHandler1;
					do
					{
						eventHandler1 = eventHandler;
						System.ComponentModel.PropertyChangedEventHandler local1 = (System.ComponentModel.PropertyChangedEventHandler)global::System.Delegate.Combine(eventHandler1, value);
						eventHandler = global::System.Threading.Interlocked.CompareExchange<System.ComponentModel.PropertyChangedEventHandler>(ref  this.propertyChanged, local1, eventHandler1);
					} while ((object)eventHandler != (object)eventHandler1);

				}
				remove
				{
					System.ComponentModel.PropertyChangedEventHandler eventHandler = this.propertyChanged;
					System.ComponentModel.PropertyChangedEventHandler eventHandler1;
					do
					{
						eventHandler1 = eventHandler;
						System.ComponentModel.PropertyChangedEventHandler local1 = (System.ComponentModel.PropertyChangedEventHandler)global::System.Delegate.Remove(eventHandler1, value);
						eventHandler = global::System.Threading.Interlocked.CompareExchange<System.ComponentModel.PropertyChangedEventHandler>(ref  this.propertyChanged, local1, eventHandler1);
					} while ((object)eventHandler != (object)eventHandler1);

				}
			}

			/// <summary>
			/// Does nothing when no handler is subscribed.
			/// </summary>
			private void OnPropertyChanged(string value)
			{
				if (this.propertyChanged != null)
				{

					this.propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(value));
				}
			}

			public bool PrevEnabled
			{
				get
				{
					return this.prevEnabled;
				}
				set
				{
					if (this.prevEnabled == value)
					{
						return;
					}

					this.prevEnabled = value;
					this.OnPropertyChanged(ResourceStringCache.GetString(-1250910357));
				}
			}

			public bool NextEnabled
			{
				get
				{
					return this.nextEnabled;
				}
				set
				{
					if (this.nextEnabled == value)
					{
						return;
					}

					this.nextEnabled = value;
					this.OnPropertyChanged(ResourceStringCache.GetString(-1250917253));
				}
			}

			public string CancelName
			{
				get
				{
					return this.cancelName;
				}
				set
				{
					if (this.cancelName == value)
					{
						return;
					}

					this.cancelName = value;
					this.OnPropertyChanged(ResourceStringCache.GetString(-1250910343));
				}
			}

			public bool CancelEnabled
			{
				get
				{
					return this.cancelEnabled;
				}
				set
				{
					if (this.cancelEnabled == value)
					{
						return;
					}

					this.cancelEnabled = value;
					this.OnPropertyChanged(ResourceStringCache.GetString(-1250910322));
				}
			}

			public bool ExportEnabled
			{
				get
				{
					return this.exportEnabled;
				}
				set
				{
					if (this.exportEnabled == value)
					{
						return;
					}

					this.exportEnabled = value;
					this.OnPropertyChanged(ResourceStringCache.GetString(-1250910318));
				}
			}

			public int MenuSelectedIndex
			{
				get
				{
					return this.menuSelectedIndex;
				}
				set
				{
					if (this.menuSelectedIndex == value)
					{
						return;
					}

					this.menuSelectedIndex = value;
					this.OnPropertyChanged(ResourceStringCache.GetString(-1250910298));
				}
			}

			public string Title
			{
				get
				{
					return this.title;
				}
				set
				{
					if (this.title == value)
					{
						return;
					}

					this.title = value;
					this.OnPropertyChanged(ResourceStringCache.GetString(-1250910258));
				}
			}
			public WizardViewModel()
		   : base()
			{
			}
		}
		/// <summary>
		/// Copies every host flag and the title into the view model; because of the setters'
		/// equality checks, only values that changed notify the bindings.
		/// </summary>
		private void RefreshButtonStates()
		{
			WizardViewModel viewModel = this.GetViewModel();
			viewModel.NextEnabled = PageHost.NextEnabled;
			viewModel.PrevEnabled = PageHost.PrevEnabled;
			viewModel.ExportEnabled = PageHost.ExportEnabled;
			viewModel.CancelEnabled = PageHost.CancelEnabled;
			viewModel.CancelName = ResourceStringCache.GetString(-1250835112);
			viewModel.Title = PageHost.Title;
		}
	}
}

namespace BimServer.Rendering.PointClouds.Contracts
{
	/// <summary>
	/// Plain holder of point cloud processing values: every setter stores its value as given,
	/// without validation.
	/// </summary>
	internal class PointCloudProcessingData
	{

		public class SerializableVec3
		{
			public double X;
			public double Y;
			public double Z;
			public Vector32 ToDouble3()
			{
				return new Vector32(this.X, this.Y, this.Z);
			}
		}


		public int FileFormatVersion
		{
			get
			{
				return this.fileFormatVersion;
			}

			set
			{
				this.fileFormatVersion = value;
			}
		}

		public ulong NumberOfPoints
		{
			get
			{
				return this.numberOfPoints;
			}

			set
			{
				this.numberOfPoints = value;
			}
		}

		public int AuxMode
		{
			get
			{
				return this.auxMode;
			}

			set
			{
				this.auxMode = value;
			}
		}

		public int ColorMode
		{
			get
			{
				return this.colorMode;
			}

			set
			{
				this.colorMode = value;
			}
		}

		public int NormalMode
		{
			get
			{
				return this.normalMode;
			}

			set
			{
				this.normalMode = value;
			}
		}

		public int DensityMode
		{
			get
			{
				return this.densityMode;
			}

			set
			{
				this.densityMode = value;
			}
		}

		public int ClassificationMode
		{
			get
			{
				return this.classificationMode;
			}

			set
			{
				this.classificationMode = value;
			}
		}

		public int ClassificationMethod
		{
			get
			{
				return this.classificationMethod;
			}

			set
			{
				this.classificationMethod = value;
			}
		}

		public int SegmentationMode
		{
			get
			{
				return this.segmentationMode;
			}

			set
			{
				this.segmentationMode = value;
			}
		}

		public int SegmentationMethod
		{
			get
			{
				return this.segmentationMethod;
			}

			set
			{
				this.segmentationMethod = value;
			}
		}

		/// <summary>
		/// Min, Max and GlobalOffset stay null until assigned, because no default instance is
		/// created.
		/// </summary>
		public SerializableVec3 Min
		{
			get
			{
				return this.min;
			}

			set
			{
				this.min = value;
			}
		}

		public SerializableVec3 Max
		{
			get
			{
				return this.max;
			}

			set
			{
				this.max = value;
			}
		}

		public SerializableVec3 GlobalOffset
		{
			get
			{
				return this.globalOffset;
			}

			set
			{
				this.globalOffset = value;
			}
		}

		public double Step
		{
			get
			{
				return this.step;
			}

			set
			{
				this.step = value;
			}
		}

		public int ProcessingState
		{
			get
			{
				return this.processingState;
			}

			set
			{
				this.processingState = value;
			}
		}

		public int NumberOfLayers
		{
			get
			{
				return this.numberOfLayers;
			}

			set
			{
				this.numberOfLayers = value;
			}
		}

		private int fileFormatVersion;
		private ulong numberOfPoints;
		private int auxMode;
		private int colorMode;
		private int normalMode;
		private int densityMode;
		private int classificationMode;
		private int classificationMethod;
		private int segmentationMode;
		private int segmentationMethod;
		private SerializableVec3 min;
		private SerializableVec3 max;
		private SerializableVec3 globalOffset;
		private double step;
		private int processingState;
		private int numberOfLayers;
	}
}
