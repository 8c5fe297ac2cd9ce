// Stand-in for the Navisworks host program, written for this project: it does the host's part and
// no more. It reads a model file into the stand-in document, creates the plug-in's [Plugin]
// classes as the host does, calls OnLoaded, asks each ribbon command's state, runs the command
// ids given and prints what comes back, including where a run stops.
// Usage: mono NavisworksHost.exe MODEL.json [--version MAJOR] [--sign-in TOKEN USER PROJECT] [COMMAND_ID ...]
//        [--page CALL ... | --page @FILE]   (page calls, see PageCalls.cs)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Plugins;
using Newtonsoft.Json.Linq;

namespace NavisworksHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var rest = new List<string>(args.Skip(1));
            var page = new List<string>();
            int p = rest.IndexOf("--page");
            if (p >= 0)
            {
                page.AddRange(rest.Skip(p + 1));
                rest.RemoveRange(p, rest.Count - p);
            }
            int v = rest.IndexOf("--version");
            if (v >= 0)
            {
                Autodesk.Navisworks.Api.Application.Version.RuntimeMajor = int.Parse(rest[v + 1]);
                rest.RemoveRange(v, 2);
            }
            int s = rest.IndexOf("--sign-in");
            if (s >= 0)
            {
                // The user signs in in the sign-in program (its stand-in) before the commands run.
                ReloadifyPluginManager.SignIn(rest[s + 1], rest[s + 2], rest[s + 3]);
                rest.RemoveRange(s, 4);
            }
            ModelFile.Load(args[0], Autodesk.Navisworks.Api.Application.ActiveDocument);
            Console.WriteLine("host: " + Autodesk.Navisworks.Api.Application.ActiveDocument.Models.Count + " models: "
                + string.Join(", ", Autodesk.Navisworks.Api.Application.ActiveDocument.Models.Select(m => m.FileName)));
            // Under Mono a class whose field type failed to load stays unloadable, so the pages' command
            // sets (the comment plug-in holds the dock pane's type) are built before the pane is asked.
            var jobSets = page.Count > 0 ? PageCalls.JobSets() : null;
            var plugins = LoadPlugins(Assembly.Load("Calbedex"));
            foreach (CommandHandlerPlugin handler in plugins.OfType<CommandHandlerPlugin>())
            {
                foreach (CommandAttribute command in handler.GetType().GetCustomAttributes<CommandAttribute>())
                {
                    Report("state " + command.Id, () =>
                    {
                        CommandState state = handler.CanExecuteCommand(command.Id);
                        return "enabled=" + state.IsEnabled + " visible=" + state.IsVisible;
                    });
                }
                foreach (string id in rest)
                {
                    Report("execute " + id, () => "returned " + handler.ExecuteCommand(id));
                }
            }
            if (page.Count > 0)
            {
                PageCalls.Run(PageCalls.CreateBridge(jobSets), page, Console.Out);
            }
            Autodesk.Navisworks.Api.Application.RaiseGuiDestroying();
            return 0;
        }

        /// <summary>
        /// Creates every [Plugin] class as the host does and calls OnLoaded; a dock pane is also asked
        /// for its control.
        /// </summary>
        public static List<Plugin> LoadPlugins(Assembly assembly)
        {
            var loaded = new List<Plugin>();
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                // Types over WPF/WebView2 don't load under Mono; the host still finds the others.
                types = ex.Types.Where(t => t != null).ToArray();
                foreach (string stop in ex.LoaderExceptions.Select(e => e.Message.Split('\n')[0]).Distinct())
                {
                    Console.WriteLine("load: stopped: " + stop);
                }
            }
            foreach (Type type in types.Where(t => t.GetCustomAttribute<PluginAttribute>() != null))
            {
                string name = type.GetCustomAttribute<PluginAttribute>().DisplayName ?? type.Name;
                Plugin plugin = null;
                Report("load " + name, () =>
                {
                    plugin = (Plugin)Activator.CreateInstance(type, true);
                    plugin.OnLoaded();
                    return "loaded " + type.Name;
                });
                if (plugin == null)
                {
                    continue;
                }
                loaded.Add(plugin);
                if (plugin is DockPanePlugin pane)
                {
                    Report("pane " + name, () => "control " + pane.CreateControlPane()?.GetType().Name);
                }
            }
            return loaded;
        }

        public static void Report(string what, Func<string> action)
        {
            try
            {
                Console.WriteLine(what + ": " + action());
            }
            catch (Exception ex)
            {
                Exception inner = ex;
                while ((inner is TargetInvocationException || inner is TypeInitializationException) && inner.InnerException != null)
                {
                    inner = inner.InnerException;
                }
                // The first frame outside the string resolver says which step stopped.
                string[] frames = (inner.StackTrace ?? string.Empty).Split('\n').Select(f => f.Trim()).Where(f => f.Length > 0).ToArray();
                string at = frames.FirstOrDefault(f => !f.Contains("StringResolver")) ?? frames.FirstOrDefault();
                bool hidden = frames.Any(f => f.Contains("StringResolver"));
                Console.WriteLine(what + ": stopped: " + inner.GetType().Name + (hidden ? " in StringResolver (hidden string, no payload)" : ": " + inner.Message.Split('\n')[0])
                    + " (at " + at + ")");
            }
        }
    }

    /// <summary>
    /// The model file: {"units", "models": [{"fileName", "guid", "properties": {CATEGORY: {NAME: value}},
    /// "items": [{"name", "properties", "items"}]}], "grids": [{"name", "levels": [{"name", "elevation"}]}],
    /// "projects": [{"id", "name", "products"}] (the signed-in user's projects, for the project selector)}.
    /// </summary>
    public static class ModelFile
    {
        public static JObject Root;

        public static void Load(string path, Document document)
        {
            JObject root = Root = JObject.Parse(File.ReadAllText(path));
            document.Units = root["units"] == null ? document.Units : (Units)Enum.Parse(typeof(Units), (string)root["units"]);
            foreach (JObject model in root["models"] ?? new JArray())
            {
                var loaded = new Model { FileName = (string)model["fileName"], SourceFileName = (string)model["fileName"] };
                loaded.Guid = model["guid"] == null ? loaded.Guid : Guid.Parse((string)model["guid"]);
                loaded.RootItem.DisplayName = Path.GetFileName(loaded.FileName);
                Fill(loaded.RootItem, model);
                document.Models.Add(loaded);
            }
            foreach (JObject grid in root["grids"] ?? new JArray())
            {
                var system = new GridSystem { DisplayName = (string)grid["name"] };
                foreach (JObject level in grid["levels"] ?? new JArray())
                {
                    system.Levels.Add(new GridLevel { DisplayName = (string)level["name"], Elevation = (double)level["elevation"] });
                }
                document.Grids.Systems.Add(system);
            }
            ClashModelFile.Load(root, document);
        }

        private static void Fill(ModelItem item, JObject data)
        {
            foreach (JProperty category in ((JObject)data["properties"] ?? new JObject()).Properties())
            {
                var properties = new PropertyCategory { Name = category.Name };
                foreach (JProperty property in ((JObject)category.Value).Properties())
                {
                    properties.Properties.Add(new DataProperty { Name = property.Name, Value = new VariantData(((JValue)property.Value).Value) });
                }
                item.FileCategories.Add(properties);
            }
            foreach (JObject child in data["items"] ?? new JArray())
            {
                Fill(item.AddChild(new ModelItem { DisplayName = (string)child["name"], InstanceGuid = Guid.NewGuid() }), child);
            }
        }
    }
}
