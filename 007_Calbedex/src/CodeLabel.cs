using System;
using System.Collections.Generic;

internal sealed class CodeLabel
{
    public string Code;
    public string Label;
}
