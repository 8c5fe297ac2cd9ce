/// <summary>
/// Credential provider with login-result and state events. It authenticates a target using an owner
/// window, a caption and selector functions for user name and password. It can also clear the
/// stored credentials or return them as a NetworkCredential.
/// </summary>
internal interface ICredentialProvider
{
    void AddLoginResultHandler(System.EventHandler<LoginArgs> handler);

    void RemoveLoginResultHandler(System.EventHandler<LoginArgs> handler);

    void AddStateHandler(System.EventHandler<bool> handler);

    void RemoveStateHandler(System.EventHandler<bool> handler);

    LoginArgs Authenticate(string target, System.Func<string, string> userNameSelector, nint ownerHandle, string caption, System.Func<string, string> passwordSelector);

    void ClearCredentials();

    System.Net.NetworkCredential GetCredential();
}
