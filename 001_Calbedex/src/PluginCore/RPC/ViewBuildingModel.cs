/*
 * Describes one building model: integer IDs, a name, an external ID, a surroundings flag, an
 * optional file name and upload date, and its main upload as a ViewFragment. FileName and
 * UploadedDate are the members marked DataMember(IsRequired = false), so they are declared
 * optional in serialized data.
 */
using System;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    public class ViewBuildingModel
    {
        private int id;
        private int buildingId;
        private string name;
        private string externalId;
        private bool surroundings;
        private string fileName;
        /// <summary>
        /// Nullable, so a missing upload date is null rather than DateTime.MinValue;
        /// ViewFragment.UploadedDate, by contrast, cannot be null.
        /// </summary>
        private DateTime? uploadedDate;
        private ViewFragment mainUpload;

        public int ID
        {
            get => this.id;
            set => this.id = value;
        }

        public int BuildingID
        {
            get => this.buildingId;
            set => this.buildingId = value;
        }

        public string Name
        {
            get => this.name;
            set => this.name = value;
        }

        public string ExternalID
        {
            get => this.externalId;
            set => this.externalId = value;
        }

        public bool Surroundings
        {
            get => this.surroundings;
            set => this.surroundings = value;
        }

        [DataMember(IsRequired = false)]
        public string FileName
        {
            get => this.fileName;
            set => this.fileName = value;
        }

        [DataMember(IsRequired = false)]
        public DateTime? UploadedDate
        {
            get => this.uploadedDate;
            set => this.uploadedDate = value;
        }

        /// <summary>
        /// The setter stores the reference it is given, so later changes to that ViewFragment
        /// object show through this property.
        /// </summary>
        public ViewFragment MainUpload
        {
            get => this.mainUpload;
            set => this.mainUpload = value;
        }
    }
}
