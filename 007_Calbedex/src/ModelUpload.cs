using System;
using System.Collections.Generic;

internal sealed class ModelUpload
{
    public string Name;
    public string Path;
    public string Hash;
    public ShapeMetrics Bounds;
    public CoordinateOverride Metadata;
}
