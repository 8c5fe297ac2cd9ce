/*
 * Holds a set of related values as plain mutable state. Each of the eight public properties reads
 * and writes its own private field directly, with no checks, defaults or change tracking, so
 * whatever a caller assigns is stored exactly as given.
 */
namespace Calbedex.Plugins.Core.Upload.Internal.Models {
    internal class BuildingModel {
        /// <summary>
        /// The string fields stay null until set, so readers must handle a missing value.
        /// </summary>
        private string _externalID;
        private string _fileID;
        /// <summary>
        /// The int fields hold zero when unassigned, which looks the same as an assigned zero.
        /// </summary>
        private int _buildingID;
        private int _buildingBaseID;
        private int _buildingModelID;
        private string _name;
        private string _fileName;
        private string _iconUrl;

        public string ExternalID {
            get => _externalID;
            set => _externalID = value;
        }

        public string FileID {
            get => _fileID;
            set => _fileID = value;
        }

        public int BuildingID {
            get => _buildingID;
            set => _buildingID = value;
        }

        public int BuildingBaseID {
            get => _buildingBaseID;
            set => _buildingBaseID = value;
        }

        public int BuildingModelID {
            get => _buildingModelID;
            set => _buildingModelID = value;
        }

        public string Name {
            get => _name;
            set => _name = value;
        }

        public string FileName {
            get => _fileName;
            set => _fileName = value;
        }

        public string IconUrl {
            get => _iconUrl;
            set => _iconUrl = value;
        }
    }
}
