/*
 * Holds identifiers, a name, a file name and an icon URL for one building as settable properties,
 * with no logic.
 */
namespace Calbedex.Plugins.Core.Upload.Internal.Models
{
    /// <summary>
    /// Unset string properties stay null and unset int properties stay zero, because nothing here
    /// initializes them.
    /// </summary>
    internal class BuildingModel
    {
        public string ExternalID { get; set; }

        public string FileID { get; set; }

        public int BuildingID { get; set; }

        public int BuildingBaseID { get; set; }

        public int BuildingModelID { get; set; }

        public string Name { get; set; }

        public string FileName { get; set; }

        public string IconUrl { get; set; }
    }
}
