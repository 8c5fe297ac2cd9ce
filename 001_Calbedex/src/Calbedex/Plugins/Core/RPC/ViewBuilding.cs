using System.Linq;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// Building entry as listed in the view. Members are plain get/set with no checks, so when not
    /// supplied the ids read as 0 and the strings as null.
    /// </summary>
    public class ViewBuilding
    {
        /// <summary>
        /// BuildingID in view
        /// </summary>
        private int _buildingID;
        
        /// <summary>
        /// Base id for a version
        /// </summary>
        private int _baseID;

        /// <summary>
        /// The name of the building
        /// </summary>
        private string _name;

        /// <summary>
        /// The file path of the building. This is the path on disk
        /// in the cache folder where the plugin writes the files from the file server to.
        /// </summary>
        private string _cachePath;

        /// <summary>
        /// Default tag for the file
        /// </summary>
		private string _tag;

        /// <summary>
        /// BuildingID in view
        /// </summary>
        public int BuildingID
        {
            // Shares its name with ViewBuildingModel.BuildingID. Nothing in this class checks that
            // the two match.
            set { this._buildingID = value; }
            get { return this._buildingID; }
        }

        /// <summary>
        /// Base id for a version
        /// </summary>
		public int BaseID
        {
            set { this._baseID = value; }
            get { return this._baseID; }
        }

        /// <summary>
        /// The name of the building
        /// </summary>
        public string Name
        {
            set { this._name = value; }
            get { return this._name; }
        }

        /// <summary>
        /// The file path of the building. This is the path on disk
        /// in the cache folder where the plugin writes the files from the file server to/from.
        /// </summary>
        public string CachePath
        {
            // Stored as given, with no check that the folder exists or that the path is absolute.
            set { this._cachePath = value; }
            get { return this._cachePath; }
        }

        /// <summary>
        /// Default tag for the file
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Tag
        {
            // Optional on the wire, so a record without a tag leaves this null and callers need
            // their own fallback.
            set { this._tag = value; }
            get { return this._tag; }
        }
    
    }
}
