/// <summary>
/// Maps a view capture group to a NamedCounter that carries the group's ID and name; null maps to
/// null.
/// </summary>
internal static class ViewCaptureGroupExtensions
{
    public static NamedCounter ToModel(this ProgramElement.ViewCaptureGroup group)
    {
        if (group == null) return null;
        var counter = new NamedCounter();
        counter.SetCounter(group.ID);
        counter.Name = group.Name;
        return counter;
    }
}
