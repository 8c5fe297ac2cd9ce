/*
 * Links a match name to a parameter name as two unchecked strings, with no lookup or validation
 * here.
 */
namespace PluginCore.RPC
{
	public class RevitFmRoomMapping
	{
		private string calbedexFmMatchName;

		private string revitParameterName;

		public string CalbedexFmMatchName
		{
			get
			{
				return calbedexFmMatchName;
			}
			set
			{
				calbedexFmMatchName = value;
			}
		}

		public string RevitParameterName
		{
			get
			{
				return revitParameterName;
			}
			set
			{
				revitParameterName = value;
			}
		}
	}
}
