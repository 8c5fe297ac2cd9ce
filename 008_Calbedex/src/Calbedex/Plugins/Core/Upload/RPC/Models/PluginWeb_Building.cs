/*
 * Maps a client building into the ids, name and icon URL that are sent to the plugin web layer.
 */
using Calbedex.Plugins.Core.Client.Builds;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PluginWeb_Building
    {
        public EntityId BuildingId { get; set; }
        public EntityId BuildingBaseId { get; set; }
        public string Name { get; set; }
        public string IconUrl { get; set; }

        /// <summary>
        /// A null or empty picture URL gives an empty icon. Otherwise the suffix ?64x64x is added
        /// to the end of the picture URL.
        /// </summary>
        public static PluginWeb_Building From(BimBimBuilding bimBimBuilding) => new PluginWeb_Building
        {
            BuildingBaseId = (EntityId)bimBimBuilding.BuildingBaseId,
            BuildingId = (EntityId)bimBimBuilding.BuildingId,
            Name = bimBimBuilding.Name,
            IconUrl = string.IsNullOrEmpty(bimBimBuilding.ProfilePictureUrl) ? string.Empty : bimBimBuilding.ProfilePictureUrl + "?64x64x"
        };
    }
}
