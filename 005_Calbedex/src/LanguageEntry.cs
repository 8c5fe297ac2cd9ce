/*
 * Language record with id, value and a translation dictionary that is null until assigned.
 */
using System.Collections.Generic;

internal sealed class LanguageEntry : LogRecordBase
{
    public string LanguageID;
    public string LanguageValue;
    public Dictionary<string, string> Translations;
}
