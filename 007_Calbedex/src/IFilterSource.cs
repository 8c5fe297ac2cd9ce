/// <summary>
/// Filter with a nullable id, property records and a display name.
/// </summary>
public interface IFilterSource
{
    System.Nullable<EntityId> GetFilterId();

    void SetFilterId(System.Nullable<EntityId> filterId);

    System.Collections.Generic.List<IPropertyRecord> GetProperties();

    string GetFilterName();
}
