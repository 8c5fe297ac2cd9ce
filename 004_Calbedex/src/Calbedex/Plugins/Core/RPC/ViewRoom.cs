/*
 * Pairs a room name with a string UniqueID through pass-through properties; both read null until
 * set.
 */
namespace Calbedex.Plugins.Core.RPC
{
	public class ViewRoom
	{
		private string _Name;

		private string _UniqueID;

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

		public string UniqueID
		{
			get
			{
				return this._UniqueID;
            }
			set
			{
				this._UniqueID = value;
			}
		}
	}
}
