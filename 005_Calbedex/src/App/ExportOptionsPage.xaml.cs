/*
 * A wizard page that lists each team in Options.TeamRights as a line in a summary text block and
 * passes two button clicks on to handlers registered from outside. The validate button raises
 * licenseChanged. The next button runs Initialize, which sets a flag on Options and then invokes
 * the validationNeeded callbacks. Validate rebuilds the summaries and then notifies the three
 * visibility properties so the bindings re-read them. The page is its own DataContext, so the XAML
 * binds straight to these properties.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace App
{
    /// <summary>
    /// Interaction logic for ExportOptionsPage.xaml
    /// </summary>
    public sealed partial class ExportOptionsPage : UserControl, IWizardPage, INotifyPropertyChanged
    {
        private ExportOptions _Options { get; set; }

        public ExportOptions Options
        {
            get { return _Options; }
            set
            {
                _Options = value;
            }
        }

        public string Title
        {
            get { return "Calbedex Bimstorage Plugin LORVEMEX"; }
        }

        public bool SkipPage
        {
            get { return false; }
        }

        private event RoutedEventHandler licenseChanged;

        public void AddClickHandler(RoutedEventHandler _handler)
        {
            licenseChanged += _handler;
        }

        public void RemoveClickHandler(RoutedEventHandler _handler)
        {
            licenseChanged -= _handler;
        }
        private event VoidCallback validationNeeded;

        public void AddConfirmCallback(VoidCallback _handler)
        {
            validationNeeded += _handler;
        }

        public void RemoveConfirmCallback(VoidCallback _handler)
        {
            validationNeeded -= _handler;
        }

        /// <summary>
        /// Appends one run to the text block, bold only when first is true, then a line break when
        /// last is true, so the caller decides where each line ends.
        /// </summary>
        private void WriteLicenseInfoToScreen(TextBlock control, string _name, bool last, bool first)
        {

            if (first)
                control.Inlines.Add(new Bold(new Run(_name)));
            else
                control.Inlines.Add(new Run(_name));

            if (last)
                control.Inlines.Add(new LineBreak());

        }

        public event PropertyChangedEventHandler? PropertyChanged;

        protected void RaisePropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        } 

        /// <summary>
        /// Computed from the inline count with no backing field, so bindings see a new value only
        /// after RaisePropertyChanged("AddVisible"), as Validate raises it.
        /// </summary>
        public bool AddVisible
        {
            get
            {
                return addSummary.Inlines.Count > 0;
            }
        }

        public bool UpdateVisible
        {
            get
            {
                return updateSummary.Inlines.Count > 0;
            }
        }

        public bool DeleteVisible
        {
            get
            {
                return deleteSummary.Inlines.Count > 0;
            }
        }

        /// <summary>
        /// Options must be assigned before this runs. Clearing all three blocks first stops
        /// repeated calls from stacking old lines, and only addSummary is refilled.
        /// </summary>
        public void Validate()
        {

            String last = string.Empty, current = string.Empty;

            addSummary.Inlines.Clear();
            updateSummary.Inlines.Clear();
            deleteSummary.Inlines.Clear();

            foreach (var _Team in Options.TeamRights)
            {
                last = string.Empty;
                // With last always empty here, a team named Alpha yields the plain run "Alpha "
                // and a line break, since first is false and last is true.
                current = _Team.TeamName + " " + last;
                WriteLicenseInfoToScreen(addSummary, current, true, false);
            }


            RaisePropertyChanged("AddVisible");
            RaisePropertyChanged("UpdateVisible");
            RaisePropertyChanged("DeleteVisible");

        }

        public ExportOptionsPage()
        {
            InitializeComponent();

            // Set the data context for binding
            DataContext = this;
        }

        private void validateButton_Click(object sender, RoutedEventArgs e)
        {

            if (licenseChanged != null)
            {
                licenseChanged(sender , e);
            }
        }


        private void nextButton_Click(object sender, RoutedEventArgs e)
        {
            Initialize();
        }
        public bool NextEnabled
        {
            get { return false; }
        }

        public void Initialize()
        {
            // The flag is set only when at least one callback is registered, and it is set before
            // the callbacks run so they can read it.
            if (validationNeeded != null)            
            { 
                Options.userChangeLogin = true; 
                validationNeeded();
            }
        }
    }
}
