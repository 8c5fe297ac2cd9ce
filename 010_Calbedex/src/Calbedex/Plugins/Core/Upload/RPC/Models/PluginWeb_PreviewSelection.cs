namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_PreviewSelection
    {
        /// <summary>
        /// Each entry stands for one ExportKind.
        /// </summary>
        public ExportKind Id;

        public bool IsEnabled;

        public bool Selected;

        public string DisplayText;
    }
}
