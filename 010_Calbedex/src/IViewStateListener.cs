/// <summary>
/// Listener told of view changes along with the new view, and asked to refresh.
/// </summary>
public interface IViewStateListener {
    void OnViewChanged(ICadView view);
    void Refresh();
}
