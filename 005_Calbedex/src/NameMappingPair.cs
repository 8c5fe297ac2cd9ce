using System;
using System.Collections.Generic;
using System.Reflection;

internal sealed class NameMappingPair
{
    public string Source;
    public string Target;
}
