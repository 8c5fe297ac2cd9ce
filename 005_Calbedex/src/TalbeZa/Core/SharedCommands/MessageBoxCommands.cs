/*
 * Exposes message box commands under the "messageboxdeclaration" namespace. The owner assigns
 * MessageBoxInfo and OnMessageBoxButtonClickAction; callers read the dialog contents through
 * GetMessageBoxInfo and report a clicked button ID through OnMessageBoxButtonClick. The nested
 * classes describe the dialog, its buttons and its state.
 */
using System;
using System.Collections.Generic;

namespace TalbeZa.Core.SharedCommands
{
    public partial class MessageBoxCommands : CommandProviderBase
    {
        public MessageBoxComponentInfo MessageBoxInfo;
        public Action<int> OnMessageBoxButtonClickAction;

        public override string CommandsNamespace => "messageboxdeclaration";

        public MessageBoxComponentInfo GetMessageBoxInfo()
        {
            // Throws instead of returning null when the info is read before it has been assigned.
            if(this.MessageBoxInfo == null)
            {
                throw new Exception("Accessing MessageBoxInfo outside of webview commands lifecycle");
            }
            return this.MessageBoxInfo;
        }

        public void OnMessageBoxButtonClick(int buttonID)
        {
            // The callback must be set before a click arrives; the button ID is passed to it
            // unchanged.
            this.OnMessageBoxButtonClickAction.Invoke(buttonID);
        }

        public sealed class MessageBoxDialogState
        {
            public string Caption;
            public MessageBoxButtonKind ButtonKind;
            public Action OnClose;
        }

        public class MessageBoxComponentButtonInfo
        {
            public int ButtonID;
            public string ButtonText;
            public MessageBoxButtonKind ButtonType;
        }

        public class MessageBoxComponentInfo
        {
            public List<MessageBoxComponentButtonInfo> MessageBoxButtonInfos;
            public string MessageBoxHeaderText;
            public string MessageBoxBodyText;
            public MessageBoxIconKind MessageBoxIconType;
        }

    }
}
