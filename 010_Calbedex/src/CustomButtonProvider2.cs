/*
 * Describes a single custom button placed at the bottom with sort priority 10, its id, label and
 * icon resolved from string tables, and on binding hands the selected strings straight to the
 * application context.
 */
using System.Collections.Generic;

internal sealed class CustomButtonProvider2 : ICustomButtonHost
{
    public void Bind(ApplicationContext context, List<string> sp)
    {
        context.HandleSelection(sp);
    }

    public Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_CustomButton GetButton()
    {
        var button = new Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_CustomButton();
        button.Id = StringResolver.ResolveString(194180652);
        button.Name = Messages.Message194144159.GetText();
        button.Icon = StringResolver.ResolveString(194170847);
        button.Placement = ButtonPlacement.Bottom;
        button.SortPriority = 10;
        return button;
    }
}
