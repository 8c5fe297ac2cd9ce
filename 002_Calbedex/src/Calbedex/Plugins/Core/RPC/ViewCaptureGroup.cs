/*
 * Names one capture group by int ID and name; both fields are stored as given.
 */
namespace Calbedex.Plugins.Core.RPC
{
	public class ViewCaptureGroup
	{
		public int ID
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}

		public string Name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}

		private int _id;

		private string _name;
	}
}
