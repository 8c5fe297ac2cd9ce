/*
 * Carries a facility-management building record for the RPC layer. From copies the record's master
 * id, name, location, estate and address, converts its optional building id, and leaves
 * BimBuilding unset for the caller to fill.
 */
using Calbedex.Plugins.Core.Shared.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PluginWeb_FMBuilding
    {
        #region Properties (7) 

        public int MasterId { get; set; }

        public EntityId? BimBuildingBaseId { get; set; }

        public string Name { get; set; }

        public string Location { get; set; }

        public string Estate { get; set; }

        public string Address { get; set; }

        public PluginWeb_Building BimBuilding { get; set; }

        #endregion Properties 

        #region Methods (1) 

        // Public Methods (1) 

        public static PluginWeb_FMBuilding From(FmBuildingRecord fmBuilding)
        {
            return new PluginWeb_FMBuilding
            {
                MasterId = fmBuilding.MasterId,
                BimBuildingBaseId = (EntityId)(fmBuilding.BimBuildingId ?? default(long)),
                Name = fmBuilding.Name,
                Location = fmBuilding.Location,
                Estate = fmBuilding.Estate,
                Address = fmBuilding.Address
            };
        }

        #endregion Methods 
    }
}
