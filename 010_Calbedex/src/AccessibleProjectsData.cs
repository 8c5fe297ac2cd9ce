/*
 * Extends ApiResponse with a public list of UserAccount entries for accessible projects.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;

internal sealed class AccessibleProjectsData : ApiResponse {
    public List<UserAccount> AccessibleProjects;
}
