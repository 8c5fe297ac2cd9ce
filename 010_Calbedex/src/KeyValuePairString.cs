using System;
using System.Collections.Generic;
using System.Reflection;

internal sealed class KeyValuePairString
{
    public string Name;
    public string Value;
}
