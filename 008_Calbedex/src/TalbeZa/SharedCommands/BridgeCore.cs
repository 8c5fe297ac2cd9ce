/*
 * Defines two bridge command objects plus the plain data classes they exchange; their public
 * methods hand each call to a field or delegate that the host assigns. MessageBoxCommands returns
 * the message box description stored in MessageBoxInfo and reports button clicks by ID through
 * OnMessageBoxButtonClickAction. FolderSelectionCommands gets its folder tree from
 * GetFolderSelectionComponentInfoFunc on each request and reports back or confirm clicks through
 * its two actions. The host must assign these members before calls arrive, since each method
 * invokes its delegate directly.
 */
using System;
using System.Collections.Generic;

namespace TalbeZa.SharedCommands
{
    #region MessageBoxCommands

    #region MessageBoxCommands Definition
    public partial class MessageBoxCommands
        : BridgeCommands.BridgeCommandsObject
    {
        /// <summary>
        /// The namespace is the class's own name, so renaming the class changes it.
        /// </summary>
        public override string CommandsNamespace { get { return typeof(MessageBoxCommands).Name; } }

        public MessageBoxComponentInfo MessageBoxInfo = null;
        public Action<int> OnMessageBoxButtonClickAction = null;


        #region Generic Class Methods
        public MessageBoxComponentInfo GetMessageBoxInfo()
        {
            // A missing MessageBoxInfo raises an exception here instead of returning null.
            var res = MessageBoxInfo ?? throw new Exception("Message Box Info is not Provided.");
            return res;
        }

        public void OnMessageBoxButtonClick(int buttonID)
        {
            OnMessageBoxButtonClickAction(buttonID);
        }

        #endregion

        #region C# Class Definitions and Properties
        public class MessageBoxComponentInfo
        {
            public List<MessageBoxComponentButtonInfo> MessageBoxButtonInfos;
            public string MessageBoxHeaderText;
            public string MessageBoxBodyText;
            public MessageBoxIconType MessageBoxIconType;
        }

        public class MessageBoxComponentButtonInfo
        {
            public int ButtonID;
            public string ButtonText;
            public MessageBoxButtonType ButtonType;
        }
        #endregion


    }

    #endregion

    #endregion

    #region FolderSelectionCommands

    #region FolderSelectionCommands Definition
    public class FolderSelectionCommands
        : BridgeCommands.BridgeCommandsObject
    {
        public override string CommandsNamespace { get { return typeof(FolderSelectionCommands).Name; } }

        public Func<FolderSelectionComponentInfo> GetFolderSelectionComponentInfoFunc = null;
        public Action OnBackButtonClickedAction = null;
        public Action<List<FolderSelectionFolder>> OnConfirmButtonClickedAction = null;


        #region Generic Class Methods
        public FolderSelectionComponentInfo GetFolderSelectionComponentInfo()
        {
            // The delegate runs on every request; nothing is cached in this class.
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

        #region C# Class Definitions and Properties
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
            /// Nullable, so a folder can hold no selection value at all besides true or false.
            /// </summary>
            public bool? Selected;            
                        
            /// <summary>
            /// Children starts as an empty list, so a leaf folder has an empty list instead of
            /// null.
            /// </summary>
            public List<FolderSelectionFolder> Children = new List<FolderSelectionFolder>();
        }
        #endregion

        #region Other Definitions

        /// <summary>
        /// Values start at 1, so a default-initialized field holds 0, which matches no named
        /// member.
        /// </summary>
        public enum FolderFileAreaType
        {
            Files = 1,

            Shared = 2,

            Published = 3,
        }

        #endregion
    }

    #endregion
    #endregion

}
