using System;
using System.Collections.Generic;

internal sealed class ProjectReference : EntityBase
{
    public AccessibleProject Project;
}











public sealed class SelectionChangedArgs : EventArgs
{
    public bool IsSelected;
    public bool IsHighlighted;
    public Logger2 Item;
    public string Message;
}



internal sealed class BoundingBox
{
    public double X;
    public double Y;
    public double Width;
    public double Height;
    public bool IsVisible;
}



internal sealed class ProjectFolders : EntityBase
{
    public List<ItemNode> Folders;
}






