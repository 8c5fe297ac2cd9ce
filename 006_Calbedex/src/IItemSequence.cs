/// <summary>
/// Sequence with a timestamp whose GetEnumerator shape lets foreach walk its items typed as T.
/// </summary>
internal interface IItemSequence<T> : ITimestampSource
{
    IItemEnumerator<T> GetEnumerator();
}
