/*
 * Level data for creating a level, with its source model file and an existing flag.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    class PluginWeb_LevelCreation : PluginWeb_LevelDataShared
    {
        public string SourceModelFileName { get; set; } = null;
        public bool IsExisting { get; set; }
    }
}
