using System;
using System.Collections.Generic;
using TalbeZa.WebView2Services;

namespace TalbeZa.SharedCommands
{
    public class ProjectSelectorCommands : WebView2CommandsBase
    {
        public Func<List<WebViewProject>> GetProjectsAction;
        public Action<WebViewProject> SelectProjectAction;

        public override string CommandsNamespace { get { return "projectSelectionCommand"; } }

        /// <summary>
        /// Both calls go to host delegates and throw if those are unset.
        /// </summary>
        public void SelectProject(WebViewProject webViewProject) { SelectProjectAction(webViewProject); }

        public List<WebViewProject> GetProjects() { return GetProjectsAction(); }
    }
}
