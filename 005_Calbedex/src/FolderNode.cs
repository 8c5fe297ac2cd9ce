/*
 * Folder with id, name, path, owner and its measured items; Items is null until assigned.
 */
using System.Collections.Generic;

internal sealed class FolderNode
{
    public string Id;
    public string Name;
    public string Path;
    public List<ElementMeasurement> Items;
    public FolderOwner Owner;
}
