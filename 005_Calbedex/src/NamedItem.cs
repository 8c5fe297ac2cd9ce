/// <summary>
/// Stores a single token; GetToken returns the last value SetToken stored.
/// </summary>
internal sealed class NamedItem : ITokenStore
{
    private string _token;

    public string GetToken()
    {
        return _token;
    }

    public void SetToken(string token)
    {
        _token = token;
    }
}
