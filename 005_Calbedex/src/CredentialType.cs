/// <summary>
/// Selects which credential set a client uses; values start at 1, leaving 0 unnamed.
/// </summary>
internal enum CredentialType
{
    NordeBexAuth = 1,
    ServiceToken = 2
}
