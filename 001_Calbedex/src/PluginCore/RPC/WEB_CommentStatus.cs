/*
 * Carries one comment status as a plain data object: every property reads and writes its own
 * private field with no validation, conversion or change notification, so any value, including
 * null strings or negative numbers, is stored as given. A new instance starts with zero ids and
 * Ordering, null Name and Color, false flags and the zero value of CommentStatusTypeEnum.
 */
namespace PluginCore.RPC
{
    public class WEB_CommentStatus
    {
        private int _ID;
        private int _ProjectID;
        private string _Name;
        private string _Color;
        /// <summary>
        /// Only stored; this class neither sorts by it nor keeps it unique, so ties and gaps pass
        /// through unchanged.
        /// </summary>
        private int _Ordering;
        private CommentStatusTypeEnum _CommentStatusType;
        /// <summary>
        /// Nothing here stops several statuses from having this set at once.
        /// </summary>
        private bool _IsDefault;
        /// <summary>
        /// Setting it only flips the flag; nothing is removed by it.
        /// </summary>
        private bool _IsDeleted;

        public int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                this._ID= value;
            }
        }

        public int ProjectID
        {
            get
            {
                return this._ProjectID;
            }
            set
            {
                this._ProjectID= value;
            }
        }

        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name= value;
            }
        }

        public string Color
        {
            get
            {
                return this._Color;
            }
            set
            {
                this._Color= value;
            }
        }

        public int Ordering
        {
            get
            {
                return this._Ordering;
            }
            set
            {
                this._Ordering= value;
            }
        }

        public CommentStatusTypeEnum CommentStatusType
        {
            get
            {
                return this._CommentStatusType;
            }
            set
            {
                this._CommentStatusType= value;
            }
        }

        public bool IsDefault
        {
            get
            {
                return this._IsDefault;
            }
            set
            {
                this._IsDefault= value;
            }
        }

        public bool IsDeleted
        {
            get
            {
                return this._IsDeleted;
            }
            set
            {
                this._IsDeleted= value;
            }
        }


    }
}
