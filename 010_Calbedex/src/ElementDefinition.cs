using System;
using System.Collections.Generic;
using System.Reflection;

internal sealed class ElementDefinition
{
    public long ID;
    /// <summary>
    /// A null ParentID marks a root element.
    /// </summary>
    public long? ParentID;
    public string Name;
    public bool CanWrite;
    /// <summary>
    /// The ids list the metadata that must be filled in before a drawing or a model can be saved
    /// under this element.
    /// </summary>
    public List<long> RequiredDrawingMetadata;
    public List<long> RequiredModelMetadata;
}
