/*
 * Adds to the shared level fields the file name of the source model and whether the level already
 * exists, for level creation.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PluginWeb_LevelCreation : PluginWeb_LevelDataShared
    {
        private string _sourceModelFileName;
        private bool _isExisting;

        public string SourceModelFileName { get => _sourceModelFileName; set => _sourceModelFileName = value; }
        public bool IsExisting { get => _isExisting; set => _isExisting = value; }
    }
}
