/*
 * Exposes a folder-picker dialog's operations to script code, under a namespace read from resource
 * strings. Each exposed method does nothing but invoke a delegate that C# code assigns, so the
 * host must set all three callbacks before script calls arrive, or the call throws a
 * NullReferenceException. Folders form a tree through Children, and each folder carries its file
 * collection ID, its collection type and a nullable Selected flag.
 */
using System;
using System.Collections.Generic;

namespace TalbeZa.Core.SharedCommands
{
    internal class FolderSelectionCommands : SharedCommandsBase
    {
        #region Overrides of SharedCommandsBase

        /// <summary>
        /// The namespace of the commands in this library
        /// </summary>
        public override string CommandsNamespace => ResourceStrings.GetString(190480917);

        #endregion

        #region Public Nested Types
        /// <summary>
        /// Values are explicit and jump from 3 to 10, so reordering the members does not change
        /// their numbers.
        /// </summary>
        public enum FolderSelectionFileCollectionType
        {
            FilesFileArea = 1,
            SharedFileArea = 2,
            PublishedFileArea = 3,
            VersionSet = 10
        }

        public class FolderSelectionFolder
        {
            public EntityId? FolderID;
            public string Name;
            public EntityId FileCollectionID;
            public FolderSelectionFileCollectionType FolderFileCollectionType;
            public List<FolderSelectionFolder> Children = new List<FolderSelectionFolder>();
            /// <summary>
            /// Nullable, so an unspecified selection stays distinct from an explicit true or false.
            /// </summary>
            public bool? Selected;
        }

        public class FolderSelectionComponentInfo
        {
            public string HeaderText;
            public string ConfirmButtonText;
            public string CancelButtonText;
            public List<FolderSelectionFolder> Folders;
        }

        #endregion

        #region Public Callbacks for cs

        public Func<FolderSelectionComponentInfo> GetFolderSelectionComponentInfoFunc;
        public Action<List<FolderSelectionFolder>> OnConfirmButtonClickedAction;
        public Action OnCancelButtonClickedAction;

        #endregion

        #region Public Methods - Exposed to JS

        public FolderSelectionComponentInfo GetFolderSelectionComponentInfo() => GetFolderSelectionComponentInfoFunc.Invoke();
        /// <summary>
        /// The list is passed through as received, so null or empty input reaches the callback
        /// unchanged.
        /// </summary>
        public void OnConfirmButtonClicked(List<FolderSelectionFolder> selectedFolders) => OnConfirmButtonClickedAction.Invoke(selectedFolders);
        public void OnCancelButtonClicked() => OnCancelButtonClickedAction.Invoke();

        #endregion
    }
}
