/// <summary>
/// Anything that has a name and a GUID, with the GUID kept as a string.
/// </summary>
public interface INamedEntity
{
    string Name { get; }
    string Guid { get; }
}
