/*
 * Holds one building model record: its own ID, the ID of the building it belongs to, a name and an
 * external ID. It also holds a surroundings flag, the upload file name and date, the main uploaded
 * fragment as a nested ViewFragment, and the file type. Every property is a pass-through to its
 * field with no validation. FileName, UploadedDate and FileType carry DataMember(IsRequired =
 * false), which marks them optional for serialization.
 */
using System;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    public class ViewBuildingModel
    {
        private int _id;
        /// <summary>ID</summary>
        public int ID { get => _id; set => _id = value; }

        private int _buildingID;
        /// <summary>BuildingID</summary>
        public int BuildingID { get => _buildingID; set => _buildingID = value; }

        private string _name;
        /// <summary>Name</summary>
        public string Name { get => _name; set => _name = value; }

        private string _externalID;
        /// <summary>ExternalId</summary>
        public string ExternalID { get => _externalID; set => _externalID = value; }

        #region Surroundings

        private bool _surroundings;
        public bool Surroundings { get => _surroundings; set => _surroundings = value; }

        private string _fileName;
        /// <summary>File Name</summary>
        [DataMember(IsRequired = false)]
        public string FileName { get => _fileName; set => _fileName = value; }

        /// <summary>
        /// Nullable here, unlike the non-nullable ViewFragment.UploadedDate. Copying that value in
        /// always gives a date, which is DateTime.MinValue if it was never set.
        /// </summary>
        private DateTime? _uploadedDate;
        /// <summary>UploadedDate</summary>
        [DataMember(IsRequired = false)]
        public DateTime? UploadedDate { get => _uploadedDate; set => _uploadedDate = value; }

        /// <summary>
        /// Null until assigned, so callers must check it before reading its members.
        /// </summary>
        private ViewFragment _mainUpload;
        /// <summary>ViewFragment</summary>
        public ViewFragment MainUpload { get => _mainUpload; set => _mainUpload = value; }
        #endregion

        #region From ImportInfo
        private FileTypeEnum _fileType;
        [DataMember(IsRequired = false)]
        public FileTypeEnum FileType { get => _fileType; set => _fileType = value; }
        #endregion
    }
}
