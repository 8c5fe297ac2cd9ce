/*
 * Turns a paged building item into a flat web model. From copies the master id, base id, name,
 * location, estate and address, and leaves BimBuilding unset for the caller to fill in.
 */
using Calbedex.Plugins.Core.Client.Build.Models;
// ReSharper disable InconsistentNaming

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PluginWeb_FMBuilding
    {
        public int MasterId { get; set; }

        public EntityId? BimBuildingBaseId { get; set; }

        public string Name { get; set; }

        public string Location { get; set; }

        public string Estate { get; set; }

        public string Address { get; set; }

        public PluginWeb_Building BimBuilding { get; set; }

        public static PluginWeb_FMBuilding From(PagedItem fmBuilding)
        {
            var result = new PluginWeb_FMBuilding
            {
                MasterId = fmBuilding.BuildingMasterID()
            };

            // GetValueOrDefault means a missing base id still yields a value, the default of the
            // underlying type cast to EntityId, so this property is not left null here.
            result.BimBuildingBaseId = (EntityId)fmBuilding.BuildingBaseID().GetValueOrDefault();
            result.Name              = fmBuilding.Name;
            result.Location          = fmBuilding.Location();
            result.Estate            = fmBuilding.Estate();
            result.Address           = fmBuilding.Address();

            return result;
        }
    }
}
