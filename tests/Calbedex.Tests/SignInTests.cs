using Xunit;

public class SignInTests
{
    [Fact]
    public void SignInHostSeesTheSignedInUserUntilDisconnected()
    {
        var host = new AppBootstrap();
        TextEventArgs completed = null;
        host.AddCompleted((sender, result) => completed = result);
        Assert.Null(host.GetCredentials());
        Assert.Null(host.Connect("Navisworks", p => p, 0, "Navisworks Manage", t => t));

        ReloadifyPluginManager.SignIn("token-1", "ada@example.com", "42");
        Assert.Equal("ada@example.com", host.GetCredentials().UserName);
        TextEventArgs result = host.Connect("Navisworks", p => p, 0, "Navisworks Manage", t => t);
        Assert.Equal("token-1", result.GetKey());
        Assert.Same(result, completed);

        host.Disconnect();
        Assert.Null(host.GetCredentials());
    }
}
