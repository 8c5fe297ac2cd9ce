/*
 * Pairs an integer ID and a name through pass-through properties; while unset, they read 0 and
 * null.
 */
namespace Calbedex.Plugins.Core.RPC
{
	public class ViewCaptureGroup
	{
		private int _ID;

		private string _Name;

		public int ID
		{
			get
			{
				return this._ID;
            }
			set
			{
				this._ID = value;
			}
		}

		public string Name
		{
			get
			{
				return this._Name;
            }
			set
			{
				this._Name = value;
			}
		}
	}
}
