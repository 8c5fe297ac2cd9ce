/*
 * Describes the upload view's layout: extra columns and buttons, plus flags for a splash screen,
 * for showing views and for a view slider.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    using System.Collections.Generic;

    using Newtonsoft.Json;

    internal class PluginWeb_UploadLayout
    {
        /// <summary>
        /// Both lists start empty rather than null, so an unconfigured layout carries no custom
        /// columns or buttons. The setters may still replace them.
        /// </summary>
        private List<PluginWeb_CustomColumn> customColumns = new List<PluginWeb_CustomColumn>();
        private List<PluginWeb_CustomButton> customButtons = new List<PluginWeb_CustomButton>();
        private bool showSplashScreen;
        private bool displayViews;
        private bool displayViewSlider;

        public List<PluginWeb_CustomColumn> CustomColumns { get => customColumns; set => customColumns = value; }

        public List<PluginWeb_CustomButton> CustomButtons { get => customButtons; set => customButtons = value; }

        public bool ShowSplashScreen { get => showSplashScreen; set => showSplashScreen = value; }

        public bool DisplayViews { get => displayViews; set => displayViews = value; }

        public bool DisplayViewSlider { get => displayViewSlider; set => displayViewSlider = value; }
    }
}
