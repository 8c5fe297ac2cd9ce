/*
 * Holds two internal building records. PluginWeb_Building.From copies a BIM building's master ids
 * and name and turns its icon link into a .png address. PluginWeb_BuildingModel is a plain
 * property holder.
 */
using System;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    class PluginWeb_Building
    {
        public EntityId BuildingId { get; set; }
        public EntityId BuildingBaseId { get; set; }
        public string Name { get; set; }
        public string IconUrl { get; set; }

        public static PluginWeb_Building From(BimBuilding bimBimBuilding)
        {
            PluginWeb_Building result = new PluginWeb_Building();
            result.BuildingBaseId = (EntityId)bimBimBuilding.GetBuildingBase_MasterID();
			result.BuildingId = (EntityId)bimBimBuilding.GetMasterID();
			result.Name = bimBimBuilding.Name;
            // A null or empty link gives an empty string; otherwise ".png" is appended, so
            // "icons/b1" becomes "icons/b1.png".
            result.IconUrl = String.IsNullOrEmpty(bimBimBuilding.GetIconLink()) ? String.Empty : bimBimBuilding.GetIconLink() + ".png";
            return result;
        }
    }

    class PluginWeb_BuildingModel
    {
        public EntityId Id { get; set; }
        public EntityId BuildingId { get; set; }
        public string MainNativeFileGuid { get; set; }
        public string ExternalId { get; set; }
        public string FileName { get; set; }
    }
}
