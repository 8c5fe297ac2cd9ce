/*
 * Turns a flat list of folders into a tree of observable items that a WPF tree view binds to.
 * LoadFolders groups the folders by parent id and hands the lookup to BuildItems, which starts
 * from folders with no parent and recurses through each folder's children. Each FolderItem carries
 * its source folder and mirrors its write permission as Selectable, which limits IsSelected and
 * sets StackPanelOpacity. Both classes raise PropertyChanged so bindings refresh when the list or
 * an item changes.
 */
#pragma warning disable CS1591

namespace a
{
    using System.Linq;
    using System.Collections.Generic;
    using PluginCore.RPC;
    
	public partial class SelectBoxCADFolder2
	{
        //Viewmodel
        public sealed class FolderTreeViewModel : System.ComponentModel.INotifyPropertyChanged

        {
            private System.ComponentModel.PropertyChangedEventHandler PropertyChanged_field;
            public void notify(string property) {if ( PropertyChanged_field != null) {PropertyChanged_field(this, new System.ComponentModel.PropertyChangedEventArgs(property));}}
            /// <summary>
            /// Adding and removing a handler retries the CompareExchange until no other thread has
            /// replaced the field between the read and the swap, so no concurrent subscription is
            /// lost.
            /// </summary>
            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {add{System.ComponentModel.PropertyChangedEventHandler prev; System.ComponentModel.PropertyChangedEventHandler after; do {prev = PropertyChanged_field;System.ComponentModel.PropertyChangedEventHandler obj1 = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Combine(prev, value);after = System.Threading.Interlocked.CompareExchange(ref PropertyChanged_field, obj1, prev);} while (prev != after);} 
                remove{System.ComponentModel.PropertyChangedEventHandler prev; System.ComponentModel.PropertyChangedEventHandler after; do {prev = PropertyChanged_field;System.ComponentModel.PropertyChangedEventHandler obj1 = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Remove(prev, value);after = System.Threading.Interlocked.CompareExchange(ref PropertyChanged_field, obj1, prev);} while (prev!= after);}}
            private System.Collections.ObjectModel.ObservableCollection<FolderItem> List_field;
            /// <summary>
            /// Replacing the whole collection raises "List", so the bound tree rebuilds when
            /// LoadFolders assigns a new root set.
            /// </summary>
            public System.Collections.ObjectModel.ObservableCollection<FolderItem> List { get { return this.List_field; } set { this.List_field = value; this.notify("List"); } }
            public void LoadFolders(List<BoxCADFolder> folders) {
                // Roots are the folders whose ParentID is null. If no folder has a null parent,
                // the tree comes out empty.
                List = BuildItems(folders.ToLookup(c => c.ParentID), null);}
            /// <summary>
            /// A lookup returns an empty sequence for a missing key, so a folder with no children
            /// gets an empty Children collection rather than null, and the recursion stops there.
            /// </summary>
            private System.Collections.ObjectModel.ObservableCollection<FolderItem> BuildItems(System.Linq.ILookup<int?, BoxCADFolder> lookup, int? parentid) { System.Collections.ObjectModel.ObservableCollection<FolderItem> returnCollection;BoxCADFolder mappingItem; returnCollection = new System.Collections.ObjectModel.ObservableCollection<FolderItem>(); foreach (var item in lookup[parentid]) {mappingItem = item;returnCollection.Add(new FolderItem() {Name = mappingItem.Name, Selectable = mappingItem.HasWritePermission, folder = mappingItem,Children = BuildItems(lookup, item.ID)});}return returnCollection;
            }
            public sealed class FolderItem : System.ComponentModel.INotifyPropertyChanged
            {
 
                private System.ComponentModel.PropertyChangedEventHandler PropertyChanged_field;
                public void notify(string property) {if ( PropertyChanged_field != null) {PropertyChanged_field(this, new System.ComponentModel.PropertyChangedEventArgs(property));}}
                public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {add{System.ComponentModel.PropertyChangedEventHandler prev; System.ComponentModel.PropertyChangedEventHandler after; do {prev = PropertyChanged_field;System.ComponentModel.PropertyChangedEventHandler obj2 = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Combine(prev, value);after = System.Threading.Interlocked.CompareExchange(ref PropertyChanged_field, obj2, prev);} while (prev != after);} 
                    remove{System.ComponentModel.PropertyChangedEventHandler prev; System.ComponentModel.PropertyChangedEventHandler after; do {prev = PropertyChanged_field;System.ComponentModel.PropertyChangedEventHandler obj2 = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Remove(prev, value);after = System.Threading.Interlocked.CompareExchange(ref PropertyChanged_field, obj2, prev);} while (prev!= after);}}				
				
                private string Name_field;				
                public string _Name { get { return this.Name_field; } set { this.Name_field = value; } }				
                /// <summary>
                /// Assigning the same name again raises nothing. Writing _Name instead changes the
                /// value without notifying bindings.
                /// </summary>
                public string Name {get { return this._Name; } set {if (this._Name != value) {this._Name = value;this.notify("Name");}}}
                private bool Selectable_field;				
                public bool _Selectable { get { return this.Selectable_field; } set { this.Selectable_field = value; } }				
                /// <summary>
                /// StackPanelOpacity is computed from Selectable, so its change is announced here
                /// as well.
                /// </summary>
                public bool Selectable { get { return this._Selectable; } set { if (this._Selectable != value) { this._Selectable = value; this.notify("Selectable"); this.notify("StackPanelOpacity");} } }
                private bool IsSelected_field;				
                public bool _IsSelected { get { return this.IsSelected_field; } set { this.IsSelected_field = value; } }				
                /// <summary>
                /// The setter can store a different value than it was given. With Selectable false,
                /// setting true enters the branch, stores false and still raises "IsSelected", so
                /// the view resets its state.
                /// </summary>
                public bool IsSelected { get { return _IsSelected; } set { if (_IsSelected != value) { _IsSelected = value && Selectable; this.notify("IsSelected");}}}
                public BoxCADFolder folder;
                /// <summary>
                /// Folders without write permission are drawn at half opacity, for example 0.5
                /// instead of 1.0.
                /// </summary>
                public double StackPanelOpacity { get { if (!Selectable) return 0.5; return 1.0; } }
                private bool isExpanded_field = true;
                /// <summary>
                /// Items start expanded, so the whole tree is open on first display. Changes here
                /// raise no notification.
                /// </summary>
                public bool IsExpanded { get { return this.isExpanded_field; } set { this.isExpanded_field = value; } }
                private System.Collections.ObjectModel.ObservableCollection<FolderItem> Children_field;
                public System.Collections.ObjectModel.ObservableCollection<FolderItem> Children { get { return this.Children_field; } set { this.Children_field = value; this.notify("Children"); } }
                private System.Windows.Media.ImageSource FolderIcon_field = abh.FolderIcon;
                public System.Windows.Media.ImageSource FolderIcon { get { return this.FolderIcon_field; } set { this.FolderIcon_field = value; } }
		}
	}
	}
}
