/*
 * Holds the AccessibleProjects list of ProjectSummary entries on top of ModelBase.
 */
using System.Collections.Generic;

internal sealed class UserProjects : ModelBase
{
    public List<ProjectSummary> AccessibleProjects;
}
