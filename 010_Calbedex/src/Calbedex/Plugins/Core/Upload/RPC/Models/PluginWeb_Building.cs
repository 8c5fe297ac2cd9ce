/*
 * Builds a plugin-side building record from a ModelRecord2, taking its id, its parent id as the
 * base id, its name and an icon value made from its code.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models;

class PluginWeb_Building
{
   public EntityId BuildingId { get; set; }
   public EntityId BuildingBaseId { get; set; }
   public string Name { get; set; }
   public string IconUrl { get; set; }

   public static PluginWeb_Building From(ModelRecord2 bimBimBuilding)
   {
      // When the record's code is null or empty, IconUrl is empty rather than holding only the
      // resource text.
      PluginWeb_Building building = new PluginWeb_Building()
      {
         BuildingBaseId = (EntityId)bimBimBuilding.GetParentId(),
         BuildingId = (EntityId)bimBimBuilding.GetId(),
         Name = bimBimBuilding.Name,
         IconUrl = !string.IsNullOrEmpty(bimBimBuilding.GetCode()) ? bimBimBuilding.GetCode() + Resources.STRING_RENDER_FILE_PREFIX : string.Empty
      };

      return building;
   }
}
