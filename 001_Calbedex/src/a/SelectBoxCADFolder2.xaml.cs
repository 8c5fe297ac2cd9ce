/*
 * Shows a modal window where the user picks a writable folder from a tree. The constructor creates
 * the view model, keeps the full folder list and loads the tree. Selection events keep only
 * folders with write permission. Clicking the already selected item closes the window, and Path
 * then turns the chosen folder into its result.
 */
#pragma warning disable CS1591

namespace a
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;    
    using System.Windows.Input;
    using PluginCore;
    using PluginCore.RPC;
    
    /// <summary>
    /// Interaction logic for SelectBoxCADFolder2.xaml
    /// </summary>
    public sealed partial class SelectBoxCADFolder2 : Window
    {
        private IEnumerable<TreeViewItem> treeViewItems;
        private BoxCADFolder _selectedFolder = null;
        private IEnumerable<BoxCADFolder> _folders;
 
        public SelectBoxCADFolder2(List<BoxCADFolder> folders)
        {
            // InitializeComponent must run first, because the DataContext it sets up is replaced
            // on the next line.
            InitializeComponent();
            ViewModel(new FolderTreeViewModel());
            _Folders(folders);
            // ViewModel() reads the DataContext, so the view model has to be assigned before the
            // folders are loaded.
            ViewModel().LoadFolders(folders);
        }

        public IEnumerable<TreeViewItem> _TreeViewItems()
        {
            return this.treeViewItems;
        }
        public void _TreeViewItems(IEnumerable<TreeViewItem> value)
        {
            treeViewItems = value;
        }
        public BoxCADFolder _SelectedFolder()
        {
            return this._selectedFolder;
        }
        public void _SelectedFolder(BoxCADFolder _selectedFolder)
        {
            this._selectedFolder = _selectedFolder;
        }
        private IEnumerable<BoxCADFolder> _Folders()
        {
            return this._folders;
        }
        private void _Folders(IEnumerable<BoxCADFolder> value)
        {
            _folders = value;
        }
        public FolderTreeViewModel ViewModel()
        {
            // The explicit cast throws if the DataContext holds another type, and yields null if
            // none is set.
            return (FolderTreeViewModel)this.DataContext;
        }
        public void ViewModel(FolderTreeViewModel value)
        {
            this.DataContext = value;
        }

        private void treeView1_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // A folder without write permission clears the selection, so Path returns null for it.
            if (e.NewValue is FolderTreeViewModel.FolderItem item && item.folder != null && item.folder.HasWritePermission)
                _SelectedFolder(item.folder);
            else
                _SelectedFolder(null);
        }


        private void btnClose_Click(object sender, RoutedEventArgs e)
        {            
            Close();
        }        
        
        public string Path()
        {
            if (_SelectedFolder() == null)
            {
                return null;
            }            
            // The full folder list is passed along with the selected folder.
            return dje_qHHVPB85EFWMTTEZJ688UR84LSUZ764GN7EQCRTB595BK32CEJ9WNTEGX882Y6YS3ESWTHCWGDHXNQ_ejd.bkt.rvk(_SelectedFolder(), _Folders());
        }

        private void TreeViewItem_Click(object sender, MouseButtonEventArgs e)
        {
            TreeViewItem tvi, item;
            tvi = e.Source as TreeViewItem;
            if (tvi != null && tvi.IsSelected)
            {
                item = tvi as TreeViewItem;
                // The window closes only when the clicked, already selected item's folder is the
                // stored selection.
                if ((item.DataContext as FolderTreeViewModel.FolderItem)?.folder == _SelectedFolder())
                    Close();
            }
        }

    }
}
