/// <summary>
/// Contract with a single Release method, inherited by IItemEnumerator.
/// </summary>
internal interface IResettable
{
    void Release();
}
