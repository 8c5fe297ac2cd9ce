// Stand-in for the Navisworks host's Application (Autodesk.Navisworks.Api): one in-memory
// Document, the host's version and main window. Written for this project; not the maker's code.
using System;

namespace Autodesk.Navisworks.Api
{
    public class ApplicationVersion
    {
        public string RuntimeProductName { get; set; } = "Navisworks Manage 2024";
        public int RuntimeMajor { get; set; } = 21;
        public int RuntimeMinor { get; set; } = 0;
        public int Build { get; set; } = 1;
        public string RuntimeLanguage { get; set; } = "en-US";
    }

    public class NativeHandle
    {
        public IntPtr Handle { get; set; } = new IntPtr(1);
    }

    public partial class ApplicationGui
    {
        public NativeHandle MainWindow { get; } = new NativeHandle();
    }

    public static partial class Application
    {
        public static ApplicationVersion Version { get; } = new ApplicationVersion();
        private static Document activeDocument = new Document();
        public static Document ActiveDocument
        {
            get => activeDocument;
            set { ActiveDocumentChanging?.Invoke(null, EventArgs.Empty); activeDocument = value; }
        }
        /// <summary>Raised before another document becomes the active one (the open one closes).</summary>
        public static event EventHandler<EventArgs> ActiveDocumentChanging;
        public static ApplicationGui Gui { get; } = new ApplicationGui();
        public static event EventHandler<EventArgs> GuiDestroying;

        /// <summary>Raised by the stand-in host when it shuts down.</summary>
        public static void RaiseGuiDestroying() => GuiDestroying?.Invoke(null, EventArgs.Empty);
    }
}
