/*
 * Comment status with lowercase member names, where open is 0 and so is the default.
 */
namespace PluginCore.RPC
{
    public enum CommentStatusTypeEnum
    {
        open = 0,
        closed = 1,
    }
}
