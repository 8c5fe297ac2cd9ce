/*
 * Holds the message box content and routes button clicks. MessageBoxInfo must be set before
 * GetMessageBoxInfo is called, and OnMessageBoxButtonClickAction must be set before any click is
 * forwarded, or the call throws.
 */
using System;
using System.Collections.Generic;

namespace TalbeZa.SharedCommands
{
    public partial class MessageBoxCommands : JSCommandSharedCSWrapperBase
    {
        public override string CommandsNamespace => SharedJSCSConstants.MESSAGE_BOX_NAMESPACE;

        public MessageBoxComponentInfo MessageBoxInfo;

        public MessageBoxComponentInfo GetMessageBoxInfo()
        {
            if (MessageBoxInfo != null)
            {
                return MessageBoxInfo;
            }
            else
            {
                // A null MessageBoxInfo throws here instead of returning null to the caller.
                throw new Exception("Invalid Message Box component info");
            }
        }

        public Action<int> OnMessageBoxButtonClickAction;

        /// <summary>
        /// The buttonID is forwarded as received; matching it to a
        /// MessageBoxComponentButtonInfo.ButtonID is up to the delegate.
        /// </summary>
        public void OnMessageBoxButtonClick(int buttonID)
        {
            this.OnMessageBoxButtonClickAction.Invoke(buttonID);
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
