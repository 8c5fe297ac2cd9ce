/*
 * Hosts a two-step wizard: a selection page and an export page, each placed in its own grid inside
 * pageHost, with the current step held in a WizardState that serves as the DataContext. Changing
 * WizardState.SelectedIndex updates the visibility flags the page grids bind to, and makes the
 * state raise refreshed, which the control forwards as its own refreshed event. Each page is given
 * Advance as its next callback, and the control's Prev, Next, Export and Title properties are read
 * from the current index and page. All pages receive the same PageOptions object.
 */
namespace App.Wizard;

public sealed partial class WizardControl : global::System.Windows.Controls.UserControl
{

    /// <summary>
    /// Raised with null sender and args after Advance has moved to a new page, before that page's
    /// PageChangeAction runs.
    /// </summary>
    private event global::System.EventHandler advanced;

    private event global::System.EventHandler refreshed;

    internal global::App.Wizard.WizardPage[] pages;

    /// <summary>
    /// The object the constructor hands to each page and GetOptions returns.
    /// </summary>
    private global::App.Wizard.PageOptions options = new global::App.Wizard.PageOptions();

    public WizardControl()
    {

        this.InitializeComponent();
        // None of the code below runs in the designer, so no WizardState or pages exist there.
        if (!global::System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
        {
            this.DataContext = new global::App.Wizard.WizardControl.WizardState();
            // The state is set first so the grids built in CreatePages inherit it as their binding
            // source.
            this.CreatePages();
            this.refreshed?.Invoke(default, default);
            // Through this subscription, every later index change reaches the control's refreshed
            // event via UpdateVisibility and OnStateRefreshed.
            this.GetState().AddRefreshed(this.OnStateRefreshed);
            foreach (global::App.Wizard.WizardPage page in this.pages)
            {
                page.Options = this.options;
            }
        }
    }

    /// <summary>
    /// Registered under the same resource key as WizardState's SelectedIndex notification. The
    /// SelectedIndex property below reads and writes the state instead of this property.
    /// </summary>
    private static readonly global::System.Windows.DependencyProperty SelectedIndexProperty = 
        global::System.Windows.DependencyProperty.Register(ResourceStringTable.GetString(1402924345), typeof(global::System.Int32), typeof(global::App.Wizard.WizardControl), new global::System.Windows.PropertyMetadata());

    public void AddAdvanced(global::System.EventHandler handler)
    {
        this.advanced += handler;
    }

    public void RemoveAdvanced(global::System.EventHandler handler)
    {
        this.advanced -= handler;
    }

    public void AddRefreshed(global::System.EventHandler handler)
    {
        this.refreshed += handler;
    }

    public void RemoveRefreshed(global::System.EventHandler handler)
    {
        this.refreshed -= handler;
    }

    /// <summary>
    /// Builds the pages in order, so index 0 is the SelectionPage and index 1 the ExportPage,
    /// matching the cases in WizardState.UpdateVisibility. Both pages get Advance as their next
    /// callback, but only the selection page's refreshed event is forwarded.
    /// </summary>
    private void CreatePages()
    {
        var item2 = new global::App.Wizard.SelectionPage();
        var item3 = new global::App.Wizard.ExportPage();
        item2.AddRefreshed(this.OnPageRefreshed);
        item2.SetNextCallback(new global::App.Wizard.PageCallback(this.Advance));
        item3.SetNextCallback(new global::App.Wizard.PageCallback(this.Advance));
        global::System.Windows.Controls.Grid panel2 = new global::System.Windows.Controls.Grid()
        {
            Margin = new global::System.Windows.Thickness(0)
        };
        // Uses the same key as the BuildingSelectionPCVisible notification, so this grid follows
        // that flag, which UpdateVisibility sets only at index 0. The binding has no Source, so it
        // resolves against the inherited WizardState.
        global::System.Windows.PropertyPath path7 = new global::System.Windows.PropertyPath(ResourceStringTable.GetString(1402924312));
        global::System.Windows.Data.Binding bind7 = new global::System.Windows.Data.Binding()
        {
            Path = path7,
            Converter = new global::App.Wizard.VisibilityConverter(),
            Mode = global::System.Windows.Data.BindingMode.OneWay,
            UpdateSourceTrigger = global::System.Windows.Data.UpdateSourceTrigger.PropertyChanged
        };
        panel2.SetBinding(global::System.Windows.UIElement.VisibilityProperty, bind7);
        panel2.Children.Add(item2);
        this.pageHost.Children.Add(panel2);
        global::System.Windows.Controls.Grid panel1 = new global::System.Windows.Controls.Grid()
        {
            Margin = new global::System.Windows.Thickness(0)
        };
        // Uses the same key as the ConfirmStartVisible notification, so the export page's grid
        // shows only at index 1.
        global::System.Windows.PropertyPath path8 = new global::System.Windows.PropertyPath(ResourceStringTable.GetString(1402924514));
        global::System.Windows.Data.Binding bind8 = new global::System.Windows.Data.Binding()
        {
            Path = path8,
            Converter = new global::App.Wizard.VisibilityConverter(),
            Mode = global::System.Windows.Data.BindingMode.OneWay,
            UpdateSourceTrigger = global::System.Windows.Data.UpdateSourceTrigger.PropertyChanged
        };
        panel1.SetBinding(global::System.Windows.UIElement.VisibilityProperty, bind8);
        panel1.Children.Add(item3);
        this.pageHost.Children.Add(panel1);
        // The array order sets the index each page answers to in SelectedIndex, NextEnabled, Title
        // and both skip walks.
        this.pages = new global::App.Wizard.WizardPage[] { item2, item3 };
    }

    /// <summary>
    /// The args are typed as object so the method still fits EventHandler by contravariance. It
    /// forwards a state refresh to the control's subscribers.
    /// </summary>
    private void OnStateRefreshed(object sender, object e)
    {
        this.OnPageRefreshed(default, default);
    }

    public void RunCurrentPage()
    {
        // A negative index means no page is current. NextEnabled, Title, ExportEnabled and Advance
        // use the same guard.
        if (this.SelectedIndex >= 0)
        {
            this.pages[this.SelectedIndex].SetPage();
        }
    }

    public void GoBack()
    {
        // Steps back exactly one page and ignores SkipPage. GoBackSkippingPages is the variant
        // that passes over skipped pages.
        this.SelectedIndex--;
    }

    public global::System.Boolean PrevEnabled
    {
        get => this.SelectedIndex > 0;
    }

    public global::System.Boolean NextEnabled { get => this.SelectedIndex >= 0 ? this.pages[this.SelectedIndex].NextEnabled : false; }

    /// <summary>
    /// When the index is negative, a fixed resource string is used.
    /// </summary>
    public global::System.String Title { get => this.SelectedIndex >= 0 ? this.pages[this.SelectedIndex].Title : ResourceStringTable.GetString(1402924373); }

    public global::App.Wizard.PageOptions GetOptions()
    {
        return this.options;
    }

    public global::App.Wizard.WizardControl.WizardState GetState()
    {
        // Returns null when DataContext is null, as in the designer or after SetState(null).
        // SelectedIndex, and every property built on it, needs a non-null state.
        return (global::App.Wizard.WizardControl.WizardState)this.DataContext;
    }

    public void SetState(global::App.Wizard.WizardControl.WizardState value)
    {
        // The old state is read before DataContext changes so its handler can be removed.
        // Otherwise the replaced state would keep raising refreshed into this control.
        this.GetState()?.RemoveRefreshed(this.OnStateRefreshed);
        // The page grids inherit the new DataContext, so their visibility bindings switch to the
        // new state's flags. No refreshed event is raised here.
        this.DataContext = value;
        value?.AddRefreshed(this.OnStateRefreshed);
    }

    public global::System.Int32 SelectedIndex { get => this.GetState().SelectedIndex; set => this.GetState().SelectedIndex = value; }

    public void OnTitleChanged(global::System.String title)
    {
    }

    public void GoBackSkippingPages()
    {
        // Index 0 is never skipped. For example, at index 3 with page 2 skipping, prevPage starts
        // at 2, moves to 1 and stops. From index 0, Math.Max keeps the result at 0.
        global::System.Int32 prevPage = global::System.Math.Max(0, this.SelectedIndex - 1);
        while (prevPage > 0 && this.pages[prevPage].SkipPage)
            prevPage--;
        this.SelectedIndex = prevPage;
    }

    private void Advance()
    {
        var nextPage = this.SelectedIndex + 1;
        // Pages whose SkipPage is true are passed over. When no later page remains, as on the last
        // page or from index 0 with page 1 skipping, the wizard stays on the current page.
        while (nextPage < this.pages.Length && this.pages[nextPage].SkipPage)
            nextPage++;
        if (nextPage >= this.pages.Length)
            return;
        // Setting the index first runs UpdateVisibility and the refreshed chain, so the new page
        // is visible before advanced fires and before its PageChangeAction runs. For example, from
        // index 0 with page 1 not skipping, nextPage is 1 and the export grid appears.
        this.SelectedIndex = nextPage;
        this.advanced?.Invoke(default, default);
        if (this.SelectedIndex >= 0)
        {
            this.pages[this.SelectedIndex].PageChangeAction();
        }
    }

    private void OnPageRefreshed(global::System.Object sender, global::System.EventArgs e)
    {
        this.refreshed?.Invoke(default, default);
    }

    /// <summary>
    /// True only while the current page is the ExportPage, which with this page order means index
    /// 1.
    /// </summary>
    public global::System.Boolean ExportEnabled { get => this.SelectedIndex >= 0 && this.pages[this.SelectedIndex] is global::App.Wizard.ExportPage; }

    public global::System.Boolean CancelEnabled { get => true; }

    /// <summary>
    /// Holds the current index and one visibility flag per page section. Each setter raises
    /// PropertyChanged only when the value actually changes, which keeps the grid bindings in step.
    /// </summary>
    public sealed class WizardState : global::System.ComponentModel.INotifyPropertyChanged
    {

        private event global::System.EventHandler refreshed;

        private global::System.Boolean nextReady;

        private global::System.Boolean buildingSelectionPCVisible;

        private global::System.Boolean levelSelectionVisible;

        private global::System.Boolean boxUploadVisible;

        private global::System.Boolean confirmStartVisible;

        private global::System.Int32 selectedIndex;

        private event global::System.ComponentModel.PropertyChangedEventHandler propertyChanged;

        public WizardState()
        {
            // Applies the flags for the default index 0, so a new state starts with only
            // BuildingSelectionPCVisible set.
            this.UpdateVisibility();
        }

        public void AddRefreshed(global::System.EventHandler value)
        {
            this.refreshed += value;
        }

        public void RemoveRefreshed(global::System.EventHandler value)
        {
            this.refreshed -= value;
        }

        private void OnPropertyChanged(global::System.String propName)
        {
            this.propertyChanged?.Invoke(this, new global::System.ComponentModel.PropertyChangedEventArgs(propName));
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            add => this.propertyChanged += value;
            remove => this.propertyChanged -= value;
        }

        public global::System.Boolean NextReady { get => this.nextReady; set { if (this.nextReady != value) { this.nextReady = value; this.OnPropertyChanged(ResourceStringTable.GetString(1402924455)); } } }

        public global::System.Boolean LevelSelectionVisible { get => this.levelSelectionVisible; set { if (this.levelSelectionVisible != value) { this.levelSelectionVisible = value; this.OnPropertyChanged(ResourceStringTable.GetString(1402924503)); } } }

        public global::System.Boolean BoxUploadVisible { get => this.boxUploadVisible; set { if (this.boxUploadVisible != value) { this.boxUploadVisible = value; this.OnPropertyChanged(ResourceStringTable.GetString(1402924491)); } } }

        public global::System.Boolean ConfirmStartVisible { get => this.confirmStartVisible; set { if (this.confirmStartVisible != value) { this.confirmStartVisible = value; this.OnPropertyChanged(ResourceStringTable.GetString(1402924514)); } } }

        public global::System.Boolean BuildingSelectionPCVisible { get => this.buildingSelectionPCVisible; set { if (this.buildingSelectionPCVisible != value) { this.buildingSelectionPCVisible = value; this.OnPropertyChanged(ResourceStringTable.GetString(1402924312)); } } }

        /// <summary>
        /// Assigning the same index does nothing, so neither UpdateVisibility nor refreshed runs.
        /// The SelectedIndex notification is raised before the flags change.
        /// </summary>
        public global::System.Int32 SelectedIndex { get => this.selectedIndex; set { if (this.selectedIndex != value) { this.selectedIndex = value; this.OnPropertyChanged(ResourceStringTable.GetString(1402924345)); this.UpdateVisibility(); } } }

        /// <summary>
        /// Clears all four flags, then sets one by index: 0 sets BuildingSelectionPCVisible and 1
        /// sets ConfirmStartVisible, while any other index leaves all of them false.
        /// LevelSelectionVisible and BoxUploadVisible are only ever cleared here.
        /// </summary>
        private void UpdateVisibility()
        {
            this.ConfirmStartVisible = false;
            this.LevelSelectionVisible = false;
            this.BoxUploadVisible = false;
            this.BuildingSelectionPCVisible = false;
            switch (this.SelectedIndex)
            {
                case 0:
                    this.BuildingSelectionPCVisible = true;
                    break;
                case 1:
                    this.ConfirmStartVisible = true;
                    break;
            }
            // Raised even when no flag changed, for example on a move from index 2 to 3. During
            // the constructor no handler is attached yet, so subscribers hear only later index
            // changes.
            this.refreshed?.Invoke(this, default);
        }
    }
}
