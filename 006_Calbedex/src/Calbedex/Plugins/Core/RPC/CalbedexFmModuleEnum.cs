/*
 * FM module identifiers carried in RequestInfo.Module. The numbers are explicit and sparse: 5 is
 * unused, a second group runs from 50 to 55 and a third from 97 to 99. Code must not loop over a
 * dense range or infer a module from its position. Unknown = 0 is the value an unset field holds.
 */
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    [DataContract]
    public enum CalbedexFmModuleEnum
    {
        [EnumMember]
        Unknown = 0,
        [EnumMember]
        BuildingArchive = 1,
        [EnumMember]
        SpaceManagement = 2,
        [EnumMember]
        LeaseManagement = 3,
        [EnumMember]
        Documentation = 4,
        /// <summary>
        /// Numbering skips 5 here, so BuildingInspection follows Documentation (4) at 6.
        /// </summary>
        [EnumMember]
        BuildingInspection = 6,
        [EnumMember]
        UserAdministration = 7,
        [EnumMember]
        BuildingParts = 8,
        [EnumMember]
        PreventiveMaintenance = 9,
        [EnumMember]
        Energy = 10,
        [EnumMember]
        EvacuationPlan = 11,
        [EnumMember]
        HelpDesk = 12,
        [EnumMember]
        Economy = 13,
        [EnumMember]
        CompanyAdministration = 14,
        [EnumMember]
        Projects = 15,
        [EnumMember]
        Dashboard = 16,
        [EnumMember]
        InventoryManagement = 17,
        [EnumMember]
        Location = 18,
        [EnumMember]
        BIMDocumentationStd = 50,
        [EnumMember]
        BIMDocumentationPro = 51,
        [EnumMember]
        OaMStd = 52,
        [EnumMember]
        OaMPro = 53,
        [EnumMember]
        HelpDeskStd = 54,
        [EnumMember]
        HelpDeskPro = 55,
        [EnumMember]
        AwsAdministration = 97,
        [EnumMember]
        Settings = 98,
        [EnumMember]
        System = 99,
    }
}
