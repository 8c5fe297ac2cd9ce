using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using BoxUpload;
using Calbedex.Plugins.Core.RPC;

namespace a
{
	public sealed partial class SyncSummaryPage : UserControl, BoxUpload.IWizardPage, INotifyPropertyChanged
	{
		public SyncSummaryPage()
		{
			InitializeComponent();
			// Binding to itself lets the XAML read Title and the visibility flags straight from
			// this instance.
			DataContext = this;
		}

		public ImportOptions Options { get; set; }

		public string Title => StringResolver.ResolveString(-45832191);

		public bool SkipPage => false;

		public event RoutedEventHandler BackClicked;

		public event sj Finished;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Appends one run, wrapped in Bold when asked, plus an optional line break, so repeated
		/// calls build a multi-line block.
		/// </summary>
		private void AddText(TextBlock textBlock, string text, bool lineBreak, bool bold)
		{
			if (bold)
			{
				textBlock.Inlines.Add(new Bold(new Run(text)));
			}
			else
			{
				textBlock.Inlines.Add(new Run(text));
			}
			if (lineBreak)
			{
				textBlock.Inlines.Add(new LineBreak());
			}
		}

        protected void OnPropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

		/// <summary>
		/// Each flag depends on whether its block holds any inlines, and bindings only re-read it
		/// when Initialize raises PropertyChanged.
		/// </summary>
		public bool AddVisible => addedText.Inlines.Count > 0;

		public bool UpdateVisible => updatedText.Inlines.Count > 0;

		public bool DeleteVisible => deletedText.Inlines.Count > 0;

		/// <summary>
		/// Options must be set first. Clearing all three blocks makes repeated calls rebuild the
		/// lists rather than append. An entry with GeometryId 0 goes to the added list and any
		/// other id to the updated list.
		/// </summary>
		public void Initialize()
        {
            addedText.Inlines.Clear();
			updatedText.Inlines.Clear();
			deletedText.Inlines.Clear();
			foreach (ImportOptions.SelectionItem entry in Options.Selections)
			{
				string text = string.Empty;
				if (entry.Files.Count > 0)
				{
					// Single throws if an entry holds more than one file, while zero files leaves
					// the text empty.
					BoxCADFile boxCADFile = entry.Files.Single();
					text = boxCADFile.Path + StringResolver.ResolveString(-45860441) + boxCADFile.Name;
				}
				string line = entry.DisplayName + StringResolver.ResolveString(-45832173) + text;
				if (entry.GeometryId == 0)
				{
					AddText(addedText, line, true, false);
				}
				else
				{
					AddText(updatedText, line, true, false);
				}
			}
			// These run after the blocks are filled, so bindings re-evaluate the computed flags
			// against the new content.
			OnPropertyChanged(StringResolver.ResolveString(-45832162));
			OnPropertyChanged(StringResolver.ResolveString(-45832147));
			OnPropertyChanged(StringResolver.ResolveString(-45832127));
        }

        private void OnBackClick(object sender, RoutedEventArgs e)
        {
            if (BackClicked != null)
            {
                BackClicked(sender, e);
            }
        }

        private void OnFinishClick(object sender, RoutedEventArgs e)
        {
            Commit();
        }

        public void Commit()
        {
			// With no Finished subscriber, nothing happens and Options.Confirmed keeps its old
			// value.
			if (Finished != null)
			{
				// Confirmed is set before Finished fires, so handlers already see the
				// confirmation.
				Options.Confirmed = true;
				Finished();
			}
        }

		public bool NextEnabled => false;
	}
}
