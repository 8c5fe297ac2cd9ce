/*
 * Lets a project-selector component fetch the project list and report a choice. Both calls go to
 * two host-assigned delegates, which must be set before GetProjects or SelectProject runs.
 */
using System;
using System.Collections.Generic;

namespace TalbeZa.SharedCommands
{
    public class ProjectSelectorCommands : Calbedex.Plugin.Core.MachineServer.Commands
    {
        public override string CommandsNamespace => "page.ts.module.i2076714.snobby";

        /// <summary>
        /// Despite its name this is a Func, and GetProjects returns its result.
        /// </summary>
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
