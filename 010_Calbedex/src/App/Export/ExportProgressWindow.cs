/*
 * Shows a progress window for an export, with a view model in DataContext that holds a summary
 * message, a growing list of status lines and an animation flag. Callers add per-model lines
 * through AddStatus while work runs, then call ShowExportResult with the final outcome. That call
 * sets the summary text, turns the status label red for any non-success and stops the animation.
 */
using Calbedex.Plugins.Navisworks;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace App.Export
{
	public sealed partial class ExportProgressWindow : Window
	{
		public ExportProgressWindow()
		{
			SetViewModel(new ExportViewModel());
			base.DataContext = GetViewModel();
			// The starting text is set before InitializeComponent, so it is already in place when
			// the XAML bindings attach.
			GetViewModel().ResultText = "Exporting..";
			InitializeComponent();
			WindowStartupLocation = WindowStartupLocation.CenterScreen;
		}

		public ExportViewModel GetViewModel()
		{
			return (ExportViewModel)base.DataContext;
		}

		public void SetViewModel(ExportViewModel viewModel)
		{
			base.DataContext = viewModel;
		}

		public void ShowExportResult(ExportResult2 result)
		{
			if (result.Status != ExportStatus.SUCCESS)
			{
				if (result.Status == ExportStatus.SOMEFAILED)
				{
					SetResult("Export succeeded for some models, failed for others", error: true);
				}
				else if (result.Status == ExportStatus.CANCELED)
				{
					SetResult("Export was canceled", error: true);
				}
				else
				{
					SetResult("Export failed", error: true);
				}
				// The detail message appears in a dialog only for non-success outcomes, and only
				// when it is non-empty.
				if (!string.IsNullOrEmpty(result.Message))
				{
					MessageBox.Show(result.Message);
				}
			}
			else
			{
				SetResult("Export completed", error: false);
			}
			// This runs for every outcome, so the busy animation stops whether the export
			// succeeded or not.
			GetViewModel().ShowAnimation = false;
		}

		private void SetResult(string text, bool error)
		{
			ExportViewModel viewModel = GetViewModel();
			viewModel.ResultText = text;
			if (!error)
			{
				return;
			}
			// The label is only ever set to red and never back, so once an error result is shown
			// it stays red.
			StatusLabel.Foreground = new SolidColorBrush(Colors.Red);
		}

		public void AddStatus(string text, bool error)
		{
			var item = new ExportViewModel.StatusItem
			{
				Text = text, Error = error
			};
			GetViewModel().StatusList.Add(item);
			// Each added line makes the window 30 units taller, so three status lines add 90 to
			// its starting height.
			Height += 30.0;
		}

		private void CloseButton_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}

		public sealed class ExportViewModel : INotifyPropertyChanged
		{
			public sealed class StatusItem : INotifyPropertyChanged
			{
				private string text;
				private bool error;

				public event PropertyChangedEventHandler PropertyChanged;

				private void OnPropertyChanged(string propertyName)
				{
					PropertyChangedEventHandler handler = PropertyChanged;
					if (handler != null)
					{
						handler(this, new PropertyChangedEventArgs(propertyName));
					}
				}

				public string Text
				{
					get
					{
						return text;
					}
					set
					{
						text = value;
						OnPropertyChanged("Text");
					}
				}

				public bool Error
				{
					get
					{
						return error;
					}
					set
					{
						error = value;
						OnPropertyChanged("Error");
					}
				}
			}

			private string resultText;
			/// <summary>
			/// The list starts empty, and ObservableCollection tells the bound list about each item
			/// AddStatus appends.
			/// </summary>
			private ObservableCollection<StatusItem> statusList = new ObservableCollection<StatusItem>();
			private bool showAnimation = true;

			public event PropertyChangedEventHandler PropertyChanged;

			private void OnPropertyChanged(string propertyName)
			{
				PropertyChangedEventHandler handler = PropertyChanged;
				if (handler != null)
				{
					handler(this, new PropertyChangedEventArgs(propertyName));
				}
			}

			public ObservableCollection<StatusItem> StatusList
			{
				get
				{
					return statusList;
				}
				set
				{
					statusList = value;
					// Unlike ResultText and ShowAnimation, this raises a change even when the same
					// collection is assigned again.
					OnPropertyChanged("StatusList");
				}
			}

			public bool ShowAnimation
			{
				get
				{
					return showAnimation;
				}
				set
				{
					if (value != showAnimation)
					{
						showAnimation = value;
						OnPropertyChanged("ShowAnimation");
					}
				}
			}

			public string ResultText
			{
				get
				{
					return resultText;
				}
				set
				{
					if (value != resultText)
					{
						resultText = value;
						OnPropertyChanged("ResultText");
					}
				}
			}
		}
	}
}
