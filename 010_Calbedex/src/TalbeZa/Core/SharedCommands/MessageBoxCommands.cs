/*
 * Holds message-box content and the button-click callback for the sharedMessageBox commands.
 * GetMessageBoxInfo throws until MessageBoxInfo is assigned, and OnMessageBoxButtonClick passes
 * the button id straight to the assigned action.
 */
using System;
using System.Collections.Generic;
using TalbeZa.Core.Interfaces;

namespace TalbeZa.Core.SharedCommands
{
    public partial class MessageBoxCommands : CommandsBase
    {
        public MessageBoxComponentInfo MessageBoxInfo;
        public Action<int> OnMessageBoxButtonClickAction;
        public override string CommandsNamespace => "sharedMessageBox";

        public MessageBoxComponentInfo GetMessageBoxInfo()
        {
            if (MessageBoxInfo == null) throw new Exception("MessageBoxInfo is not set. Ensure that the MessageBoxComponent is registered before using");
            return MessageBoxInfo;
        }

        public void OnMessageBoxButtonClick(int buttonID)
        {
            // Throws NullReferenceException if no click action has been assigned.
            OnMessageBoxButtonClickAction(buttonID);
        }

        /// <summary>
        /// Describes the header, body, icon and buttons; the ButtonID of each button is the value
        /// the click handler receives.
        /// </summary>
        public class MessageBoxComponentInfo
        {
            public List<MessageBoxComponentButtonInfo> MessageBoxButtonInfos;
            public string MessageBoxHeaderText;
            public string MessageBoxBodyText;
            public MessageBoxIconType2 MessageBoxIconType;
        }

        public class MessageBoxComponentButtonInfo
        {
            public int ButtonID;
            public string ButtonText;
            public MessageBoxButtonType ButtonType;
        }

        public sealed class MessageBoxRequest
        {
            public string title;
            public MessageBoxButtonType buttonType;
            public Action callback;
        }
    }
}
