/*
 * Holds a building model's id, its building's id, native file GUID, external id and file name for
 * the plugin web layer.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PluginWeb_BuildingModel
    {
        public EntityId Id { get; set; }
        public EntityId BuildingId { get; set; }
        public string MainNativeFileGuid { get; set; }
        public string ExternalId { get; set; }
        public string FileName { get; set; }
    }
}
