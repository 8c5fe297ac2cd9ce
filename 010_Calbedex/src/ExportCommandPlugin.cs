/*
 * Provides the plugin's custom button and its action: Bind takes the active items from the
 * context's state and passes them to RegisterExportJob, which builds a command through an
 * IBasepointSelector and opens a new session for it.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal sealed class ExportCommandPlugin : ICustomButtonHost
{
    public static void RegisterExportJob(ApplicationContext context, ActiveItemTracker tracker)
    {
        // The selector gets both the context and the tracker, and the command it creates is
        // wrapped in a session that is opened straight away.
        IBasepointSelector selector = new IBasepointSelector(context, tracker);
        Command command = selector.CreateCommand();
        ISession session = context.GetSessionManager().CreateSession<Command>(command);
        context.GetSessionManager().Open(session);
    }

    public void Bind(ApplicationContext context, List<string> args)
    {
        RegisterExportJob(context, context.GetState().ActiveItems);
    }

    public PluginWeb_CustomButton GetButton()
    {
        PluginWeb_CustomButton button = new PluginWeb_CustomButton();
        button.Id = StringResolver.ResolveString(194180633);
        button.Icon = StringResolver.ResolveString(194180609);
        button.SortPriority = 5;
        button.Name = Messages.Message194145808.GetText();
        button.Placement = ButtonPlacement.Default;
        return button;
    }
}
