/*
 * Part of ProjectSetting holding the project name and nullable project, site right and site IDs.
 */
namespace PluginCore.RPC.Models.ClashModels
{
    public partial class ProjectSetting
    {
        public string ProjectName;

        public int? ProjectID;

        public int? SiteRightID;

        public int? SiteID;
    }
}
