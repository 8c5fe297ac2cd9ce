/// <summary>
/// Loads an untyped entity or refreshes a given one.
/// </summary>
internal interface IEntityLoader
{
    object Load();

    void Refresh(object entity);
}
