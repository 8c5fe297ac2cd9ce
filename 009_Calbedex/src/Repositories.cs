/*
 * Abstract bases: FileRepository converts between source or target objects and PluginWeb_File, and
 * EntityStore saves, loads and refreshes entity handler types.
 */
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal abstract class FileRepository<TSource, TTarget>
{
  public abstract PluginWeb_File CreateFile(TSource source);

  public abstract void ApplyFile(PluginWeb_File file, TTarget target);

  public abstract void UpdateFile(PluginWeb_File file, IProjectProvider provider, BimBuildingId? buildingId);
}

internal abstract class EntityStore
{
  public abstract void Save<T>(IValueHolder holder) where T : class, IEntityHandler<T>, new();

  public abstract T Load<T>() where T : class, IEntityHandler<T>, new();

  /// <summary>
  /// Passing by ref lets Refresh replace the caller's entity.
  /// </summary>
  public abstract void Refresh<T>(ref T entity) where T : class, IEntityHandler<T>, new();
}
