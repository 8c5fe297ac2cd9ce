/*
 * Names a building model by external ID, with a flag for whether to show a message box and that
 * box's title and text.
 */
namespace Calbedex.Plugins.Core.RPC
{
	public class BuildingModelSelection
	{
		public string BuildingModelExternalId { get; set; }

		public bool ShowMsgBox { get; set; }

		public string DisplayMessage { get; set; }

		public string Title { get; set; }
	}
}
