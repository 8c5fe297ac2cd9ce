/*
 * Tender property access modes, where Undefined is 0 and so is the default.
 */
namespace PluginCore.RPC
{
    public enum TenderPropertyTypeEnum
    {
        Undefined = 0,
        Disabled = 1,
        Administrator = 2,
        Bidder = 3,
        Both = 4,
        Uneditable = 5,
    }
}
