#region
using System;
using System.Collections.Generic;
#endregion

#region Requests




#endregion

#region Responses



internal sealed class LanguageEntry : ResponseBase
{
    public string LanguageID;
    public string LanguageValue;
    public Dictionary<string, string> Translations;
}
#endregion
