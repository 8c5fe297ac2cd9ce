/*
 * Supplies message-box content to a component and relays button clicks back to host code. The host
 * sets MessageBoxInfo before the content is requested. It also assigns the click delegate, which
 * receives the clicked button's integer ID unchanged.
 */
using System;
using System.Collections.Generic;

namespace TalbeZa.SharedCommands
{
    public partial class MessageBoxCommands : Calbedex.Plugin.Core.MachineServer.Commands
    {
        public override string CommandsNamespace => "page.ts.module.i2187470.enforce";
        public MessageBoxComponentInfo MessageBoxInfo;

        public Action<int> OnMessageBoxButtonClickAction;

        public MessageBoxComponentInfo GetMessageBoxInfo()
        {
            // Reads the field once, so the null check and the returned value refer to the same
            // object.
            var messageBox = MessageBoxInfo;

            // Throws instead of returning null when the host has not set any content yet.
            if (messageBox == null)
                throw new Exception("No MessageBox info defined.");

            return messageBox;
        }

        public void OnMessageBoxButtonClick(int buttonID)
        {
            // Throws a NullReferenceException if the host never assigned the delegate.
            OnMessageBoxButtonClickAction(buttonID);
        }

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
    }
}
