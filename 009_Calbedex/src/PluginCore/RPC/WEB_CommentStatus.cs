/*
 * Holds one comment status as a flat set of get/set properties, each backed by a private field
 * with no checks, so any value is stored as given.
 */
using System.ComponentModel.DataAnnotations;

namespace PluginCore.RPC
{
    public class WEB_CommentStatus
    {
        /// <summary>
        /// ID and ProjectID start at 0, the same value an int field gets anyway; Name and Color
        /// stay null until set.
        /// </summary>
        private int _iD = 0;
        private int _projectID = 0;
        private string _name;
        private string _color;
        private int _ordering;
        private CommentStatusTypeEnum _commentStatusType;
        /// <summary>
        /// IsDefault and IsDeleted are separate flags, and nothing in this class keeps them
        /// consistent with each other.
        /// </summary>
        private bool _isDefault;
        private bool _isDeleted;

        public int ID { get => _iD; set => _iD = value; }
        public int ProjectID { get => _projectID; set => _projectID = value; }
        public string Name { get => _name; set => _name = value; }

        public string Color { get => _color; set => _color = value; }

        public int Ordering { get => _ordering; set => _ordering = value; }

        public CommentStatusTypeEnum CommentStatusType { get => _commentStatusType; set => _commentStatusType = value; }

        public bool IsDefault { get => _isDefault; set => _isDefault = value; }
        public bool IsDeleted { get => _isDeleted; set => _isDeleted = value; }
    }
}
