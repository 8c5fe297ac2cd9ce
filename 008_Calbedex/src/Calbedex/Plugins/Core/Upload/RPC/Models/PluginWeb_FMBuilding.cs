/*
 * Turns a facility building into a plain transfer object. From reads the master id, base id, name,
 * location, estate and address through the building's getters. BimBuilding is left unset for
 * callers to fill.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    class PluginWeb_FMBuilding
    {
        public int MasterId { get; set; }
        public EntityId? BimBuildingBaseId { get; set; }
        public string Name { get; set; }
        public string Location { get; set; }
        public string Estate { get; set; }
        public string Address { get; set; }
        public PluginWeb_Building BimBuilding { get; set; }

        public static PluginWeb_FMBuilding From(IFacilityBuilding fmBuilding)
        {
            return new PluginWeb_FMBuilding
            {
                MasterId = fmBuilding.GetMasterId(),
                BimBuildingBaseId = (EntityId)(fmBuilding.GetBimBuildingBaseId() ?? default),
                Name = fmBuilding.Name,
                Location = fmBuilding.GetLocation(),
                Estate = fmBuilding.GetEstate(),
                Address = fmBuilding.GetAddress(),
            };
        }
    }

}
