/// <summary>
/// Bundles the web view session, project info and command list for a request.
/// </summary>
public struct RequestContext
{
    public IWebViewSession Context;

    public ProjectInfo Info;

    public System.Collections.Generic.List<CacheKeyType> Commands;
}
