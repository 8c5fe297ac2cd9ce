using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// The ids the server gives back for a plug-in upload.
    /// </summary>
    [DataContract]
    public class PluginUploadResult
    {
        [DataMember]
        public long BaseBuildingModelId { get; set; }

        [DataMember]
        public long BuildingModelId { get; set; }

        [DataMember]
        public string BuildingModelExternalId { get; set; }
    }
}
