using System;
using System.Collections.Generic;

internal sealed class LabelSet
{
    public string Primary;
    public string Secondary;
    public string Tertiary;
}
