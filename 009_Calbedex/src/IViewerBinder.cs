/// <summary>
/// Binds to a model session and later unbinds.
/// </summary>
public interface IViewerBinder
{
    void Bind(IModelSession session);
    void Unbind();
}
