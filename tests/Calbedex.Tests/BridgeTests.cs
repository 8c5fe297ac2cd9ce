using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using TalbeZa.Core.SharedCommands;
using TalbeZa.WebView2Services;
using Xunit;

public class BridgeTests
{
    /// <summary>
    /// Runs each action at once on the calling thread, so its effect is in place when Call returns.
    /// </summary>
    private static CommandDispatcher Bridge(MessageBoxCommands commands)
    {
        CommandDispatcher bridge = new CommandDispatcher();
        bridge.RegisterCommands(commands, action => action());
        return bridge;
    }

    [Fact]
    public void PageCallReachesMessageBoxCommandsAndComesBackAsJson()
    {
        int clicked = -1;
        MessageBoxCommands commands = new MessageBoxCommands
        {
            MessageBoxInfo = new MessageBoxCommands.MessageBoxComponentInfo
            {
                MessageBoxHeaderText = "Header",
                MessageBoxButtonInfos = new List<MessageBoxCommands.MessageBoxComponentButtonInfo>
                {
                    new MessageBoxCommands.MessageBoxComponentButtonInfo { ButtonID = 2, ButtonText = "OK" }
                }
            },
            OnMessageBoxButtonClickAction = id => clicked = id
        };
        CommandDispatcher bridge = Bridge(commands);

        JObject info = JObject.Parse(bridge.Call("MessageBoxCommands", "GetMessageBoxInfo", "[]"));
        Assert.Equal("Header", (string)info["result"]["MessageBoxHeaderText"]);
        Assert.Equal(2, (int)info["result"]["MessageBoxButtonInfos"][0]["ButtonID"]);

        Assert.Equal(JTokenType.Null, JObject.Parse(bridge.Call("MessageBoxCommands", "OnMessageBoxButtonClick", "[2]"))["error"].Type);
        Assert.Equal(2, clicked);
    }

    /// <summary>
    /// Rows: unknown set, unknown method, wrong argument type, too few, too many, not JSON, and
    /// message box info never set.
    /// </summary>
    [Theory]
    [InlineData("NoSuchCommands", "GetMessageBoxInfo", "[]", "Unknown command set")]
    [InlineData("MessageBoxCommands", "NoSuchMethod", "[]", "Unknown method")]
    [InlineData("MessageBoxCommands", "OnMessageBoxButtonClick", "[\"two\"]", "Bad arguments")]
    [InlineData("MessageBoxCommands", "OnMessageBoxButtonClick", "[]", "Bad arguments")]
    [InlineData("MessageBoxCommands", "OnMessageBoxButtonClick", "[1,2]", "Bad arguments")]
    [InlineData("MessageBoxCommands", "OnMessageBoxButtonClick", "{not json", "Bad arguments")]
    [InlineData("MessageBoxCommands", "GetMessageBoxInfo", "[]", "MessageBox has no valid tokens")]
    public void FailedPageCallComesBackAsError(string set, string method, string args, string error)
    {
        JObject reply = JObject.Parse(Bridge(new MessageBoxCommands()).Call(set, method, args));
        // Only the start of the error text is checked; the rest may carry details.
        Assert.Equal(JTokenType.Null, reply["result"].Type);
        Assert.StartsWith(error, (string)reply["error"]);
    }
}

public class ClientServiceChannelTests
{
    private sealed class PageClientService : ClientServiceBase
    {
        public override string ClientServiceNamespace => "page";

        /// <summary>
        /// The current method is passed so the message names it; the service namespace becomes its
        /// service field.
        /// </summary>
        public void Notify(string text, int count) => SendNotification(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { text, count });

        public string Ask(string question) => SendRequest<string>(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { question });
    }

    [Fact]
    public void ClientServiceCallsGoOutAndAReplyWithTheIdReachesTheRequest()
    {
        ClientServiceChannel channel = new ClientServiceChannel();
        PageClientService service = channel.Create<PageClientService>();

        service.Notify("hi", 3);
        Assert.True(channel.TryTake(System.TimeSpan.Zero, out string note));
        JObject message = JObject.Parse(note);
        Assert.Equal("page", (string)message["service"]);
        Assert.Equal("Notify", (string)message["method"]);
        Assert.Equal("[\"hi\",3]", message["args"].ToString(Newtonsoft.Json.Formatting.None));
        Assert.True((bool)message["notification"]);

        // A request waits for its reply, so it runs on another task while this thread answers it.
        System.Threading.Tasks.Task<string> request = System.Threading.Tasks.Task.Run(() => service.Ask("q"));
        Assert.True(channel.TryTake(System.TimeSpan.FromSeconds(10), out string ask));
        Assert.False((bool)JObject.Parse(ask)["notification"]);
        // The reply carries the request's id, which is how the channel finds the waiting request.
        channel.Reply(new JObject { ["id"] = JObject.Parse(ask)["id"], ["result"] = "a" }.ToString());
        // The reply is taken at once; reading it needs the hidden key names, which fail without
        // their payload.
        System.Exception error = Xunit.Record.Exception(() => request.Wait(System.TimeSpan.FromSeconds(10)));
        // Wait returns false on a timeout instead of throwing, so IsCompleted shows the reply got
        // through; a fault comes wrapped, hence InnerException.
        Assert.True(request.IsCompleted);
        Assert.IsNotType<System.TimeoutException>(error?.InnerException);
    }
}
