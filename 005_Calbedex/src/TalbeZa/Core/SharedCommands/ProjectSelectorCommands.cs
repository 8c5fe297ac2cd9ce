/*
 * Serves the project selector by delegating to two owner-assigned callbacks: GetProjects returns
 * GetProjectsAction's list and SelectProject passes the chosen project to SelectProjectAction.
 */
using System;
using System.Collections.Generic;

namespace TalbeZa.Core.SharedCommands
{
    class ProjectSelectorCommands : CommandProviderBase
    {
        public Func<List<WebViewProject>> GetProjectsAction;
        public Action<WebViewProject> SelectProjectAction;
        public override string CommandsNamespace => "projectselector";
        public void SelectProject(WebViewProject webViewProject)
        {
            SelectProjectAction.Invoke(webViewProject);
        }
        public List<WebViewProject> GetProjects()
        {
            return GetProjectsAction.Invoke();
        }
    }
}
