/*
 * Property usage areas, with Unknown as 0 and so the default, codes 1 to 12, and AllCommmentTypes
 * set apart at 100.
 */
using System.Threading.Tasks;

namespace PluginCore.RPC
{
    public enum PropertyUsageEnum
    {
        Unknown = 0,
        Task = 1,
        HandoverFiles = 2,
        BoxFiles = 3,
        BuildingParts = 4,
        FmRooms = 5,
        Tender = 6,
        ProjectMetaData = 7,
        TenderRequirement = 8,
        ProjectStandardBoxFiles = 9,
        SoldUnitsPortalFiles = 10,
        BusinessPartnerMetaData = 11,
        DailyLog = 12,
        AllCommmentTypes = 100,
    }
}
