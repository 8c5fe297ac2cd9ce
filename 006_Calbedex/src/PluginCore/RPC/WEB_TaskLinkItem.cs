/*
 * Describes one item tied to a comment by CommentID: title, type text, linked flag, description,
 * status text and type usage.
 */
using System;

namespace PluginCore.RPC
{
    public class WEB_TaskLinkItem
    {
        public int CommentID { get; set; }
        public String Title { get; set; }
        public string Type { get; set; }
        public bool Linked { get; set; }
        public string Description { get; set; }
        public string Status { get; set; }
        public CommentTypeUsageEnum TypeUsage { get; set; }
    }
}
