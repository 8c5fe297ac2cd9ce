/*
 * Shows a wizard page that sorts the selections in an ImportOptions into added or updated entries
 * and lets the user go back or confirm. Options must be set and Initialize called to fill the text
 * blocks, after which Initialize raises three PropertyChanged notifications. The back and confirm
 * handlers live in two delegate fields that change only through lock-free compare-and-swap loops,
 * and the button click methods read those fields to invoke them.
 */
namespace a
{
    using System;
    using BoxUpload;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;

    public sealed partial class SyncChangesPage : UserControl,
        IWizardPage, INotifyPropertyChanged
    {
        private ImportOptions options;
        /// <summary>
        /// Holds the combined back-button handlers; it is null when none are attached and changes
        /// only through the add and remove methods below.
        /// </summary>
        private RoutedEventHandler backClicked;
        /// <summary>
        /// Holds the combined confirm handlers; Commit uses null here to decide whether anything
        /// happens.
        /// </summary>
        private VoidCallback confirmed;

        public SyncChangesPage()
        {
            this.InitializeComponent();
            // Makes the page its own binding source, so its bindings resolve against these
            // properties.
            this.DataContext = (object) this;
        }

        public ImportOptions Options
        {
            get
            {
                return this.options;
            }
            set => this.options = value;
        }

        public string Title => StringResolver.ResolveString(-2041460012);

        public bool SkipPage => false;

        public void AddBackClickedHandler(RoutedEventHandler handler)
        {
            // Lock-free add: combine with the snapshot and swap it in only if the field still
            // holds that snapshot. If another thread changed the field in between, CompareExchange
            // returns the newer value and the loop retries with it.
            RoutedEventHandler current = this.backClicked;
            RoutedEventHandler original;
            do
            {
                original = current;
                RoutedEventHandler combined =
                    (RoutedEventHandler) Delegate.Combine(original, handler);
                current = Interlocked.CompareExchange(ref this.backClicked, combined, original);
            } while ((object) current != original);
        }

        public void RemoveBackClickedHandler(RoutedEventHandler handler)
        {
            // Uses the same retry loop. Delegate.Remove drops the last occurrence of handler,
            // leaves the list unchanged when the handler is absent, and returns null once the last
            // handler goes.
            RoutedEventHandler current = this.backClicked;
            RoutedEventHandler original;
            do
            {
                original = current;
                RoutedEventHandler remaining =
                    (RoutedEventHandler) Delegate.Remove(original, handler);
                current = Interlocked.CompareExchange(ref this.backClicked, remaining, original);
            } while ((object) current != original);
        }

        public void AddConfirmedHandler(VoidCallback handler)
        {
            // Uses the same compare-and-swap pattern for confirm handlers, so concurrent adds are
            // not lost.
            VoidCallback current = this.confirmed;
            VoidCallback original;
            do
            {
                original = current;
                VoidCallback combined =
                    (VoidCallback) Delegate.Combine(original, handler);
                current = Interlocked.CompareExchange(ref this.confirmed, combined, original);
            } while ((object) current != original);
        }

        public void RemoveConfirmedHandler(VoidCallback handler)
        {
            VoidCallback current = this.confirmed;
            VoidCallback original;
            do
            {
                original = current;
                VoidCallback remaining =
                    (VoidCallback) Delegate.Remove(original, handler);
                current = Interlocked.CompareExchange(ref this.confirmed, remaining, original);
            } while ((object) current != original);
        }

        private void AppendText(TextBlock target, string text, bool newLine, bool bold)
        {
            // Each call adds one inline, plus a LineBreak when newLine is set; the visibility
            // properties count these inlines.
            if (bold)
            {
                target.Inlines.Add(new Bold(new Run(text)));
            }
            else
            {
                target.Inlines.Add(new Run(text));
            }

            if (newLine)
            {
                target.Inlines.Add(new LineBreak());
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// These three properties read live inline counts rather than stored flags, so a bound view
        /// sees a new value only after a PropertyChanged notification.
        /// </summary>
        public bool AddVisible
        {
            get
            {
                return this.addedTextBlock.Inlines.Count > 0;
            }
        }

        public bool UpdateVisible
        {
            get
            {
                return this.updatedTextBlock.Inlines.Count > 0;
            }
        }

        public bool DeleteVisible
        {
            get
            {
                return this.deletedTextBlock.Inlines.Count > 0;
            }
        }

        /// <summary>
        /// Rebuilds all three lists from Options.Selections. Options must be set before this runs, or it
        /// throws NullReferenceException.
        /// </summary>
        public void Initialize()
        {
            // Clearing first keeps repeated calls from appending duplicates to lists that were
            // built earlier.
            this.addedTextBlock.Inlines.Clear();
            this.updatedTextBlock.Inlines.Clear();
            this.deletedTextBlock.Inlines.Clear();
            foreach (ImportOptions.SelectionItem item in this.Options.Selections)
            {
                string fileText = string.Empty;
                // Zero files leave fileText empty; Single throws InvalidOperationException if an
                // item holds more than one file.
                if (item.Files.Count > 0)
                {
                    Calbedex.Plugins.Core.RPC.BoxCADFile file = item.Files.Single();
                    fileText = file.Path + StringResolver.ResolveString(-2041488526) + file.Name;
                }

                string text = item.DisplayName + StringResolver.ResolveString(-2041460026) + fileText;
                // A nonzero GeometryId sends the item to the updated list and zero sends it to the
                // added list; for example, GeometryId 7 lands under updated.
                if (item.GeometryId != 0)
                {
                    this.AppendText(this.updatedTextBlock, text, true, false);
                }
                else
                {
                    this.AppendText(this.addedTextBlock, text, true, false);
                }
            }

            this.OnPropertyChanged(StringResolver.ResolveString(-2041460021));
            this.OnPropertyChanged(StringResolver.ResolveString(-2041459976));
            this.OnPropertyChanged(StringResolver.ResolveString(-2041460076));
        }

        private void OnBackButtonClick(object sender, RoutedEventArgs e)
        {
            if (this.backClicked != null)
            {
                this.backClicked(sender, e);
            }
        }

        private void OnConfirmButtonClick(object sender, RoutedEventArgs e)
        {
            this.Commit();
        }

        /// <summary>
        /// Options.Confirmed is only marked when at least one confirmed handler is attached, so an
        /// unhandled confirm changes nothing.
        /// </summary>
        public void Commit()
        {
            if (this.confirmed != null)
            {
                this.Options.Confirmed = true;
                // Options.Confirmed is set before the handlers run, so they already see it as
                // true.
                this.confirmed();
            }
        }

        public bool NextEnabled => false;
    }
}
