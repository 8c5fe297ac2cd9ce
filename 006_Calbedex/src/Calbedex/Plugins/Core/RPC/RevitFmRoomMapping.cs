/*
 * Serializable pair linking a Revit parameter name to a Calbedex FM match name.
 */
using System.Runtime.Serialization;


namespace Calbedex.Plugins.Core.RPC
{
    [DataContract]
    public class RevitFmRoomMapping
    {
        [DataMember]
        public string CalbedexFmMatchName;
        [DataMember]
        public string RevitParameterName;
    }
}
