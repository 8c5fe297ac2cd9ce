/*
 * Language ID and value with a dictionary of translated text by key.
 */
using System.Collections.Generic;

internal sealed class LanguageTranslation : ajm
{
    public string LanguageID;
    public string LanguageValue;
    public Dictionary<string, string> Translations;
}
