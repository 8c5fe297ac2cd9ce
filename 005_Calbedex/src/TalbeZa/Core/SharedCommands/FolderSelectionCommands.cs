/*
 * Exposes a folder-selection screen's calls under the "FolderSelection" namespace. Each call
 * forwards to a delegate that the owner must assign beforehand. The nested types describe what the
 * screen shows: the header and button texts, whether there is a back button, and a tree of folders
 * with their file area and selection state.
 */
using System;
using System.Collections.Generic;

using abo = Calbedex.Plugins.Navisworks.abm;

namespace TalbeZa.Core.SharedCommands
{
    internal class FolderSelectionCommands : ApiCommand
    {
        /// <summary>
        /// All three delegates start null. Calling the matching method before its delegate is
        /// assigned throws NullReferenceException.
        /// </summary>
        public Func<FolderSelectionComponentInfo> GetFolderSelectionComponentInfoFunc;
        public Action OnBackButtonClickedAction;
        public Action<List<FolderSelectionFolder>> OnConfirmButtonClickedAction;

        public override string CommandsNamespace => "FolderSelection";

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

        /// <summary>
        /// The values leave a gap: Files, Shared and Published are 1 to 3, VersionSet is 10 and
        /// VersionSetRoot is 11.
        /// </summary>
        public enum FolderFileAreaType
        {
            Files = 1,
            Shared,
            Published,
            VersionSet = 10,
            VersionSetRoot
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
            public lk ID;
            public string Name;
            public lk FileAreaID;
            public FolderFileAreaType FileAreaType;
            public lk VersionSetID;
            /// <summary>
            /// Starts as an empty list, so a leaf folder has no children rather than null, and
            /// folders can nest to any depth.
            /// </summary>
            public List<FolderSelectionFolder> Children = new List<FolderSelectionFolder>();
            /// <summary>
            /// Nullable, so null is a third state beside true and false. This class never sets it.
            /// </summary>
            public bool? Selected;
        }
    }
}
