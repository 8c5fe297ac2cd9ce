using Newtonsoft.Json.Linq;
using TalbeZa.Core.SharedCommands;
using TalbeZa.WebView2Services;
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

    [Fact]
    public void ThePageSeesTheSignInStateThroughTheSharedCommands()
    {
        ClientServices2.SetHost(new PluginHost());
        var bridge = new CommandDispatcher();
        bridge.RegisterCommands(new WebViewSharedCommands { WebViewSharedCommandsBehaviour = new PluginWebViewSharedCommandsBehaviour() }, action => action());
        JToken IsLoggedIn() => JObject.Parse(bridge.Call("sharedcommands", "IsLoggedIn", "[]"))["result"];

        ClientServices2.GetHost().ShowMainPanel();
        Assert.False((bool)IsLoggedIn());
        ReloadifyPluginManager.SignIn("token-2", "bob@example.com", "7");
        Assert.True((bool)IsLoggedIn());
        Assert.Equal("token-2", (string)ClientServices2.GetHost().FindPanel(System.IntPtr.Zero).GetKey());
        Assert.Equal("token-2", (string)JObject.Parse(bridge.Call("sharedcommands", "GetAuth", "[]"))["result"]);

        ClientServices2.GetHost().ShowMainPanel();
        Assert.False((bool)IsLoggedIn());
    }
}
