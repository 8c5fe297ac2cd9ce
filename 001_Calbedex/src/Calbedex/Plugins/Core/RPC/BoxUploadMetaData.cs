/*
 * Carries the metadata for one file upload across the RPC boundary: the file name, nullable
 * master, area-file, folder, status-code, upload-log and package IDs, a path string and a list of
 * ID/string pairs. It holds no logic, and each property reads or writes its own field without
 * checks.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;

namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// As a data contract, only the members tagged DataMember are serialized, so the private fields
    /// travel through their properties.
    /// </summary>
    [DataContract]
    public class BoxUploadMetaData
    {
        private string _filename;
        private Int64? _masterID;
        private Int64? _areaFileID;
        private Int64? _folderID;
        /// <summary>
        /// Starts null, because nothing here creates the list, so readers must check it before
        /// iterating.
        /// </summary>
        private List<KeyValueRPC_IDString> _properties;
        private Int64? _statusCodeID;
        private string _dbePdfFilePath;
        private Int64? _uploadLogID;
        private Int64? _selectedPackageID;


        [DataMember]
        public string Filename
        {
            get { return _filename; }
            set { _filename = value; }
        }

        [DataMember]
        public Int64? MasterID
        {
            get { return _masterID; }
            set { _masterID = value; }
        }

        /// <summary>
        /// IsRequired=false is also the default, so this member and the plainly tagged ones may all
        /// be absent from incoming data, and an absent nullable ID stays null.
        /// </summary>
        [DataMember(IsRequired=false)]
        public Int64? AreaFileID
        {
            get { return _areaFileID; }
            set { _areaFileID = value; }
        }


        [DataMember]
        public Int64? FolderID
        {
            get { return _folderID; }
            set { _folderID = value; }
        }

        [DataMember]
        public List<KeyValueRPC_IDString> Properties
        {
            get { return _properties; }
            set { _properties = value; }
        }

        [DataMember(IsRequired = false)]
        public Int64? StatusCodeID
        {
            get { return _statusCodeID; }
            set { _statusCodeID = value; }
        }

        [DataMember(IsRequired = false)]
        public string DbePdfFilePath
        {
            get { return _dbePdfFilePath; }
            set { _dbePdfFilePath = value; }
        }

        [DataMember(IsRequired = false)]
        public Int64? UploadLogID
        {
            get { return _uploadLogID; }
            set { _uploadLogID = value; }
        }

        [DataMember(IsRequired = false)]
        public Int64? SelectedPackageID
        {
            get { return _selectedPackageID; }
            set { _selectedPackageID = value; }
        }




    }
}
