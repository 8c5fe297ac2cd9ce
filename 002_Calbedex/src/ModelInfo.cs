using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal sealed class ModelInfo
{
    public string Name;
    public string Guid;
    public string Path;
    public BoundingData Placement;
    public PropertyGroup Properties;
}
