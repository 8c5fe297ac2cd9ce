/*
 * Shared level data plus source model file name and existing flag.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PluginWeb_LevelCreation : PluginWeb_LevelDataShared
    {
        public string SourceModelFileName { get; set; }

        public bool IsExisting { get; set; }
    }
}
