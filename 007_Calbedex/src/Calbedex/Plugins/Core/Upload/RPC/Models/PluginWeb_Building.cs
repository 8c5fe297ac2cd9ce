/*
 * Converts a BimBuilding into a flat web model that holds its building and base ids, its name and
 * an icon address.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PluginWeb_Building
    {
        public EntityId BuildingId { get; set; }
        
        public EntityId BuildingBaseId { get; set; }

        public string Name { get; set; }
        
        public string IconUrl { get; set; }
        
        public static PluginWeb_Building From(BimBuilding bimBimBuilding)
        {
            // The building must not be null. An icon image that is null or empty gives an empty
            // IconUrl; otherwise a resolved suffix is appended to the image value.
            return new PluginWeb_Building
            {
                BuildingBaseId = (EntityId)bimBimBuilding!.return_buildingBaseID(),
                BuildingId = (EntityId)bimBimBuilding.return_buildingID(),
                Name = bimBimBuilding.Name,
                IconUrl = string.IsNullOrEmpty(bimBimBuilding.return_iconimage()) ? string.Empty : bimBimBuilding.return_iconimage() + StringResolver.ResolveString(1081562720)
            };
        }
    }
}
