/*
 * Carries a building model's id, owning building id, native file GUID, external id and file name
 * as plain settable values.
 */
using Calbedex.Plugins.Core.State.Schedules.Macro;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    class PluginWeb_BuildingModel
    {
        public EntityId Id { get; set; }
        public EntityId BuildingId { get; set; }
        public string MainNativeFileGuid { get; set; }
        public string ExternalId { get; set; }
        public string FileName { get; set; }
    }
}
