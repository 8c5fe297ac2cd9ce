/// <summary>
/// Request keyed by project id that yields a ProjectReference.
/// </summary>
internal sealed class ProjectListRequest : EntityBase2<ProjectReference>
{
    public long ProjectID;
}
