/*
 * Defines command groups that the web view calls into, each named by its CommandsNamespace string.
 * None has logic of its own: each forwards to delegate fields or to an IMappingSettings behaviour
 * object. These must be assigned before any call, because invoking an unassigned delegate or
 * behaviour throws NullReferenceException. The nested classes describe a message box's header,
 * body, icon and buttons.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using CoordinateClientService;
using Calbedex.CalbedexNavisworksPlugin.Comments;
using TalbeZa.Core.CommandsBaseClasses;
using TalbeZa.Core.SharedClientServices;

namespace TalbeZa.Core.SharedCommands
{
    public partial class MessageBoxCommands : CacheKeyType
    {
        public MessageBoxComponentInfo MessageBoxInfo;

        public Action<int> OnMessageBoxButtonClickAction;

        public override string CommandsNamespace => "DNSCoreMessageBoxCommands";

        /// <summary>
        /// Throws instead of returning null when no info has been set.
        /// </summary>
        public MessageBoxComponentInfo GetMessageBoxInfo()
            => MessageBoxInfo ?? throw new Exception("Error - MessageBox Info is NULL");

        /// <summary>
        /// The button ID is passed straight to the assigned action.
        /// </summary>
        public void OnMessageBoxButtonClick(int buttonID) => OnMessageBoxButtonClickAction(buttonID);

        public sealed class MessageBoxButtonEntry
        {
            public string label;

            public MessageBoxComponentButtonType buttonType;

            public Action onClick;
        }

        public class MessageBoxComponentButtonInfo
        {
            public int ButtonID;

            public string ButtonText;

            public MessageBoxComponentButtonType ButtonType;
        }

        public class MessageBoxComponentInfo
        {
            public List<MessageBoxComponentButtonInfo> MessageBoxButtonInfos;

            public string MessageBoxHeaderText;

            public string MessageBoxBodyText;

            public MessageBoxComponentType MessageBoxIconType;
        }

    }

    internal class ProjectSelectorCommands : CacheKeyType
    {
        public Func<List<WebViewProject>> GetProjectsAction;

        public Action<WebViewProject> SelectProjectAction;

        public override string CommandsNamespace => "DNSCoreProjectSelectorCommands";

        /// <summary>
        /// Both methods forward to their delegates, so project listing and selection come from
        /// whoever assigns them.
        /// </summary>
        public void SelectProject(WebViewProject webViewProject) => SelectProjectAction(webViewProject);

        public List<WebViewProject> GetProjects() => GetProjectsAction();
    }

    internal class WebViewSharedCommands : CacheKeyType
    {
        public override string CommandsNamespace => "DNSCoreSharedCommands";

        /// <summary>
        /// Every method below forwards to this object. GetAuth returns its GetLabel result, and the
        /// window height in pixels is passed to SetTolerance.
        /// </summary>
        public IMappingSettings WebViewSharedCommandsBehaviour { get; set; }

        public string GetAuth() => WebViewSharedCommandsBehaviour.GetLabel();

        public EntityId? GetProjectID() => WebViewSharedCommandsBehaviour.GetSelectedId();

        public void CloseProgram() => WebViewSharedCommandsBehaviour.ResetSelection();

        public void WebViewWindowDialogHeightUpdated(double heightInPixels) => WebViewSharedCommandsBehaviour.SetTolerance(heightInPixels);

        /// <see cref="IMappingSettings.IsValid"/>
        public virtual bool IsLoggedIn() => WebViewSharedCommandsBehaviour.IsValid();
    }
}
