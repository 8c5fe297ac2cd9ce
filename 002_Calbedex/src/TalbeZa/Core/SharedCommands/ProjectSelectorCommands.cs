using System;
using System.Collections.Generic;
using System.Text;

namespace TalbeZa.Core.SharedCommands
{
    /// <summary>
    /// Frontend commands for ProjectSelector, launching a list of available data and executing SelectProject method when callback is executed from frontend.
    /// </summary>
    internal class ProjectSelectorCommands : CommandsBase
    {

        /// <summary>
        /// Property setting the callback to provide available data, when invoked from frontend
        /// </summary>
        public Func<List<WebViewProject>> GetProjectsAction = null;
        /// <summary>
        /// Property setting the callback to be executed when provided a webviewproject after being invoked from frontend
        /// </summary>
        public Action<WebViewProject> SelectProjectAction = null;

        /// <summary>
        /// Commands namespace as requested by framework
        /// </summary>
        public override string CommandsNamespace => CommandNamespaces.GetString(899407325);

        /// <summary>
        /// Callback executed from frontend when a project is chosen, executes the set SelectProjectAction.
        /// </summary>
        /// <param name="webViewProject">The project that has been selected and provided to frontend in GetProject() and returned in callback.</param>
        public void SelectProject(WebViewProject webViewProject) => SelectProjectAction.Invoke(webViewProject);
        /// <summary>
        /// Callback executed from frontend, provides the available data to the frontent, responsible of transfering data from available Projects.
        /// </summary>
        /// <returns>A list wit available projects of type WebViewProject to be rendered by frontend.</returns>
        public List<WebViewProject> GetProjects() => GetProjectsAction.Invoke();
    }
}
