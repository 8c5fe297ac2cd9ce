/// <summary>
/// Mapping settings with a label, selected id, reset, tolerance and validity check.
/// </summary>
internal interface IMappingSettings
{
    string GetLabel();

    System.Nullable<EntityId> GetSelectedId();

    void ResetSelection();

    void SetTolerance(double tolerance);

    bool IsValid();
}
