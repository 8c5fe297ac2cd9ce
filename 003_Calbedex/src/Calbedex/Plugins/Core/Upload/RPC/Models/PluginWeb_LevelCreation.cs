/*
 * Adds to the shared level data the name of the source model file and a flag for an existing
 * level. Both stay null and false until a caller sets them.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PluginWeb_LevelCreation : PluginWeb_LevelDataShared
    {
        private string _sourceModelFileName;
        private bool _isExisting;

        public string SourceModelFileName
        {
            get => _sourceModelFileName;
            set => _sourceModelFileName = value;
        }

        public bool IsExisting
        {
            get => _isExisting;
            set => _isExisting = value;
        }
    }
}
