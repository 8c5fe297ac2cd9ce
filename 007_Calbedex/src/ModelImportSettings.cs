using System;
using System.Collections.Generic;

internal sealed class ModelImportSettings
{
    public string Title;
    public List<PointCloudOption> Entries;
    public bool IsReadOnly;
    public bool IsVisible;
    public ImportOptions Options;
    public string Description;
    public bool IsDirty;
    public bool IsLocked;
}
