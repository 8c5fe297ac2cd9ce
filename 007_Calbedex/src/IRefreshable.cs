/// <summary>
/// Anything that can be refreshed on request.
/// </summary>
internal interface IRefreshable
{
    void Refresh();
}
