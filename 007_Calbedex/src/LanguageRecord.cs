using System;
using System.Collections.Generic;

internal sealed class LanguageRecord : EntityBase
{
    public string LanguageID;
    public string LanguageValue;
    public Dictionary<string, string> Translations;
}
