using System;
using Autodesk.Navisworks.Api.Plugins;
using NavisApp = Autodesk.Navisworks.Api.Application;

/// <summary>
/// Registers logging on load and cleans up tracked processes when the GUI is destroyed.
/// </summary>
[Plugin("EventWatcher", "ADSK", DisplayName = "Event Watcher")]
public sealed class NavisworksEventWatcher : EventWatcherPlugin
{
    public override void OnLoaded()
    {
        // The logger registration result is stored in a shared static flag on another plugin
        // class.
        CalbedexCommandPlugin.hasActiveDocument = ErrorHandling.TryRegisterLogger();
        // Tracked processes are killed when the GUI is destroyed, so tool runs do not outlive the
        // application.
        NavisApp.GuiDestroying += new EventHandler<EventArgs>(this.OnGuiDestroying);
    }

    public override void OnUnloading()
    {
        // Unsubscribing with a new delegate still works, because delegates to the same method and
        // target compare equal.
        NavisApp.GuiDestroying -= new EventHandler<EventArgs>(this.OnGuiDestroying);
    }

    private void OnGuiDestroying(object sender, EventArgs e)
    {
        ProcessCleaner.KillTrackedProcesses();
    }
}
