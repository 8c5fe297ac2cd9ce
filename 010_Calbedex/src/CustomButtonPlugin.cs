/*
 * Bind builds a Command from the application context, hands the command's qvk an Action over the
 * context's pzh method, turns the command into a session through the object that
 * __n15a806245deac49b8ade0596 returns, and passes that session back to the same object. GetButton
 * returns the button's fixed description.
 */
using System;
using System.Collections.Generic;

internal sealed class CustomButtonPlugin : ICustomButtonHost
{
    public void Bind(ApplicationContext context, List<string> arguments)
    {
        CommandBuilder builder = new CommandBuilder(context);
        Command command = builder.__n59c7fa4a439166cf720586a4();
        command.qvk(new Action(context.pzh));
        ISession session = context.__n15a806245deac49b8ade0596().__neab6a36ad788ca1b2e57c1ae<Command>(command);
        context.__n15a806245deac49b8ade0596().__n225f118225da4d9dcbf58176(session);
    }

    public Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_CustomButton GetButton()
    {
        Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_CustomButton button = new Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_CustomButton();
        button.Id = StringResolver.ResolveString(194179547);
        button.Icon = StringResolver.ResolveString(194179523);
        button.SortPriority = 3;
        button.Name = Messages.Message194150364.__n73b623348bbe9528a5ef4fa8();
        // Placement takes the enum's default value, the member equal to zero.
        button.Placement = default(ButtonPlacement);
        return button;
    }
}
