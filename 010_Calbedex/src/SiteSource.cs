/// <summary>
/// The site server connection a document context opens: the session token, the product code and the
/// time-out; only the members the built code calls.
/// </summary>
public partial class SiteSource
{
    protected readonly string Token;

    protected readonly string ProductCode;

    protected readonly int Timeout;

    public SiteSource(string token, string productCode, int timeout)
    {
        Token = token;
        ProductCode = productCode;
        Timeout = timeout;
    }
}
