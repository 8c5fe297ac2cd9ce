using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// The optional numeric fields bound a value range. Null means no limit or default is set.
/// </summary>
internal sealed class PropertyGroup
{
    public string Name;
    public List<string> Values;
    public double? MinValue;
    public double? MaxValue;
    public double? Step;
    public double? Default;
}
