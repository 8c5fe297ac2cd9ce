/*
 * Carries the metadata for one upload as a plain mutable object: a file name, several optional
 * entity IDs, a path string and a list of KeyValueRPC_IDString properties. Each property reads and
 * writes its own private field with no checks, conversion or side effects, so callers may set them
 * in any order and get back exactly what they stored. None of the fields has an initializer, so
 * the IDs, strings and list stay null until assigned.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    public class BoxUploadMetaData
    {
        private string filename;
        private EntityId? masterId;
        private EntityId? areaFileId;
        private EntityId? folderId;
        private List<KeyValueRPC_IDString> properties;
        private EntityId? statusCodeId;
        private string dbePdfFilePath;
        private EntityId? uploadLogId;
        private EntityId? selectedPackageId;
        public string Filename
        {
            get
            {
                return this.filename;
            }
            set
            {
                this.filename = value;
            }
        }
        public EntityId? MasterID
        {
            get
            {
                return this.masterId;
            }
            set
            {
                this.masterId = value;
            }
        }
        /// <summary>
        /// IsRequired = false marks this member as optional in serialized form. Only AreaFileID,
        /// StatusCodeID, DbePdfFilePath, UploadLogID and SelectedPackageID carry the attribute;
        /// Filename, MasterID, FolderID and Properties do not.
        /// </summary>
        [DataMember(IsRequired = false)]
        public EntityId? AreaFileID
        {
            get
            {
                return this.areaFileId;
            }
            set
            {
                this.areaFileId = value;
            }
        }
        public EntityId? FolderID
        {
            get
            {
                return this.folderId;
            }
            set
            {
                this.folderId = value;
            }
        }
        /// <summary>
        /// The getter returns the stored list itself, not a copy, so changes made through it show
        /// in this object; it is null until a list is assigned.
        /// </summary>
        public List<KeyValueRPC_IDString> Properties
        {
            get
            {
                return this.properties;
            }
            set
            {
                this.properties = value;
            }
        }
        [DataMember(IsRequired = false)]
        public EntityId? StatusCodeID
        {
            get
            {
                return this.statusCodeId;
            }
            set
            {
                this.statusCodeId = value;
            }
        }
        [DataMember(IsRequired = false)]
        public string DbePdfFilePath
        {
            get
            {
                return this.dbePdfFilePath;
            }
            set
            {
                this.dbePdfFilePath = value;
            }
        }
        [DataMember(IsRequired = false)]
        public EntityId? UploadLogID
        {
            get
            {
                return this.uploadLogId;
            }
            set
            {
                this.uploadLogId = value;
            }
        }
        [DataMember(IsRequired = false)]
        public EntityId? SelectedPackageID
        {
            get
            {
                return this.selectedPackageId;
            }
            set
            {
                this.selectedPackageId = value;
            }
        }
    }
}
