/// <summary>
/// Settings provider that hands out an IObjectCursor over its T items.
/// </summary>
internal interface IEnumerableCollection<T> : ISettingsProvider
{
    IObjectCursor<T> GetEnumerator();
}
