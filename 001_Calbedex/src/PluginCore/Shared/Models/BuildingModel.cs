/*
 * Describes one model file of a building as a mutable record: each property wraps a private field
 * and accepts any value. Because Equals and GetHashCode are not overridden, two instances holding
 * the same ids are still different objects to collections and comparisons.
 */
namespace PluginCore.Shared.Models
{
    public class BuildingModel
    {
        /// <summary>
        /// Kept as a string, unlike the three int ids below, so it starts null while they start at
        /// zero.
        /// </summary>
        private string _BuildingModelsExternalID;
        private int _BuildingID;
        private int _BuildingBaseID;
        private int _BuildingModelID;
        private string _Name;
        private string _FileName;

        public string BuildingModelsExternalID
        {
            get
            {
                return this._BuildingModelsExternalID;
            }
            set
            {
                this._BuildingModelsExternalID= value;
            }
        }

        public int BuildingID
        {
            get
            {
                return this._BuildingID;
            }
            set
            {
                this._BuildingID= value;
            }
        }

        public int BuildingBaseID
        {
            get
            {
                return this._BuildingBaseID;
            }
            set
            {
                // Set with no check against BuildingID.
                this._BuildingBaseID = value;
            }
        }

        public int BuildingModelID
        {
            get
            {
                return this._BuildingModelID;
            }
            set
            {
                this._BuildingModelID= value;
            }
        }

        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name= value;
            }
        }

        public string FileName
        {
            get
            {
                return this._FileName;
            }
            set
            {
                this._FileName= value;
            }
        }


    }
}
