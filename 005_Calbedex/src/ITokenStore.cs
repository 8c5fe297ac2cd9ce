/// <summary>
/// Gets and sets a single stored token string.
/// </summary>
internal interface ITokenStore
{
    string GetToken();

    void SetToken(string token);
}
