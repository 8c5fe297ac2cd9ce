/*
 * Holds the upload view's layout: custom columns and buttons, plus flags for the splash screen,
 * view display and view slider.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PluginWeb_UploadLayout
    {
        public PluginWeb_UploadLayout()
        {
        }

        /// <summary>
        /// Both lists start empty rather than null, so callers can add items directly.
        /// </summary>
        public List<PluginWeb_CustomColumn> CustomColumns { get; set; } = new List<PluginWeb_CustomColumn>();

        public List<PluginWeb_CustomButton> CustomButtons { get; set; } = new List<PluginWeb_CustomButton>();

        public bool ShowSplashScreen { get; set; }
        public bool DisplayViews { get; set; }

        public bool DisplayViewSlider { get; set; }
    }
}
