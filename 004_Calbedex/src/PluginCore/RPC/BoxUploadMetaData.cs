/*
 * Holds the metadata sent with an upload: a file name, optional master, area file, folder, status
 * code, upload log and package IDs, int-string properties and a PDF path. Every member stores its
 * value with no checks, so any mix of nulls can be sent.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace PluginCore.RPC
{
    public class BoxUploadMetaData
    {
        private string _Filename;
        public string Filename
        {
            get { return _Filename; }
            set { _Filename = value; }
        }
        private Nullable<int> _MasterID;
        public Nullable<int> MasterID
        {
            get { return _MasterID; }
            set { _MasterID = value; }
        }
        /// <summary>
        /// The attribute marks this member as optional under data-contract rules, so input that
        /// omits it leaves the value null.
        /// </summary>
        private Nullable<int> _AreaFileID;
        [DataMemberAttribute(IsRequired = false)]
        public Nullable<int> AreaFileID
        {
            get { return _AreaFileID; }
            set { _AreaFileID = value; }
        }
        private Nullable<int> _FolderID;
        public Nullable<int> FolderID
        {
            get { return _FolderID; }
            set { _FolderID = value; }
        }
        /// <summary>
        /// Starts null, so assign a list before adding entries.
        /// </summary>
        private List<KeyValueIntString> _Properties;
        public List<KeyValueIntString> Properties
        {
            get { return _Properties; }
            set { _Properties = value; }
        }
        private Nullable<int> _StatusCodeID;
        [DataMemberAttribute(IsRequired = false)]
        public Nullable<int> StatusCodeID
        {
            get { return _StatusCodeID; }
            set { _StatusCodeID = value; }
        }
        private string _DbePdfFilePath;
        [DataMemberAttribute(IsRequired = false)]
        public string DbePdfFilePath
        {
            get { return _DbePdfFilePath; }
            set { _DbePdfFilePath = value; }
        }

        /// <summary>
        /// This is an auto-property rather than an explicit field pair, but it gets and sets the
        /// same way, and the blank line does not detach the attribute from it.
        /// </summary>
        [DataMemberAttribute(IsRequired = false)]

        public Nullable<int> UploadLogID { get; set; }

        [DataMemberAttribute(IsRequired = false)]
        public Nullable<int> SelectedPackageID { get; set; }
    }
}
