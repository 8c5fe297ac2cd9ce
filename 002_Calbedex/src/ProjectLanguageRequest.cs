internal sealed class ProjectLanguageRequest : atp<LanguageTranslation>
{
    public long ProjectID;
}
