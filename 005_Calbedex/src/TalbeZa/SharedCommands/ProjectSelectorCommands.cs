/*
 * Forwards project listing and selection from the view to two host-assigned delegates, and each
 * delegate must be set before its matching method is called.
 */
using System;
using System.Collections.Generic;
using WebViewSharedClientService;

namespace TalbeZa.SharedCommands
{
    public class ProjectSelectorCommands : CommandsBehaviourBase
    {
        public override string CommandsNamespace => "project-selector";

        public Action<WebViewProject> SelectProjectAction;

        public Func<List<WebViewProject>> GetProjectsAction;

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
