using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using TalbeZa.Core.SharedCommands;
using TalbeZa.WebView2Services;
using Xunit;

public class BridgeTests
{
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
        Assert.Equal(JTokenType.Null, reply["result"].Type);
        Assert.StartsWith(error, (string)reply["error"]);
    }
}
