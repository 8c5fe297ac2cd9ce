/// <summary>
/// Enumerable source whose enumerator yields values typed as T.
/// </summary>
internal interface IEnumerableOf<T> : IEnumerableSource
{
    IItemEnumerator<T> GetEnumerator();
}
