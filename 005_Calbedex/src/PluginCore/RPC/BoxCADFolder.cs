/*
 * Holds a folder's int ID, name, nullable parent ID and write-permission flag as plain get/set
 * properties; unset, ID reads 0 and HasWritePermission reads false.
 */
namespace PluginCore.RPC
{
	public class BoxCADFolder
	{
		private int id;

		private string name;

		private int? parentID;

		private bool hasWritePermission;

		public int ID
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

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

		public int? ParentID
		{
			get
			{
				return parentID;
			}
			set
			{
				parentID = value;
			}
		}

		public bool HasWritePermission
		{
			get
			{
				return hasWritePermission;
			}
			set
			{
				hasWritePermission = value;
			}
		}
	}
}
