using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace TalbeZa.Views
{
    public sealed partial class ValidationPage : UserControl, IPageView, System.ComponentModel.INotifyPropertyChanged
    {
        private ConfirmationOptions options;

        public event System.Windows.RoutedEventHandler OnBackBtnClicked;
        public event ComponentForwardTrigger OnNext;
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public ValidationPage()
        {
            InitializeComponent();
            // Binding to itself lets the XAML read the Visible properties directly.
            DataContext = this;
        }

        public ConfirmationOptions Options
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
                return StringTable.Get(-1044725693);
            }
        }

        public bool SkipPage
        {
            get
            {
                return false;
            }
        }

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
                // Visibility follows content: a block with no inlines collapses through the
                // binding.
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
        public void UpdateView()
        {
            // Clearing first lets UpdateView run repeatedly without duplicating lines, and it also
            // resets the Visible flags that count the inlines.
            addTextBlock.Inlines.Clear();
            updateTextBlock.Inlines.Clear();
            deleteTextBlock.Inlines.Clear();

            // Options must be set before UpdateView; a null Options throws here.
            foreach (ConfirmationOptions.ConfirmationItem data in Options.Items)
            {
                string filePath = string.Empty;
                ConfirmationOptions.ConfirmationItem current = data;
                // Items with no files still get a line, with an empty path after the display name.
                if (current.Files.Count > 0)
                {
                    // Single throws when an item carries more than one file, so this page accepts
                    // only zero or one file per item.
                    PluginCore.RPC.BoxCADFile first = current.Files.Single();
                    filePath = $"{first.Path}{StringTable.Get(-1044753947)}{first.Name}";
                }
                string value = $"{current.DisplayName}{ StringTable.Get(-1044725679)}{filePath}";

                // ChangeType 0 lists the item under additions; every other value, including
                // deletions, goes to the update block, so deleteTextBlock stays empty here.
                switch (current.ChangeType)
                {
                    case 0:
                        AddText(addTextBlock, value, true, false);
                        break;
                    default:
                        AddText(updateTextBlock, value, true, false);
                        break;
                }
            }
            // The notifications must come after the blocks are filled, since the Visible getters
            // read the current inline counts.
            OnPropertyChanged(StringTable.Get(-1044725668));
            OnPropertyChanged(StringTable.Get(-1044725649));
            OnPropertyChanged(StringTable.Get(-1044725757));
        }

        private void backBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (OnBackBtnClicked != null)
            {
                OnBackBtnClicked(sender, e);
            }
        }

        private void confirmBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Confirm();
        }

        public void Confirm()
        {
            if (OnNext != null)
            {
                // Confirmed is set only when a listener exists, so without a subscriber clicking
                // Confirm leaves Options unchanged.
                Options.Confirmed = true;
                OnNext();
            }
        }

        public bool NextEnabled
        {
            get
            {
                return false;
            }
        }
        #endregion
    }
}
