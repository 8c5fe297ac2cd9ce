/*
 * Shows upload progress: the constructor installs a fresh view model as DataContext with the
 * initial result text, AddStatus appends status rows, and ShowExportResult sets the final text and
 * label colour and stops the animation.
 */
namespace App
{
    using System.Windows;
    using System.Windows.Media;
    using Calbedex.Plugins.Navisworks;

    /// <summary>
    /// Interaction logic for ExportProgressWindow.xaml
    /// </summary>
    public sealed partial class ExportProgressWindow : Window
    {
        public ExportProgressWindow()
        {
            this.SetViewModel(new ExportProgressViewModel());
            this.DataContext = this.GetViewModel();
            this.GetViewModel().ResultText = ResultConstants.ExportingToCalbedex;
            this.InitializeComponent();
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }

        public ExportProgressViewModel GetViewModel()
        {
            // The view model lives only in DataContext, so any other DataContext type makes this
            // cast throw.
            return (ExportProgressViewModel)this.DataContext;
        }

        public void SetViewModel(ExportProgressViewModel value)
        {
            this.DataContext = value;
        }

        public void ShowExportResult(ExportResult obj)
        {
            // Only SUCCESS keeps the label colour and skips the message box; every other status,
            // including unknown ones, turns the label red.
            if (obj.Status == ExportStatus.SUCCESS)
            {
                SetResult(ResultConstants.FinishedUploading, false);
            }
            else
            {
                if (obj.Status == ExportStatus.SOMEFAILED)
                {
                    SetResult(ResultConstants.FinishedWithFailedFiles, true);
                }
                else if (obj.Status == ExportStatus.CANCELED)
                {
                    SetResult(ResultConstants.UploadCanceled, true);
                }
                else
                {
                    SetResult(ResultConstants.UploadFailed, true);
                }
                // A non-empty Message is shown only for non-success results.
                if (!string.IsNullOrEmpty(obj.Message))
                {
                    MessageBox.Show(obj.Message);
                }
            }
            // The animation stops for every status.
            GetViewModel().ShowAnimation = false;
        }

        private void SetResult(string text, bool error)
        {
            GetViewModel().ResultText = text;
            // The colour is only ever set to red; passing false never resets it.
            if (error)
            {
                StatusLabel.Foreground = new SolidColorBrush(Colors.Red);
            }                
        }

        public void AddStatus(string text, bool error)
        {
            var vm = new ExportProgressViewModel.ExportStatusItem();
            vm.Text = text;
            vm.Error = error;
            GetViewModel().StatusList.Add(vm);
            // Each row grows the window by 30, so three calls add 90.
            Height = Height + 30;
        }

        private void OnClose(object sender, RoutedEventArgs args)
        {
            Close();
        }
    }
}
