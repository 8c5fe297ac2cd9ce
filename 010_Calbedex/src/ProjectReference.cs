/*
 * Request expecting a ProjectResponse whose only payload is a project id, marked required for
 * data-contract serialization.
 */
using System.Runtime.Serialization;

internal sealed class ProjectReference : RequestBase<ProjectResponse>
{
    private long _projectId;

    [DataMember(IsRequired = true)]
    public long ProjectId
    {
        get => _projectId;
        set => _projectId = value;
    }
}
