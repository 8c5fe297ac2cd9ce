/// <summary>
/// Paired getters and setters for hidden, locked and selectable flags.
/// </summary>
public interface IVisibilityFlags {
    bool IsHidden();
    void SetHidden(bool hidden);
    bool IsLocked();
    void SetLocked(bool locked);
    bool IsSelectable();
    void SetSelectable(bool selectable);
}
