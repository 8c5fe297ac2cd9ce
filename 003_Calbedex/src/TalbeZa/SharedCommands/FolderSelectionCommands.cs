/*
 * Wraps folder-selection callbacks. The owner assigns the three delegate fields, and each public
 * method forwards straight to its delegate, so calling one before it is assigned throws
 * NullReferenceException. The nested types carry the folder tree and the component's display
 * settings.
 */
using System;
using System.Collections.Generic;

namespace TalbeZa.SharedCommands
{
    public class FolderSelectionCommands : JSCommandSharedCSWrapperBase
    {
        public override string CommandsNamespace => SharedJSCSConstants.FOLDER_SELECTION_NAMESPACE;

        /// <summary>
        /// Supplies the header, button texts and folder tree. It is invoked anew on every call to
        /// GetFolderSelectionComponentInfo, and nothing is cached here.
        /// </summary>
        public Func<FolderSelectionComponentInfo> GetFolderSelectionComponentInfoFunc;

        public FolderSelectionComponentInfo GetFolderSelectionComponentInfo()
        {
            return GetFolderSelectionComponentInfoFunc.Invoke();
        }

        public Action OnBackButtonClickedAction;

        public void OnBackButtonClicked()
        {
            OnBackButtonClickedAction.Invoke();
        }

        public Action<List<FolderSelectionFolder>> OnConfirmButtonClickedAction;

        /// <summary>
        /// Passes the list through unchanged; deciding which folders count as selected is left to
        /// the delegate.
        /// </summary>
        public void OnConfirmButtonClicked(List<FolderSelectionFolder> selectedFolders)
        {
            OnConfirmButtonClickedAction.Invoke(selectedFolders);
        }

        public enum FolderFileAreaType
        {
            Files = 1,
            Shared = 2,
            Published = 3
        }

        public class FolderSelectionFolder
        {
            public int ID;
            public string Name;
            public int FileAreaID;
            public FolderFileAreaType FileAreaType;
            /// <summary>
            /// Starts as an empty list, so leaf folders have no children rather than null, and
            /// nesting these lists forms the tree.
            /// </summary>
            public List<FolderSelectionFolder> Children = new List<FolderSelectionFolder>();
            /// <summary>
            /// Nullable, so a folder can carry no selection value as well as true or false.
            /// </summary>
            public bool? Selected;
        }

        public class FolderSelectionComponentInfo
        {
            public string HeaderText;
            public string ConfirmButtonText;
            public bool HasBackButton;
            public string BackButtonText;
            public List<FolderSelectionFolder> Folders;
        }
    }
}
