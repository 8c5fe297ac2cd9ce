/*
 * Shows export progress through an ExportViewModel bound as the window's data context. While the
 * export runs, callers add status lines. At the end they pass an ExportResult2, which sets the
 * closing message, colours it red on any non-success status and stops the animation.
 */
using System.Windows;
using System.Windows.Media;
using Calbedex.Plugins.Navisworks;

namespace App
{
    public sealed partial class ExportProgressWindow : Window
    {
        public ExportProgressWindow()
        {
            // The view model is assigned before InitializeComponent so the XAML bindings find it
            // when the controls are built.
            var vm = new ExportViewModel();
            DataContext = vm;
            vm.ResultText = "Eksporterer";

            InitializeComponent();

            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }

        public ExportViewModel GetViewModel()
        {
            return (ExportViewModel) DataContext;
        }

        public void SetViewModel(ExportViewModel _vm)
        {
            DataContext = _vm;
        }

        public void ShowExportResult(ExportResult2 _exp)
        {
            if (_exp.Status == ExportStatus.SUCCESS)
            {
                SetMessage("Lorvemex BIM eksport fuldført",false);
            }
            else
            {
                if (_exp.Status == ExportStatus.SOMEFAILED)
                {
                    SetMessage("Eksport fuldført med fejl, se venligst log for mere information", true);
                }
                else if (_exp.Status == ExportStatus.CANCELED)
                {
                    SetMessage("Eksport afbrudt af brugeren",true);
                }
                else
                {
                    SetMessage("Eksport fejlet, se venligst log for mere information", true);
                }

                // Only non-success results can open this dialog, and only when Message is neither
                // null nor empty.
                if (!string.IsNullOrEmpty(_exp.Message))
                {
                    MessageBox.Show(_exp.Message);
                }
            }

            GetViewModel().ShowAnimation = false;
        }

        private void SetMessage(string text, bool error)
        {
            GetViewModel().ResultText = text;
            // Only errors change the brush, so a non-error call keeps whatever brush the label
            // already has.
            if (error)
                statusLabel.Foreground = new SolidColorBrush(Colors.Red);
        }

        public void AddStatus(string msg, bool error)
        {
            var statusElem = new ExportViewModel.StatusItem();
            statusElem.Text = msg;
            statusElem.Error = error;
            GetViewModel().StatusList.Add(statusElem);
            // Each status line grows the window by 30 units, so ten entries add 300 to its height.
            Height += 30;
        }

        private void CloseClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
