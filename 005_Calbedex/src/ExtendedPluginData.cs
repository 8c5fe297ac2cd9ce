using System;
using System.Collections.Generic;
using System.Reflection;

public sealed class ExtendedPluginData : Plugin_AbstractData
{
    public bool IsEnabled;
    public bool IsReadOnly;
}
