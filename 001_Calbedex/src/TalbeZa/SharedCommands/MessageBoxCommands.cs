/*
 * Holds message box details and a button callback: GetMessageBoxInfo returns MessageBoxInfo or
 * throws a plain Exception when it is unset, so the field must be assigned first.
 * OnMessageBoxButtonClick hands the button ID straight to OnMessageBoxButtonClickAction without
 * checking it against MessageBoxButtonInfos, and throws NullReferenceException if that action is
 * unassigned.
 */
namespace TalbeZa.SharedCommands
{
    using System;
    using System.Collections.Generic;

    public partial class MessageBoxCommands : axj
    {
        public MessageBoxComponentInfo MessageBoxInfo;

        public Action<int> OnMessageBoxButtonClickAction;

        public override string CommandsNamespace => bef.qgb(-2041496867);

        public MessageBoxComponentInfo GetMessageBoxInfo()
        {
            MessageBoxComponentInfo info = this.MessageBoxInfo;
            if (info == null)
            {
                throw new Exception(bef.qgb(-2041496846));
            }

            return info;
        }

        public void OnMessageBoxButtonClick(int buttonID)
        {
            this.OnMessageBoxButtonClickAction(buttonID);
        }

        public class MessageBoxComponentButtonInfo
        {
            public int ButtonID;
            public string ButtonText;
            public bls ButtonType;
        }

        public class MessageBoxComponentInfo
        {
            public List<MessageBoxComponentButtonInfo> MessageBoxButtonInfos;
            public string MessageBoxHeaderText;
            public string MessageBoxBodyText;
            public blr MessageBoxIconType;
        }
    }
}
