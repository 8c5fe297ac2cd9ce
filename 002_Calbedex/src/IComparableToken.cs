/// <summary>
/// Keyed token that can merge with another token and report whether it is empty.
/// </summary>
internal interface IComparableToken
{
    string GetKey();
    IComparableToken Merge(IComparableToken other);
    bool IsEmpty();
}
