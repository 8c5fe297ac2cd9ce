/*
 * Carries one building model's record: numeric IDs, name, external ID, a surroundings flag, file
 * name, upload time, a nested ViewFragment and a file type. Every property is a direct get/set
 * over a private field, with no validation or derived values, so instances are simply filled and
 * read by other code. Values never assigned keep their defaults: 0 for the IDs, null for the
 * strings and MainUpload, and false for Surroundings.
 */
using System;


namespace Calbedex.Plugins.Core.RPC
{
    public class ViewBuildingModel
    {
        private int __ID;
        private int __BuildingID;
        private string __Name;
        private string __ExternalID;
        private bool __Surroundings;
        private string __FileName;
        /// <summary>
        /// Nullable so that an unknown upload time reads as null rather than DateTime.MinValue;
        /// ViewFragment.UploadedDate, by contrast, is not nullable.
        /// </summary>
        private global::System.Nullable<global::System.DateTime> __UploadedDate;
        private ViewFragment __MainUpload;
        private FileTypeEnum __FileType;

        public int ID
        {
            get
            {
                return this.__ID;
            }
            set
            {
                this.__ID = value;
            }
        }

        public int BuildingID
        {
            get
            {
                return this.__BuildingID;
            }
            set
            {
                this.__BuildingID = value;
            }
        }

        public string Name
        {
            get
            {
                return this.__Name;
            }
            set
            {
                this.__Name = value;
            }
        }

        public string ExternalID
        {
            get
            {
                return this.__ExternalID;
            }
            set
            {
                this.__ExternalID = value;
            }
        }

        public bool Surroundings
        {
            get
            {
                return this.__Surroundings;
            }
            set
            {
                this.__Surroundings = value;
            }
        }

        /// <summary>
        /// FileName, UploadedDate and FileType are marked optional for data-contract serialization
        /// (IsRequired = false), so input lacking them leaves each field at its default.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public string FileName
        {
            get
            {
                return this.__FileName;
            }
            set
            {
                this.__FileName = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public global::System.Nullable<global::System.DateTime> UploadedDate
        {
            get
            {
                return this.__UploadedDate;
            }
            set
            {
                this.__UploadedDate = value;
            }
        }

        /// <summary>
        /// The getter returns the stored ViewFragment reference itself, so changes made through
        /// MainUpload after assignment also show up in the object that was passed in.
        /// </summary>
        public ViewFragment MainUpload
        {
            get
            {
                return this.__MainUpload;
            }
            set
            {
                this.__MainUpload = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public FileTypeEnum FileType
        {
            get
            {
                return this.__FileType;
            }
            set
            {
                this.__FileType = value;
            }
        }
    }
}
