/*
 * Shows a wizard page that turns the entries of a DocumentContext into a summary of lines and
 * hands control back to the wizard through registered callbacks. Options must be assigned before
 * the wizard calls Validate, because Validate rebuilds the summary from Options.Entries. After
 * each rebuild, PropertyChanged is raised so that bindings re-read the visibility flags. Finish,
 * or the wizard's Initialize call, runs Complete, which enables the options and invokes the
 * completed callbacks.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;

namespace App.Export
{
    public sealed partial class OptionsPage : UserControl, IWizardPage, INotifyPropertyChanged
    {
		/// <summary>
		/// Must be non-null before RefreshSummary runs, or iterating Entries throws.
		/// </summary>
		private DocumentContext _Options;
		private RoutedEventHandler _closePageEvent;
		private VoidCallback _completedDelegate;

        public OptionsPage()
        {
            this.InitializeComponent();
            this.DataContext = this;
        }

        public DocumentContext Options
        {
            get { return this._Options; }
            set { this._Options = value; }
        }

        public string Title => StringResolver.ResolveString(194198119);

		public bool SkipPage => false;

		/// <summary>
		/// Both add and remove go through delegate combination, so a handler added twice fires
		/// twice until it is removed twice.
		/// </summary>
		public void AddFinishedHandler(RoutedEventHandler handler) { this._closePageEvent += handler; }
		public void RemoveFinishedHandler(RoutedEventHandler handler) { this._closePageEvent -= handler; }

		public void AddCompleted(VoidCallback completedDelegate) { this._completedDelegate += completedDelegate; }
		public void RemoveCompleted(VoidCallback completedDelegate) { this._completedDelegate -= completedDelegate; }


		private void AddInline(TextBlock textBlock, string text, bool newLine, bool bold)
		{
			if (bold)
				textBlock.Inlines.Add(new Bold(new Run(text)));
			else
				textBlock.Inlines.Add(new Run(text));

			if (newLine)
				textBlock.Inlines.Add(new LineBreak());
		}

		public event PropertyChangedEventHandler PropertyChanged;
		private void RaisePropertyChanged(string property)
		{
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null) handler.Invoke(this, new PropertyChangedEventArgs(property));
		}

		/// <summary>
		/// Each flag is true only when its text block holds at least one inline, so bound sections
		/// hide while empty.
		/// </summary>
		public bool AddVisible { get { return !(this.AddTextBlock.Inlines.Count == 0); } }
		public bool UpdateVisible { get { return !(this.UpdateTextBlock.Inlines.Count == 0); } }
		public bool DeleteVisible { get { return !(this.DeleteTextBlock.Inlines.Count == 0); } }

		public void RefreshSummary()
		{
			// Clearing first stops repeated Validate calls from appending duplicate lines.
			this.AddTextBlock.Inlines.Clear();
			this.UpdateTextBlock.Inlines.Clear();
			this.DeleteTextBlock.Inlines.Clear();

			foreach (DocumentContext.ModelEntry entry in this.Options.Entries)
			{
				string str = string.Empty;

				string path = entry.Location + StringResolver.ResolveString(194198037) + str;
				// Each entry becomes one plain line followed by a LineBreak.
				this.AddInline(this.AddTextBlock, path, true, false);
			}

			this.RaisePropertyChanged(StringResolver.ResolveString(194198026));
			this.RaisePropertyChanged(StringResolver.ResolveString(194198075));
			this.RaisePropertyChanged(StringResolver.ResolveString(194198055));
		}

		void IWizardPage.Validate()
		{
			this.RefreshSummary();
		}

		private void Next_Button_Click(object sender, RoutedEventArgs e)
		{
			// With no handler registered, the Next click does nothing.
			if (this._closePageEvent != null) 
				this._closePageEvent.Invoke(sender, e);
		}

		private void Finish_Button_Click(object sender, RoutedEventArgs e)
		{
			this.Complete();
		}

		public void Complete()
		{
			// Options.IsEnabled is set only when a completed callback exists, so with none Options
			// stays unchanged.
			if (this._completedDelegate != null)
			{
				this.Options.IsEnabled = true;
				this._completedDelegate.Invoke();
			}
		}

		void IWizardPage.Initialize()
		{
			// The wizard calls Initialize when the user clicks Next on this page
			// (ActivateCurrentStep), so that click completes the options.
			this.Complete();
		}

		public bool NextEnabled
		{
			get { return false; }
		}
	}
}
