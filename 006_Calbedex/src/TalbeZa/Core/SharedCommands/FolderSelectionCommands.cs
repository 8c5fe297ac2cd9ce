/*
 * Serves a folder-selection screen under the "FolderSelection" namespace by forwarding each
 * command to a delegate that the owner assigns beforehand. The screen fetches its header, button
 * texts and folder tree through GetFolderSelectionComponentInfo, then reports either a back click
 * or a confirm click with the chosen folders. The nested types describe that screen data as a tree
 * of folders, each tagged with its file area type.
 */
using Calbedex.Plugins.Core.Shared.Services;
using System;
using System.Collections.Generic;

namespace TalbeZa.Core.SharedCommands
{
    class FolderSelectionCommands : ServiceCommandBase
    {
        public override string CommandsNamespace => "FolderSelection";

        #region To be set

        /// <summary>
        /// All three delegates must be set before the matching command runs, because an unset one
        /// throws a NullReferenceException when invoked.
        /// </summary>
        public Func<FolderSelectionComponentInfo> GetFolderSelectionComponentInfoFunc;

        public Action OnBackButtonClickedAction;

        public Action<List<FolderSelectionFolder>> OnConfirmButtonClickedAction;

        #endregion

        #region Command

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
            OnConfirmButtonClickedAction(selectedFolders);
        }

        #endregion

        public class FolderSelectionComponentInfo
        {
            public string HeaderText;

            public string ConfirmButtonText;

            public bool HasBackButton;

            public string BackButtonText;

            public List<FolderSelectionFolder> Folders;
        }

        public enum FolderFileAreaType
        {
            Files = 1,
            Shared,
            Published,
            VersionSet = 10,
            VersionSetRoot
        }

        public class FolderSelectionFolder
        {
            public EntityId ID;

            public string Name;

            public EntityId FileAreaID;

            public FolderFileAreaType FileAreaType;

            public EntityId VersionSetID;

            public List<FolderSelectionFolder> Children = new List<FolderSelectionFolder>();

            /// <summary>
            /// Nullable, so a folder can be marked selected, marked unselected, or left unset as
            /// null.
            /// </summary>
            public bool? Selected;
        }
    }
}
