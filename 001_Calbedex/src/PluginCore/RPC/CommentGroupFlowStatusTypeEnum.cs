/*
 * Comment group flow states with Undefined as 0; 3 has no member, so the values run from 0 to 2
 * and then from 4 to 9.
 */
namespace PluginCore.RPC
{
    public enum CommentGroupFlowStatusTypeEnum
    {
        Undefined = 0,
        New = 1,
        HasBeenActioned = 2,
        ShallBeActioned = 4,
        Closed_Approved = 5,
        Closed_Rejected = 6,
        NotActioned = 7,
        Active = 8,
        Closed = 9,
    }
}
