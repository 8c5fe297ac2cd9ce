using System.Linq;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    /// <summary>
    /// Base class for requests from the Mobile API/Calbedex FM. You generally don't need to create an
    /// instance of this, but rather use this base class as a placeholder for specific Mobile Api request classes.
    /// Works in a similar way to a abstract class.
    /// </summary>
    public class RequestInfo
    {
        /// <summary>
        /// Fields shared by every request. Specific request classes supply the method-specific
        /// data.
        /// </summary>
        public string Authentication { get; set; }

        /// <summary>
        /// An enum left unassigned serializes as its zero value, not as an absent field.
        /// </summary>
        public CalbedexFmModuleEnum Module { get; set; }

        public string ClientSoftwareName { set; get; }

        public string ClientSoftwareVersion { set; get; }

        [DataMember(IsRequired = false)]
        public string ClientSoftwareDisplayVersion { set; get; }

        [DataMember(IsRequired = false)]
        public string MobilePlatform { get; set; }

        /// <summary>
        /// Holds a parsed version, kept apart from the plain version strings above.
        /// </summary>
        [DataMember(IsRequired = false)]
        public VersionParser ClientVersion { get; set; }

        public string Url { get; set; }

        public string CustomerId { get; set; }

        [DataMember(IsRequired=false)]
        public string FullRequestMethodName { get; set; }

        [DataMember(IsRequired = false)]
        public string ShortRequestMethodName { get; set; }
    }
}
