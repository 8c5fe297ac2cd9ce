/*
 * Describes a custom button by name, id, icon, placement and sort priority, using public fields.
 */
using Autodesk.Navisworks.Api.Interop.ComApi;
using Calbedex.Plugins.Core.State.Macros;
using Calbedex.Plugins.Core.State.Schedules.Macro;
using Calbedex.Plugins.Core.Upload.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using ComboBox = System.Windows.Controls.ComboBox;
using Helpers = Calbedex.Plugins.Core.State.Schedules.Macro.Helpers;
using TextBox = System.Windows.Controls.TextBox;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_CustomButton
    {
        public string Name;
        public string Id;
        public string Icon;
        public ButtonPlacement Placement;
        /// <summary>
        /// Defaults to 100 when the creator does not set it.
        /// </summary>
        public int SortPriority = 100;
    }
}
