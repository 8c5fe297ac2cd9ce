/*
 * Placeholder credential provider. Authenticate and ClearCredentials only log a message,
 * Authenticate and GetCredential return null, and the add/remove methods ignore their handlers.
 */
using System;
using System.Net;

internal sealed class StubService : ICredentialProvider
{
    #region Public Methods

    public LoginArgs Authenticate(
        String fileName,
        Func<String, String> getItem,
        IntPtr hViewPoint,
        String id,
        Func<String, String> getQuery)
    {
        Logger.Log(Resources.StubAuthenticateMessage, null);
        return null;
    }

    public void ClearCredentials()
    {
        Logger.Log(Resources.StubClearCredentialsMessage, null);
    }

    /// <summary>
    /// The handler is not stored, so no login result or state event ever reaches it through this
    /// provider.
    /// </summary>
    public void AddLoginResultHandler(EventHandler<LoginArgs> value)
    {
    }

    public void RemoveLoginResultHandler(EventHandler<LoginArgs> value)
    {
    }

    public NetworkCredential GetCredential()
    {
        return null;
    }

    public void AddStateHandler(EventHandler<bool> value)
    {
    }

    public void RemoveStateHandler(EventHandler<bool> value)
    {
    }

    #endregion
}
