using Calbedex.Plugins.Core.RPC;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    /// <summary>
    /// Negative IDs for system properties, kept apart from server-assigned IDs, which are positive.
    /// The values -994 and -993 are also written as literals in the discipline definitions, so they
    /// must be changed together.
    /// </summary>
    public enum CustomPropertyId
    {
        /// <summary>
        /// Upload field for RVT/NWD/NWF: Name of file that should be looked for locally on the computer.
        /// </summary>
        IfcModelPropertyConfig = -998,

        /// <summary>
        /// Upload field for RVT/NWD/NWF: Chosen active view
        /// </summary>
        ActiveViewPropertyId = -997,
        /// <summary>
        /// Upload field for DWG/IFC: Container for "Box Folder" property
        /// </summary>
        BoxFolderPropertyConfig = -996,

        /// <summary>
        /// Required, text - system value: Calbedex level
        /// </summary>
        CalbedexLevel = -995,
        /// <summary>
        /// Required, text - shown as "Calbedex Discipline" in web.
        /// </summary>
        Discipline = -994,
        /// <summary>
        /// Optional, text - shown as "Calbedex Subdiscipline" in web
        /// </summary>
        Subdiscipline = -993,
        /// <summary>
        /// Required, text - system value: Drawing number
        /// </summary>
        DrawingNumber = -992,
        /// <summary>
        /// Required, text - system value: File name
        /// </summary>
        FileName = -991,
        /// <summary>
        /// Required, text - system value: File version
        /// </summary>
        FileVersion = -990,
        /// <summary>
        /// Required, date/time - system value: Upload date
        /// </summary>
        UploadDate = -989,

        /// <summary>
        /// Optional, dropdown - shown as "Box Status" in web
        /// </summary>
        BoxStatus = -988
    }
}
