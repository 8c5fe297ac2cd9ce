/*
 * Request context for the RPC layer: authentication, FM module, client software and language
 * details, help desk session data and method names. Members marked IsRequired = false may be
 * missing from incoming data and then keep their default values.
 */
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    [DataContract]
    public class RequestInfo
    {
        [DataMember]
        public string Authentication;
        [DataMember]
        public CalbedexFmModuleEnum Module;
        [DataMember]
        public string ClientSoftwareName;
        [DataMember]
        public string ClientSoftwareVersion;
        [DataMember(IsRequired = false)]
        public bool EnabledImpersonatorChanges;
        [DataMember(IsRequired = false)]
        public int ViewID;
        [DataMember]
        public string ClientLanguageCode;
        [DataMember(IsRequired = false)]
        public string HelpDeskSessionId;
        [DataMember(IsRequired = false)]
        public string HelpDeskEmail;
        [DataMember(IsRequired = false)]
        public string ClientSoftwareDisplayVersion;
        [DataMember(IsRequired = false)]
        public string MobilePlatform;
        [DataMember(IsRequired = false)]
        public VersionParser ClientVersion;
        [DataMember(IsRequired = false)]
        public bool ClientIsFmApp;
        [DataMember(IsRequired = false)]
        public bool ClientIsHelpDeskApp;
        /// <summary>
        /// Url and CustomerId carry no DataMember, so DataContract-aware serializers skip them and
        /// they exist only on the local object.
        /// </summary>
        public string Url;
        public string CustomerId;
        [DataMember(IsRequired = false)]
        public string FullRequestMethodName;
        [DataMember(IsRequired = false)]
        public string ShortRequestMethodName;
    }
}
