/*
 * Gathers the context of one incoming request: an authentication string, the target module,
 * details of the client software and mobile platform, the request URL, a customer id, and the full
 * and short names of the called method. All members are unchecked get/set pairs, so any value is
 * accepted, including null.
 */
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
	public class RequestInfo
	{
		private string authentication;

		private CalbedexFmModuleEnum module;

		private string clientSoftwareName;

		private string clientSoftwareVersion;

		/// <summary>
		/// ClientSoftwareVersion, ClientSoftwareDisplayVersion and ClientVersion are three separate
		/// fields. Nothing here derives one from another or keeps them consistent.
		/// </summary>
		private string clientSoftwareDisplayVersion;

		private string mobilePlatform;

		private VersionParser clientVersion;

		private string url;

		private string customerId;

		private string fullRequestMethodName;

		private string shortRequestMethodName;

		public string Authentication
		{
			get
			{
				return authentication;
			}
			set
			{
				authentication = value;
			}
		}

		public CalbedexFmModuleEnum Module
		{
			get
			{
				return module;
			}
			set
			{
				module = value;
			}
		}

		public string ClientSoftwareName
		{
			get
			{
				return clientSoftwareName;
			}
			set
			{
				clientSoftwareName = value;
			}
		}

		public string ClientSoftwareVersion
		{
			get
			{
				return clientSoftwareVersion;
			}
			set
			{
				clientSoftwareVersion = value;
			}
		}

		/// <summary>
		/// This member and the others flagged with DataMember are declared optional for
		/// data-contract serialization, so they may be absent while the rest are present.
		/// </summary>
		[DataMember(IsRequired = false)]
		public string ClientSoftwareDisplayVersion
		{
			get
			{
				return clientSoftwareDisplayVersion;
			}
			set
			{
				clientSoftwareDisplayVersion = value;
			}
		}

		[DataMember(IsRequired = false)]
		public string MobilePlatform
		{
			get
			{
				return mobilePlatform;
			}
			set
			{
				mobilePlatform = value;
			}
		}

		[DataMember(IsRequired = false)]
		public VersionParser ClientVersion
		{
			get
			{
				return clientVersion;
			}
			set
			{
				clientVersion = value;
			}
		}

		public string Url
		{
			get
			{
				return url;
			}
			set
			{
				url = value;
			}
		}

		public string CustomerId
		{
			get
			{
				return customerId;
			}
			set
			{
				customerId = value;
			}
		}

		[DataMember(IsRequired = false)]
		public string FullRequestMethodName
		{
			get
			{
				return fullRequestMethodName;
			}
			set
			{
				fullRequestMethodName = value;
			}
		}

		[DataMember(IsRequired = false)]
		public string ShortRequestMethodName
		{
			get
			{
				return shortRequestMethodName;
			}
			set
			{
				shortRequestMethodName = value;
			}
		}
	}
}
