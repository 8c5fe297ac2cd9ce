/// <summary>
/// Generic model store that can save from a value holder, load a new instance, or refresh an
/// existing instance passed by reference.
/// </summary>
internal abstract class ModelRepositoryBase {
    public abstract void SaveModel<T>(IValueHolder holder) where T : class, IModelEntity<T>, new();
    public abstract T LoadModel<T>() where T : class, IModelEntity<T>, new();
    public abstract void RefreshModel<T>(ref T model) where T : class, IModelEntity<T>, new();
}
