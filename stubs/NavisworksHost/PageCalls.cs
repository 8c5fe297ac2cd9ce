// Stand-in for the web page, written for this project: sends page calls through the project's
// bridge (TalbeZa.WebView2Services.CommandDispatcher) to the command sets the plug-in registers for
// its pages, and prints each reply. A call is "CommandSet.Method [JSON array of arguments]"; an
// argument "@file" reads such calls from a file, one a line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TalbeZa.Core.SharedCommands;
using TalbeZa.WebView2Services;

internal static class PageCalls
{
    public static CommandDispatcher CreateBridge()
    {
        CommandDispatcher bridge = new CommandDispatcher();
        Action<Action> dispatcher = action => action();
        bridge.RegisterCommands(new MessageBoxCommands(), dispatcher);
        // The page runs behind the plug-in's start: the sign-in host the start would set is set here
        // when the start stopped before it.
        if (ClientServices2.GetHost() == null)
        {
            ClientServices2.SetHost(new PluginHost());
        }
        bridge.RegisterCommands(new WebViewSharedCommands { WebViewSharedCommandsBehaviour = new PluginWebViewSharedCommandsBehaviour() }, dispatcher);
        return bridge;
    }

    public static void Run(IEnumerable<string> args, TextWriter output)
    {
        CommandDispatcher bridge = CreateBridge();
        IEnumerable<string> calls = args.SelectMany(a => a.StartsWith("@") ? File.ReadAllLines(a.Substring(1)) : new[] { a });
        foreach (string call in calls.Select(c => c.Trim()).Where(c => c.Length > 0))
        {
            int space = call.IndexOf(' ');
            string target = space < 0 ? call : call.Substring(0, space);
            int dot = target.LastIndexOf('.');
            string reply = bridge.Call(dot < 0 ? target : target.Substring(0, dot), dot < 0 ? "" : target.Substring(dot + 1), space < 0 ? "[]" : call.Substring(space + 1));
            output.WriteLine("page> " + call);
            output.WriteLine(reply);
        }
    }
}
