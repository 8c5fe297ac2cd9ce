/*
 * Shows export progress in a WPF window bound to a nested view model. Callers append lines with
 * writeMessage while the busy animation runs, then report the outcome with writeStatus.
 * writeStatus maps the export status to a result text, turns the label red for any outcome but
 * success, shows a non-empty message in a message box only for those outcomes, and stops the
 * animation. The view model raises property-change notifications so the bindings refresh. The
 * ViewModel property reads the model back from DataContext, so DataContext must hold a VM whenever
 * it is used.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace a
{
    /// <summary>
    /// Interaction logic for ProgressWindow.xaml
    /// </summary>
    public partial class ProgressWindow : Window
    {
        public ProgressWindow()
        {
            // The view model must be assigned before the next line, because ViewModel casts
            // DataContext and would fail on null.
            DataContext = new VM();
            ViewModel.ResultText = "";

            InitializeComponent();
			WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }

        /// <summary>
        /// Casts DataContext on every read, so after SetDataContext it returns the new model.
        /// </summary>
        public VM ViewModel
        {
            get { return ((VM)DataContext); }
        }

        public void SetDataContext(VM t_V_VM)
        {
            DataContext = t_V_VM;
        }

        public void writeStatus(ExportResult2 t_V_ExporterStatus)
        {
            if (t_V_ExporterStatus.Status != Calbedex.Plugins.Navisworks.ExportStatus.SUCCESS)
            {
                if (t_V_ExporterStatus.Status == Calbedex.Plugins.Navisworks.ExportStatus.SOMEFAILED)
                {
                    setStatus("Export completed, with some failures", true);
                }
                else if (t_V_ExporterStatus.Status == Calbedex.Plugins.Navisworks.ExportStatus.CANCELED)
                {
                    setStatus("Export cancelled", true);
                }
                else
                {
                    setStatus("Export failed", true);
                }

                if (!String.IsNullOrEmpty(t_V_ExporterStatus.Message))
                    System.Windows.MessageBox.Show(t_V_ExporterStatus.Message);
            }
            else
            {
                setStatus("Export completed", false);
            }

            // Runs for every status, so the animation stops on success, failure and cancel alike.
            ViewModel.ShowAnimation = false;
        }

        /// <summary>
        /// Only ever sets the brush to red; nothing here sets it back, so once an error is shown
        /// the label stays red.
        /// </summary>
        private void setStatus(String t_V_Text, Boolean t_V_IsError)
        {
            ViewModel.ResultText = t_V_Text;

            if (t_V_IsError)
                this.label.Foreground = new SolidColorBrush(Colors.Red);
        }

        /// <summary>
        /// Each message adds one entry to StatusList and grows the window by 30 units, so ten
        /// messages make it 300 taller.
        /// </summary>
        public void writeMessage(String t_V_Message, Boolean t_V_IsError)
        {
            VM.MessageModel m_V_Model = new VM.MessageModel();
            m_V_Model.Text = t_V_Message;
            m_V_Model.Error = t_V_IsError;

            ViewModel.StatusList.Add(m_V_Model);
            Height = Height + 30;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        public class VM : INotifyPropertyChanged
        {
            /// <summary>
            /// Occurs when a property value changes.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Raises PropertyChanged with the given name only when a handler is attached.
            /// </summary>
            private void OnPropertyChanged(String t_V_Key)
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs(t_V_Key));
            }

            public class MessageModel : INotifyPropertyChanged
            {
                /// <summary>
                /// Occurs when a property value changes.
                /// </summary>
                public event PropertyChangedEventHandler PropertyChanged;

                private void OnPropertyChanged(String t_V_Key)
                {
                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs(t_V_Key));
                }


                private string m_V_Text;
                public string Text
                {
                    get { return m_V_Text; }
                    set { m_V_Text = value; OnPropertyChanged("Text"); }
                }


                private bool m_V_Error;
                public bool Error
                {
                    get { return m_V_Error; }
                    set { m_V_Error = value; OnPropertyChanged("Error"); }
                }
            }

            /// <summary>
            /// Add on this collection notifies the bound list by itself; the setter's event only
            /// covers replacing the whole collection.
            /// </summary>
            private ObservableCollection<MessageModel> m_V_Results = new ObservableCollection<MessageModel>();
            public ObservableCollection<MessageModel> StatusList
            {
                get { return m_V_Results; }
                set { m_V_Results = value; OnPropertyChanged("StatusList"); }
            }

            /// <summary>
            /// Starts true, so the animation shows from construction until writeStatus clears it.
            /// </summary>
            private bool m_V_ShowAnimation = true;
            public bool ShowAnimation
            {
                get { return m_V_ShowAnimation; }
                // Raises a notification only when the value actually changes, unlike Text and
                // Error, which raise on every set.
                set { if (value != m_V_ShowAnimation) { m_V_ShowAnimation = value; OnPropertyChanged("ShowAnimation"); } }
            }

            private string m_V_ResultText;
            public string ResultText
            {
                get { return m_V_ResultText; }
                set { if (value != m_V_ResultText) { m_V_ResultText = value; OnPropertyChanged("ResultText"); } }
            }
        }
    }
}
