// Stand-in for the web page, written for this project: sends page calls through the project's
// bridge (TalbeZa.WebView2Services.CommandDispatcher) to the command sets the plug-in registers for
// its pages, and prints each reply. A call is "CommandSet.Method [JSON array of arguments]"; an
// argument "@file" reads such calls from a file, one a line. Each job's command sets are the ones
// its own code builds for its window; where that code stops (WPF under Mono, a hidden string), the
// host says so and registers what the code built, and a set whose namespace is hidden is reported.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.Navisworks.Api;
using Calbedex.Plugins.Core.Comments;
using Calbedex.Plugins.Core.RPC.Commands;
using Calbedex.Plugins.Navisworks.ClashDetection;
using NavisworksHost;
using TalbeZa.Core.SharedCommands;
using TalbeZa.Core.ViewManagers;
using TalbeZa.WebView2Services;

internal static class PageCalls
{
    /// <summary>The command sets each job's code builds for its window.</summary>
    public static List<CommandRegistryBase> JobSets()
    {
        // The page runs behind the plug-in's start: the sign-in host the start would set is set here
        // when the start stopped before it.
        if (ClientServices2.GetHost() == null)
        {
            ClientServices2.SetHost(new PluginHost());
        }
        // The sign-in window opens over the main window, as the Comments command opens it; the
        // sign-in program hands the signed-in user's result (none while signed out) to the host.
        Program.Report("sign-in", () => "result " + (ClientServices2.GetHost().FindPanel(Application.Gui.MainWindow.Handle) != null));
        Program.Report("signed-in view", () => FeatureFlags.GetCadView()?.GetType().Name ?? "none");
        return UploadSets().Concat(CommentSets()).Concat(PointCloudSets()).Concat(ProjectSets()).ToList();
    }

    public static CommandDispatcher CreateBridge(IEnumerable<CommandRegistryBase> jobSets)
    {
        CommandDispatcher bridge = new CommandDispatcher();
        Action<Action> dispatcher = action => action();
        bridge.RegisterCommands(new MessageBoxCommands(), dispatcher);
        // The host's main thread is the UI thread; the plug-in sends its UI work there through the
        // context ThreadingHelper captures (no file calls CaptureContext yet: the start's place).
        System.Threading.SynchronizationContext.SetSynchronizationContext(new System.Threading.SynchronizationContext());
        ThreadingHelper.CaptureContext();
        bridge.RegisterCommands(new WebViewSharedCommands { WebViewSharedCommandsBehaviour = new PluginWebViewSharedCommandsBehaviour() }, dispatcher);
        foreach (CommandRegistryBase commands in jobSets)
        {
            Program.Report("page set " + commands.GetType().Name, () =>
            {
                bridge.RegisterCommands(commands, dispatcher);
                return commands.CommandsNamespace;
            });
        }
        return bridge;
    }

    // The job's own method that builds its window's command sets, run as Execute runs it.
    private static void Build(string job, object plugin, Type type, string method, params object[] args)
    {
        Program.Report("page " + job, () =>
        {
            type.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(plugin, args);
            return method + " done";
        });
    }

    // Upload: UploadService.CreateCommandSet builds the step sets, then the window (WPF).
    private static IEnumerable<CommandRegistryBase> UploadSets()
    {
        var upload = new UploadService();
        Build("upload", upload, typeof(UploadService), "CreateCommandSet");
        return upload.Commands ?? new List<CommandRegistryBase>();
    }

    // Comments and clashes: BuildServices creates the clash set over the view manager, AddCommands
    // the comment set; BuildServices names the pane's WPF type, so it is followed here by its lines.
    private static IEnumerable<CommandRegistryBase> CommentSets()
    {
        var plugin = new ClashDetectionPlugin();
        var list = new List<CommandRegistryBase>();
        var args = new object[] { list };
        Build("comments", plugin, typeof(ClashDetectionPlugin), "BuildServices", args);
        var context = new NavisworksViewManager(Application.ActiveDocument);
        typeof(ClashDetectionPlugin).GetField("_context", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(plugin, context);
        list.Add(ClashServiceCommands.GetClashServiceCommands(new NavisworksClashCommands(context, plugin), plugin));
        plugin.AddCommands(ref list);
        return list;
    }

    // Point clouds: the importer is built first (its exporter takes the session's services), then
    // CreateCommandSet opens the window before it builds the sets.
    private static IEnumerable<CommandRegistryBase> PointCloudSets()
    {
        NavisworksModelImporter importer = null;
        Program.Report("page point clouds", () => (importer = new NavisworksModelImporter()).GetType().Name);
        if (importer == null)
        {
            return new CommandRegistryBase[] { new SessionCommands() };
        }
        Build("point clouds", importer, typeof(PointCloudPluginBase), "CreateCommandSet");
        return new CommandRegistryBase[] { new SessionCommands(), new Calbedex.Plugins.Core.PointClouds.Frontend.PointCloudServiceCommands(importer) };
    }

    // Change project: ProjectSelector.Show reads the projects from the session (the session client's
    // stand-in holds the model file's projects) and builds the handler, whose page description
    // (GetSessionInfo) carries its command set.
    private static IEnumerable<CommandRegistryBase> ProjectSets()
    {
        SessionClient.Projects.AddRange((ModelFile.Root?["projects"] ?? new Newtonsoft.Json.Linq.JArray()).Select(p => new StorageItem
        {
            Id = (long)p["id"],
            Name = (string)p["name"],
            Children = (p["products"] ?? new Newtonsoft.Json.Linq.JArray()).Select(t => (ProductType)Enum.Parse(typeof(ProductType), (string)t)).ToList()
        }));
        Program.Report("page change project", () => { ProjectSelector.Show(null); return "shown"; });
        var projects = SessionClient.Projects.Select(item => new UploadJob(item)).ToList();
        var handler = new ProjectSelectorHandler(FeatureFlags.SetProject, projects, "https://page.invalid/");
        Build("change project", handler, typeof(ProjectSelectorHandler), "GetSessionInfo");
        return new[] { (CommandRegistryBase)typeof(ProjectSelectorHandler).GetField("commands", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(handler) };
    }

    public static void Run(CommandDispatcher bridge, IEnumerable<string> args, TextWriter output)
    {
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
