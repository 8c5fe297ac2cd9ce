/*
 * Presents a flat list of folders as a tree of nodes and records which folder the user picks. The
 * constructor sets a tree view model as the DataContext, keeps the flat list, and has the model
 * group folders by parent ID and build nodes recursively from the roots. When the tree selection
 * changes, the handler stores the chosen folder only if it has write permission and clears it
 * otherwise. BuildSelectedPath then turns the stored folder and the kept list into a path string
 * through UploadWizardPage.FolderPathBuilder.
 */
using Calbedex.Plugins.Core.RPC;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace App
{
    public sealed partial class FolderSelectionWindow : Window
    {
        private IEnumerable<System.Windows.Controls.TreeViewItem> selectedItems;
        private BoxCADFolder selectedBoxCADFolder;
        private IEnumerable<BoxCADFolder> boxCADFolders;

        public FolderSelectionWindow(List<BoxCADFolder> folders)
        {
            InitializeComponent();
            // The view model must be assigned before BuildTree runs, because GetViewModel reads it
            // back from DataContext; with DataContext still null the cast yields null and the
            // BuildTree call throws NullReferenceException.
            SetViewModel(new FolderTreeViewModel());
            // The whole flat list is kept so that BuildSelectedPath can pass it to the path
            // builder later.
            BoxCADFolders = folders;
            GetViewModel().BuildTree(folders);
        }

        public IEnumerable<System.Windows.Controls.TreeViewItem> GetTreeItems()
        {
            return selectedItems;
        }

        public void SetTreeItems(IEnumerable<System.Windows.Controls.TreeViewItem> value)
        {
            selectedItems = value;
        }

        public BoxCADFolder GetSelectedFolder()
        {
            return selectedBoxCADFolder;
        }

        public void SetSelectedFolder(BoxCADFolder value)
        {
            selectedBoxCADFolder = value;
        }

        private IEnumerable<BoxCADFolder> BoxCADFolders
        {
            get { return boxCADFolders; }
            set { boxCADFolders = value; }
        }

        public FolderTreeViewModel GetViewModel()
        {
            // Direct cast: throws InvalidCastException if DataContext holds another type, and
            // returns null if nothing was assigned.
            return (FolderTreeViewModel)DataContext;
        }

        public void SetViewModel(FolderTreeViewModel value)
        {
            DataContext = value;
        }

        public string BuildSelectedPath()
        {
            // With no writable folder selected this returns null rather than a path, so callers
            // must handle null.
            if (GetSelectedFolder() == null) { return null; }
            return UploadWizardPage.FolderPathBuilder.BuildFolderPath(GetSelectedFolder(), BoxCADFolders);
        }

        private void VakueTreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // The bound item is expected to be a FolderNode; any other object, or null when the
            // selection is cleared, yields a null folder through the ?. operator.
            var selectedCADFolder = (e.NewValue as FolderTreeViewModel.FolderNode)?.Folder;
            // Picking a read-only folder clears the earlier choice. For example, selecting a
            // writable folder and then a folder without HasWritePermission leaves
            // GetSelectedFolder returning null.
            if (selectedCADFolder != null && selectedCADFolder.HasWritePermission)
            {
                SetSelectedFolder(selectedCADFolder);
                return;
            }
            SetSelectedFolder(null);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Closes without checking anything; the chosen folder stays readable through
            // GetSelectedFolder after the window closes.
            Close();
        }

        /// <summary>
        /// Holds the root nodes that the tree binds to and announces when the root list is
        /// replaced.
        /// </summary>
        public sealed class FolderTreeViewModel : INotifyPropertyChanged
        {
            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Does nothing when no handler is subscribed.
            /// </summary>
            public void RaisePropertyChanged(string name)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(name));
                }
            }

            private ObservableCollection<FolderNode> list;

            public ObservableCollection<FolderNode> List
            {
                get
                {
                    return list;
                }
                set
                {
                    list = value;
                    RaisePropertyChanged("List");
                }
            }

            public void BuildTree(List<BoxCADFolder> boxCADFolders)
            {
                // Groups folders by ParentID. For example, A (ID 1, parent null) and B (ID 2,
                // parent 1) give lookup[null] = {A} and lookup[1] = {B}. A key with no entries
                // returns an empty sequence, so leaf folders get an empty Children collection.
                var lookup = boxCADFolders.ToLookup(x => x.ParentID);
                // Assigning through the List property raises PropertyChanged, so a bound tree
                // picks up the new roots.
                List = Create(lookup);
            }
            /// <summary>
            /// Starts at the null parent for the roots, then recurses with each folder's ID to
            /// build its children. A folder whose non-null ParentID matches no folder's ID is never
            /// reached and is left out of the tree.
            /// </summary>
            private ObservableCollection<FolderNode> Create(ILookup<EntityId?, BoxCADFolder> lookup, EntityId? folderID = null)
            {
                var folders = new ObservableCollection<FolderNode>();
                foreach (var space in lookup[folderID])
                {
                    folders.Add(new FolderNode
                    {
                        Name = space.Name,
                        Selectable = space.HasWritePermission,
                        Folder = space,
                        Children = Create(lookup, space.ID)
                    });
                }
                return folders;
            }

            /// <summary>
            /// One tree entry wrapping a folder, with bindable name, selectability, selection,
            /// expansion and icon.
            /// </summary>
            public sealed class FolderNode : INotifyPropertyChanged
            {
                public event PropertyChangedEventHandler PropertyChanged;

                public void RaisePropertyChanged(string name)
                {
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs(name));
                    }
                }

                private string name;
                /// <summary>
                /// This is the raw accessor without notification; Name compares values and notifies
                /// only when the value actually changes.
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
                    get { return _Name; }
                    set
                    {
                        if (_Name != value)
                        {
                            _Name = value;
                            RaisePropertyChanged("Name");
                        }
                    }
                }

                private bool selectable;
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
                    get { return _Selectable; }
                    set
                    {
                        if (_Selectable != value)
                        {
                            _Selectable = value;
                            RaisePropertyChanged("Selectable");
                            // StackPanelOpacity is derived from Selectable, so its change is
                            // announced as well.
                            RaisePropertyChanged("StackPanelOpacity");
                        }
                    }
                }

                /// <summary>
                /// Nodes start expanded. The IsExpanded setter raises no notification, so later
                /// changes made in code are not pushed to the view.
                /// </summary>
                private bool isExpanded = true;

                /// <summary>
                /// The source folder, which the selection handler reads back to decide what to
                /// store.
                /// </summary>
                public BoxCADFolder Folder;
                private bool isSelected;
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

                public double StackPanelOpacity
                {
                    get
                    {
                        // Gives 1 for selectable nodes and 0.5 for the others, which dims
                        // read-only folders.
                        return Selectable ? 1 : 0.5;
                    }
                }

                public bool IsSelected
                {
                    get { return _IsSelected; }
                    set
                    {
                        if (_IsSelected != value)
                        {
                            // A non-selectable node can never be marked selected. Setting true on
                            // a node whose Selectable is false stores false but still raises
                            // IsSelected, so the binding reads false back. The inequality check
                            // compares before masking, so this repeats on every such attempt.
                            _IsSelected = value && Selectable;
                            RaisePropertyChanged("IsSelected");
                        }
                    }
                }

                public bool IsExpanded
                {
                    get
                    {
                        return isExpanded;
                    }
                    set { isExpanded = value; }
                }

                private ObservableCollection<FolderNode> children;

                public ObservableCollection<FolderNode> Children
                {
                    get
                    {
                        return children;
                    }
                    set
                    {
                        children = value;
                        RaisePropertyChanged("Children");
                    }
                }

                /// <summary>
                /// Each node starts with AreaIcon.FolderIcon; the setter raises no notification.
                /// </summary>
                private ImageSource folderIcon = AreaIcon.FolderIcon;

                public ImageSource FolderIcon
                {
                    get
                    {
                        return folderIcon;
                    }
                    set { folderIcon = value; }
                }
            }
        }
    }
}
