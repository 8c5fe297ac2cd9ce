using TalbeZa;
using System;
using System.Collections.Generic;

namespace TalbeZa.SharedCommands
{
    public class ProjectSelectorCommands : WebViewCommandsBase
    {
        public Func<List<WebViewProject>> GetProjectsAction;
        public Action<WebViewProject> SelectProjectAction;

        public override string CommandsNamespace => ("shared");

        public void SelectProject(WebViewProject webViewProject)
        {
            // Forwards the page's choice as is; SelectProjectAction must be assigned before the
            // page calls this.
            SelectProjectAction(webViewProject);
        }

        public List<WebViewProject> GetProjects()
        {
            // GetProjectsAction must be assigned first; a null delegate throws
            // NullReferenceException.
            return GetProjectsAction();
        }
    }
}
