/*
 * Forwards project requests to two delegate fields: GetProjects returns whatever GetProjectsAction
 * yields, and SelectProject hands the chosen project to SelectProjectAction. An unassigned
 * delegate throws NullReferenceException when called.
 */
using System;
using System.Collections.Generic;

namespace TalbeZa.SharedCommands
{
    public class ProjectSelectorCommands : JSCommandSharedCSWrapperBase
    {
        public override string CommandsNamespace => SharedJSCSConstants.PROJECTSELECTOR_NAMESPACE;

        public Func<List<WebViewProject>> GetProjectsAction;

        public List<WebViewProject> GetProjects()
        {
            return GetProjectsAction.Invoke();
        }

        public Action<WebViewProject> SelectProjectAction;

        public void SelectProject(WebViewProject webViewProject)
        {
            SelectProjectAction.Invoke(webViewProject);
        }
    }
}
