/*
 * Event data for an item change: selection and enabled flags, the item and a message.
 */
using System;

public sealed class ItemChangedEventArgs : EventArgs
{
    public bool IsSelected;
    public bool IsEnabled;
    public SessionInfo2 Item;
    public string Message;
}
