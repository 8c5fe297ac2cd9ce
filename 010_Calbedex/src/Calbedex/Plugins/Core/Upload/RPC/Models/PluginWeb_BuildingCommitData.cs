namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    /// <summary>
    /// A struct, so assignment copies the two references, not the objects they point to.
    /// </summary>
    internal struct PluginWeb_BuildingCommitData
    {
        public PluginWeb_Building Building;

        public PluginWeb_BuildingModel BuildingModelFile;
    }
}
