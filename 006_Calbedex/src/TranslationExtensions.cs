/// <summary>
/// Converts a LanguageEntry into a new FileSourceModel by copying its language ID, language value
/// and translations. A null entry yields null instead of throwing.
/// </summary>
internal static class TranslationExtensions
{
    internal static FileSourceModel ToModel(this LanguageEntry languageEntry)
    {
        if (null == languageEntry)
        {
            return null;
        }

        var fileSource = new FileSourceModel();

        fileSource.SetSourceLanguageId(languageEntry.LanguageID);
        fileSource.SetSourceLanguageName(languageEntry.LanguageValue);
        fileSource.SetTranslations(languageEntry.Translations);

        return fileSource;
    }
}
