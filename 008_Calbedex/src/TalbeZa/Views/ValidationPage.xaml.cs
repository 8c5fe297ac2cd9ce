/*
 * Shows the wizard's validation step, listing each selected import item with its file path and
 * letting the user go back or confirm. Initialize rebuilds three text blocks from
 * Options.Selections. The AddVisible, UpdateVisible and DeleteVisible flags are computed from how
 * many inlines each block holds, so they raise no change notification of their own. Confirming
 * calls Commit, which marks the options confirmed and raises OnNext. Options has to be assigned
 * before Initialize runs.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace TalbeZa.Views
{
    using BoxUpload;

    public sealed partial class ValidationPage : UserControl, IWizardPage, System.ComponentModel.INotifyPropertyChanged
    {
        private ImportOptions options;

        public event System.Windows.RoutedEventHandler OnBackBtnClicked;
        public event VoidCallback OnNext;
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public ValidationPage()
        {
            InitializeComponent();
            // Setting the page as its own DataContext lets bindings in the markup resolve against
            // this page's properties.
            DataContext = this;
        }

        public ImportOptions Options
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

        public string Title
        {
            get
            {
                return StringResolver.ResolveString(-1044725693);
            }
        }

        public bool SkipPage
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Appends text as a Run, wrapped in Bold when bold is true, then a LineBreak when newline
        /// is true; Initialize always passes newline true and bold false.
        /// </summary>
        private void AddText(System.Windows.Controls.TextBlock textBlock, string text, bool newline, bool bold)
        {
            if (bold)
            {
                textBlock.Inlines.Add(new System.Windows.Documents.Bold(new System.Windows.Documents.Run(text)));
            }
            else
            {
                textBlock.Inlines.Add(new System.Windows.Documents.Run(text));
            }

            if (newline)
            {
                textBlock.Inlines.Add(new System.Windows.Documents.LineBreak());
            }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            // Copying the handler first means a subscriber removed after the null check cannot
            // leave a null delegate to invoke.
            System.ComponentModel.PropertyChangedEventHandler propertyChangedEventHandler = PropertyChanged;
            if (propertyChangedEventHandler != null)
            {
                propertyChangedEventHandler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        public bool AddVisible
        {
            get
            {
                // True once at least one line was added; zero inlines after a clear reads false.
                return addTextBlock.Inlines.Count > 0;
            }
        }

        public bool UpdateVisible
        {
            get
            {
                return updateTextBlock.Inlines.Count > 0;
            }
        }

        public bool DeleteVisible
        {
            get
            {
                return deleteTextBlock.Inlines.Count > 0;
            }
        }

        #region IPageView
        public void Initialize()
        {
            // Clearing first lets Initialize run repeatedly without duplicating lines, and it also
            // resets the Visible flags that count the inlines.
            addTextBlock.Inlines.Clear();
            updateTextBlock.Inlines.Clear();
            deleteTextBlock.Inlines.Clear();

            // Options must be set before Initialize; a null Options throws here.
            foreach (ImportOptions.SelectionItem data in Options.Selections)
            {
                // With no files the path stays empty, so the line ends right after the separator
                // text.
                string filePath = string.Empty;
                ImportOptions.SelectionItem current = data;
                if (current.Files.Count > 0)
                {
                    // Single throws if an item has two or more files, so each item here may carry
                    // at most one file.
                    Calbedex.Plugins.Core.RPC.BoxCADFile first = current.Files.Single();
                    filePath = $"{first.Path}{StringResolver.ResolveString(-1044753947)}{first.Name}";
                }
                string value = $"{current.DisplayName}{ StringResolver.ResolveString(-1044725679)}{filePath}";

                // GeometryId 0 lists the item under additions; every other value, including
                // deletions, goes to the update block, so deleteTextBlock stays empty here.
                switch (current.GeometryId)
                {
                    case 0:
                        AddText(addTextBlock, value, true, false);
                        break;
                    default:
                        AddText(updateTextBlock, value, true, false);
                        break;
                }
            }
            // Raised after the loop so that bindings reading these names see the final inline
            // counts.
            OnPropertyChanged(StringResolver.ResolveString(-1044725668));
            OnPropertyChanged(StringResolver.ResolveString(-1044725649));
            OnPropertyChanged(StringResolver.ResolveString(-1044725757));
        }

        private void backBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (OnBackBtnClicked != null)
            {
                // Forwards the original sender and event args to the subscriber unchanged.
                OnBackBtnClicked(sender, e);
            }
        }

        private void confirmBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Commit();
        }

        public void Commit()
        {
            // With no OnNext subscriber, Commit does nothing and Options.Confirmed keeps its
            // previous value.
            if (OnNext != null)
            {
                Options.Confirmed = true;
                OnNext();
            }
        }

        public bool NextEnabled
        {
            get
            {
                // Always false; moving on happens through confirmBtn_Click calling Commit instead.
                return false;
            }
        }
        #endregion
    }
}
