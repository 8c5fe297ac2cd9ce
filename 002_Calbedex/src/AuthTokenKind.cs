/// <summary>
/// Distinguishes the two credential kinds that repository factories accept when creating clients.
/// </summary>
internal enum AuthTokenKind
{
    NordeBexAuth = 1,
    ServiceToken = 2,
}
