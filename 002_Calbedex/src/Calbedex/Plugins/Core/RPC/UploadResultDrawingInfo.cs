/*
 * Links one drawing's external ID, a string, to the int ID recorded for it in
 * UploadResult.Drawings.
 */
namespace Calbedex.Plugins.Core.RPC
{
	public class UploadResultDrawingInfo
	{
		public string ExternalID
		{
			get
			{
				return this._externalID;
			}
			set
			{
				this._externalID = value;
			}
		}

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

		private string _externalID;

		private int _ID;
	}
}
