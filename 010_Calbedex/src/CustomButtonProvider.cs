/*
 * Supplies this plugin's custom button and, on Bind, builds a command from the context and item
 * strings. It turns the command into a session through a method on the object the context's
 * accessor returns, then hands the session back to that same object.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal sealed class CustomButtonProvider : ICustomButtonHost
{
    public void Bind(ApplicationContext context, List<string> items)
    {
        AssetFinder finder = new AssetFinder(context, items);
        Command command = finder.__n59c7fa4a439166cf720586a4();
        ISession session = context.__n15a806245deac49b8ade0596().__neab6a36ad788ca1b2e57c1ae(command);
        context.__n15a806245deac49b8ade0596().__n225f118225da4d9dcbf58176(session);
    }

    public PluginWeb_CustomButton GetButton()
    {
        // Id and Icon are resolved string resources, SortPriority is fixed at 1, and Placement
        // takes the default value of ButtonPlacement.
        return new PluginWeb_CustomButton
        {
            Id = StringResolver.ResolveString(194179471),
            Icon = StringResolver.ResolveString(194179482),
            SortPriority = 1,
            Name = Messages.Message194150341.__n73b623348bbe9528a5ef4fa8(),
            Placement = default(ButtonPlacement)
        };
    }
}
