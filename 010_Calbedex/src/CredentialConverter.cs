using System.Net;

/// <summary>
/// Turns a stored credential into the network credential the sign-in uses.
/// </summary>
internal static class CredentialConverter
{
    public static NetworkCredential ToNetworkCredential(CredentialRecord record)
    {
        return new NetworkCredential(record.DomainUser, record.Password);
    }
}
