using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    /// <summary>
    /// Layout options for the upload screen. Both lists start empty rather than null, and every
    /// flag defaults to off.
    /// </summary>
    class PluginWeb_UploadLayout
    {
        /// <summary>
        /// Custom columns from host.
        /// </summary>
        public List<PluginWeb_CustomColumn> CustomColumns { get; set; } = new List<PluginWeb_CustomColumn>();

        /// <summary>
        /// Should splash screen appear when opening plugin?
        /// </summary>
        public bool ShowSplashScreen { get; set; } = false;

        /// <summary>
        /// Shuld Views be visible in host.
        /// </summary>
        public bool DisplayViews { get; set; } = false;
        /// <summary>
        /// Shuld the view slider be visible in host.
        /// </summary>
        public bool DisplayViewSlider { get; set; } = false;

		/// <summary>
		/// Custom buttons, sent from host.
		/// </summary>
		public List<PluginWeb_CustomButton> CustomButtons { get; set; } = new List<PluginWeb_CustomButton>();
    }    
}
