/*
 * XML-serializable model of .NET assembly binding redirects: Root holds configurations, each
 * Configuration a Runtime, each Runtime its assemblyBinding elements, each of those its
 * dependentAssembly entries, and each entry an identity (name, public key token) and a redirect
 * target version. XmlSerializer maps elements and attributes by the names given in the attributes.
 * The configuration and runtime elements are in no namespace, while assemblyBinding and everything
 * beneath it must be in the urn:schemas-microsoft-com:asm.v1 namespace, as in standard .NET config
 * files; elements in another namespace are not bound. All types are marked COM-visible.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace Calbedex.Plugins.Core.Shared.AssemblyConfig
{
	[XmlRoot(ElementName = "assemblyBinding", Namespace = "urn:schemas-microsoft-com:asm.v1")]
	[ComVisible(true)]
	public class AssemblyBinding
	{
		/// <summary>
		/// Stays null until it is set or filled by deserialization; no list is created by default.
		/// </summary>
		private List<DependentAssembly> dependentAssembly;

		[XmlElement(ElementName = "dependentAssembly", Namespace = "urn:schemas-microsoft-com:asm.v1")]
		public List<DependentAssembly> DependentAssembly
		{
			get
			{
				return dependentAssembly;
			}
			set
			{
				dependentAssembly = value;
			}
		}
	}

	[ComVisible(true)]
	[XmlRoot(ElementName = "assemblyIdentity", Namespace = "urn:schemas-microsoft-com:asm.v1")]
	public class AssemblyIdentity
	{
		/// <summary>
		/// Only name and publicKeyToken are mapped; other identity attributes are dropped when the
		/// XML is read.
		/// </summary>
		private string name;

		private string publicKeyToken;

		[XmlAttribute(AttributeName = "name")]
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		[XmlAttribute(AttributeName = "publicKeyToken")]
		public string PublicKeyToken
		{
			get
			{
				return publicKeyToken;
			}
			set
			{
				publicKeyToken = value;
			}
		}
	}

	[ComVisible(true)]
	[XmlRoot(ElementName = "bindingRedirect", Namespace = "urn:schemas-microsoft-com:asm.v1")]
	public class BindingRedirect
	{
		/// <summary>
		/// Only newVersion is mapped; other attributes of a bindingRedirect element, such as
		/// oldVersion, are ignored on deserialization.
		/// </summary>
		private string newVersion;

		[XmlAttribute(AttributeName = "newVersion")]
		public string NewVersion
		{
			get
			{
				return newVersion;
			}
			set
			{
				newVersion = value;
			}
		}
	}

	[ComVisible(true)]
	[XmlRoot(ElementName = "configuration")]
	public class Configuration
	{
		private Runtime runtime;

		[XmlElement(ElementName = "runtime")]
		public Runtime Runtime
		{
			get
			{
				return runtime;
			}
			set
			{
				runtime = value;
			}
		}
	}

	[XmlRoot(ElementName = "dependentAssembly", Namespace = "urn:schemas-microsoft-com:asm.v1")]
	[ComVisible(true)]
	public class DependentAssembly
	{
		private AssemblyIdentity assemblyIdentity;

		private BindingRedirect bindingRedirect;

		[XmlElement(ElementName = "assemblyIdentity", Namespace = "urn:schemas-microsoft-com:asm.v1")]
		public AssemblyIdentity AssemblyIdentity
		{
			get
			{
				return assemblyIdentity;
			}
			set
			{
				assemblyIdentity = value;
			}
		}

		[XmlElement(ElementName = "bindingRedirect", Namespace = "urn:schemas-microsoft-com:asm.v1")]
		public BindingRedirect BindingRedirect
		{
			get
			{
				return bindingRedirect;
			}
			set
			{
				bindingRedirect = value;
			}
		}
	}

	[XmlRoot(ElementName = "root")]
	[ComVisible(true)]
	public class Root
	{
		private List<Configuration> configuration;

		[XmlElement(ElementName = "configuration")]
		public List<Configuration> Configuration
		{
			get
			{
				return configuration;
			}
			set
			{
				configuration = value;
			}
		}
	}

	[ComVisible(true)]
	[XmlRoot(ElementName = "runtime")]
	public class Runtime
	{
		private List<AssemblyBinding> assemblyBindings;

		[XmlElement(ElementName = "assemblyBinding", Namespace = "urn:schemas-microsoft-com:asm.v1")]
		public List<AssemblyBinding> AssemblyBindings
		{
			get
			{
				return assemblyBindings;
			}
			set
			{
				assemblyBindings = value;
			}
		}
	}
}
