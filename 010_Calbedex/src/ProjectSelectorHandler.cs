/*
 * Connects a list of upload jobs to a web-view project picker. The constructor puts the jobs and
 * the selection callback into a private state object and wires its GetProjects and SelectProject
 * methods into one ProjectSelectorCommands instance. GetSessionInfo then builds a fixed-size
 * Command whose address is baseUrl plus a resolved path and which carries that commands instance.
 * When the page asks for projects, each job is mapped to a WebViewProject; when it picks one, the
 * job with the matching ID goes to the callback. The mapping lambda is kept in a static field
 * shared by all handlers.
 */
using global::TalbeZa.Core.SharedCommands;

internal sealed class ProjectSelectorHandler : global::ISessionProvider
{
    private readonly string baseUrl;
    private readonly global::TalbeZa.Core.SharedCommands.ProjectSelectorCommands commands;

    public ProjectSelectorHandler(global::System.Action<global::UploadJob> onProjectSelected, global::System.Collections.Generic.List<global::UploadJob> projects, string baseUrl)
    {
        // The state keeps the list reference, not a copy, so jobs added or removed later show up
        // in the next GetProjects call.
        global::ProjectSelectorHandler.ProjectSelectorState state = new global::ProjectSelectorHandler.ProjectSelectorState();
        state.Projects = projects;
        state.OnProjectSelected = onProjectSelected;
        this.baseUrl = baseUrl;
        this.commands = new global::TalbeZa.Core.SharedCommands.ProjectSelectorCommands();
        this.commands.GetProjectsAction = new global::System.Func<global::System.Collections.Generic.List<global::TalbeZa.Core.SharedCommands.WebViewProject>>(state.GetProjects);
        this.commands.SelectProjectAction = new global::System.Action<global::TalbeZa.Core.SharedCommands.WebViewProject>(state.SelectProject);
    }

    /// <summary>
    /// Each call builds a new Command but registers the same commands object, so every session
    /// shares the state set up in the constructor.
    /// </summary>
    public global::Command GetSessionInfo()
    {
        global::Command command = new global::Command();
        command.SetWidth(725);
        command.SetHeight(750);
        command.SetTitle(global::StringResolver.ResolveString(194147043));
        // System.Uri throws UriFormatException when baseUrl plus the resolved suffix is not an
        // absolute URI; ToString returns the URI in its canonical form.
        command.SetAddress(new global::System.Uri(this.baseUrl + global::StringResolver.ResolveString(194146952)).ToString());
        global::Logger.LogDebug(global::StringResolver.ResolveString(194146990) + command.GetAddress(), null);
        command.SetCommands(new global::System.Collections.Generic.List<global::CommandRegistryBase>() { this.commands });
        return command;
    }

    private sealed class ProjectIdMatcher
    {
        public global::TalbeZa.Core.SharedCommands.WebViewProject TargetProject;

        /// <summary>
        /// Compares the job's Id with the target project's ID converted to long; SelectProject uses
        /// it as the FirstOrDefault predicate.
        /// </summary>
        internal bool MatchesProjectId(global::UploadJob job)
        {
            return job.Id == (long)this.TargetProject.ID;
        }
    }

    private sealed class ProjectSelectorState
    {
        public global::System.Collections.Generic.List<global::UploadJob> Projects;
        public global::System.Action<global::UploadJob> OnProjectSelected;

        internal global::System.Collections.Generic.List<global::TalbeZa.Core.SharedCommands.WebViewProject> GetProjects()
        {
            global::System.Collections.Generic.List<global::UploadJob> projects = this.Projects;
            // When the static cache is empty, the lambda below is created and stored, so later
            // calls from any handler reuse it.
            global::System.Func<global::UploadJob, global::TalbeZa.Core.SharedCommands.WebViewProject> converter = global::ProjectSelectorHandler.ProjectMappingCache.ProjectConverter;
            if (converter == null)
            {
                converter = new global::System.Func<global::UploadJob, global::TalbeZa.Core.SharedCommands.WebViewProject>((global::UploadJob job) =>
                {
                    global::TalbeZa.Core.SharedCommands.WebViewProject project = new global::TalbeZa.Core.SharedCommands.WebViewProject();
                    project.ID = (global::EntityId)job.Id;
                    project.Name = job.Name;
                    project.IsFavorited = job.GetHidden();
                    project.PhotoURL = job.GetReference();
                    // IsBuild is true when the job's product types include either CalbedexQa or
                    // CalbedexFreeBim; other types leave it false.
                    project.IsBuild = job.Children.Contains(global::ProductType.CalbedexQa) || job.Children.Contains(global::ProductType.CalbedexFreeBim);
                    return project;
                });
                global::ProjectSelectorHandler.ProjectMappingCache.ProjectConverter = converter;
            }

            // Maps every job in list order with no filtering; an empty list gives an empty result.
            return global::System.Linq.Enumerable.ToList<global::TalbeZa.Core.SharedCommands.WebViewProject>(global::System.Linq.Enumerable.Select<global::UploadJob, global::TalbeZa.Core.SharedCommands.WebViewProject>(projects, converter));
        }

        internal void SelectProject(global::TalbeZa.Core.SharedCommands.WebViewProject project)
        {
            global::ProjectSelectorHandler.ProjectIdMatcher matcher = new global::ProjectSelectorHandler.ProjectIdMatcher();
            matcher.TargetProject = project;
            // When no job has the picked ID, FirstOrDefault yields the default UploadJob, and that
            // is what the callback receives.
            global::UploadJob job = global::System.Linq.Enumerable.FirstOrDefault<global::UploadJob>(this.Projects, new global::System.Func<global::UploadJob, bool>(matcher.MatchesProjectId));
            this.OnProjectSelected(job);
        }
    }

    [global::System.Serializable]
    private sealed class ProjectMappingCache
    {
        public static global::System.Func<global::UploadJob, global::TalbeZa.Core.SharedCommands.WebViewProject> ProjectConverter;
        public static readonly global::ProjectSelectorHandler.ProjectMappingCache Instance =
            new global::ProjectSelectorHandler.ProjectMappingCache();
    }
}
