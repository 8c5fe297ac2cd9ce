/*
 * Snapshot of an import: change flag, files, folders and a label.
 */
using System.Collections.Generic;

internal sealed class ImportSnapshot
{
    public bool HasChanges;
    public List<FileEntry> Files;
    public List<FolderNode> Folders;
    public string Label;
}
