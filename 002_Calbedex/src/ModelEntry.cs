/*
 * Named model entry with a path, a description, a child list and settings.
 */
using System.Collections.Generic;

internal sealed class ModelEntry
{
    public string Name;
    public string Path;
    public string Description;
    public List<cfg> Children;
    public gk Settings;
}
