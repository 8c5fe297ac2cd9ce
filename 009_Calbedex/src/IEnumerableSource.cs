/// <summary>
/// Exposes the value wrapper that an enumerable draws its items from.
/// </summary>
internal interface IEnumerableSource
{
    IValueWrapper GetSource();
}
