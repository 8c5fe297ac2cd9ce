/*
 * Abstract store that saves, loads and refreshes entities which implement IStoredEntity of
 * themselves and have a parameterless constructor.
 */
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Plugins;

internal abstract class EntityRepositoryBase
{
    public abstract void Save<T>(IValueProvider provider) where T : class, IStoredEntity<T>, new();
    public abstract T Load<T>() where T : class, IStoredEntity<T>, new();
    /// <summary>
    /// Refresh takes the entity by ref, so an implementation may replace the caller's reference
    /// with a new instance.
    /// </summary>
    public abstract void Refresh<T>(ref T entity) where T : class, IStoredEntity<T>, new();
}
