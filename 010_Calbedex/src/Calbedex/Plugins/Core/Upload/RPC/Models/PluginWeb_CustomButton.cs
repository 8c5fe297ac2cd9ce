/*
 * Plain button data; SortPriority is 100 unless a caller sets it.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models;

public class PluginWeb_CustomButton
{
   public string Name;
   public string Id;
   public string Icon;
   public ButtonPlacement Placement;
   public int SortPriority = 100;
}
