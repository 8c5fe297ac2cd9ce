/*
 * Converts a BimBuilding into the record sent to the web view, copying its ids and name. An icon
 * URL is built only when an image URL exists.
 */
using Calbedex.Plugins.Core.BIM360.ModelBase;
using Calbedex.Plugins.Core.State.Schedules.Macro;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PluginWeb_Building
    {
        public EntityId BuildingId { get; set; }
        public EntityId BuildingBaseId { get; set; }
        public string Name { get; set; }
        public string IconUrl { get; set; }

        /// <summary>
        /// Throws when bimBimBuilding is null. Example: an ImageUrl of "x" becomes "x" plus the
        /// suffix, and an empty or null ImageUrl gives an empty string.
        /// </summary>
        public static PluginWeb_Building From(BimBuilding bimBimBuilding)
        {
            return new PluginWeb_Building
            {
                BuildingBaseId = (EntityId)bimBimBuilding.BuildingBaseID,
                BuildingId = (EntityId)bimBimBuilding.BuildingID,
                Name = bimBimBuilding.Name,
                IconUrl = !string.IsNullOrEmpty(bimBimBuilding.ImageUrl) ? bimBimBuilding.ImageUrl + PluginJson.BIM360IconImageSuffix : string.Empty
            };
        }
    }
}
