using System;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// A model uploaded but not yet committed, as the server sends it; no file of the first commit defines it.
    /// Written for this project from its readers (010 UncommittedModelMapper, ViewBuildingModelExtensions).
    /// </summary>
    [DataContract]
    public class UncommittedModelInfo
    {
        [DataMember]
        public long Id { get; set; }

        [DataMember]
        public DateTime? UploadedDate { get; set; }
    }
}
