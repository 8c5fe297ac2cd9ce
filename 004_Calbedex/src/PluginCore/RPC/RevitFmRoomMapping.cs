/*
 * Pairs a CalbedexFm match name with a Revit parameter name.
 */
namespace PluginCore.RPC
{
		public class RevitFmRoomMapping
		{

         public string CalbedexFmMatchName { get; set; }


         public string RevitParameterName { get; set; }

			
		}
}
