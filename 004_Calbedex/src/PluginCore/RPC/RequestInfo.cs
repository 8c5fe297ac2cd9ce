using System.Runtime.Serialization;


namespace PluginCore.RPC
{
		/// <summary>
		/// Context sent with each request: credentials, the calling module, client identity and
		/// version, target system URL and tenant. CustomerId may be null only for data held in a
		/// System Schema. The method-name members are for process monitoring only and must not
		/// drive business logic. Optional members may be left out when an older client does not
		/// send them.
		/// </summary>
		public class RequestInfo
		{

         public string Authentication { get; set; }


        /// <summary>
        /// The module the client software uses to connect
        /// </summary>
         public CalbedexFmModuleEnum Module { get; set; }


        /// <summary>
        /// The client software name
        /// </summary>
         public string ClientSoftwareName { get; set; }


         /// <summary>
         /// A free-form version string; ClientVersion holds the parsed, structured form, and
         /// ClientSoftwareDisplayVersion is the text meant for display.
         /// </summary>
         public string ClientSoftwareVersion { get; set; }


        /// <summary>
        /// The client intented display version. Provided by CalbedexFM for sdk grouping
        /// </summary>
        [DataMember(IsRequired = false)]
         public string ClientSoftwareDisplayVersion { get; set; }


        /// <summary>
        /// For modules that run on native mobile platforms (Android, iOS, WinMobile, etc), this string can identify the platform.
        /// </summary>
        [DataMember(IsRequired = false)]
         public string MobilePlatform { get; set; }


        /// <summary>
        /// The detailed client version, including major and minor revision numbers for software change history
        /// </summary>
        [DataMember(IsRequired = false)]
         public VersionParser ClientVersion { get; set; }


        /// <summary>
        /// The base URL of the CalbedexFM system that the software is communicating with
        /// </summary>
         public string Url { get; set; }


        /// <summary>
        /// Uniquely identifies the customer that this data belongs to in the case of a multi-tenant database structure. Can be NULL for all data in a System Schema. CustomerID must not be null for databases that aren't using a System Schema.
        /// </summary>
         public string CustomerId { get; set; }


        /// <summary>
        /// For process-monitoring purposes, this is the entire CalbedexFM request name, including the class, e.g., RPC.Post.Login.
        /// </summary>
        [DataMember(IsRequired = false)]
         public string FullRequestMethodName { get; set; }


        /// <summary>
        /// For process-monitoring purposes, this is a shortened request name omitting the class name, e.g., Login. DO NOT USE THIS VALUE FOR BUSINESS LOGIC!!!! For those purposes, use top-first-method-name.
        /// </summary>
        [DataMember(IsRequired = false)]
         public string ShortRequestMethodName { get; set; }

			
		}
}
