/*
 * Two data classes for the RPC layer, made only of private fields behind plain get/set properties,
 * with no logic, validation or defaults beyond the type defaults. WEB_CommentStatus joins integer
 * ids, text fields, an ordering number, an enum kind and two flags. WEB_TaskLinkItem joins a
 * comment id, text fields, a link flag and an enum usage.
 */
using System;

namespace PluginCore.RPC
{
    public class WEB_CommentStatus
    {
        private int _ID;
        private int _ProjectID;
        private String _Name;
        private String _Color;
        private int _Ordering;
        /// <summary>
        /// Kept as an enum, unlike the Name and Color text beside it.
        /// </summary>
        private CommentStatusTypeEnum _CommentStatusType;
        private Boolean _IsDefault;
        private Boolean _IsDeleted;

        public int ID { get { return _ID; } set { _ID = value; } }
        public int ProjectID { get { return _ProjectID; } set { _ProjectID = value; } }
        public String Name { get { return _Name; } set { _Name = value; } }
        public String Color { get { return _Color; } set { _Color = value; } }
        /// <summary>
        /// Stored as given; nothing in this class sorts by it or keeps values unique.
        /// </summary>
        public int Ordering { get { return _Ordering; } set { _Ordering = value; } }
        public CommentStatusTypeEnum CommentStatusType { get { return _CommentStatusType; } set { _CommentStatusType = value; } }
        public Boolean IsDefault { get { return _IsDefault; } set { _IsDefault = value; } }
        /// <summary>
        /// Only a stored flag; setting it removes nothing.
        /// </summary>
        public Boolean IsDeleted { get { return _IsDeleted; } set { _IsDeleted = value; } }


    }

    public class WEB_TaskLinkItem
    {
        private int _CommentID;
        private String _Title;
        /// <summary>
        /// Type and Status are free strings here, while TypeUsage carries the enum value.
        /// </summary>
        private String _Type;
        private Boolean _Linked;
        private String _Description;
        private String _Status;
        private CommentTypeUsageEnum _TypeUsage;

        public int CommentID { get { return _CommentID; } set { _CommentID = value; } }
        public String Title { get { return _Title; } set { _Title = value; } }
        public String Type { get { return _Type; } set { _Type = value; } }
        /// <summary>
        /// Plain flag; nothing here ties it to CommentID.
        /// </summary>
        public Boolean Linked { get { return _Linked; } set { _Linked = value; } }
        public String Description { get { return _Description; } set { _Description = value; } }
        public String Status { get { return _Status; } set { _Status = value; } }
        public CommentTypeUsageEnum TypeUsage { get { return _TypeUsage; } set { _TypeUsage = value; } }
    }

}
