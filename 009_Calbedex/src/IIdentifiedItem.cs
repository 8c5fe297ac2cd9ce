/// <summary>
/// Item exposing read-only name and GUID strings.
/// </summary>
public interface IIdentifiedItem
{
    string Name { get; }
    string Guid { get; }
}
