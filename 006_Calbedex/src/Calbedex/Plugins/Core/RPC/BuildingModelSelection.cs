namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// Used to send a BuildingModel the user has selected in Navisworks to the Calbedex web App.
    /// </summary>
    public class BuildingModelSelection
    {
        /// <summary>
        /// All members start as null or false; nothing here enforces that a model was actually
        /// selected.
        /// </summary>
        public string BuildingModelExternalId { get; set; }

        public bool ShowMsgBox { get; set; }

        public string DisplayMessage { get; set; }

        public string Title { get; set; }
    }
}
