/*
 * Groups two integer IDs, a name, an external ID string, a Surroundings flag, an optional file
 * name and upload date, and one nested ViewFragment held in MainUpload.
 */
using System;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    public class ViewBuildingModel
    {
        private int _ID;
        private int _BuildingID;
        private string _Name;
        private string _ExternalID;
        private bool _Surroundings;
        private string _FileName;
        /// <summary>
        /// Nullable, so an unknown upload date is null rather than DateTime.MinValue;
        /// ViewFragment.UploadedDate, by contrast, can never be null.
        /// </summary>
        private Nullable<DateTime> _UploadedDate;
        private ViewFragment _MainUpload;
        public int ID { get { return _ID; } set { _ID = value; } }
        public int BuildingID { get { return _BuildingID; } set { _BuildingID = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public string ExternalID { get { return _ExternalID; } set { _ExternalID = value; } }
        public bool Surroundings { get { return _Surroundings; } set { _Surroundings = value; } }
        /// <summary>
        /// FileName and UploadedDate are the two members declared optional, so input lacking them
        /// leaves null in each.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string FileName { get { return _FileName; } set { _FileName = value; } }
        [DataMember(IsRequired = false)]
        public Nullable<DateTime> UploadedDate { get { return _UploadedDate; } set { _UploadedDate = value; } }
        /// <summary>
        /// MainUpload is null until assigned, so callers reading its fields must check it first.
        /// </summary>
        public ViewFragment MainUpload { get { return _MainUpload; } set { _MainUpload = value; } }
    }
}
