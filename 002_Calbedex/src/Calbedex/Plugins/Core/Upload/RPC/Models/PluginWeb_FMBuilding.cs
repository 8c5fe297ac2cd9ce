/*
 * Builds an upload building record from an FmBuildingDto by copying its master id, name, location,
 * estate and address through a static factory; that factory never fills BimBuilding, which stays
 * null until a caller sets it.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PluginWeb_FMBuilding
    {
        public int            MasterId          { get; set;}
        public BimBuildingId? BimBuildingBaseId { get; set;}
        public string         Name              { get; set;}
        public string         Location          { get; set;}
        public string         Estate            { get; set;}
        public string         Address           { get; set;}
        public PluginWeb_Building BimBuilding         { get; set;}

        public static PluginWeb_FMBuilding From(FmBuildingDto fmBuilding)
        {
            var fmBuildingData = new PluginWeb_FMBuilding() { MasterId = fmBuilding.GetMasterId() };

            long? id = fmBuilding.GetBimBuildingBaseId();
            // GetValueOrDefault turns a missing id into 0 before the explicit conversion, so after
            // From the nullable BimBuildingBaseId always holds a value, and a null id yields the
            // id converted from 0.
            fmBuildingData.BimBuildingBaseId = (BimBuildingId)id.GetValueOrDefault();
            fmBuildingData.Name              = fmBuilding.Name;
            fmBuildingData.Location          = fmBuilding.GetLocation();
            fmBuildingData.Estate            = fmBuilding.GetEstate();
            fmBuildingData.Address           = fmBuilding.GetAddress();

            return fmBuildingData;
        }
    }
}
