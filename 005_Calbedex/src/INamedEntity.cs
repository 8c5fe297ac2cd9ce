/// <summary>
/// Entity with a name and a Guid held as a string.
/// </summary>
public interface INamedEntity
{
    string Name { get; }

    string Guid { get; }
}
