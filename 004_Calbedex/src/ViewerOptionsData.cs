using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Shared.Models;

public sealed class ViewerOptionsData : Plugin_AbstractData {
    public bool IsReadOnly;
    public bool IsLocked;
}
