/// <summary>
/// The self-referencing constraint ties each observer to its own type; it receives the cache on
/// save and on load.
/// </summary>
internal interface IEntityObserver<T> where T : class, IEntityObserver<T>, new()
{
    void OnSave(EntityCache cache);

    void OnLoad(EntityCache cache);
}
