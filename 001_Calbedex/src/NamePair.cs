using System.Collections.Generic;
using System.Runtime.InteropServices;

internal sealed class NamePair
{
    public string Key;
    public string Value;
}
