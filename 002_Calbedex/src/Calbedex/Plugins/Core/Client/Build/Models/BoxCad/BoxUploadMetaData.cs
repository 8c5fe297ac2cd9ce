using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad
{
    /// <summary>
    /// Holds the cloud identifiers and local paths used when uploading or updating a drawing. Every
    /// field starts null and the plain accessors do no checking, so callers must set what an upload
    /// needs before using it.
    /// </summary>
    internal class BoxUploadMetaData
    {
        /// <summary>
        /// Selected Box drawing path for uploading/updating the drawing.
        /// </summary>
        private string _filename;

        /// <summary>
        /// MasterID for the selected drawing. This is the GUID of the drawing in the cloud.
        /// </summary>
        private Guid? _masterID;

        /// <summary>
        /// Selected drawing's FileID in the cloud. Used to retrieve the earlier uploaded/updated drawing.  
        /// </summary>
        private Guid? _areaFileId;

        /// <summary>
        /// FolderID of the selected drawing in the cloud.
        /// </summary>
        private Guid? _folderId ;

        /// <summary>
        /// List of Properties with ID and string type value for the Cloud Drawing registering purpose.
        /// </summary>
        private List<KeyValueRpc_IdString> _properties ;

        /// <summary>
        /// Drawing status code ID in Calbedex Cloud.
        /// </summary>
        private Guid? _statusCodeId ;

        /// <summary>
        /// Path where the Drawing PDF is stored.
        /// </summary>
        private string _dbePdfFilePath ;

        /// <summary>
        /// ID for the drawing upload log.
        /// </summary>
        private Guid? _uploadLogId ;

        /// <summary>
        /// ID of the selected package which the drawing is uploaded to. 
        /// </summary>
        private Guid? _selectedPackageId ;


        /// <summary>
        /// Nothing is validated on set, so an empty or null path is stored as given.
        /// </summary>
        public string Filename
        {
            get
            {
                return _filename;
            }

            set
            {
                _filename = value;
            }
        }

        public Guid? MasterID
        {
            get
            {
                return _masterID;
            }

            set
            {
                _masterID = value;
            }
        }

        /// <summary>
        /// Stays null until a drawing has been uploaded or updated, and is then used to find that
        /// drawing again.
        /// </summary>
        public Guid? AreaFileID
        {
            get
            {
                return _areaFileId;
            }

            set
            {
                _areaFileId = value;
            }
        }

        public Guid? FolderID
        {
            get
            {
                return _folderId;
            }

            set
            {
                _folderId = value;
            }
        }

        /// <summary>
        /// The list is stored by reference, so changes made to it afterwards by the caller also
        /// show up here.
        /// </summary>
        public List<KeyValueRpc_IdString> Properties
        {
            get
            {
                return _properties;
            }

            set
            {
                _properties = value;
            }
        }

        public Guid? StatusCodeID
        {
            get
            {
                return _statusCodeId;
            }

            set
            {
                _statusCodeId = value;
            }
        }

        /// <summary>
        /// A separate path from Filename, holding where the drawing PDF is kept.
        /// </summary>
        public string DbePdfFilePath
        {
            get
            {
                return _dbePdfFilePath;
            }

            set
            {
                _dbePdfFilePath = value;
            }
        }

        /// <summary>
        /// Null until an upload log entry exists for this drawing.
        /// </summary>
        public Guid? UploadLogID
        {
            get
            {
                return _uploadLogId;
            }

            set
            {
                _uploadLogId = value;
            }
        }

        /// <summary>
        /// Null means no package has been chosen for the drawing.
        /// </summary>
        public Guid? SelectedPackageID
        {
            get
            {
                return _selectedPackageId;
            }

            set
            {
                _selectedPackageId = value;
            }
        }
    }
}
