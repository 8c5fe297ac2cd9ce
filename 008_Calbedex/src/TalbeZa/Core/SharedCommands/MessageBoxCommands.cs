/*
 * Holds one message box's content and routes button clicks back to the host. A caller sets
 * MessageBoxInfo and OnMessageBoxButtonClickAction before the web view asks for the box or reports
 * a click. GetMessageBoxInfo throws if the content was never set.
 */
using System;
using System.Collections.Generic;
using static TalbeZa.Core.SharedCommands.MessageBoxCommands;

namespace TalbeZa.Core.SharedCommands
{
    public partial class MessageBoxCommands : ServiceCommands
    {
        public MessageBoxComponentInfo MessageBoxInfo;
        public Action<int> OnMessageBoxButtonClickAction;

        public override string CommandsNamespace => nameof(MessageBoxCommands);

        public MessageBoxComponentInfo GetMessageBoxInfo()
        {
            if (MessageBoxInfo == null)
            {
                throw new Exception("MessageBoxInfo has not been set");
            }
            return MessageBoxInfo;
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

        public void OnMessageBoxButtonClick(int buttonID)
        {
            // The clicked ButtonID is passed unchanged to the action. If no action has been
            // assigned, the call throws a NullReferenceException.
            OnMessageBoxButtonClickAction(buttonID);
        }

        public sealed class MessageBoxButtonHandler
        {
            public string ButtonText2;
            public MessageBoxButtonType ButtonType2;
            public Action Callback;
        }
    }
}
