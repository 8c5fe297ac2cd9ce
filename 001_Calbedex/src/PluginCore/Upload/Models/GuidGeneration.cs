/*
 * Internal choice of GUID source: IFC is 1 and Native is 2, with no zero member.
 */
namespace PluginCore.Upload.Models
{
    internal enum GuidGeneration
    {
        IFC = 1,
        Native = 2,
    }
}
