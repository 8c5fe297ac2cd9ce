/*
 * Document record with an id, name, path, GridSettings attachments and an owner.
 */
using System.Collections.Generic;

internal sealed class ProjectDocument
{
    public string Id;
    public string Name;
    public string Path;
    public List<GridSettings> Attachments;
    public DocumentOwner Owner;
}
