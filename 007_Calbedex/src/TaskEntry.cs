using System;
using System.Collections.Generic;

internal sealed class TaskEntry
{
    public string Name;
    public string Code;
    public string Notes;
    public List<ColorStop> Segments;
    public TaskOwner Owner;
}
