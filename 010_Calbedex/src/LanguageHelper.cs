using Calbedex.Plugins.Core.RPC;

/// <summary>
/// The page's language: the loaded table's language code and its translations.
/// </summary>
internal static class LanguageHelper
{
    public static KeyValueStringString GetLanguageTranslations(NamedPair table)
    {
        return new KeyValueStringString { Key = table?.Name, Value = table?.Value };
    }
}
