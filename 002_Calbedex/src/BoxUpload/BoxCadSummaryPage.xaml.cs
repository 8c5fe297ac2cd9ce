/*
 * Shows a summary page of a wizard that sorts the model entries in Options into text blocks for
 * adding and updating. Validate rebuilds the blocks from Options.Entries, then raises
 * PropertyChanged for the three visibility properties so that markup bound to them reads them
 * again. The page sets itself as DataContext, so those bindings resolve against this instance. Two
 * delegate chains, routed and completed, are changed through lock-free compare-exchange loops.
 * Initialize hands control onward by setting Options.IsEnabled and calling the completed chain.
 * Options must be set before Validate or Initialize reads it.
 */
#pragma warning disable 1591

namespace BoxUpload {
    using System;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Documents;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Effects;
    using System.Windows.Media.Media3D;
    using System.Windows.Media.TextFormatting;
    using System.Windows.Shapes;
    
    
    public sealed partial class BoxCadSummaryPage : System.Windows.Controls.UserControl, IWizardPage, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Set by the wizard before Validate runs; Validate dereferences it without a
        /// null check.
        /// </summary>
        private DocumentContext options;
        
        /// <summary>
        /// Delegate chain changed only by AddRoutedHandler and RemoveRoutedHandler and called by
        /// RaiseRouted; null while empty.
        /// </summary>
        private System.Windows.RoutedEventHandler routedHandler;
        
        /// <summary>
        /// Delegate chain called by Initialize; while it is null, Initialize does nothing at all.
        /// </summary>
        private ImportCompletedHandler completedHandler;
        
        public BoxCadSummaryPage() {
            this.InitializeComponent();
            // Binding paths in the markup therefore resolve against this page's own properties,
            // such as AddVisible.
            this.DataContext = this;
        }
        
        public DocumentContext Options {
            get {
                return this.options;
            }
            set {
                options = value;
            }
        }
        
        public string Title {
            get {
                return "Overblik";
            }
        }
        
        public bool SkipPage {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Lock-free add: the combined chain is stored only if the field still holds the value
        /// read, and otherwise the loop retries with the newer value, so a concurrent change is
        /// never lost; combining with a null field yields the handler alone.
        /// </summary>
        public void AddRoutedHandler(System.Windows.RoutedEventHandler handler) {
            System.Windows.RoutedEventHandler original;
            System.Windows.RoutedEventHandler current = this.routedHandler;
            do {
                original = current;
                System.Windows.RoutedEventHandler combined = (System.Windows.RoutedEventHandler)(System.Delegate.Combine(original, handler));
                current = System.Threading.Interlocked.CompareExchange(ref this.routedHandler, combined, original);
            }
            while (current != (object)original);
        }
        
        /// <summary>
        /// Same retry loop as the add; Delegate.Remove leaves the chain unchanged if the handler is
        /// absent, and removing the last handler sets the field to null.
        /// </summary>
        public void RemoveRoutedHandler(System.Windows.RoutedEventHandler handler) {
            System.Windows.RoutedEventHandler original;
            System.Windows.RoutedEventHandler current = this.routedHandler;
            do {
                original = current;
                System.Windows.RoutedEventHandler remaining = (System.Windows.RoutedEventHandler)(System.Delegate.Remove(original, handler));
                current = System.Threading.Interlocked.CompareExchange(ref this.routedHandler, remaining, original);
            }
            while (current != (object)original);
        }
        
        /// <summary>
        /// Same compare-exchange retry pattern as AddRoutedHandler, applied to the completed chain.
        /// </summary>
        public void AddCompletedHandler(ImportCompletedHandler handler) {
            ImportCompletedHandler original;
            ImportCompletedHandler current = this.completedHandler;
            do {
                original = current;
                ImportCompletedHandler combined = (ImportCompletedHandler)(System.Delegate.Combine(original, handler));
                current = System.Threading.Interlocked.CompareExchange(ref this.completedHandler, combined, original);
            }
            while (current != (object)original);
        }
        
        public void RemoveCompletedHandler(ImportCompletedHandler handler) {
            ImportCompletedHandler original;
            ImportCompletedHandler current = this.completedHandler;
            do {
                original = current;
                ImportCompletedHandler remaining = (ImportCompletedHandler)(System.Delegate.Remove(original, handler));
                current = System.Threading.Interlocked.CompareExchange(ref this.completedHandler, remaining, original);
            }
            while (current != (object)original);
        }
        
        /// <summary>
        /// Each call appends a Run, wrapped in Bold when bold is true, and a LineBreak when
        /// lineBreak is true; Validate passes true, false, so each entry adds two inlines.
        /// </summary>
        private void AppendText(System.Windows.Controls.TextBlock block, string text, bool lineBreak, bool bold) {
            if (bold) {
                block.Inlines.Add(new System.Windows.Documents.Bold(new System.Windows.Documents.Run(text)));
            }
            else {
                block.Inlines.Add(new System.Windows.Documents.Run(text));
            }
            if (lineBreak) {
                block.Inlines.Add(new System.Windows.Documents.LineBreak());
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName) {
            // Copying to a local keeps a handler removed between the null check and the call from
            // causing a null invocation.
            System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
            if ((handler != null)) {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Visibility follows content: true only when Validate put at least one inline into
        /// the block.
        /// </summary>
        public bool AddVisible {
            get {
                return this.AddText.Inlines.Count > 0;
            }
        }
        public bool UpdateVisible {
            get {
                return this.UpdateText.Inlines.Count > 0;
            }
        }
        public bool DeleteVisible {
            get {
                return this.DeleteText.Inlines.Count > 0;
            }
        }
        /// <summary>
        /// All three blocks are cleared first, so repeated calls do not pile up lines.
        /// </summary>
        public void Validate() {
            this.AddText.Inlines.Clear();
            this.UpdateText.Inlines.Clear();
            this.DeleteText.Inlines.Clear();
            foreach (DocumentContext.ModelEntry entry in this.Options.Entries) {
                DocumentContext.ModelEntry item = entry;
                string filePath = string.Empty;
                if (item.Files.Count > 0) {
                    // Single throws InvalidOperationException when Files holds more than one item,
                    // so each entry may carry at most one file.
                    Calbedex.Plugins.Core.RPC.BoxCADFile file = System.Linq.Enumerable.Single(item.Files);
                    filePath = file.Path + "/" + file.Name;
                }
                // Example: Location "A1" with one file whose Path is "dir" and Name is "m.ifc"
                // gives "A1 dir/m.ifc"; with no file the line is "A1 " with a trailing space.
                string line = (item.Location + (" " + filePath));
                // A non-zero GeometryId sends the line to UpdateText, and zero sends it to
                // AddText.
                if ((item.GeometryId != 0)) {
                    this.AppendText(this.UpdateText, line, true, false);
                }
                else {
                    this.AppendText(this.AddText, line, true, false);
                }
            }
            // Adding inlines raises no PropertyChanged for these properties, so without these
            // calls the bound visibility would stay stale.
            this.OnPropertyChanged("AddVisible");
            this.OnPropertyChanged("UpdateVisible");
            this.OnPropertyChanged("DeleteVisible");
        }
        
        /// <summary>
        /// Forwards sender and args unchanged to the routed chain, and does nothing when it is
        /// empty.
        /// </summary>
        private void RaiseRouted(object sender, System.Windows.RoutedEventArgs e) {
            if ((this.routedHandler != null)) {
                this.routedHandler(sender, e);
            }
        }
        
        /// <summary>
        /// Ignores its arguments and runs Initialize.
        /// </summary>
        private void OnCompleted(object sender, System.Windows.RoutedEventArgs e) {
            this.Initialize();
        }

        public void Initialize() {
            if ((this.completedHandler != null)) {
                // IsEnabled is set only when a completed handler exists, so with none registered
                // Options is left untouched.
                this.Options.IsEnabled = true;
                this.completedHandler();
            }
        }
        
        public bool NextEnabled {
            get {
                // Always false, and SkipPage is always false, so this page is always shown and
                // never enables Next.
                return false;
            }
        }
    }
}
