/// <summary>
/// Login values made of user name, password, and remember-me and auto-login flags.
/// </summary>
internal sealed class LoginOptions
{
    public string UserName;

    public string Password;

    public bool RememberMe;

    public bool AutoLogin;
}
