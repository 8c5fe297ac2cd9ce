/*
 * Describes the upload screen's layout: custom columns and buttons, and switches for a splash
 * screen, the views and a view slider. Both lists start empty rather than null, and all flags
 * default to false. Its DisplayViews flag is only stored here, while the export settings model is
 * the one that writes such a flag into the user config.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PluginWeb_UploadLayout
    {
        public PluginWeb_UploadLayout()
        {
        }

        private List<PluginWeb_CustomColumn> customColumns = new List<PluginWeb_CustomColumn>();
        public List<PluginWeb_CustomColumn> CustomColumns
        {
            get => this.customColumns;

            set => this.customColumns = value;
        }

        private List<PluginWeb_CustomButton> customButtons = new List<PluginWeb_CustomButton>();
        public List<PluginWeb_CustomButton> CustomButtons
        {
            get => this.customButtons;

            set => this.customButtons = value;
        }

        private bool showSplashScreen;
        public bool ShowSplashScreen
        {
            get => this.showSplashScreen;

            set => this.showSplashScreen = value;
        }

        private bool displayViews;
        public bool DisplayViews
        {
            get => this.displayViews;

            set => this.displayViews = value;
        }

        private bool displayViewSlider;
        public bool DisplayViewSlider
        {
            get => this.displayViewSlider;

            set => this.displayViewSlider = value;
        }
    }
}
