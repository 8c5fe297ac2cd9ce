/*
 * Two data classes made only of settable properties, with no logic, checks or defaults beyond the
 * language's own. Callers fill and read every field directly.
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

    /// <summary>
    /// Ties an item to a comment through CommentID. Type and Status are plain strings, while
    /// TypeUsage is an enum.
    /// </summary>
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
