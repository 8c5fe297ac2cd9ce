/*
 * Holds callback slots for a folder selection dialog. The host assigns the three delegate fields,
 * and the public methods invoke them, exchanging the folder tree described by
 * FolderSelectionComponentInfo.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using TalbeZa.Core.SharedCommands;
using BaseCoreCommands = CommandRegistryBase;

namespace TalbeZa.Core.SharedCommands
{
    class FolderSelectionCommands : BaseCoreCommands
    {

        public override string CommandsNamespace { get => "FolderSelectionCommands"; }


        /// <summary>
        /// Values are explicit and not contiguous: Published is 3, then VersionSet jumps to 10.
        /// </summary>
        public enum FolderFileAreaType
        {
            Files = 1,
            Shared = 2,
            Published = 3,
            VersionSet = 10,
            VersionSetRoot = 11,
        }
        public class FolderSelectionFolder
        {
            public Guid ID;
            public string Name;
            public Guid FileAreaID;
            public FolderFileAreaType FileAreaType;
            public Guid VersionSetID;
            public bool? Selected;
            /// <summary>
            /// Children starts as an empty list, so each folder is a tree node that can be walked
            /// without null checks on this field.
            /// </summary>
            public List<FolderSelectionFolder> Children = new List<FolderSelectionFolder>();
        }

        public class FolderSelectionComponentInfo
        {
            public string HeaderText;
            public string ConfirmButtonText;
            public bool HasBackButton;
            public string BackButtonText;
            public List<FolderSelectionFolder> Folders;
        }

        /// <summary>
        /// Each forwarding method invokes its delegate directly, so the matching field must be set
        /// first, or the call throws NullReferenceException.
        /// </summary>
        public Func<FolderSelectionComponentInfo> GetFolderSelectionComponentInfoFunc = null;
        public FolderSelectionComponentInfo GetFolderSelectionComponentInfo()
        {
            return GetFolderSelectionComponentInfoFunc();
        }

        public System.Action OnBackButtonClickedAction = null;
        public void OnBackButtonClicked()
        {
            OnBackButtonClickedAction();
        }

        public System.Action<List<FolderSelectionFolder>> OnConfirmButtonClickedAction = null;
        public void OnConfirmButtonClicked(List<FolderSelectionFolder> selectedFolders)
        {
            OnConfirmButtonClickedAction(selectedFolders);
        }
    }
}
