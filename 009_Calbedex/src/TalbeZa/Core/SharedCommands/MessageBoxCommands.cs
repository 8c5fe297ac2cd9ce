/*
 * Holds the state the message box web view reads and relays its button clicks back. The caller
 * sets MessageBoxInfo and OnMessageBoxButtonClickAction before the view asks for them.
 * GetMessageBoxInfo throws while no info is set. The click handler passes the clicked ButtonID to
 * the action.
 */
using System;
using System.Collections.Generic;

namespace TalbeZa.Core.SharedCommands
{
    /// <summary>
    /// Command namespaces should both complement and compliment the client namespaces.
    /// </summary>
    public class MessageBoxCommands : ServiceCommands
    {
        /// <summary>
        /// ENUM will map to the font awesome library. 
        /// </summary>
        public enum MessageBoxIconType
        {
            information,
            photo_album,
            photo,
            warning,
            question,
            error,
            offline
        }

        /// <summary>
        /// ENUM will map to the css classes styles.
        /// </summary>
        public enum MessageBoxButtonType
        {
            continueStyle,
            yesStyle,
            noStyle,
            okStyle,
            cancelStyle,
            loadingStyle,
            saveStyle
        }

        public class MessageBoxComponentInfo
        {
            /// <summary>
            /// Each entry's ButtonID is the value that OnMessageBoxButtonClick later receives.
            /// </summary>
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
        public sealed class MessageBoxRequest
        {
            public string Text;
            public MessageBoxButtonType ButtonKind;
            public Action Callback;
        }
        public MessageBoxComponentInfo MessageBoxInfo;
        public Action<int> OnMessageBoxButtonClickAction;

        public override string CommandsNamespace { get => nameof(MessageBoxCommands); }

        /// <summary>
        /// Throws instead of returning null, so the view gets an error while no message box has
        /// been configured.
        /// </summary>
        public MessageBoxComponentInfo GetMessageBoxInfo() => (MessageBoxInfo != null) ? MessageBoxInfo : throw new Exception("MessageBox has no valid tokens available. use .WebViewMessageBox.ShowMessageBox(...) to set the MessageBox tokens.");

        /// <summary>
        /// Invoke on an unassigned action throws a NullReferenceException, so the action must be
        /// set before any click arrives.
        /// </summary>
        public void OnMessageBoxButtonClick(int buttonID) => OnMessageBoxButtonClickAction.Invoke(buttonID);
    }
}
