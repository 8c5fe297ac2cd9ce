/*
 * Holds the custom columns, custom buttons and display switches for the upload view.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    class PluginWeb_UploadLayout
    {
        /// <summary>
        /// Both lists start empty, so callers can add to them without a null check unless a setter
        /// assigns null.
        /// </summary>
        public List<PluginWeb_CustomColumn> CustomColumns { get; set; } = new List<PluginWeb_CustomColumn>();
        public List<PluginWeb_CustomButton> CustomButtons { get; set; } = new List<PluginWeb_CustomButton>();
        public bool ShowSplashScreen { get; set; }
        public bool DisplayViews { get; set; }
        public bool DisplayViewSlider { get; set; }
    }
}
