using System.Collections.Generic;
using System;
using TalbeZa.WebView2Services;

namespace TalbeZa.SharedCommands
{
    public class FolderSelectionCommands : WebView2CommandsBase
    {
        public class FolderSelectionComponentInfo 
        {
            public string HeaderText;
            public string ConfirmButtonText;
            public bool HasBackButton;
            public string BackButtonText;
            public List<FolderSelectionFolder> Folders;
        }

        public enum FolderFileAreaType {
            Files = 1,
            Shared = 2,
            Published = 3
        };

        public class FolderSelectionFolder
        {
            public int ID;
            public string Name;
            public int FileAreaID;
            public FolderFileAreaType FileAreaType;
            /// <summary>
            /// Nullable, so a folder can also be left with no selection state at all, not just true
            /// or false.
            /// </summary>
            public bool? Selected;
            /// <summary>
            /// Starts as an empty list, so a leaf folder has no children rather than null ones.
            /// </summary>
            public List<FolderSelectionFolder> Children = new List<FolderSelectionFolder>();
        }

        public Func<FolderSelectionComponentInfo> GetFolderSelectionComponentInfoFunc;
        public Action OnBackButtonClickedAction;
        public Action<List<FolderSelectionFolder>> OnConfirmButtonClickedAction;

        /// <summary>
        /// Pages call these commands under this namespace string, so keep it in step with the page
        /// code.
        /// </summary>
        public override string CommandsNamespace { get { return "folderSelectorCommands"; } }

        /// <summary>
        /// Each of these forwards to a delegate the host must set first; one left unset throws when
        /// a page calls it.
        /// </summary>
        public FolderSelectionComponentInfo GetFolderSelectionComponentInfo() { return GetFolderSelectionComponentInfoFunc(); }

        public void OnBackButtonClicked() { OnBackButtonClickedAction(); }

        public void OnConfirmButtonClicked(List<FolderSelectionFolder> selectedFolders) { OnConfirmButtonClickedAction(selectedFolders); }
    }
}
