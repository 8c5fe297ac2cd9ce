/*
 * A mutable record for one building model: one string external id, three integer ids, a name and a
 * file name, all with get/set access and no checks. BuildingSelectorCommands commits it, and
 * UploadServiceCommands returns it as the selected model.
 */
namespace PluginCore.Shared.Models
{
    public class BuildingModel
    {
        /// <summary>
        /// The only id held as a string; the other three ids are ints, and nothing relates them
        /// here.
        /// </summary>
        private string _BuildingModelsExternalID;
        private int _BuildingID;
        private int _BuildingBaseID;
        private int _BuildingModelID;
        private string _Name;
        /// <summary>
        /// Stored apart from Name; neither is derived from the other.
        /// </summary>
        private string _FileName;
        public string BuildingModelsExternalID
        {
            get { return _BuildingModelsExternalID; }
            set { _BuildingModelsExternalID = value; }
        }

        public int BuildingID
        {
            get { return _BuildingID; }
            set { _BuildingID = value; }
        }

        public int BuildingBaseID
        {
            get { return _BuildingBaseID; }
            set { _BuildingBaseID = value; }
        }

        public int BuildingModelID
        {
            get { return _BuildingModelID; }
            set { _BuildingModelID = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }
    }
}
