/*
 * Carries one task-link entry for a comment as plain get/set properties over private fields, with
 * no validation or derived values.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace PluginCore.RPC
{
    public class WEB_TaskLinkItem
    {
        private int _commentID;
        private string _title;
        private string _type;
        private bool _linked;
        private string _description;
        /// <summary>
        /// Status is free text, unlike the enum-typed TypeUsage, so any string is accepted.
        /// </summary>
        private string _status;
        private CommentTypeUsageEnum _typeUsage;

        public int CommentID { get => _commentID; set => _commentID = value; }

        public string Title { get => _title; set => _title = value; }
        public string Type { get => _type; set => _type = value; }

        /// <summary>
        /// Linked stays false until a caller sets it.
        /// </summary>
        public bool Linked { get => _linked; set => _linked = value; }

        public string Description { get => _description; set => _description = value; }
        public string Status { get => _status; set => _status = value; }

        public CommentTypeUsageEnum TypeUsage { get => _typeUsage; set => _typeUsage = value; }
    }
}
