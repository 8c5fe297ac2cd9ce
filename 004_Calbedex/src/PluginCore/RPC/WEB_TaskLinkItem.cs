/*
 * Property bag for one task link entry: the referenced comment, title, type text, description,
 * status, usage kind and whether it is linked.
 */
namespace PluginCore.RPC
{
    public class WEB_TaskLinkItem
    {
        public int CommentID { get; set; }
        public string Title { get; set; }
        public string Type { get; set; }
        public bool Linked { get; set; }

        public string Description { get; set; }
        public string Status { get; set; }
        public CommentTypeUsageEnum TypeUsage { get; set; }
    }
}
