/*
 * Describes one building model by a string external ID, three int IDs, a name and a file name.
 * Each property only reads or writes its backing field. Equals is not overridden, so two instances
 * compare by reference even when every ID matches.
 */
using System.ComponentModel.DataAnnotations;

namespace PluginCore.Shared.Models {
    public class BuildingModel {
        /// <summary>
        /// The external ID is the only identifier held as a string; the int IDs read 0 until set.
        /// </summary>
        private string _buildingModelsExternalID;
        private int _buildingID;
        private int _buildingBaseID;
        private int _buildingModelID;
        private string _name;
        /// <summary>
        /// FileName is stored separately from Name, and both stay null until assigned.
        /// </summary>
        private string _fileName;

        public string BuildingModelsExternalID {
            get => _buildingModelsExternalID;
            set => _buildingModelsExternalID = value;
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
    }
}
