/// <summary>
/// Request naming a project by ProjectID, typed by RequestBase to a LanguageEntry result.
/// </summary>
internal sealed class ProjectRequest : RequestBase<LanguageEntry>
{
    public long ProjectID;
}
