using TalbeZa.WebView2Services;
using System;
using System.Collections.Generic;

namespace TalbeZa.SharedCommands
{
    public partial class MessageBoxCommands : WebView2CommandsBase
    {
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

        public MessageBoxComponentInfo MessageBoxInfo;
        public Action<int> OnMessageBoxButtonClickAction;

        public override string CommandsNamespace { get { return "messageBoxCommands"; } }

        public MessageBoxComponentInfo GetMessageBoxInfo()
        {
            // Read into a local first so the null check and the return see the same object even if
            // the field is replaced in between.
            var messageBoxInfoToReturn = MessageBoxInfo;
            // A page asking before any info is set gets an exception rather than a null result.
            if (messageBoxInfoToReturn == null) { throw new Exception("Error! Message box info null!"); }
            return messageBoxInfoToReturn;
        }

        /// <summary>
        /// The button ID is whatever value the page sends back from the button infos above.
        /// </summary>
        public void OnMessageBoxButtonClick(int buttonID) { OnMessageBoxButtonClickAction(buttonID); }
    }
}
