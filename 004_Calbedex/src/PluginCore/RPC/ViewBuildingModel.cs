/*
 * Holds one building view's record as settable properties, each backed by a private field and
 * stored exactly as given, with no checks, so null strings and zero IDs are accepted. FileName and
 * UploadedDate carry the only attributes.
 */
using System;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    public class ViewBuildingModel
    {
        int _id, _buildingID;
        string _name, _externalID;
        bool _surroundings;
        string _fileName;
        /// <summary>
        /// Nullable, so a view with no upload date reads null rather than DateTime.MinValue.
        /// </summary>
        DateTime? _uploadedDate;
        ViewFragment _upload;

        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public int BuildingID
        {
            get { return _buildingID; }
            set { _buildingID = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string ExternalID
        {
            get { return _externalID; }
            set { _externalID = value; }
        }

        public bool Surroundings
        {
            get { return _surroundings; }
            set { _surroundings = value; }
        }

        /// <summary>
        /// IsRequired = false lets a serializer that reads DataMember accept data without this
        /// member, leaving the property null.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        /// <summary>
        /// Optional like FileName; when absent it stays null.
        /// </summary>
        [DataMember(IsRequired = false)]
        public DateTime? UploadedDate
        {
            get { return _uploadedDate; }
            set { _uploadedDate = value; }
        }

        public ViewFragment MainUpload
        {
            get { return _upload; }
            set { _upload = value; }
        }
    }
}
