/// <summary>
/// The typed Current hides the untyped one, so implementers must provide both, plus Commit.
/// </summary>
internal interface IItemEnumerator<T> : IIteratorBase, ICommitable
{
    new T Current { get; }
}
