namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    /// <summary>
    /// Data for a button that the plugin adds to the dialog.
    /// </summary>
    public class PluginWeb_CustomButton
    {
        /// <summary>
        /// Button text
        /// </summary>
        public string Name;
        public string Id;
        /// <summary>
        /// Icon URL
        /// </summary>
        public string Icon;
        /// <summary>
        /// Button location
        /// </summary>
        public CustomButtonPlacments Placement;
        /// <summary>
        /// Buttons are sorted by this.
        /// </summary>
        public int SortPriority = 100;
    }
}
