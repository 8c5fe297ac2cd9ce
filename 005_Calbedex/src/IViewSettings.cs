/// <summary>
/// View settings: label, optional default target, reset, scale and active state.
/// </summary>
internal interface IViewSettings
{
    string GetLabel();

    EntityId? GetDefaultTarget();

    void ResetView();

    void SetScale(double scale);

    bool IsActive();
}
