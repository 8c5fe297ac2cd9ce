/// <summary>
/// Tracks items and tests an item's visibility against a filter.
/// </summary>
internal interface IVisibilityFilter
{
    void Track(ars item);
    bool IsVisible(ars item, axp filter);
}
