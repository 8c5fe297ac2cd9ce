using System;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// A model uploaded but not yet committed, as the server sends it.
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
