/*
 * Both methods only invoke delegate fields: GetProjects returns whatever GetProjectsAction yields
 * and SelectProject passes the project to SelectProjectAction, so both must be assigned before
 * use.
 */
namespace TalbeZa.SharedCommands
{
    using System;
    using System.Collections.Generic;

    public class ProjectSelectorCommands : axj
    {
        public Func<List<WebViewProject>> GetProjectsAction;

        public Action<WebViewProject> SelectProjectAction;

        public override string CommandsNamespace => bef.qgb(-2041496955);

        public void SelectProject(WebViewProject webViewProject)
        {
            this.SelectProjectAction(webViewProject);
        }

        public List<WebViewProject> GetProjects()
        {
            return this.GetProjectsAction();
        }
    }
}
