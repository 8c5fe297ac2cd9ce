/*
 * A plain property bag for one building model: its ids, file guid, external id and file name.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models;

class PluginWeb_BuildingModel
{
    public EntityId Id { get; set; }
    public EntityId BuildingId { get; set; }
    public string MainNativeFileGuid { get; set; }
    public string ExternalId { get; set; }
    public string FileName { get; set; }
}
