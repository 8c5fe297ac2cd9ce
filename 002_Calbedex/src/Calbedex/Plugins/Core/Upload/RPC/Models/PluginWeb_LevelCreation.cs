/*
 * Extends the shared level fields with a source model file name and an existing-level flag.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PluginWeb_LevelCreation : PluginWeb_LevelDataShared
    {
        public string SourceModelFileName { get; set; }
        public bool   IsExisting          { get; set; }
    }
}
