// Stand-in additions to the host's document and application (Autodesk.Navisworks.Api) for the
// comments and clash jobs, written for this project: camera, view, selection, hidden items, colours,
// undo marks, progress and plug-in records as plain in-memory state.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Autodesk.Navisworks.Api.Plugins;

namespace Autodesk.Navisworks.Api
{
    public partial class Document
    {
        private View activeView;
        public string FileName { get; set; }
        public DocumentCurrentViewpoint CurrentViewpoint { get; } = new DocumentCurrentViewpoint();
        public DocumentCurrentSelection CurrentSelection { get; } = new DocumentCurrentSelection();
        public View ActiveView => activeView ?? (activeView = new View(this));
        public SheetInfo ActiveSheet { get; set; } = new SheetInfo();
        public DocumentState State { get; } = new DocumentState();
        public string NextUndo => undoMarks.Count > 0 ? undoMarks.Peek() : null;
        internal readonly Stack<string> undoMarks = new Stack<string>();
        public Transaction BeginTransaction(string name) => new Transaction(this, name);
        public bool TryUndo() { if (undoMarks.Count == 0) return false; undoMarks.Pop(); return true; }
        /// <summary>The stand-in opens no files: it answers whether the file exists.</summary>
        public bool TryOpenFile(string fileName) => System.IO.File.Exists(fileName);
    }

    public class DocumentState : Interop.LcOpState { public bool IsDisposed { get; set; } }

    public class Transaction : IDisposable
    {
        internal Transaction(Document document, string name) { Document = document; Name = name; }
        public Document Document { get; }
        public string Name { get; }
        public void Commit() => Document.undoMarks.Push(Name);
        public void Dispose() { }
    }

    public partial class DocumentModels
    {
        public ModelItemCollection CreateCollectionFromRootItems() => new ModelItemCollection(RootItems);
        public void SetHidden(IEnumerable<ModelItem> items, bool hidden) { foreach (var i in items) i.IsHidden = hidden; }
        public void ResetAllHidden() { foreach (var i in RootItems.SelectMany(r => r.DescendantsAndSelf)) i.IsHidden = false; }
        public Dictionary<ModelItem, Color> PermanentColors { get; } = new Dictionary<ModelItem, Color>();
        public void OverridePermanentColor(IEnumerable<ModelItem> items, Color color) { foreach (var i in items) PermanentColors[i] = color; }
        /// <summary>
        /// This stub records no transparency, unlike Navisworks, which applies the override to the
        /// items' display.
        /// </summary>
        public void OverridePermanentTransparency(IEnumerable<ModelItem> items, double transparency) { }
        public void ResetPermanentMaterials(IEnumerable<ModelItem> items) { foreach (var i in items) PermanentColors.Remove(i); }
    }

    public class Color
    {
        public Color(double r, double g, double b) { R = r; G = g; B = b; }
        public double R { get; } public double G { get; } public double B { get; }
        public static Color Red => new Color(1, 0, 0);
        public static Color Green => new Color(0, 1, 0);
    }

    public partial class ApplicationGui
    {
        public event CancelEventHandler Closing;
    }

    public static partial class Application
    {
        public static bool IsAutomated { get; set; }
        public static ApplicationPlugins Plugins { get; } = new ApplicationPlugins();
        public static Progress CurrentProgress { get; private set; }
        public static Progress BeginProgress(string title) => CurrentProgress = new Progress();
        public static void EndProgress() => CurrentProgress = null;
    }

    public class ApplicationPlugins
    {
        /// <summary>Records of the plug-ins the host created, by their full id.</summary>
        public List<PluginRecord> PluginRecords { get; } = new List<PluginRecord>();
        public PluginRecord FindPlugin(string id) => PluginRecords.FirstOrDefault(r => r.Id == id);
    }
}

namespace Autodesk.Navisworks.Api.Plugins
{
    public class PluginRecord
    {
        public string Id { get; set; }
        public bool IsEnabled { get; set; } = true;
        public Plugin LoadedPlugin { get; set; }
        public Type PluginType { get; set; }
        public void LoadPlugin() { if (LoadedPlugin == null) LoadedPlugin = (Plugin)Activator.CreateInstance(PluginType, true); }
    }

    public class DockPanePluginRecord : PluginRecord { }
}
