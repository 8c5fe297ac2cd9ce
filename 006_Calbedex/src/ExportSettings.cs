/*
 * One export configuration: a title, a list of items, a mode, a target path, and enabled, visible,
 * locked and read-only flags.
 */
using System.Collections.Generic;

internal sealed class ExportSettings
{
    public string Title;
    public List<ExportItem> Items;
    public bool IsEnabled;
    public bool IsVisible;
    public ExportMode Mode;
    public string Path;
    public bool IsLocked;
    public bool IsReadOnly;
}
