/// <summary>
/// Query for a language entry, keyed by a project id.
/// </summary>
internal sealed class LanguageQuery : EntityBase<LanguageEntry>
{
    public long ProjectID;
}
