/// <summary>
/// Read-only name and GUID string that identify an item.
/// </summary>
public interface INamedItem
{
    string Name { get; }

    string Guid { get; }
}
