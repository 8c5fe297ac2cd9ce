/*
 * Cacheable holder, through CachedData, for a list of project folder nodes.
 */
using System.Collections.Generic;

internal sealed class FolderTree : CachedData
{
    public List<ProjectNode> Folders;
}
