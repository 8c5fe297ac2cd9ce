/*
 * Project selector commands that forward to two delegates. Both delegates must be assigned before
 * the web view calls them; an unassigned one throws a NullReferenceException on Invoke.
 */
using System;
using System.Collections.Generic;

namespace TalbeZa.Core.SharedCommands
{
    /// <summary>
    /// Command namespaces should both complement and compliment the client namespaces.
    /// </summary>
    internal class ProjectSelectorCommands : ServiceCommands
    {
        public override string CommandsNamespace { get => nameof(ProjectSelectorCommands); }

        public Func<List<WebViewProject>> GetProjectsAction;
        public Action<WebViewProject> SelectProjectAction;

        public void SelectProject(WebViewProject webViewProject) => SelectProjectAction.Invoke(webViewProject);
        public List<WebViewProject> GetProjects() => GetProjectsAction.Invoke();

    }
}
