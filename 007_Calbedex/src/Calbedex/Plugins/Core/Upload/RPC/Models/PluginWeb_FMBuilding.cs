/*
 * Maps an FmBuildingSource to the upload model by copying its master id, base id and text fields,
 * while BimBuilding is left unset for callers to fill.
 */
using Calbedex.Plugins.Core.Client.Build.Models;
using System;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PluginWeb_FMBuilding
    {
        /// <summary>
        /// Stays at -1 only when the object is built directly, because From always overwrites it
        /// with the source value.
        /// </summary>
        public int MasterId { get; set; } = -1;
        public EntityId? BimBuildingBaseId { get; set; }
        public string? Name { get; set; }
        public string? Location { get; set; }
        public string? Estate { get; set; }
        public string? Address { get; set; }
        public PluginWeb_Building? BimBuilding { get; set; }

        public static PluginWeb_FMBuilding From(FmBuildingSource fmBuilding)
        {
            Int64? bimBuildingBaseId;
            PluginWeb_FMBuilding upload_FMBuilding = new()
            {
                MasterId = fmBuilding.MasterId,
            };

            bimBuildingBaseId = fmBuilding.BimBuildingBaseId;
            // GetValueOrDefault turns a missing source id into 0 before the cast, so after From
            // this property holds the EntityId made from 0 rather than null.
            upload_FMBuilding.BimBuildingBaseId = (EntityId)bimBuildingBaseId.GetValueOrDefault();
            upload_FMBuilding.Name = fmBuilding.Name;
            upload_FMBuilding.Location = fmBuilding.Location;
            upload_FMBuilding.Estate = fmBuilding.Estate;
            upload_FMBuilding.Address = fmBuilding.Address;

            return upload_FMBuilding;
        }
    }
}
