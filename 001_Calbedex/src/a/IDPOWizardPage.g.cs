#pragma warning disable 1591

namespace a {
    public sealed partial class IDPOWizardPage : System.Windows.Controls.UserControl, rr, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector {
        
        private azc nextRequested;
        
        private System.EventHandler nextEnabledChanged;
        
        internal System.Windows.Controls.Grid mainGrid;
        
        internal System.Windows.Controls.DataGrid modelsGrid;
        
        private bool contentLoaded;

        public IDPOWizardPage() {
            this.InitializeComponent();
            if (!System.ComponentModel.DesignerProperties.GetIsInDesignMode(this)) {
                ViewModel viewModel = new ViewModel();
                this.DataContext = viewModel;
                this.rzo().AddNextEnabledChanged(new System.EventHandler(this.OnViewModelNextEnabledChanged));
            }
        }
        
        public bcy rzc() {
            return this.rzo().Options;
        }
        
        public bcy Options {
            set {
                this.rzo().Options = value;
            }
        }
        
        public string Title {
            get {
                return "ID Preflight Model Review";
            }
        }
        
        public bool SkipPage {
            get {
                return false;
            }
        }
        
        public void rzd(azc handler) {
            azc previous;
            azc current = this.nextRequested;
            do {
                previous = current;
                azc combined = ((azc)(System.Delegate.Combine(previous, handler)));
                current = System.Threading.Interlocked.CompareExchange(ref this.nextRequested, combined, previous);
            }
            while ((current != previous));
        }
        
        public void rze(azc handler) {
            azc previous;
            azc current = this.nextRequested;
            do {
                previous = current;
                azc remaining = ((azc)(System.Delegate.Remove(previous, handler)));
                current = System.Threading.Interlocked.CompareExchange(ref this.nextRequested, remaining, previous);
            }
            while ((current != previous));
        }
        
        public void rzf(System.EventHandler handler) {
            System.EventHandler previous;
            System.EventHandler current = this.nextEnabledChanged;
            do {
                previous = current;
                System.EventHandler combined = ((System.EventHandler)(System.Delegate.Combine(previous, handler)));
                current = System.Threading.Interlocked.CompareExchange(ref this.nextEnabledChanged, combined, previous);
            }
            while ((current != previous));
        }
        
        public void rzg(System.EventHandler handler) {
            System.EventHandler previous;
            System.EventHandler current = this.nextEnabledChanged;
            do {
                previous = current;
                System.EventHandler remaining = ((System.EventHandler)(System.Delegate.Remove(previous, handler)));
                current = System.Threading.Interlocked.CompareExchange(ref this.nextEnabledChanged, remaining, previous);
            }
            while ((current != previous));
        }
        
        public bool NextEnabled {
            get {
                return this.rzo().NextEnabled;
            }
        }
        
        private void OnViewModelNextEnabledChanged(object sender, System.EventArgs e) {
            if ((this.nextEnabledChanged != null)) {
                System.EventHandler handler = this.nextEnabledChanged;
                handler(sender, e);
            }
        }
        
        private void OnFileComboBoxLoaded(object sender, System.Windows.RoutedEventArgs e) {
            System.Windows.Controls.ComboBox comboBox = ((System.Windows.Controls.ComboBox)(sender));
            comboBox.DropDownClosed -= this.OnFileComboBoxDropDownClosed;
            comboBox.DropDownClosed += this.OnFileComboBoxDropDownClosed;
        }
        
        private void OnFileComboBoxDropDownClosed(object sender, System.EventArgs e) {
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.rzo().UpdateNextEnabled), ((System.Windows.Controls.ComboBox)(sender)).DataContext);
            this.ClearGridSelection();
        }
        
        private void ClearGridSelection() {
            this.modelsGrid.UnselectAll();
        }
        
        public void __n65c7ebc8f03462624132e14f() {
            this.rzo().ModelMatches = new System.Collections.Generic.List<object>();
            this.rzo().Sites = new System.Collections.Generic.List<object>();
            this.rzo().SitesEnabled = false;
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.rzo().LoadSites), this.Dispatcher);
        }
        
        public void __nee58eb885ab784ac846ce5ef() {
            if ((this.nextRequested != null)) {
                int siteId = ((PluginCore.RPC.ViewSite)(this.rzo().SelectedSite)).ID;
                string proxyUrl = ((PluginCore.RPC.ViewSite)(this.rzo().SelectedSite)).ProxyUrl;
                int adminSiteRightsId = ((PluginCore.RPC.ViewSite)(this.rzo().SelectedSite)).AdminSiteRightsID;
                int buildingId = ((PluginCore.RPC.ViewBuilding)(this.rzo().SelectedBuilding)).BuildingID;
                int baseId = ((PluginCore.RPC.ViewBuilding)(this.rzo().SelectedBuilding)).BaseID;
                this.rzc().pyp.Clear();
                bat client = this.rzo().Options.pzc();
                PluginCore.RPC.BuildingModelSelection selection = null;
                if (this.ConfirmFileTypes()) {
                    return;
                }
                int selectedCount = 0;
                foreach (ModelMatch match in this.rzo().ModelMatches) {
                    ViewModel.ModelFile model = (match.CheckedModel as ViewModel.ModelFile);
                    if (model.Checked) {
                        selectedCount = (selectedCount + 1);
                        ViewModel.ModelFile file = ((ViewModel.ModelFile)(match.SelectedFile));
                        int buildingModelId = 0;
                        if ((file.BuildingModel != null)) {
                            buildingModelId = file.BuildingModel.ID;
                        }
                        string externalId = null;
                        if (((file.BuildingModel != null) 
                                    && (file.BuildingModel.MainUpload != null))) {
                            externalId = file.BuildingModel.MainUpload.ExternalID;
                        }
                        selection = client.ozh(siteId, buildingId, buildingModelId, model.ModelGuid, model.FileName);
                        if ((selection == null)) {
                            System.Windows.MessageBox.Show("Failed to Accept Selected File Name");
                            return;
                        }
                        string buildingModelExternalId = selection.BuildingModelExternalId;
                        if (((buildingModelExternalId != null) 
                                    && (buildingModelExternalId.Trim() == string.Empty))) {
                            buildingModelExternalId = null;
                        }
                        string uploadId;
                        if ((buildingModelExternalId != null)) {
                            uploadId = buildingModelExternalId;
                        }
                        else {
                            uploadId = System.Guid.NewGuid().ToString();
                        }
                        if (selection.ShowMsgBox) {
                            System.Windows.MessageBoxResult answer = System.Windows.MessageBox.Show((model.FileName + (" " + selection.DisplayMessage)), (model.FileName + (" " + selection.Title)), System.Windows.MessageBoxButton.YesNo);
                            if ((answer == System.Windows.MessageBoxResult.No)) {
                                return;
                            }
                        }
                        this.rzc().pyc = siteId;
                        this.rzc().pxz = proxyUrl;
                        this.rzc().pyd = adminSiteRightsId;
                        this.rzc().pyf = buildingId;
                        this.rzc().pyg = baseId;
                        this.rzc().pxw = buildingModelExternalId;
                        this.rzc().pxy = externalId;
                        this.rzc().pyi = file.Surroundings;
                        bcy.bda upload = new bcy.bda();
                        upload.pzi = model.Model;
                        upload.pzk = System.IO.Path.GetFileName(model.Model.FileName);
                        upload.pzl = System.IO.Path.GetFileName(model.Model.SourceFileName);
                        upload.pzj = model.UploadRooms;
                        upload.pzn = buildingModelId;
                        upload.pzm = file.ModelName;
                        upload.pzo = uploadId;
                        this.rzc().pyp.Add(upload);
                        if (this.rzc().pyi) {
                            this.rzc().pyj = true;
                        }
                        if (!string.IsNullOrWhiteSpace(this.rzc().pxs)) {
                            try {
                                bbl checker = new bbl(this.rzc().pyb, 0, this.rzc().pxs);
                                this.rzc().pye = checker.itx(adminSiteRightsId, buildingModelId);
                            }
                            catch (System.Exception ex) {
                                if ((ex is bbl.bbn)) {
                                    System.Windows.MessageBox.Show(ex.Message);
                                }
                                if ((ex is bbl.bbm)) {
                                    System.Windows.MessageBox.Show("There are multiple 2D assets with the same name for the selected site. Please choose a unique name and try again.");
                                }
                                else {
                                    System.Windows.MessageBox.Show("Failed to Accept Selected File Name");
                                }
                                return;
                            }
                        }
                    }
                }
                if ((selectedCount == 0)) {
                    System.Windows.MessageBox.Show("There are no selected files to upload", "No Selected Files", System.Windows.MessageBoxButton.OK);
                    return;
                }
                this.nextRequested();
            }
        }
        
        private bool ConfirmFileTypes() {
            int revitCount = 0;
            int navisworksCount = 0;
            foreach (object item in this.rzo().ModelMatches) {
                ViewModel.ModelFile model = (((ModelMatch)(item)).CheckedModel as ViewModel.ModelFile);
                if (model.Checked) {
                    string extension = System.IO.Path.GetExtension(model.FileName);
                    if ((extension == ".rvt")) {
                        revitCount = (revitCount + 1);
                    }
                    else {
                        if ((extension == ".nwd")) {
                            navisworksCount = (navisworksCount + 1);
                            continue;
                        }
                        continue;
                    }
                }
            }
            if (((revitCount > 0) 
                        || (navisworksCount > 0))) {
                if ((System.Windows.MessageBox.Show(("It is highly recommended that you convert Revit files to NWCs for upload. Filter 3D models can be uploaded as NWD files." 
                        + "Click OK to Continue. Click Cancel to go back and make another selection."), "File Type Warning", System.Windows.MessageBoxButton.OKCancel) == System.Windows.MessageBoxResult.Cancel)) {
                    return true;
                }
            }
            return false;
        }
        
        private void OnPageVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e) {
        }
        
        public ViewModel rzo() {
            return ((ViewModel)(this.DataContext));
        }
        
        public void rzp(ViewModel viewModel) {
            this.DataContext = viewModel;
        }
        
        private void OnHelpLinkClick(object sender, System.Windows.RoutedEventArgs e) {
            System.Diagnostics.Process.Start("https://help.example/");
        }
        
        private void OnSiteSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            this.rzo().Buildings = new System.Collections.Generic.List<object>();
            this.rzo().BuildingsEnabled = false;
            foreach (object item in this.rzo().ModelMatches) {
                ((ModelMatch)(item)).Files = new System.Collections.Generic.List<object>();
            }
            this.rzo().BuildingModelsEnabled = false;
            this.rzo().NextEnabled = false;
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.rzo().LoadBuildings));
        }
        
        private void OnBuildingSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            foreach (object item in this.rzo().ModelMatches) {
                ((ModelMatch)(item)).Files = new System.Collections.Generic.List<object>();
            }
            this.rzo().BuildingModelsEnabled = false;
            this.rzo().NextEnabled = false;
            if ((this.rzo().ModelMatches.Count > 0)) {
                System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.rzo().LoadBuildingModels));
            }
        }
        
        private void OnModelsGridVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e) {
            if ((this.Visibility == System.Windows.Visibility.Visible)) {
                this.rzo().AccountRestrictions = "Searching for models...";
                System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.rzo().LoadModelsDelayed), this.Dispatcher);
            }
        }
        
        private void OnModelSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            if ((e.AddedItems.Count > 0)) {
                System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.rzo().UpdateNextEnabled));
            }
        }
        
        private void OnCheckedClick(object sender, System.Windows.RoutedEventArgs e) {
            System.Windows.Controls.CheckBox checkBox = (sender as System.Windows.Controls.CheckBox);
            if (((checkBox != null) && checkBox.IsChecked.HasValue)) {
                foreach (object item in this.modelsGrid.SelectedItems) {
                    ((item as ModelMatch).CheckedModel as ViewModel.ModelFile).Checked = checkBox.IsChecked.Value;
                }
            }
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.rzo().UpdateNextEnabled));
        }
        
        private void OnUploadRoomsClick(object sender, System.Windows.RoutedEventArgs e) {
            System.Windows.Controls.CheckBox checkBox = (sender as System.Windows.Controls.CheckBox);
            if (((checkBox != null) && checkBox.IsChecked.HasValue)) {
                foreach (object item in this.modelsGrid.SelectedItems) {
                    ((item as ModelMatch).CheckedModel as ViewModel.ModelFile).UploadRooms = checkBox.IsChecked.Value;
                }
            }
        }
        
        private void OnCellPreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            System.Windows.Controls.DataGridCell cell = sender as System.Windows.Controls.DataGridCell;
            this.rzz(cell, e);
        }

        private void OnCellPreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e) {
            System.Windows.Controls.DataGridCell cell = sender as System.Windows.Controls.DataGridCell;
            this.rzz(cell, e);
        }
        
        private static T FindParent<T>(System.Windows.UIElement element) where T : System.Windows.UIElement
        {
            for (System.Windows.UIElement current = element; current != null; current = System.Windows.Media.VisualTreeHelper.GetParent(current) as System.Windows.UIElement)
            {
                T found = current as T;
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (this.contentLoaded) {
                return;
            }
            this.contentLoaded = true;
            System.Uri resourceLocator = new System.Uri("UI/Upload_2D/IDPOWizardPage.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocator);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
                ((IDPOWizardPage)(target)).IsVisibleChanged += new System.Windows.DependencyPropertyChangedEventHandler(this.OnPageVisibleChanged);
                return;
            case 3:
                this.mainGrid = ((System.Windows.Controls.Grid)(target));
                return;
            case 4:
                ((System.Windows.Documents.Hyperlink)(target)).Click += new System.Windows.RoutedEventHandler(this.OnHelpLinkClick);
                return;
            case 5:
                ((System.Windows.Controls.ComboBox)(target)).SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.OnSiteSelectionChanged);
                return;
            case 6:
                ((System.Windows.Controls.ComboBox)(target)).SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.OnBuildingSelectionChanged);
                return;
            case 7:
                this.modelsGrid = ((System.Windows.Controls.DataGrid)(target));
                this.modelsGrid.IsVisibleChanged += new System.Windows.DependencyPropertyChangedEventHandler(this.OnModelsGridVisibleChanged);
                return;
            default:
                this.contentLoaded = true;
                return;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        void System.Windows.Markup.IStyleConnector.Connect(int connectionId, object target) {
            System.Windows.EventSetter eventSetter;
            switch (connectionId)
            {
            case 2:
                eventSetter = new System.Windows.EventSetter();
                eventSetter.Event = System.Windows.UIElement.PreviewMouseLeftButtonDownEvent;
                eventSetter.Handler = new System.Windows.Input.MouseButtonEventHandler(this.OnCellPreviewMouseLeftButtonDown);
                ((System.Windows.Style)(target)).Setters.Add(eventSetter);
                eventSetter = new System.Windows.EventSetter();
                eventSetter.Event = System.Windows.UIElement.PreviewTextInputEvent;
                eventSetter.Handler = new System.Windows.Input.TextCompositionEventHandler(this.OnCellPreviewTextInput);
                ((System.Windows.Style)(target)).Setters.Add(eventSetter);
                return;
            case 8:
                eventSetter = new System.Windows.EventSetter();
                eventSetter.Event = System.Windows.Controls.Primitives.ButtonBase.ClickEvent;
                eventSetter.Handler = new System.Windows.RoutedEventHandler(this.OnCheckedClick);
                ((System.Windows.Style)(target)).Setters.Add(eventSetter);
                return;
            case 9:
                eventSetter = new System.Windows.EventSetter();
                eventSetter.Event = System.Windows.FrameworkElement.LoadedEvent;
                eventSetter.Handler = new System.Windows.RoutedEventHandler(this.OnFileComboBoxLoaded);
                ((System.Windows.Style)(target)).Setters.Add(eventSetter);
                return;
            case 10:
                eventSetter = new System.Windows.EventSetter();
                eventSetter.Event = System.Windows.Controls.Primitives.ButtonBase.ClickEvent;
                eventSetter.Handler = new System.Windows.RoutedEventHandler(this.OnUploadRoomsClick);
                ((System.Windows.Style)(target)).Setters.Add(eventSetter);
                return;
            }
        }

        public class ViewModel : System.ComponentModel.INotifyPropertyChanged
        {
            private System.Collections.ObjectModel.ObservableCollection<System.Windows.Controls.ComboBoxItem> comboBoxItems;

            private System.Windows.Controls.ComboBoxItem selectedComboBoxItem;

            public bcy Options;

            private System.Collections.Generic.List<object> sites = new System.Collections.Generic.List<object>();

            private object selectedSite;

            private System.Collections.Generic.List<object> buildings = new System.Collections.Generic.List<object>();

            private object selectedBuilding;

            private System.Collections.Generic.List<object> modelMatches;

            private bool sitesEnabled;

            private bool buildingsEnabled;

            private bool buildingModelsEnabled;

            private bool nextEnabled;

            private string accountRestrictions;

            private string message;

            private System.EventHandler nextEnabledChanged;

            private System.ComponentModel.PropertyChangedEventHandler propertyChanged;

            private PluginCore.RPC.ExportSettings exportSettings;

            private System.ComponentModel.AsyncOperation asyncOperation = System.ComponentModel.AsyncOperationManager.CreateOperation(null);

            public System.Collections.ObjectModel.ObservableCollection<System.Windows.Controls.ComboBoxItem> cbItems
            {
                get
                {
                    return this.comboBoxItems;
                }
                set
                {
                    this.comboBoxItems = value;
                }
            }
            
            public System.Windows.Controls.ComboBoxItem SelectedcbItem
            {
                get
                {
                    return this.selectedComboBoxItem;
                }
                set
                {
                    this.selectedComboBoxItem = value;
                }
            }

            public System.Collections.Generic.List<object> _ModelMatches
            {
                get
                {
                    return this.modelMatches;
                }
                set
                {
                    this.modelMatches = value;
                }
            }

            public void AddNextEnabledChanged(System.EventHandler handler) {
                System.EventHandler previous;
                System.EventHandler current = this.nextEnabledChanged;
                do {
                    previous = current;
                    System.EventHandler combined = ((System.EventHandler)(System.Delegate.Combine(previous, handler)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.nextEnabledChanged, combined, previous);
                }
                while ((current != previous));
            }
            
            public void RemoveNextEnabledChanged(System.EventHandler handler) {
                System.EventHandler previous;
                System.EventHandler current = this.nextEnabledChanged;
                do {
                    previous = current;
                    System.EventHandler remaining = ((System.EventHandler)(System.Delegate.Remove(previous, handler)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.nextEnabledChanged, remaining, previous);
                }
                while ((current != previous));
            }

            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
                add {
                    System.ComponentModel.PropertyChangedEventHandler previous;
                    System.ComponentModel.PropertyChangedEventHandler current = this.propertyChanged;
                    do {
                        previous = current;
                        System.ComponentModel.PropertyChangedEventHandler combined = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(previous, value)));
                        current = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, combined, previous);
                    }
                    while ((current != previous));
                }
                remove {
                    System.ComponentModel.PropertyChangedEventHandler previous;
                    System.ComponentModel.PropertyChangedEventHandler current = this.propertyChanged;
                    do {
                        previous = current;
                        System.ComponentModel.PropertyChangedEventHandler remaining = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(previous, value)));
                        current = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, remaining, previous);
                    }
                    while ((current != previous));
                }
            }
            
            protected void OnPropertyChanged(string propertyName) {
                if ((this.propertyChanged != null)) {
                    this.propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                }
            }
            
            public System.Collections.Generic.List<object> Sites {
                get {
                    return this.sites;
                }
                set {
                    if ((this.sites == value)) {
                        return;
                    }
                    this.sites = value;
                    this.OnPropertyChanged("Sites");
                }
            }
            
            public string AccountRestrictions {
                get {
                    return this.accountRestrictions;
                }
                set {
                    if ((this.accountRestrictions == value)) {
                        return;
                    }
                    this.accountRestrictions = value;
                    this.OnPropertyChanged("AccountRestrictions");
                }
            }
            
            public System.Collections.Generic.List<object> Buildings {
                get {
                    return this.buildings;
                }
                set {
                    if ((this.buildings == value)) {
                        return;
                    }
                    this.buildings = value;
                    this.OnPropertyChanged("Buildings");
                }
            }
            
            public System.Collections.Generic.List<object> ModelMatches {
                get {
                    return this._ModelMatches;
                }
                set {
                    if ((this._ModelMatches == value)) {
                        return;
                    }
                    this._ModelMatches = value;
                    this.OnPropertyChanged("ModelMatches");
                }
            }
            
            public bool SitesEnabled {
                get {
                    return this.sitesEnabled;
                }
                set {
                    if ((this.sitesEnabled == value)) {
                        return;
                    }
                    this.sitesEnabled = value;
                    this.OnPropertyChanged("SitesEnabled");
                }
            }
            
            public bool BuildingsEnabled {
                get {
                    return this.buildingsEnabled;
                }
                set {
                    if ((this.buildingsEnabled == value)) {
                        return;
                    }
                    this.buildingsEnabled = value;
                    this.OnPropertyChanged("BuildingsEnabled");
                }
            }
            
            public bool BuildingModelsEnabled {
                get {
                    return this.buildingModelsEnabled;
                }
                set {
                    if ((this.buildingModelsEnabled == value)) {
                        return;
                    }
                    this.buildingModelsEnabled = value;
                    this.OnPropertyChanged("ModelsEnabled");
                    this.OnPropertyChanged("cmbEnabled");
                }
            }
            
            public PluginCore.RPC.ExportSettings ExportSettings {
                get {
                    return this.exportSettings;
                }
                set {
                    if ((this.exportSettings == value)) {
                        return;
                    }
                    this.exportSettings = value;
                    this.OnPropertyChanged("ChildOptions");
                }
            }
            
            public bool NextEnabled {
                get {
                    return this.nextEnabled;
                }
                set {
                    if ((this.nextEnabled == value)) {
                        return;
                    }
                    this.nextEnabled = value;
                    this.OnPropertyChanged("NextEnabled");
                    this.OnPropertyChanged("NextVisibility");
                    this.asyncOperation.Post(new System.Threading.SendOrPostCallback((object state) => {
                        if ((this.nextEnabledChanged != null)) {
                            this.nextEnabledChanged(null, null);
                        }
                    }), null);
                }
            }
            
            public object SelectedSite {
                get {
                    return this.selectedSite;
                }
                set {
                    if ((this.selectedSite == value)) {
                        return;
                    }
                    this.selectedSite = value;
                    this.OnPropertyChanged("SelectedSite");
                }
            }
            
            public object SelectedBuilding {
                get {
                    return this.selectedBuilding;
                }
                set {
                    if ((this.selectedBuilding == value)) {
                        return;
                    }
                    this.selectedBuilding = value;
                    this.OnPropertyChanged("SelectedBuilding");
                }
            }
            
            public string Message {
                get {
                    return this.message;
                }
                set {
                    if ((this.message == value)) {
                        return;
                    }
                    this.message = value;
                    this.OnPropertyChanged("Message");
                }
            }
            
            internal void LoadSites(object state) {
                System.Collections.Generic.List<PluginCore.RPC.ViewSite> siteList;
                bat client = this.Options.pzc();
                System.Collections.Generic.List<object> items = new System.Collections.Generic.List<object>();
                try {
                    siteList = client.ozd();
                    if ((siteList.Count > 1)) {
                        items.Add(new aai<string>("Please select one of your authorized Sites"));
                    }
                    else {
                        if ((siteList.Count == 0)) {
                            items.Add(new aai<string>("There are no authorized sites for this account"));
                        }
                    }
                    items.AddRange(siteList);
                }
                catch (System.Exception) {
                    items.Add(new aai<string>("Failed to get Access to your account information. Please make sure you are connected to the network [2]"));
                }
                foreach (object item in items) {
                    PluginCore.RPC.ViewSite site = (item as PluginCore.RPC.ViewSite);
                    if ((site != null)) {
                        System.Text.StringBuilder applications = new System.Text.StringBuilder();
                        foreach (PluginCore.RPC.ViewSiteApplicationTypeEnum application in System.Linq.Enumerable.Distinct(site.Applications)) {
                            if ((applications.Length > 0)) {
                                applications.Append(", ");
                            }
                            string applicationName = application.ToString().Replace("Snag2D", "Snag").Replace("Snag3D", "Snag").Replace("SnagRFI", " RFI");
                            applications.Append(applicationName);
                        }
                        if ((applications.Length > 0)) {
                            site.Name = (applications.ToString() + (" | " + site.Name));
                        }
                    }
                }
                this.Sites = items;
                object preferredSite = null;
                bool allAgree = true;
                foreach (ModelMatch match in this.ModelMatches) {
                    PluginCore.RPC.ExportSettings settings = null;
                    try {
                        ModelFile model = (match.CheckedModel as ModelFile);
                        settings = client.oyy(0, model.ModelGuid, model.FileName, 0);
                    }
                    catch {
                    }
                    if (((settings != null) 
                                && (settings.SelectedSiteID != 0))) {
                        foreach (object item in items) {
                            if ((item is PluginCore.RPC.ViewSite)) {
                                PluginCore.RPC.ViewSite site = ((PluginCore.RPC.ViewSite)(item));
                                if ((site.ID == settings.SelectedSiteID)) {
                                    if (((preferredSite != null) 
                                                && (site.Equals(preferredSite) == false))) {
                                        allAgree = false;
                                        preferredSite = site;
                                        break;
                                    }
                                    preferredSite = site;
                                    break;
                                }
                            }
                        }
                    }
                    if ((settings != null)) {
                        this.AccountRestrictions = settings.ModelConflictMessage;
                    }
                }
                if ((allAgree && (preferredSite != null))) {
                    this.SelectedSite = preferredSite;
                }
                else {
                    this.SelectedSite = items[0];
                }
                this.SitesEnabled = true;
            }
            
            internal void LoadBuildings(object state) {
                if ((this.SelectedSite is PluginCore.RPC.ViewSite)) {
                    PluginCore.RPC.ViewSite site = ((PluginCore.RPC.ViewSite)(this.SelectedSite));
                    bat client = this.Options.pzc();
                    PluginCore.RPC.ViewBuilding[] buildingList;
                    try {
                        buildingList = System.Linq.Enumerable.ToArray(client.ozb(site.ID));
                    }
                    catch {
                        buildingList = null;
                    }
                    System.Collections.Generic.List<object> items = new System.Collections.Generic.List<object>();
                    if ((buildingList == null)) {
                        items.Add(new aai<string>("Failed to get Access to your account information. Please make sure you are connected to the network [2]"));
                    }
                    else {
                        if ((buildingList.Length > 1)) {
                            items.Add(new aai<string>("Please select one of the following buildings:"));
                        }
                        else {
                            if ((buildingList.Length == 0)) {
                                items.Add(new aai<string>("There are no buildings for the selected site"));
                            }
                        }
                        items.AddRange(buildingList);
                    }

                    object preferredBuilding = null;
                    bool allAgree = true;

                    foreach (ModelMatch match in this.ModelMatches) {
                        PluginCore.RPC.ExportSettings settings = null;
                        try {
                            ModelFile model = (match.CheckedModel as ModelFile);
                            settings = client.oyy(site.ID, model.ModelGuid, model.FileName, 0);
                        }
                        catch {
                        }
                        if ((settings != null)) {
                            this.AccountRestrictions = settings.ModelConflictMessage;
                        }
                        if (((settings != null) 
                                    && (settings.SelectedBuildingID != 0))) {
                            foreach (object item in items) {
                                if ((item is PluginCore.RPC.ViewBuilding)) {
                                    PluginCore.RPC.ViewBuilding building = ((PluginCore.RPC.ViewBuilding)(item));
                                    if ((building.BuildingID == settings.SelectedBuildingID)) {
                                        if (((preferredBuilding != null) 
                                                    && (building.Equals(preferredBuilding) == false))) {
                                            allAgree = false;
                                            preferredBuilding = building;
                                            break;
                                        }
                                        preferredBuilding = building;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    if ((allAgree && (preferredBuilding != null))) {
                        this.SelectedBuilding = preferredBuilding;
                    }
                    else {
                        this.SelectedBuilding = items[0];
                    }
                    this.Buildings = items;
                    this.BuildingsEnabled = true;
                }
            }
            
            internal void UpdateNextEnabled(object state) {
                bat client = this.Options.pzc();
                if ((state != null)) {
                    ModelMatch match = state as ModelMatch;
                    if ((match.SelectedFile is ModelFile)) {
                        PluginCore.RPC.ExportSettings settings = null;
                        PluginCore.RPC.ViewBuildingModel buildingModel = ((ModelFile)(match.SelectedFile)).BuildingModel;
                        PluginCore.RPC.ViewSite site = (this.SelectedSite as PluginCore.RPC.ViewSite);
                        try {
                            string fileName = System.IO.Path.GetFileName(((ModelFile)(match.CheckedModel)).Model.FileName);
                            int siteId = 0;
                            if ((site != null)) {
                                siteId = site.ID;
                            }
                            System.Guid modelGuid = ((ModelFile)(match.CheckedModel)).Model.Guid;
                            int buildingModelId = 0;
                            if ((buildingModel != null)) {
                                buildingModelId = buildingModel.ID;
                            }
                            settings = client.oyy(siteId, modelGuid.ToString(), fileName, buildingModelId);
                        }
                        catch {
                            this.AccountRestrictions = "Failed to check selected file for Export Settings [1]";
                        }
                        if ((settings != null)) {
                            this.AccountRestrictions = settings.ModelConflictMessage;
                        }
                    }
                }
                bool allSelected = true;
                foreach (ModelMatch match in this.ModelMatches) {
                    ModelFile model = (match.CheckedModel as ModelFile);
                    if ((!(match.SelectedFile is ModelFile) 
                                && model.Checked)) {
                        allSelected = false;
                    }
                }
                this.NextEnabled = (this.BuildingModelsEnabled && allSelected);
            }
            
            internal static void AppendModelName(ModelFile file, bool stripExisting) {
                if ((file.FileName.Contains(" ") 
                            && stripExisting)) {
                    file.FileName = file.FileName.Substring(0, file.FileName.IndexOf(" "));
                }
                if (((file.ModelName != "No Selection") 
                            && (file.ModelName != string.Empty))) {
                    file.FileName = (file.FileName + (" " + file.ModelName));
                }
            }
            
            internal void LoadBuildingModels(object state) {
                if ((this.SelectedBuilding is PluginCore.RPC.ViewBuilding)) {
                    PluginCore.RPC.ViewBuilding building = ((PluginCore.RPC.ViewBuilding)(this.SelectedBuilding));
                    bat client = this.Options.pzc();
                    System.Collections.Generic.List<PluginCore.RPC.ViewBuildingModel> buildingModels;
                    try {
                        buildingModels = client.oyv(building.BuildingID);
                    }
                    catch {
                        buildingModels = null;
                    }
                    try {
                        this.Options.pyt = client.ozc(building.BuildingID, null).LevelsAllowed;
                    }
                    catch {
                        return;
                    }
                    foreach (ModelMatch match in this.ModelMatches) {
                        System.Collections.Generic.List<object> files = new System.Collections.Generic.List<object>();
                        if ((buildingModels == null)) {
                            files.Add(new tb<string>("Failed to get Access to your account information. Please make sure you are connected to the network [2]"));
                        }
                        else {
                            System.Collections.Generic.List<ModelFile> existingFiles = new System.Collections.Generic.List<ModelFile>();
                            foreach (PluginCore.RPC.ViewBuildingModel buildingModel in buildingModels) {
                                ModelFile existingFile = new ModelFile();
                                existingFile.BuildingModel = buildingModel;
                                existingFile.FileName = null;
                                if ((buildingModel.MainUpload != null)) {
                                    existingFile.FileName = buildingModel.MainUpload.FileName;
                                }
                                existingFile.ModelName = buildingModel.Name;
                                existingFile.Surroundings = buildingModel.Surroundings;
                                if (((existingFile.FileName == string.Empty) 
                                            || (existingFile.FileName == null))) {
                                    existingFile.FileName = "No file path found in database";
                                }
                                ViewModel.AppendModelName(existingFile, false);
                                existingFiles.Add(existingFile);
                            }
                            ModelFile newModel = new ModelFile();
                            newModel.FileName = "New 3D Model";
                            newModel.ModelName = null;
                            newModel.Surroundings = false;
                            newModel.BuildingModel = null;
                            files.Add(newModel);
                            files.AddRange(existingFiles);
                        }
                        ModelFile checkedModel = (match.CheckedModel as ModelFile);
                        foreach (object item in files) {
                            ModelFile file = (item as ModelFile);
                            if ((file == null)) {
                                continue;
                            }
                            string externalId = null;
                            if (((file.BuildingModel != null) 
                                        && (file.BuildingModel.MainUpload != null))) {
                                externalId = file.BuildingModel.MainUpload.ExternalID;
                            }
                            if (((externalId != null) 
                                        && (externalId != checkedModel.ModelGuid))) {
                                file.Enabled = false;
                                continue;
                            }
                            file.Enabled = true;
                            match.SelectedFile = file;
                        }
                        match.Files = files;
                    }
                    this.BuildingModelsEnabled = true;
                    this.UpdateNextEnabled(null);
                }
            }
            
            internal void LoadModelsDelayed(object dispatcher) {
                System.Threading.Thread.Sleep(100);
                ((System.Windows.Threading.Dispatcher)(dispatcher)).Invoke(new System.Windows.Forms.MethodInvoker(this.FindModels));
                if ((this.ModelMatches.Count > 0)) {
                    if ((this.Buildings.Count > 0)) {
                        this.LoadBuildingModels(this);
                    }
                }
            }
            
            private void FindModels() {
                System.Collections.Generic.List<object> matches = new System.Collections.Generic.List<object>();
                foreach (Autodesk.Navisworks.Api.Model model in this.Options.pzb().Models) {
                    if (dje_qWC4HSR4JYCELYGDHK9FHQFPDAPYGGJDSNDMVPM5GXKXF7TXLE3VA_ejd.tdm(model.RootItem)) {
                        ModelFile file = new ModelFile();
                        file.FileName = System.IO.Path.GetFileName(model.FileName);
                        file.ModelGuid = model.Guid.ToString();
                        file.Model = model;
                        file.Color = System.Windows.Media.Brushes.Red;
                        file.Checked = true;
                        file.UploadRooms = true;
                        file.Completion = 5;
                        file.path = model.FileName;
                        ModelMatch match = new ModelMatch();
                        match.CheckedModel = file;
                        matches.Add(match);
                    }
                }
                this.ModelMatches = matches;
                if ((this.ModelMatches.Count == 0)) {
                    this.AccountRestrictions = "No .nwd or .rvt files can be found for the selected model";
                }
                else {
                    this.AccountRestrictions = string.Empty;
                }
            }

            public sealed class ModelFile : System.ComponentModel.INotifyPropertyChanged
            {
                private System.ComponentModel.PropertyChangedEventHandler propertyChanged;

                private string fileName;

                private bool enabled;

                public bool Surroundings;

                public string ModelName;

                public string ModelGuid;

                public PluginCore.RPC.ViewBuildingModel BuildingModel;

                public Autodesk.Navisworks.Api.Model Model;

                private System.Windows.Media.SolidColorBrush color;

                private bool isChecked;

                private bool uploadRooms;

                private int completion;

                private string filePath;

                public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
                    add {
                        System.ComponentModel.PropertyChangedEventHandler previous;
                        System.ComponentModel.PropertyChangedEventHandler current = this.propertyChanged;
                        do {
                            previous = current;
                            System.ComponentModel.PropertyChangedEventHandler combined = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(previous, value)));
                            current = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, combined, previous);
                        }
                        while ((current != previous));
                    }
                    remove {
                        System.ComponentModel.PropertyChangedEventHandler previous;
                        System.ComponentModel.PropertyChangedEventHandler current = this.propertyChanged;
                        do {
                            previous = current;
                            System.ComponentModel.PropertyChangedEventHandler remaining = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(previous, value)));
                            current = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, remaining, previous);
                        }
                        while ((current != previous));
                    }
                }
                
                public string FileName {
                    get {
                        return this.fileName;
                    }
                    set {
                        this.fileName = value;
                    }
                }
                
                public bool Enabled {
                    get {
                        return this.enabled;
                    }
                    set {
                        this.enabled = value;
                        this.OnPropertyChanged("Enabled");
                    }
                }
                
                public System.Windows.Media.SolidColorBrush Color {
                    get {
                        return this.color;
                    }
                    set {
                        this.color = value;
                    }
                }
                
                public bool Checked {
                    get {
                        return this.isChecked;
                    }
                    set {
                        this.isChecked = value;
                        this.OnPropertyChanged("Checked");
                    }
                }
                
                public bool UploadRooms {
                    get {
                        return this.uploadRooms;
                    }
                    set {
                        this.uploadRooms = value;
                        this.OnPropertyChanged("UploadRooms");
                    }
                }
                
                public int Completion {
                    get {
                        return this.completion;
                    }
                    set {
                        this.completion = value;
                    }
                }
                
                public string path {
                    get {
                        return this.filePath;
                    }
                    set {
                        this.filePath = value;
                    }
                }
                
                private void OnPropertyChanged(string propertyName) {
                    System.ComponentModel.PropertyChangedEventHandler handler = this.propertyChanged;
                    if ((handler != null)) {
                        handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                    }
                }
            }
        }

        public sealed class ModelMatch : ViewModel
        {
            private object checkedModel;

            private object extra;

            private object selectedFile;

            private System.Collections.Generic.List<object> files;

            private void SetSelectedFile(object value) {
                this.selectedFile = value;
            }

            private object GetSelectedFile() {
                return this.selectedFile;
            }

            public object CheckedModel {
                get {
                    return this.checkedModel;
                }
                set {
                    if ((this.checkedModel == value)) {
                        return;
                    }
                    this.checkedModel = value;
                }
            }
            
            public object SelectedFile {
                get {
                    return this.GetSelectedFile();
                }
                set {
                    if ((this.GetSelectedFile() == value)) {
                        return;
                    }
                    this.SetSelectedFile(value);
                    this.OnPropertyChanged("SelectedFile");
                }
            }
            
            public System.Collections.Generic.List<object> Files {
                get {
                    return this.files;
                }
                set {
                    if ((this.files == value)) {
                        return;
                    }
                    this.files = value;
                    this.OnPropertyChanged("Files");
                }
            }
        }
    }
}

#pragma warning restore 1591
