namespace Calbedex.Plugins.Core.Upload.Internal.Models
{
    /// <summary>
    /// Represents a building model.
    /// </summary>
    internal class BuildingModel
    {
        /// <summary>
        /// File external ID
        /// </summary>
        public string ExternalID { get; set; }

        /// <summary>
        /// File ID
        /// </summary>
        public string FileID { get; set; }

        /// <summary>
        /// Building ID
        /// </summary>
        public int BuildingID { get; set; }

        /// <summary>
        /// Building Base ID
        /// </summary>
        public int BuildingBaseID { get; set; }

        /// <summary>
        /// Building Model ID
        /// </summary>
        public int BuildingModelID { get; set; }

        /// <summary>
        /// Building model name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Original file name
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Icon URL
        /// </summary>
        public string IconUrl { get; set; }
    }
}
