/*
 * Shows a flat list of folders as a tree and lets the user pick one they can write to. The
 * constructor builds the view model, keeps the flat list, and has the view model group folders by
 * parent and build nested nodes recursively from the top level. Tree selection changes record the
 * chosen folder, clearing it for nodes without write permission. Clicking the already selected
 * item closes the window. Callers then read the choice through GetSelectedFolder or
 * GetSelectedPath.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Calbedex.Plugins.Core.RPC;

namespace BoxUpload
{
    /// <summary>
    /// Interaction logic for FolderSelectionWindow.xaml
    /// </summary>
    public sealed partial class FolderSelectionWindow : Window
    {
        public sealed class FolderViewModel : INotifyPropertyChanged
        {
            public event PropertyChangedEventHandler PropertyChanged;
            public void RaisePropertyChanged(String aPropertyName)
            {
                // The event is null until something subscribes, such as a binding, so raising is
                // skipped then.
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(aPropertyName));
                }
            }

            private ObservableCollection<FolderNode> _List;
            public ObservableCollection<FolderNode> List
            {
                get { return _List; }
                set
                {
                    _List = value;
                    RaisePropertyChanged("List");
                }
            }

            public void LoadFolders(List<BoxCADFolder> folders)
            {
                // Groups folders by ParentID. For A with null parent and B with parent A,
                // lookup[null] gives {A} and lookup[A.ID] gives {B}. A key with no entries yields
                // an empty sequence, so leaf nodes get empty Children collections, not null.
                ILookup<EntityId?, BoxCADFolder> lookup = folders.ToLookup(p => p.ParentID);
                // Replacing the whole collection raises the change, so a bound view picks up the
                // new tree.
                List = BuildFolderNodes(lookup);
            }

            /// <summary>
            /// The default null parent selects top-level folders. Any folder whose ParentID matches
            /// no folder's ID is never reached and does not appear in the tree. Recursion depth
            /// equals the depth of the folder tree.
            /// </summary>
            private ObservableCollection<FolderNode> BuildFolderNodes(ILookup<EntityId?, BoxCADFolder> lookup, EntityId? parentId = null)
            {
                ObservableCollection<FolderNode> folders = new ObservableCollection<FolderNode>();
                foreach(var f in lookup[parentId])
                {
                    folders.Add(new FolderNode()
                    {
                        Name = f.Name,
                        Selectable = f.HasWritePermission,
                        Folder = f,
                        Children = BuildFolderNodes(lookup, f.ID)
                    });
                }
                return folders;
            }


            public sealed class FolderNode : INotifyPropertyChanged
            {
                public event PropertyChangedEventHandler PropertyChanged;
                public void RaisePropertyChanged(String aPropertyName)
                {
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs(aPropertyName));
                    }
                }

                public String _Name { get; set; }
                public String Name
                {
                    set
                    {
                        // Raises only on a real change, so setting the same name again stays
                        // silent.
                        if (_Name != value)
                        {
                            _Name = value;
                            RaisePropertyChanged("Name");
                        }
                    }
                    get { return _Name; }
                }

                public bool _Selectable { get; set; }
                public bool Selectable
                {
                    set
                    {
                        if (_Selectable != value)
                        {
                            _Selectable = value;
                            RaisePropertyChanged("Selectable");
                            // StackPanelOpacity is computed from Selectable, so its binding must
                            // be told to re-read as well.
                            RaisePropertyChanged("StackPanelOpacity");
                        }
                    }
                    get { return _Selectable; }
                }

                public double StackPanelOpacity
                {
                    get
                    {
                        // A writable folder shows at full opacity (1) and a read-only one is
                        // dimmed to 0.5.
                        if (Selectable) return 1;
                        else return 0.5;
                    }
                }

                public bool _IsSelected { get; set; }
                public bool IsSelected
                {
                    set 
                    {
                        if(_IsSelected != value)
                        {
                            // The check compares the requested value, but the stored value is
                            // ANDed with Selectable. Setting true on a read-only node stores false
                            // and still raises the change, so a bound view reads back false.
                            _IsSelected = value && Selectable;
                            RaisePropertyChanged("IsSelected");
                        }
                    }
                    get { return _IsSelected; }
                }

                /// <summary>
                /// Nodes start expanded, so the whole tree is open when the window appears.
                /// </summary>
                private bool _IsExpanded = true;
                public bool IsExpanded
                {
                    set { _IsExpanded = value; }
                    get { return _IsExpanded; }
                }

                public BoxCADFolder Folder;

                private ObservableCollection<FolderNode> _Children;
                public ObservableCollection<FolderNode> Children 
                {
                    set 
                    {
                        _Children = value;
                        RaisePropertyChanged("Children");
                    }
                    get { return _Children; }
                }

                /// <summary>
                /// Each node starts with the shared icon from Utils.FolderIcon.
                /// </summary>
                ImageSource _FolderIcon = Utils.FolderIcon;
                public ImageSource FolderIcon
                {
                    set { _FolderIcon = value; }
                    get { return _FolderIcon; }
                }
            }
        }

        private IEnumerable<TreeViewItem> _SelectedItem;
        public IEnumerable<TreeViewItem> GetTreeItems() { return _SelectedItem; }
        public void SetTreeItems(IEnumerable<TreeViewItem> value) { _SelectedItem = value; }

        private BoxCADFolder _SelectedFolder;
        public BoxCADFolder GetSelectedFolder() { return _SelectedFolder; }
        public void SetSelectedFolder(BoxCADFolder value) { _SelectedFolder = value; }

        private IEnumerable<BoxCADFolder> _AllFolder;
        private IEnumerable<BoxCADFolder> AllFolder { get { return _AllFolder; } }
        private void SetAllFolder(IEnumerable<BoxCADFolder> value) { _AllFolder = value; }

        /// <summary>
        /// The view model lives in DataContext. The cast throws if DataContext holds any other
        /// type.
        /// </summary>
        public FolderViewModel GetViewModel() { return (FolderViewModel)DataContext; }
        public void SetViewModel(FolderViewModel value) { DataContext = value; }

        public FolderSelectionWindow(List<BoxCADFolder> allFolder)
        {
            InitializeComponent();
            SetViewModel(new FolderViewModel());
            // The full list is kept for building paths later, apart from the tree built from it.
            SetAllFolder(allFolder);
            GetViewModel().LoadFolders(allFolder);
        }

        private void Cancel(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void TreeView_OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // NewValue is null when the selection is cleared, or not a FolderNode. In either case
            // the null-conditional gives null, and the selection is cleared below.
            var f = (e.NewValue as FolderViewModel.FolderNode)?.Folder;
            // This repeats the write-permission rule behind Selectable, so a read-only folder
            // never becomes the selected folder.
            if (f != null && f.HasWritePermission)
            {
                SetSelectedFolder(f);
            }
            else
            {
                SetSelectedFolder(null);
            }
        }

        /// <summary>
        /// Returns null while no writable folder is selected. Otherwise the path is built from the
        /// selected folder and the full folder list kept by the constructor.
        /// </summary>
        public string GetSelectedPath()
        {
            if (GetSelectedFolder() == null)
                return null;
            var f = GetSelectedFolder();
            return UploadPage.FolderPathHelper.BuildPath(f, AllFolder);
        }

        private void ItemClick(object sender, MouseButtonEventArgs e)
        {
            var clickedFolderItem = e.Source as TreeViewItem;
            // Acts only when the event source is a TreeViewItem that is already selected.
            if(clickedFolderItem != null && clickedFolderItem.IsSelected)
            {
                // Closes only if the clicked node's folder equals the recorded folder under ==. A
                // read-only node's folder is never recorded, so clicking one leaves the window
                // open.
                if ((clickedFolderItem.DataContext as FolderViewModel.FolderNode)?.Folder == GetSelectedFolder())
                {
                    Close();
                }
            }
        }
    }
}
