/*
 * Plain field holder for a custom button; sort priority starts at 100 unless set.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_CustomButton
    {
        public string Name;
        public string Id;
        public string Icon;      
        public ButtonPlacement Placement;
        public int SortPriority = 100;
    }
}
