// Stand-in for the base of the cloud service's user-service client, whose server address is a
// hidden string: no server is reached. It answers the session claims a test or the host stand-in
// sets, and TokenFail while none are set.
using NordeBex.ClientLib.UserService;

internal abstract class UserServiceClientBase
{
    /// <summary>The signed-in user's session claims.</summary>
    public static UserSessionClaims Claims;

    protected UserServiceClientBase(string baseUrl, bool anonymous)
    {
    }

    /// <summary>
    /// The session claims of a token (the gateway asks with the host's name).
    /// </summary>
    public ResponseSessionClaims GetSessionClaims(string token)
    {
        return new ResponseSessionClaims
        {
            Value = Claims,
            Result = Claims != null ? RemoteResponseExecutionResultEnum.Success : RemoteResponseExecutionResultEnum.TokenFail
        };
    }
}
