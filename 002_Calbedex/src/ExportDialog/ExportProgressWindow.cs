/*
 * WPF window that shows an export's progress and final result through a bound view model. The
 * constructor installs a new ExportViewModel and seeds its result text before loading components;
 * callers then add lines with AddStatusMessage and close the run with OnExportFinished. That call
 * picks a result text from the export status, paints the status label red on any non-success
 * status, shows a non-empty failure message in a message box, and stops the animation. The view
 * model and each status line raise PropertyChanged so bound controls update.
 */
using System.ComponentModel;
using System.Windows.Controls;

namespace ExportDialog
{
	public sealed partial class ExportProgressWindow : System.Windows.Window
	{
		public ExportProgressWindow()
		{
			// Set before InitializeComponent so that GetViewModel, used on the next line, already
			// has a view model to return.
			this.DataContext = new ExportProgressWindow.ExportViewModel();
			this.GetViewModel().ResultText = CommandNamespaces.vhb(899380364);
			this.InitializeComponent();
			this.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
		}

		public ExportProgressWindow.ExportViewModel GetViewModel()
		{
			// Casts DataContext: a null context gives null, so later member access fails, and a
			// context of another type throws InvalidCastException.
			return (ExportProgressWindow.ExportViewModel)this.DataContext;
		}

		public void SetViewModel(ExportProgressWindow.ExportViewModel ctx)
		{
			this.DataContext = ctx;
		}

		public void OnExportFinished(ExportResult2 result)
		{
			// On success the label colour is left alone and result.Message is never shown.
			if (result.Status == Calbedex.Plugins.Navisworks.ExportStatus.SUCCESS)
			{
				this.SetResult(CommandNamespaces.vhb(899380483), false);
			}
			else
			{
				if (result.Status == Calbedex.Plugins.Navisworks.ExportStatus.SOMEFAILED)
				{
					this.SetResult(CommandNamespaces.vhb(899380444), true);
				}
				else if (result.Status == Calbedex.Plugins.Navisworks.ExportStatus.CANCELED)
				{
					this.SetResult(CommandNamespaces.vhb(899380529), true);
				}
				else
				{
					this.SetResult(CommandNamespaces.vhb(899380511), true);
				}
				// Shown only for non-success statuses with a non-empty message; MessageBox.Show is
				// modal, so the animation keeps running until the box is dismissed.
				if (!string.IsNullOrEmpty(result.Message))
				{
					System.Windows.MessageBox.Show(result.Message);
				}
			}
			// Runs for every status, so the animation always stops once the export ends.
			this.GetViewModel().ShowAnimation = false;
		}

		private void SetResult(string txt, bool error)
		{
			this.GetViewModel().ResultText = txt;
			if (error)
			{
				// The colour is only ever set to red, never reset, so after one error the label
				// stays red.
				this.StatusLabel.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Red);
			}
		}

		public void AddStatusMessage(string txt, bool error)
		{
			ExportProgressWindow.ExportViewModel.StatusMessage item = new ExportProgressWindow.ExportViewModel.StatusMessage
			{
				Text = txt,
				Error = error
			};
			this.GetViewModel().StatusList.Add(item);
			// Each message makes the window 30 units taller with no upper limit; ten messages add
			// 300.
			base.Height += 30.0;
		}

		private void closeBtn_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Binding source whose properties raise PropertyChanged with a name taken from
		/// CommandNamespaces.vhb.
		/// </summary>
		public sealed class ExportViewModel : INotifyPropertyChanged
		{
			private void OnPropertyChanged(string name)
			{
				if (this.PropertyChanged != null)
				{
					this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
				}
			}

			public event PropertyChangedEventHandler PropertyChanged;

			public System.Collections.ObjectModel.ObservableCollection<ExportProgressWindow.ExportViewModel.StatusMessage> StatusList
			{
				get
				{
					return this.statusList;
				}
				set
				{
					this.statusList = value;
					// Unlike ShowAnimation and ResultText, this setter notifies even when the same
					// collection is assigned again.
					this.OnPropertyChanged(CommandNamespaces.vhb(899380410));
				}
			}

			public bool ShowAnimation
			{
				get
				{
					return this.showAnimation;
				}
				set
				{
					// Raises PropertyChanged only when the value really changes, so setting false
					// twice notifies once.
					if (value != this.showAnimation)
					{
						this.showAnimation = value;
						this.OnPropertyChanged(CommandNamespaces.vhb(899380393));
					}
				}
			}

			public string ResultText
			{
				get
				{
					return this.resultText;
				}
				set
				{
					if (value != this.resultText)
					{
						this.resultText = value;
						this.OnPropertyChanged(CommandNamespaces.vhb(899380381));
					}
				}
			}

			private System.Collections.ObjectModel.ObservableCollection<StatusMessage> statusList = new System.Collections.ObjectModel.ObservableCollection<StatusMessage>();

			/// <summary>
			/// Starts true, so the animation shows from the moment the window opens until
			/// OnExportFinished.
			/// </summary>
			private bool showAnimation = true;

			private string resultText;

			public sealed class StatusMessage : INotifyPropertyChanged
			{
				private void OnPropertyChanged(string name)
				{
					// Copies the handler to a local first, so an unsubscribe between the check and
					// the call cannot leave a null to invoke.
					System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
					if (propertyChanged != null)
					{
						propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
					}
				}

				public event PropertyChangedEventHandler PropertyChanged;

				public string Text
				{
					get
					{
						return this.text;
					}
					set
					{
						this.text = value;
						// Text and Error raise PropertyChanged on every assignment, even when the
						// value is unchanged.
						this.OnPropertyChanged(CommandNamespaces.vhb(899380305));
					}
				}

				public bool Error
				{
					get
					{
						return this.error;
					}
					set
					{
						this.error = value;
						this.OnPropertyChanged(CommandNamespaces.vhb(899380302));
					}
				}

				private string text;

				private bool error;
			}
		}
	}
}
