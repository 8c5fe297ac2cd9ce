namespace App
{
    using BoxUpload;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;

    /// <summary>
    /// Page used for export configuration
    /// </summary>
    public sealed partial class ExportSettingsControl : UserControl, BoxUpload.IWizardPage, INotifyPropertyChanged
    {
        RoutedEventHandler m_clicked;

        CompletedHandler m_completed;

        ImportOptions m_options;

        /// <summary>Initializes a new instance of the <see cref="ExportSettingsControl"/> class.</summary>
        public ExportSettingsControl()
        {
            this.InitializeComponent();
            // The control is its own DataContext, so the XAML visibility bindings read AddVisible,
            // UpdateVisible and DeleteVisible from this class.
            this.DataContext = this;
        }

        public ImportOptions Options
        {
            get { return m_options; }
            set { m_options = value; }
        }

        /// <summary>
        /// Gets the name of the page to show in the header area
        /// </summary>
        public string Title => "Export";

        /// <summary>
        /// Gets a value indicating whether that this page should be skipped when displayed
        /// </summary>
        public bool SkipPage { get { return false; } }

        /// <summary>
        /// Adds a handler invoked when the back button is clicked.
        /// </summary>
        /// <param name="handler">The handler.</param>
        public void AddClickHandler(RoutedEventHandler handler)
        {
            this.m_clicked += handler;
        }

        /// <summary>
        /// Removes a handler invoked when the back button is clicked.
        /// </summary>
        /// <param name="handler">The handler.</param>
        public void RemoveClickHandler(RoutedEventHandler handler)
        {
            this.m_clicked -= handler;
        }

        /// <summary>
        /// Adds a handler invoked when the export is completed.
        /// </summary>
        /// <param name="handler">The handler.</param>
        public void AddCompletedHandler(CompletedHandler handler)
        {
            this.m_completed += handler;
        }

        /// <summary>
        /// Removes a handler invoked when the export is completed.
        /// </summary>
        /// <param name="handler">The handler.</param>
        public void RemoveCompletedHandler(CompletedHandler handler)
        {
            this.m_completed -= handler;
        }

        /// <summary>
        /// Appends text to tb as a plain or bold run, followed by a line break when newline is
        /// true. Inlines already in tb are kept.
        /// </summary>
        private void OnValueChange(TextBlock tb, string text, bool newline, bool bold)
        {
            if (bold)
            {
                tb.Inlines.Add(new Bold(new Run(text)));
            }
            else
            {
                tb.Inlines.Add(new Run(text));
            }

            if (newline)
            {
                tb.Inlines.Add(new LineBreak());
            }
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string name)
        {
            System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }

        public bool AddVisible
        {
            get
            {
                // This is true once Initialize has written at least one line into addText.
                return addText.Inlines.Count > 0;
            }
        }

        public bool UpdateVisible
        {
            get
            {
                return updateText.Inlines.Count > 0;
            }
        }

        public bool DeleteVisible
        {
            get
            {
                // Initialize only clears deleteText and writes no lines to it.
                return deleteText.Inlines.Count > 0;
            }
        }

        public void Initialize()
        {
            // Clearing first stops repeated refreshes from appending duplicate lines.
            addText.Inlines.Clear();
            updateText.Inlines.Clear();
            deleteText.Inlines.Clear();

            // Options must be assigned before this runs, because it is dereferenced without a
            // check.
            foreach (ImportOptions.SelectionItem project in Options.Selections)
            {
                string fileName = string.Empty;
                // Single throws when more than one file is selected, so each project may carry at
                // most one. With no file selected, the line ends in " - " with nothing after it.
                if (project.Files.Count > 0)
                {
                    var file = System.Linq.Enumerable.Single(project.Files);
                    fileName = file.Path + "/" + file.Name;
                }

                string value = project.DisplayName + " - " + fileName;

                // A nonzero GeometryId lists the project under Update, and zero lists it under
                // Add.
                if (project.GeometryId != 0)
                {
                    OnValueChange(updateText, value, true, false);
                }
                else
                {
                    OnValueChange(addText, value, true, false);
                }
            }

            // The visibility getters read Inlines, which raise no change notification. They must
            // therefore be raised here, after the text is rebuilt.
            RaisePropertyChanged("AddVisible");
            RaisePropertyChanged("UpdateVisible");
            RaisePropertyChanged("DeleteVisible");
        }

        private void OnBackClicked(object sender, RoutedEventArgs e)
        {
            if (m_clicked != null)
            {
                m_clicked(sender, e);
            }
        }

        private void OnNextClicked(object sender, RoutedEventArgs e)
        {
            Commit();
        }

        public void Commit()
        {
            // With no completion handler attached, Commit does nothing and Confirmed
            // stays unchanged. The flag is set before the handler runs so the handler sees it.
            if (m_completed != null)
            {
                Options.Confirmed = true;
                m_completed();
            }
        }

        /// <summary>
        /// Gets a value indicating whether next button is enabled.
        /// </summary>
        public bool NextEnabled { get { return false; } }
    }
}
