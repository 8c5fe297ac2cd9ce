/*
 * Serializable description of one system attribute. It holds target and field identifiers, match
 * and column names, and a room attribute kind from RPC_SystemAttributeTypeEnum, with no behavior
 * of its own.
 */
using System;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    [DataContract]
    public class RPC_SystemAttribute
    {
        [DataMember]
        public string TargetType;
        [DataMember]
        public int LayerFieldID;
        [DataMember]
        public string MatchName;
        [DataMember]
        public string ColumnName;
        [DataMember]
        public string Name;
        [DataMember]
        public RPC_SystemAttributeTypeEnum Type;
        [DataMember]
        public string MatchedAttributeName;
    }
}
