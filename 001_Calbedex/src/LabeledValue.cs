using System.Collections.Generic;
using System.Runtime.InteropServices;

internal sealed class LabeledValue
{
    public string Key;
    public string Value;
    public string Label;
}
