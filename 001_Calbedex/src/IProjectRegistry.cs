/*
 * Lists project trees and filters, finds a project's index by id and reports whether any projects
 * exist.
 */
using System.Collections.Generic;

public interface IProjectRegistry
{
    List<IProjectTree> GetProjects();
    int GetProjectIndex(EntityId id);
    bool HasProjects();
    List<IProjectFilter> GetFilters();
}
