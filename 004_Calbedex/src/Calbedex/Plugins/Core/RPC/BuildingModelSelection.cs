/*
 * Names a building model by external ID and carries an optional message box with its title and
 * text.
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
