/*
 * Describes how the upload screen is laid out: extra columns and buttons plus three display
 * switches.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    class PluginWeb_UploadLayout
    {
        /// <summary>
        /// Both lists start empty, not null, so a layout built with no custom parts can be
        /// enumerated right away. The setters can still replace either list, null included.
        /// </summary>
        List<PluginWeb_CustomColumn> customColumns = new List<PluginWeb_CustomColumn>();
        List<PluginWeb_CustomButton> customButtons = new List<PluginWeb_CustomButton>();
        bool showSplashScreen;
        bool displayViews;
        bool displayViewSlider;

        public List<PluginWeb_CustomColumn> CustomColumns { get => customColumns; set => customColumns = value; }
        public List<PluginWeb_CustomButton> CustomButtons { get => customButtons; set => customButtons = value; }
        public bool ShowSplashScreen { get => showSplashScreen; set => showSplashScreen = value; }
        public bool DisplayViews { get => displayViews; set => displayViews = value; }
        public bool DisplayViewSlider { get => displayViewSlider; set => displayViewSlider = value; }
    }
}
