using System;
using System.Collections.Generic;

internal sealed class LanguageQuery : RequestBase<LanguageRecord>
{
    public long ProjectID;
}
