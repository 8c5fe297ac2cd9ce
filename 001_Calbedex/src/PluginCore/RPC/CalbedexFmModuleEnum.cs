/*
 * Module codes with Unknown as 0 and so the default. Value 5 has no member, the numbering jumps
 * from 18 to 97, and AwsAdministration, Settings and System take 97, 98 and 99.
 */
namespace PluginCore.RPC
{
    public enum CalbedexFmModuleEnum
    {
        Unknown = 0,
        BuildingArchive = 1,
        SpaceManagement = 2,
        LeaseManagement = 3,
        Documentation = 4,
        BuildingInspection = 6,
        UserAdministration = 7,
        BuildingParts = 8,
        PreventiveMaintenance = 9,
        Energy = 10,
        EvacuationPlan = 11,
        HelpDesk = 12,
        Economy = 13,
        CompanyAdministration = 14,
        Projects = 15,
        Dashboard = 16,
        InventoryManagement = 17,
        Location = 18,
        AwsAdministration = 97,
        Settings = 98,
        System = 99,
    }
}
