/// <summary>
/// Base for caches that save, load and refresh self-observing entities; Refresh takes the entity by
/// ref, so an implementation may swap in another instance.
/// </summary>
internal abstract class EntityCache
{
    public abstract void Save<T>(IEntityLoader loader) where T : class, IEntityObserver<T>, new();

    public abstract T Load<T>() where T : class, IEntityObserver<T>, new();

    public abstract void Refresh<T>(ref T entity) where T : class, IEntityObserver<T>, new();
}
