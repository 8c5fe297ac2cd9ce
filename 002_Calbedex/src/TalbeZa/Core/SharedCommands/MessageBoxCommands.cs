using System;
using System.Collections.Generic;
using System.Text;

namespace TalbeZa.Core.SharedCommands
{
    /// <summary>
    /// Frontend commands for MessageBox, sets MessageBox infoObject containing MessageBoxInfo and ButtonInfos. Also gets and communicates response to parameterized callback Action.
    /// </summary>
    public partial class MessageBoxCommands : CommandsBase
    {
        /// <summary>
        /// Property that sets the object defining the MessageBox Component, header, body and button info
        /// </summary>
        public MessageBoxComponentInfo MessageBoxInfo = null;
        /// <summary>
        /// Property defining the callback invoked from the MessageBox, parameterized with the id of the button that was clicked.
        /// </summary>
        public Action<int> OnMessageBoxButtonClickAction = null;

        /// <summary>
        /// Commands namespace as requested by framework
        /// </summary>
        public override string CommandsNamespace => CommandNamespaces.GetString(899407269);

        /// <summary>
        /// Gets the MessageBoxInfo set in model from Host
        /// </summary>
        /// <returns> An instance of the MessageBoxComponentInfo used to construct the MessageBox component.</returns>
        /// <exception cref="Exception"> If no instance is set, throws exception </exception>
        public MessageBoxComponentInfo GetMessageBoxInfo()
        {
            // Throws rather than returning null when no message box info has been set.
            MessageBoxComponentInfo componentInfo = MessageBoxInfo;
            if (componentInfo == null)
            {
                throw new Exception(CommandNamespaces.GetString(899407244));
            }
            return componentInfo;
        }

        /// <summary>
        /// Method callable from frontend when a MessageBox button is pressed, triggers callback provided from the implemener of the MessageBox pattern with the buttonID clicked from frontend.
        /// </summary>
        public void OnMessageBoxButtonClick(int buttonID)
        {
            // Throws NullReferenceException if no callback was assigned before a button click
            // arrives.
            OnMessageBoxButtonClickAction.Invoke(buttonID);
        }

        /// <summary>
        /// Describes a message box request with its title, button type and close callback
        /// </summary>
        public sealed class MessageBoxRequest
        {
            /// <summary>
            /// The title of the message box
            /// </summary>
            public string Title;
            /// <summary>
            /// The type of buttons shown
            /// </summary>
            public MessageBoxButtonType ButtonType2;
            /// <summary>
            /// Callback invoked when the message box closes
            /// </summary>
            public Action OnClose;
        }

        /// <summary>
        /// Defines UI info which styles frontend rendering
        /// </summary>
        public class MessageBoxComponentInfo
        {
            /// <summary>
            /// All buttons set for a given window
            /// </summary>
            public List<MessageBoxComponentButtonInfo> MessageBoxButtonInfos;
            /// <summary>
            /// The headertext set for a given window
            /// </summary>
            public string MessageBoxHeaderText;
            /// <summary>
            /// The bodytext set for a given window
            /// </summary>
            public string MessageBoxBodyText;
            /// <summary>
            /// The MessageBoxIcon set for a given window
            /// </summary>
            public MessageBoxIconType2 MessageBoxIconType;
        }
        /// <summary>
        /// Defines properties for the buttons styling and functionality
        /// </summary>
        public class MessageBoxComponentButtonInfo
        {
            /// <summary>
            /// The ButtonID for the button, should always be set to 0 indexed
            /// </summary>
            public int ButtonID;
            /// <summary>
            /// The text rendered at the button
            /// </summary>
            public string ButtonText;
            /// <summary>
            /// the type of button
            /// </summary>
            public MessageBoxButtonType ButtonType;
        }

    }
}
