/*
 * Describes one uploaded file piece with identifiers, geometry and sheet details, and whether it
 * is the main file.
 */
using System;

namespace Calbedex.Plugins.Core.RPC
{
    public class ViewFragment
    {
        public string FileName { get; set; }
        public string ExternalID { get; set; }
        public string GeometrySelection { get; set; }
        public string BoundingVolume { get; set; }
        /// <summary>
        /// Non-nullable, unlike ViewBuildingModel.UploadedDate.
        /// </summary>
        public DateTime UploadedDate { get; set; }
        public bool IsMainFile { get; set; }
        public string PackagePath { get; set; }
        public string SheetName { get; set; }
        public string DrawingExternalID { get; set; }
    }

}
