/*
 * Goes with a request and carries an authentication string, the target module, customer ID, URL,
 * request method names and the client's software name and version.
 */
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
	public class RequestInfo
	{
		public string Authentication { get; set; }

		public CalbedexFmModuleEnum Module { get; set; }

		public string ClientSoftwareName { get; set; }

		public string ClientSoftwareVersion { get; set; }

		[DataMember(IsRequired = false)]
		public string ClientSoftwareDisplayVersion { get; set; }

		[DataMember(IsRequired = false)]
		public string MobilePlatform { get; set; }

		/// <summary>
		/// Optional parsed form of the client's version, kept alongside the plain version strings
		/// above.
		/// </summary>
		[DataMember(IsRequired = false)]
		public VersionParser ClientVersion { get; set; }

		public string Url { get; set; }

		public string CustomerId { get; set; }

		[DataMember(IsRequired = false)]
		public string FullRequestMethodName { get; set; }

		[DataMember(IsRequired = false)]
		public string ShortRequestMethodName { get; set; }
	}
}
