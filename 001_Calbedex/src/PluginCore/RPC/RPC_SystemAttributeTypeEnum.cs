/*
 * Room system attribute kinds 1 to 6; no member has the value 0.
 */
namespace PluginCore.RPC
{
    public enum RPC_SystemAttributeTypeEnum
    {
        RoomName = 1,
        RoomNumber = 2,
        RoomCategory = 3,
        RoomSubCategory = 4,
        RoomUser = 5,
        RoomSubUser = 6,
    }
}
