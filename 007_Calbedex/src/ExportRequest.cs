using System;
using System.Collections.Generic;

internal sealed class ExportRequest
{
    public string Title;
    public List<ExportItem> Items;
    public bool IncludeHidden;
    public bool Recursive;
    public ExportItem Template;
    public string Description;
}
