/*
 * Event data with multi-select and cleared flags, a ViewerPanel item and a reason string.
 */
using System;

public sealed class SelectionChangedArgs : EventArgs
{
    public bool IsMultiSelect;
    public bool IsCleared;
    public ViewerPanel Item;
    public string Reason;
}
