/*
 * Each of the three public methods only invokes a delegate field, so the owner must assign
 * GetFolderSelectionComponentInfoFunc, OnBackButtonClickedAction and OnConfirmButtonClickedAction
 * first; invoking an unassigned one throws NullReferenceException. Folders travel as a tree of
 * FolderSelectionFolder nodes, both inside the component info and in the confirmed list.
 */
namespace TalbeZa.SharedCommands
{
    using System;
    using System.Collections.Generic;

    public class FolderSelectionCommands : axj
    {
        public Func<FolderSelectionComponentInfo> GetFolderSelectionComponentInfoFunc;

        public Action OnBackButtonClickedAction;

        public Action<List<FolderSelectionFolder>> OnConfirmButtonClickedAction;

        public override string CommandsNamespace => bef.qgb(-2041497029);

        public FolderSelectionComponentInfo GetFolderSelectionComponentInfo()
        {
            return this.GetFolderSelectionComponentInfoFunc();
        }

        public void OnBackButtonClicked()
        {
            this.OnBackButtonClickedAction();
        }

        public void OnConfirmButtonClicked(List<FolderSelectionFolder> selectedFolders)
        {
            this.OnConfirmButtonClickedAction(selectedFolders);
        }

        public class FolderSelectionFolder
        {
            public int ID;

            public string Name;

            /// <summary>
            /// Starts as an empty list, so a new node is a leaf without needing a null check.
            /// </summary>
            public List<FolderSelectionFolder> Children = new List<FolderSelectionFolder>();

            public int FileAreaID;

            public FolderFileAreaType FileAreaType;

            public bool? Selected;
        }

        public enum FolderFileAreaType
        {
            /// <summary>
            /// Numbering starts at 1, so default(FolderFileAreaType), which is 0, matches no named
            /// member.
            /// </summary>
            Files = 1,
            Shared,
            Published,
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
