/*
 * Holds a nullable package ID, a package name and a description through plain get/set properties;
 * PackageID stays null, not zero, until a caller assigns it.
 */
namespace PluginCore.RPC
{
	public class BoxCADPackageUploadItem
	{
		private int? packageID;

		private string packageName;

		private string description;

		public int? PackageID
		{
			get
			{
				return packageID;
			}
			set
			{
				packageID = value;
			}
		}

		public string PackageName
		{
			get
			{
				return packageName;
			}
			set
			{
				packageName = value;
			}
		}

		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}
	}
}
