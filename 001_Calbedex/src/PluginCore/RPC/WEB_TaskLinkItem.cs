/*
 * Holds one entry describing a comment that can be linked to a task, as a property bag whose
 * members each wrap a private field without checks. Type and Status are free strings with no tie
 * to TypeUsage, which is the only member typed by an enum.
 */
using System;

namespace PluginCore.RPC
{
    public class WEB_TaskLinkItem
    {
        /// <summary>
        /// The comment's id as an int; zero until set.
        /// </summary>
        private int _CommentID;
        private string _Title;
        private string _Type;
        /// <summary>
        /// Defaults to false on a new instance; setting it records state only and links nothing by
        /// itself.
        /// </summary>
        private bool _Linked;
        private string _Description;
        private string _Status;
        /// <summary>
        /// Independent of the Type string; nothing here keeps the two consistent.
        /// </summary>
        private CommentTypeUsageEnum _TypeUsage;

        public int CommentID
        {
            get
            {
                return this._CommentID;
            }
            set
            {
                this._CommentID= value;
            }
        }

        public string Title
        {
            get
            {
                return this._Title;
            }
            set
            {
                this._Title= value;
            }
        }

        public string Type
        {
            get
            {
                return this._Type;
            }
            set
            {
                this._Type= value;
            }
        }

        public bool Linked
        {
            get
            {
                return this._Linked;
            }
            set
            {
                this._Linked= value;
            }
        }

        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                this._Description= value;
            }
        }

        public string Status
        {
            get
            {
                return this._Status;
            }
            set
            {
                this._Status= value;
            }
        }

        public CommentTypeUsageEnum TypeUsage
        {
            get
            {
                return this._TypeUsage;
            }
            set
            {
                this._TypeUsage= value;
            }
        }


    }
}
