/*
 * Describes the upload view's layout: custom columns, custom buttons, and flags for a splash
 * screen, view display and a view slider.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    class PluginWeb_UploadLayout
    {
        /// <summary>
        /// Both lists start empty, so callers can add to them without creating them first; the
        /// setters still accept any list, null included.
        /// </summary>
        private List<PluginWeb_CustomColumn> n_customColumns = new List<PluginWeb_CustomColumn>();
        private List<PluginWeb_CustomButton> n_customButtons = new List<PluginWeb_CustomButton>();
        private bool n_showSplashScreen;
        /// <summary>
        /// Defaults to false; no code here ties it to the DisplayViews of
        /// PluginWeb_UploadExportSettings or to the user configuration.
        /// </summary>
        private bool n_displayViews;
        private bool n_displayViewSlider;

        public PluginWeb_UploadLayout() { }

        public List<PluginWeb_CustomColumn> CustomColumns
        {
            get { return n_customColumns; }
            set { n_customColumns = value; }
        }

        public List<PluginWeb_CustomButton> CustomButtons
        {
            get { return n_customButtons; }
            set { n_customButtons = value; }
        }

        public bool ShowSplashScreen
        {
            get { return n_showSplashScreen; }
            set { n_showSplashScreen = value; }
        }

        public bool DisplayViews
        {
            get { return n_displayViews; }
            set { n_displayViews = value; }
        }

        public bool DisplayViewSlider
        {
            get { return n_displayViewSlider; }
            set { n_displayViewSlider = value; }
        }
    }
}
