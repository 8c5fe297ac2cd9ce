using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TalbeZa.SharedCommands
{
    public partial class MessageBoxCommands : WebViewCommandsBase
    {
        public override string CommandsNamespace => ("shared");

        public class MessageBoxComponentButtonInfo
        {
            public int ButtonID;
            public string ButtonText;
            public MessageBoxButtonType ButtonType;
        }

        public class MessageBoxComponentInfo
        {
            public List<MessageBoxComponentButtonInfo> MessageBoxButtonInfos;
            public string MessageBoxHeaderText;
            public string MessageBoxBodyText;
            public MessageBoxIconType MessageBoxIconType;
        }

        /// <summary>
        /// Must be assigned before the page calls GetMessageBoxInfo.
        /// </summary>
        public MessageBoxComponentInfo MessageBoxInfo;
        public Action<int> OnMessageBoxButtonClickAction;

        /// <summary>
        /// Returns the message box info
        /// </summary>
        public MessageBoxComponentInfo GetMessageBoxInfo()
        {
            // Throws rather than returning null, so the page only ever receives a populated info
            // object; MessageBoxInfo must be set before the page asks for it.
            if (MessageBoxInfo == null)
                throw new Exception("MessageBoxInfo was not set.");

            return MessageBoxInfo;
        }

        public void OnMessageBoxButtonClick(int buttonID)
        {
            // Throws NullReferenceException if no click handler was assigned; the button ID is
            // passed through unchanged, matching a ButtonID from MessageBoxButtonInfos.
            OnMessageBoxButtonClickAction(buttonID);
        }
    }
}
