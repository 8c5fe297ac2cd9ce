/// <summary>
/// Holds a token and a secret string through plain get and set methods with no checks; both start
/// null.
/// </summary>
public sealed class SessionInfo
{
    private string token;
    private string secret;

    public string GetToken()
    {
        return token;
    }

    public void SetToken(string value)
    {
        token = value;
    }

    public string GetSecret()
    {
        return secret;
    }

    public void SetSecret(string value)
    {
        secret = value;
    }
}
