/*
 * Plain property bag describing one comment status: identity, owning project, label, color, sort
 * position, status type, and default and deleted flags.
 */
namespace PluginCore.RPC
{
    public class WEB_CommentStatus
    {
        public int ID { get; set; }
        public int ProjectID { get; set; }
        public string Name { get; set; }
        public string Color { get; set; }
        public int Ordering { get; set; }
        public CommentStatusTypeEnum CommentStatusType { get; set; }
        public bool IsDefault { get; set; }
        public bool IsDeleted { get; set; }
    }
}
