using System;
using System.Collections.Generic;

internal sealed class LanguageEntry : ResponseBase
{
    public string LanguageID;
    public string LanguageValue;
    public Dictionary<string, string> Translations;
}
