/*
 * Links a match name to the parameter name it corresponds to.
 */
namespace PluginCore.RPC
{
	public class RevitFmRoomMapping
	{
		public string CalbedexFmMatchName { get; set; }

		public string RevitParameterName { get; set; }
	}
}
