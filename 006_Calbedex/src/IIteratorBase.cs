/// <summary>
/// Non-generic iterator shape with MoveNext, an untyped Current and Reset.
/// </summary>
internal interface IIteratorBase
{
    bool MoveNext();
    object Current { get; }
    void Reset();
}
