/// <summary>
/// Self-typed tracker that tracks and untracks model commands; TSelf must be a class with a
/// parameterless constructor.
/// </summary>
internal interface IChangeTracker<TSelf> where TSelf : class, IChangeTracker<TSelf>, new()
{
    void Track(ModelCommandBase command);
    void Untrack(ModelCommandBase command);
}
