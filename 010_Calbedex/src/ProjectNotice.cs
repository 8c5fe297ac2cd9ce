/// <summary>
/// Request typed to a ProjectModel result that carries a project ID and a message.
/// </summary>
internal sealed class ProjectNotice : RequestBase<ProjectModel>
{
    public long ProjectID { get; set; }

    public string Message { get; set; }
}
