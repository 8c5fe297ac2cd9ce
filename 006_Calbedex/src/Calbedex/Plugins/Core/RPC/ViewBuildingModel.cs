/*
 * Describes a building model, linked by BuildingID, with its upload file name, date, type and main
 * uploaded ViewFragment.
 */
using System;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    public class ViewBuildingModel
    {
        public int ID { get; set; }
        public int BuildingID { get; set; }
        public string Name { get; set; }
        public string ExternalID { get; set; }
        public bool Surroundings { get; set; }
        [DataMember(IsRequired = false)]
        public string FileName { get; set; }
        /// <summary>
        /// Nullable, so a model with no recorded upload can leave the date empty.
        /// </summary>
        [DataMember(IsRequired = false)]
        public DateTime? UploadedDate { get; set; }

        public ViewFragment MainUpload { get; set; }

        [DataMember(IsRequired = false)]
        public FileTypeEnum FileType { get; set; }
    }

}
