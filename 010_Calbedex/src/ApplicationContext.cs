using System;
using System.Collections.Generic;
using System.Linq;
using Calbedex.Plugins.Core.Upload.RPC.Models;

/// <summary>
/// The upload's context as the file rules see it (FileRuleBase): the project whose rules a rule's
/// dependents are found among and whose folders decide whether a rule is required.
/// </summary>
public sealed class ApplicationContext
{
    private readonly Project project = new Project();

    public Project GetProject() => project;

    /// <summary>The project's file rules and upload folders.</summary>
    public sealed class Project
    {
        public List<FileRuleBase> Rules = new List<FileRuleBase>();

        public List<PluginWeb_Folder> Folders = new List<PluginWeb_Folder>();

        public List<PluginWeb_Folder> GetFolders() => Folders;

        public IEnumerable<FileRuleBase> FindRules(Func<FileRuleBase, bool> predicate) => Rules.Where(predicate);
    }
}
