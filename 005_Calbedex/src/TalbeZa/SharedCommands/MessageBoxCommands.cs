/*
 * Holds the current message box description and returns it from GetMessageBoxInfo, which throws
 * while the field is null. Button clicks are forwarded by ID to a host-assigned delegate. Host
 * code must therefore set MessageBoxInfo before the view asks for it, and resetting the field to
 * null makes later requests fail again.
 */
using System;
using System.Collections.Generic;
using WebViewSharedClientService;

namespace TalbeZa.SharedCommands
{
    public class MessageBoxCommands : CommandsBehaviourBase
    {
        public override string CommandsNamespace => "message-box";

        public MessageBoxComponentInfo MessageBoxInfo = null;

        public Action<int> OnMessageBoxButtonClickAction;

        public MessageBoxComponentInfo GetMessageBoxInfo()
        {
            if (MessageBoxInfo == null)
                throw new Exception("No message box is currently active");

            return MessageBoxInfo;
        }
        
        /// <summary>
        /// buttonID is expected to match a ButtonID in MessageBoxButtonInfos, but it is passed
        /// through unchecked to a delegate that must already be assigned.
        /// </summary>
        public void OnMessageBoxButtonClick(int buttonID)
        {
            OnMessageBoxButtonClickAction(buttonID);
        }

        public enum MessageBoxComponentButtonType
        {
            Default,
            Primary,
            Secondary,
            Alternative,
            Delete
        }

        public enum MessageBoxComponentIconType
        {
            None,
            Success,
            Failure,
            Warning,
            Custom
        }

        public class MessageBoxComponentInfo
        {
            public List<MessageBoxComponentButtonInfo> MessageBoxButtonInfos;

            public string MessageBoxHeaderText;

            public string MessageBoxBodyText;

            public MessageBoxComponentIconType MessageBoxIconType;
        }

        public class MessageBoxComponentButtonInfo
        {
            /// <summary>
            /// This value is sent back through OnMessageBoxButtonClick, so duplicate IDs within one
            /// box would make the pressed buttons indistinguishable.
            /// </summary>
            public int ButtonID;

            public string ButtonText;

            public MessageBoxComponentButtonType ButtonType;
        }
    }
}
