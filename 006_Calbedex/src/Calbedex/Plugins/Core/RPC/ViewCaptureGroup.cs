/*
 * Pairs a capture group's integer ID with its display name.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class ViewCaptureGroup
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }
}
