/// <summary>
/// Request for a LanguageEntry, scoped to one project id.
/// </summary>
internal sealed class LanguageRequest : RequestBase<LanguageEntry> {
    public long ProjectID;
}
