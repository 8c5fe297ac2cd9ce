/// <summary>
/// Read-only name and Guid, with the Guid held as a string.
/// </summary>
public interface INamedEntity
{
    string Name { get; }
    string Guid { get; }
}
