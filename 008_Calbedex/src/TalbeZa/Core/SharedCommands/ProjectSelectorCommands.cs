/*
 * Exposes project listing and selection by forwarding to GetProjectsAction and
 * SelectProjectAction. Both delegates must be assigned before either command is called, or the
 * call throws a NullReferenceException.
 */
using System;
using System.Collections.Generic;

namespace TalbeZa.Core.SharedCommands
{
    internal class ProjectSelectorCommands : ServiceCommands
    {
        public override string CommandsNamespace => nameof(ProjectSelectorCommands);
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
