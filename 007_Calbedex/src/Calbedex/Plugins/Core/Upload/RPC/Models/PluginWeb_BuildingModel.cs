/*
 * Plain data holder that links a model record to its building by id and has no behaviour.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models;

internal class PluginWeb_BuildingModel
{
    public EntityId Id { get; set; }
    
    public EntityId BuildingId { get; set; }
    
    public string MainNativeFileGuid { get; set; }
    
    public string ExternalId { get; set; }
    
    public string FileName { get; set; }
}
