/*
 * Serves a folder-selection component under the command namespace "FolderSelection". Its header,
 * buttons and folder tree come from a supplied function, and its back and confirm clicks go to
 * supplied callbacks. All three delegates must be assigned before the matching call, or that call
 * throws NullReferenceException.
 */
using System.Collections.Generic;

namespace TalbeZa.Core.SharedCommands
{
    internal class FolderSelectionCommands : ServiceCommandBase
    {
        public enum FolderFileAreaType
        {
            Files = 1,
            Shared = 2,
            Published = 3,
            VersionSet = 10,
            VersionSetRoot = 11,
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
            public RPC_ID ID;
            public string Name;
            public RPC_ID FileAreaID;
            public FolderFileAreaType FileAreaType;
            public RPC_ID VersionSetID;
            /// <summary>
            /// Nullable, so an unset selection is kept apart from false.
            /// </summary>
            public bool? Selected;
            /// <summary>
            /// Starts as an empty list, so a leaf folder has no children rather than null.
            /// </summary>
            public List<FolderSelectionFolder> Children = new List<FolderSelectionFolder>();
        }

        #region Properties

        public override string CommandsNamespace => "FolderSelection";

        public System.Func<FolderSelectionComponentInfo> GetFolderSelectionComponentInfoFunc;
        public System.Action OnBackButtonClickedAction;
        public System.Action<List<FolderSelectionFolder>> OnConfirmButtonClickedAction;

        #endregion Properties

        #region Js API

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
            // The selected folders are handed on as received, with no filtering here.
            OnConfirmButtonClickedAction(selectedFolders);
        }

        #endregion Js API
    }
}
