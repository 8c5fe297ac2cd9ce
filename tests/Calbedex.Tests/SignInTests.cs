using Newtonsoft.Json.Linq;
using TalbeZa.Core.SharedCommands;
using TalbeZa.WebView2Services;
using Xunit;

// The ribbon plug-in's start stops at the version/licence check here, so these tests begin behind
// it: the sign-in host and the page's shared commands, not the ribbon's signed-in flag.
public class SignInTests
{
    [Fact]
    public void SignInHostSeesTheSignedInUserUntilDisconnected()
    {
        var host = new AppBootstrap();
        host.Disconnect();
        Assert.Null(host.GetCredentials());

        ReloadifyPluginManager.SignIn("token-1", "ada@example.com", "42");
        Assert.Equal("ada@example.com", host.GetCredentials().UserName);
        Assert.Equal("token-1", host.GetCredentials().Password);

        host.Disconnect();
        Assert.Null(host.GetCredentials());
    }

    [Fact]
    public void ThePageSeesTheSignInStateThroughTheSharedCommands()
    {
        ClientServices2.SetHost(new PluginHost());
        var bridge = new CommandDispatcher();
        bridge.RegisterCommands(new WebViewSharedCommands { WebViewSharedCommandsBehaviour = new PluginWebViewSharedCommandsBehaviour() }, action => action());
        JToken IsLoggedIn() => JObject.Parse(bridge.Call("sharedcommands", "IsLoggedIn", "[]"))["result"];

        new AppBootstrap().Disconnect();
        Assert.False((bool)IsLoggedIn());
        ReloadifyPluginManager.SignIn("token-2", "bob@example.com", "7");
        Assert.True((bool)IsLoggedIn());
        Assert.True(ClientServices2.GetHost().IsLoggedIn());

        new AppBootstrap().Disconnect();
        Assert.False((bool)IsLoggedIn());
    }
}
