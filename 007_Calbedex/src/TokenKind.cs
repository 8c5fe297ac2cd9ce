/// <summary>
/// Two token kinds numbered from one, so zero matches no member.
/// </summary>
internal enum TokenKind
{
    NordeBexAuth = 1,

    ServiceToken = 2
}
