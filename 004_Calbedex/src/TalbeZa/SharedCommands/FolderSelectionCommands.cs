/*
 * Connects a folder-picker component to host code through three public delegate fields. Each
 * public method only invokes its matching delegate, so the host must assign all three before the
 * methods are called. Invoking a delegate that is still null throws a NullReferenceException. The
 * info object carries header and button texts plus a folder tree. Folders nest through Children
 * lists and carry an optional selection flag. Confirm hands the chosen folders back to the host's
 * delegate.
 */
using System;
using System.Collections.Generic;

namespace TalbeZa.SharedCommands
{
    public class FolderSelectionCommands : Calbedex.Plugin.Core.MachineServer.Commands
    {
        public override string CommandsNamespace => "page.ts.module.i2130156.derrick";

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
            OnConfirmButtonClickedAction(selectedFolders);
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
            /// Starts as an empty list, so a leaf folder has zero children rather than a null list.
            /// </summary>
            public List<FolderSelectionFolder> Children = new List<FolderSelectionFolder>();
            public bool? Selected;
        }

        public enum FolderFileAreaType
        {
            /// <summary>
            /// The explicit values start at 1, so a field left at its default of zero matches none
            /// of the named members.
            /// </summary>
            Files = 1, Shared = 2, Published = 3
        }
    }
}
