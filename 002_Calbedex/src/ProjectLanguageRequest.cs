/// <summary>
/// Project language request typed to yield a LanguageTranslation.
/// </summary>
internal sealed class ProjectLanguageRequest : RequestBase<LanguageTranslation>
{
    public long ProjectID;
}
