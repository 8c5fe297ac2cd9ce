/*
 * Shows a flat list of BoxCADFolder records as a WPF tree and lets the user pick a folder that has
 * write permission. The constructor stores the flat list and installs a FolderTreeViewModel as
 * DataContext. The view model groups the folders by ParentID and builds nested FolderNode
 * collections recursively, starting from folders with a null ParentID. Selection changes in the
 * tree update the selected folder, or clear it for read-only folders. Double-clicking the selected
 * item or pressing the close button closes the window, after which callers read GetSelectedFolder
 * or GetSelectedFolderPath.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Calbedex.Plugins.Core.RPC;

namespace a
{
    public sealed partial class FolderSelectionWindow : Window
    {
        private IEnumerable<TreeViewItem> treeViewItems;

        /// <summary>
        /// Holds only a folder with write permission, or null; FolderTreeView_SelectedItemChanged
        /// is the only place here that changes it.
        /// </summary>
        private BoxCADFolder selectedFolder;

        /// <summary>
        /// The complete flat list given to the constructor, kept so GetSelectedFolderPath can
        /// resolve the selection against all folders.
        /// </summary>
        private IEnumerable<BoxCADFolder> folders;

        /// <summary>
        /// Order matters: SetViewModel must run before GetViewModel casts DataContext, or the cast
        /// yields null and LoadFolders fails. The same list instance is both stored and used to
        /// build the tree.
        /// </summary>
        public FolderSelectionWindow(List<BoxCADFolder> y)
        {
            InitializeComponent();
            SetViewModel(new FolderTreeViewModel());
            SetFolders(y);
            GetViewModel().LoadFolders(y);
        }

        public IEnumerable<TreeViewItem> GetTreeViewItems()
        {
            return treeViewItems;
        }

        public void SetTreeViewItems(IEnumerable<TreeViewItem> y)
        {
            treeViewItems = y;
        }

        public BoxCADFolder GetSelectedFolder()
        {
            return selectedFolder;
        }

        public void SetSelectedFolder(BoxCADFolder y)
        {
            selectedFolder = y;
        }

        private IEnumerable<BoxCADFolder> GetFolders()
        {
            return folders;
        }

        private void SetFolders(IEnumerable<BoxCADFolder> y)
        {
            folders = y;
        }

        public FolderTreeViewModel GetViewModel()
        {
            // The cast assumes DataContext still holds a FolderTreeViewModel; assigning an object
            // of another type to DataContext would make this throw InvalidCastException.
            return (FolderTreeViewModel)DataContext;
        }

        public void SetViewModel(FolderTreeViewModel y)
        {
            DataContext = y;
        }

        /// <summary>
        /// Returns null when nothing writable is selected; otherwise it passes the selected folder
        /// together with the full folder list to a helper and returns that helper's string.
        /// </summary>
        public string GetSelectedFolderPath()
        {
            if (GetSelectedFolder() == null)
            {
                return null;
            }
            return dje_qJ82KD3ZTTCFH5CRLZNVBM5FY35Z5ZXBXSAHGRMEXQM7M4YWZKT4GYYGCL546AP7QJXM6CK8NVSM95_ejd.buw.ulo(GetSelectedFolder(), GetFolders());
        }

        private void TreeViewItem_MouseDoubleClick(object y, MouseButtonEventArgs z)
        {
            TreeViewItem treeViewItem = z.Source as TreeViewItem;
            // Acts as a confirm gesture: the window closes only when the double-clicked item is
            // selected and its node's folder is the very instance held in selectedFolder. A
            // read-only folder leaves selectedFolder null, so its non-null folder fails the
            // comparison and the window stays open.
            if (treeViewItem != null && treeViewItem.IsSelected && (treeViewItem.DataContext as FolderTreeViewModel.FolderNode)?.Folder == GetSelectedFolder())
            {
                Close();
            }
        }

        private void FolderTreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            BoxCADFolder boxCADFolder = (e.NewValue as FolderTreeViewModel.FolderNode)?.Folder;
            // A read-only folder clears the previous selection rather than keeping it, so
            // GetSelectedFolder returns null until a writable node is chosen.
            if (boxCADFolder != null && boxCADFolder.HasWritePermission)
            {
                SetSelectedFolder(boxCADFolder);
            }
            else
            {
                SetSelectedFolder(null);
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        public sealed class FolderTreeViewModel : INotifyPropertyChanged
        {
            public sealed class FolderNode : INotifyPropertyChanged
            {
                private string name;

                private bool selectable;

                private bool isSelected;

                /// <summary>
                /// A public field rather than a property, so assigning it raises no change
                /// notification; BuildNodes sets it once per node.
                /// </summary>
                public BoxCADFolder Folder;

                /// <summary>
                /// Nodes start expanded so the whole tree is visible at once; this setter raises no
                /// notification, so later code changes are not pushed to the view.
                /// </summary>
                private bool isExpanded = true;

                private ObservableCollection<FolderNode> children;

                private ImageSource folderIcon = bfm.FolderIcon;

                public event PropertyChangedEventHandler PropertyChanged;

                public void RaisePropertyChanged(string y)
                {
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs(y));
                    }
                }

                /// <summary>
                /// Raw accessor without change notification; Name wraps it and notifies only when
                /// the value actually differs.
                /// </summary>
                public string _Name
                {
                    get
                    {
                        return name;
                    }
                    set
                    {
                        name = value;
                    }
                }

                public string Name
                {
                    get
                    {
                        return _Name;
                    }
                    set
                    {
                        if (_Name != value)
                        {
                            _Name = value;
                            RaisePropertyChanged(fq.dkq(-641995574));
                        }
                    }
                }

                public bool _Selectable
                {
                    get
                    {
                        return selectable;
                    }
                    set
                    {
                        selectable = value;
                    }
                }

                public bool Selectable
                {
                    get
                    {
                        return _Selectable;
                    }
                    set
                    {
                        if (_Selectable != value)
                        {
                            _Selectable = value;
                            // Raises two notifications because StackPanelOpacity is computed from
                            // Selectable and has no setter of its own to announce the change.
                            RaisePropertyChanged(fq.dkq(-642044689));
                            RaisePropertyChanged(fq.dkq(-642044676));
                        }
                    }
                }

                public bool _IsSelected
                {
                    get
                    {
                        return isSelected;
                    }
                    set
                    {
                        isSelected = value;
                    }
                }

                /// <summary>
                /// Derived on every read: 0.5 for a non-selectable (read-only) folder, 1.0
                /// otherwise, dimming folders the user cannot choose.
                /// </summary>
                public double StackPanelOpacity
                {
                    get
                    {
                        if (!Selectable)
                        {
                            return 0.5;
                        }
                        return 1.0;
                    }
                }

                public bool IsSelected
                {
                    get
                    {
                        return _IsSelected;
                    }
                    set
                    {
                        if (_IsSelected != value)
                        {
                            // A request to select is stored only when the node is Selectable. For
                            // a read-only node, setting true stores false yet still raises the
                            // notification, so a two-way bound view is told the value stayed
                            // false.
                            _IsSelected = value && Selectable;
                            RaisePropertyChanged(fq.dkq(-642044924));
                        }
                    }
                }

                public bool IsExpanded
                {
                    get
                    {
                        return isExpanded;
                    }
                    set
                    {
                        isExpanded = value;
                    }
                }

                public ObservableCollection<FolderNode> Children
                {
                    get
                    {
                        return children;
                    }
                    set
                    {
                        children = value;
                        // Notifies on every assignment, even if the same collection is set again.
                        RaisePropertyChanged(fq.dkq(-642044907));
                    }
                }

                public ImageSource FolderIcon
                {
                    get
                    {
                        return folderIcon;
                    }
                    set
                    {
                        folderIcon = value;
                    }
                }
            }

            /// <summary>
            /// Top-level nodes only, meaning folders whose ParentID is null; deeper levels hang off
            /// each node's Children.
            /// </summary>
            private ObservableCollection<FolderNode> list;

            public event PropertyChangedEventHandler PropertyChanged;

            public void RaisePropertyChanged(string y)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(y));
                }
            }

            public ObservableCollection<FolderNode> List
            {
                get
                {
                    return list;
                }
                set
                {
                    list = value;
                    RaisePropertyChanged(fq.dkq(-642044892));
                }
            }

            /// <summary>
            /// Replaces the whole tree; assigning List raises a notification so a bound tree view
            /// refreshes.
            /// </summary>
            public void LoadFolders(List<BoxCADFolder> y)
            {
                // Root folders fall under the null key. An ILookup returns an empty sequence for a
                // missing key, so leaf folders get an empty Children collection rather than null.
                ILookup<wt?, BoxCADFolder> foldersByParent = y.ToLookup(folder => folder.ParentID);
                List = BuildNodes(foldersByParent, null);
            }

            /// <summary>
            /// Recurses once per nesting level. Folders whose ParentID matches no folder reached
            /// from the roots are never visited and do not appear in the tree.
            /// </summary>
            private ObservableCollection<FolderNode> BuildNodes(ILookup<wt?, BoxCADFolder> y, wt? z)
            {
                ObservableCollection<FolderNode> observableCollection = new ObservableCollection<FolderNode>();
                foreach (BoxCADFolder current in y[z])
                {
                    FolderNode folderNode = new FolderNode();
                    folderNode.Name = current.Name;
                    folderNode.Selectable = current.HasWritePermission;
                    folderNode.Folder = current;
                    // Children are built fully before the node is added, so each node is complete
                    // when it joins its parent's collection.
                    folderNode.Children = BuildNodes(y, current.ID);
                    observableCollection.Add(folderNode);
                }
                return observableCollection;
            }
        }
    }
}
