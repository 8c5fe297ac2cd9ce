/// <summary>
/// Read-only name and GUID string for any named entity.
/// </summary>
public interface INamedEntity {
    string Name { get; }
    string Guid { get; }
}
