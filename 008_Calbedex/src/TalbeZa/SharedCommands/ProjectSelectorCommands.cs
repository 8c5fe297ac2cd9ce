/*
 * Lets the web view list projects and pick one by relaying both calls to delegates the host
 * assigns: GetProjects returns whatever GetProjectsAction produces, and SelectProject passes the
 * chosen WebViewProject to SelectProjectAction. Both delegates must be set before either call.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using TalbeZa.Common;
using TalbeZa.Views;
using TalbeZa.SettingsTable;
using TalbeZa.SharedClientServices;

namespace TalbeZa.SharedCommands
{
    public class ProjectSelectorCommands
        : BridgeCommands.BridgeCommandsObject
    {
        public override string CommandsNamespace { get { return typeof(ProjectSelectorCommands).Name; } }

        public Func<List<WebViewProject>> GetProjectsAction;
        public Action<WebViewProject> SelectProjectAction;

        public void SelectProject(WebViewProject webViewProject)
        {
            SelectProjectAction(webViewProject);
        }

        public List<WebViewProject> GetProjects()
        {
            return GetProjectsAction();
        }
    }
}
