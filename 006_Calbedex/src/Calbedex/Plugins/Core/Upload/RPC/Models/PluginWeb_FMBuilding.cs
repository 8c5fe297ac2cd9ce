/*
 * Turns an FM building model into a plain record of its master id, BIM building id, name,
 * location, estate and address through the static From factory. From leaves BimBuilding unset, so
 * it stays null until a caller assigns it.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PluginWeb_FMBuilding
    {
        private int _masterId;
        private BuildingBaseId? _bimBuildingBaseId;
        private string _name;
        private string _location;
        private string _estate;
        private string _address;
        private PluginWeb_Building _bimBuilding;

        public int MasterId { get => _masterId; set => _masterId = value; }
        public BuildingBaseId? BimBuildingBaseId { get => _bimBuildingBaseId; set => _bimBuildingBaseId = value; }
        public string Name { get => _name; set => _name = value; }
        public string Location { get => _location; set => _location = value; }
        public string Estate { get => _estate; set => _estate = value; }
        public string Address { get => _address; set => _address = value; }
        public PluginWeb_Building BimBuilding { get => _bimBuilding; set => _bimBuilding = value; }

        public static PluginWeb_FMBuilding From(FmBuildingModel fmBuilding)
        {
            // GetValueOrDefault followed by the cast means BimBuildingBaseId always has a value
            // after From: when the source id is missing, the default of its underlying type is
            // stored instead of null.
            return new PluginWeb_FMBuilding
            {
                MasterId = fmBuilding.GetMasterId(),
                BimBuildingBaseId = (BuildingBaseId)fmBuilding.GetBimBuildingBaseId().GetValueOrDefault(),
                Name = fmBuilding.Name,
                Location = fmBuilding.GetLocation(),
                Estate = fmBuilding.GetEstate(),
                Address = fmBuilding.GetAddress()
            };
        }
    }
}
