/*
 * Exposes project listing and selection under the projectSelector namespace by calling delegate
 * fields that the owner must assign first; a call made before its delegate is assigned throws
 * NullReferenceException.
 */
using TalbeZa.Core.Commands;
using TalbeZa.Core.SharedCommands;
using TalbeZa.Core.ViewManagers;
using System;
using System.Collections.Generic;

namespace TalbeZa.Core.SharedCommands
{
    internal class ProjectSelectorCommands : CommandsBase
    {
        public override string CommandsNamespace => "projectSelector";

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
