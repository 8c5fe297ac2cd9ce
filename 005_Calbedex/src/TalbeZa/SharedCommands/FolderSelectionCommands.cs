/*
 * Bridges a folder-selection view to host code. Its three public methods forward straight to
 * delegate fields that the host assigns: one supplies the dialog's contents, and the other two
 * receive the back-button and confirm events. The nested types describe that content, and folders
 * nest as a tree through Children.
 */
using System;
using System.Collections.Generic;
using WebViewSharedClientService;
namespace TalbeZa.SharedCommands
{
    public class FolderSelectionCommands : CommandsBehaviourBase
    {
        public override string CommandsNamespace => "folder-selection";

        /// <summary>
        /// Must be assigned before GetFolderSelectionComponentInfo runs, because an unassigned
        /// delegate throws NullReferenceException; the same holds for the two action fields below.
        /// </summary>
        public Func<FolderSelectionComponentInfo> GetFolderSelectionComponentInfoFunc;

        public Action OnBackButtonClickedAction;

        public Action<List<FolderSelectionFolder>> OnConfirmButtonClickedAction;

        public FolderSelectionComponentInfo GetFolderSelectionComponentInfo()
        {
            return GetFolderSelectionComponentInfoFunc();
        }

        public void OnBackButtonClicked()
        {
            OnBackButtonClickedAction();
        }

        public void OnConfirmButtonClicked(List<FolderSelectionFolder> selectedFolders)
        {
            // The list is handed on exactly as the caller sent it, with no filtering by Selected.
            OnConfirmButtonClickedAction(selectedFolders);
        }

        public enum FolderFileAreaType
        {
            Files = 1,
            Shared = 2,
            Published = 3
        }

        public class FolderSelectionComponentInfo
        {
            public string HeaderText;

            public string ConfirmButtonText;

            public bool HasBackButton;

            public string BackButtonText;

            public List<FolderSelectionFolder> Folders;
        }

        public class FolderSelectionFolder
        {
            public int ID;

            public string Name;

            public int FileAreaID;

            public FolderFileAreaType FileAreaType;

            /// <summary>
            /// Being nullable lets a folder carry no selection state at all, which is distinct from
            /// true or false.
            /// </summary>
            public bool? Selected = null;

            public List<FolderSelectionFolder> Children = new List<FolderSelectionFolder>();
        }
    }
}
