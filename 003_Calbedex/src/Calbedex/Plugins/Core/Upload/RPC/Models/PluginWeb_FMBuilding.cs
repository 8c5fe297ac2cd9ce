/*
 * Maps an FmBuildingRecord onto a plain property bag of building fields. The static From factory
 * copies the master id, the BIM building base id and the four text fields. It leaves BimBuilding
 * unset, so callers that need the linked building must assign it afterwards.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PluginWeb_FMBuilding
    {
        private int _masterId;
        private EntityId? _bimBuildingBaseId;
        private string _name;
        private string _location;
        private string _estate;
        private string _address;
        private PluginWeb_Building _bimBuilding;

        public int MasterId { 
            get => _masterId; 
            set => _masterId = value; 
        }

        public EntityId? BimBuildingBaseId {
            get => _bimBuildingBaseId;
            set => _bimBuildingBaseId = value;
        }

        public string Name
        {
            get => _name;
            set => _name = value;
        }

        public string Location
        {
            get => _location;
            set => _location = value;
        }

        public string Estate
        {
            get => _estate;
            set => _estate = value;
        }

        public string Address
        {
            get => _address;
            set => _address = value;
        }

        public PluginWeb_Building BimBuilding
        {
            get => _bimBuilding;
            set => _bimBuilding = value;
        }

        public static PluginWeb_FMBuilding From(FmBuildingRecord fmBuilding)
        {
            var pluginWeb_FMBuilding = new PluginWeb_FMBuilding() {
                MasterId = fmBuilding.MasterId
            };
            // GetValueOrDefault turns a missing source id into the default value instead of null.
            // After From, this nullable property therefore always holds a value, and a record
            // without a BIM base id cannot be told apart from one whose id equals that default.
            pluginWeb_FMBuilding.BimBuildingBaseId = 
                (EntityId)fmBuilding.BimBuildingBaseId.GetValueOrDefault();
            pluginWeb_FMBuilding.Name = fmBuilding.Name;
            pluginWeb_FMBuilding.Location = fmBuilding.Location;
            pluginWeb_FMBuilding.Estate = fmBuilding.Estate;
            pluginWeb_FMBuilding.Address = fmBuilding.Address;
            return pluginWeb_FMBuilding;
        }
    }
}
