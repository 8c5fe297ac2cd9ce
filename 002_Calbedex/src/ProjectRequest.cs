/// <summary>
/// Project request by ID, typed to yield cr.
/// </summary>
internal sealed class ProjectRequest : atp<cr>
{
    public long ProjectID;
}
