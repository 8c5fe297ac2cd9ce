using System;
using System.Collections.Generic;
using Autodesk.Navisworks.Api;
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
        // Sign-in state outlives a host instance, so each run first disconnects to start signed
        // out.
        var host = new AppBootstrap();
        host.Disconnect();
        Assert.Null(host.GetCredentials());

        ReloadifyPluginManager.SignIn("token-1", "ada@example.com", "42");
        // The host reports the email as user name and the token as password.
        Assert.Equal("ada@example.com", host.GetCredentials().UserName);
        Assert.Equal("token-1", host.GetCredentials().Password);

        host.Disconnect();
        Assert.Null(host.GetCredentials());
    }

    [Fact]
    public void ThePageSeesTheSignInStateThroughTheSharedCommands()
    {
        // The page's answer is later checked against ClientServices2's host, so that host is set
        // before the bridge is used.
        ClientServices2.SetHost(new PluginHost());
        var bridge = new CommandDispatcher();
        bridge.RegisterCommands(new WebViewSharedCommands { WebViewSharedCommandsBehaviour = new PluginWebViewSharedCommandsBehaviour() }, action => action());
        JToken IsLoggedIn() => JObject.Parse(bridge.Call("sharedcommands", "IsLoggedIn", "[]"))["result"];

        // A fresh AppBootstrap's Disconnect is enough, because sign-in state is not held per
        // instance.
        new AppBootstrap().Disconnect();
        Assert.False((bool)IsLoggedIn());
        ReloadifyPluginManager.SignIn("token-2", "bob@example.com", "7");
        Assert.True((bool)IsLoggedIn());
        Assert.True(ClientServices2.GetHost().IsLoggedIn());

        new AppBootstrap().Disconnect();
        Assert.False((bool)IsLoggedIn());
    }

    [Fact]
    public void SigningInSetsTheHostViewThatChangeProjectReadsAndSigningOutClearsIt()
    {
        var host = new PluginHost();
        ReloadifyPluginManager.SignIn("token-3", "eve@example.com", "42");
        // The handler sets the view, then the ribbon's flag, whose plug-in stops at the licence check.
        Assert.Throws<TypeInitializationException>(() => host.FindPanel(IntPtr.Zero));
        // The view is set before the flag whose plug-in throws, so it survives the exception.
        ICadView view = FeatureFlags.GetCadView();
        Assert.IsType<NavisworksView>(view);

        // Change Project gets past the view: the session's gateway stops at its first hidden string.
        Exception stop = Xunit.Record.Exception(() => ProjectSelector.Show(null));
        Assert.Contains("UploadWorkflow..ctor", stop.StackTrace);
        Assert.Contains("StringResolver", stop.StackTrace);

        // ShowMainPanel throws, yet by then the view is cleared and stopped.
        Assert.Throws<TypeInitializationException>(() => host.ShowMainPanel());
        Assert.Null(FeatureFlags.GetCadView());
        Assert.False(view.IsRunning());
    }

    [Fact]
    public void TheViewPassesOnTheDocumentsChangesUntilTheDocumentCloses()
    {
        // The view attaches to the document that is active when it is built, so that document is
        // set first.
        Document document = Application.ActiveDocument = new Document();
        var view = new NavisworksView(Calbedex.Plugins.Core.RPC.Environment.Prod);
        var targets = new List<UploadJob>();
        int viewports = 0, closed = 0;
        EventHandler<ValidationEventArgs> onSelection = (sender, e) => targets.Add(e.Target);
        view.AddSelectionChangedHandler(onSelection);
        view.AddViewportChangedHandler((sender, e) => viewports += e.GetEnvironment() == Calbedex.Plugins.Core.RPC.Environment.Prod ? 1 : 0);
        view.AddClosedHandler((sender, e) => closed++);
        var job = new UploadJob(new StorageItem { Id = 7 });
        view.AddModelChangeListener(job);

        // The model change reports the listening job; clearing the selection reports the session's
        // project.
        document.Models.Add(new Model());
        document.CurrentSelection.Clear();
        Assert.Equal(new[] { job, FeatureFlags.GetProject() }, targets);

        view.RemoveModelChangeListener(job);
        document.Models.Add(new Model());
        view.RemoveSelectionChangedHandler(onSelection);
        document.CurrentSelection.Clear();
        // With both removed, neither event adds a target.
        Assert.Equal(2, targets.Count);

        document.CurrentViewpoint.CopyFrom(new Viewpoint());
        // Replacing the active document closes the view. Only the viewpoint change before it
        // counts, and the view stops running.
        Application.ActiveDocument = new Document();
        document.CurrentViewpoint.CopyFrom(new Viewpoint());
        Assert.Equal(1, viewports);
        Assert.Equal(1, closed);
        Assert.False(view.IsRunning());
    }
}
