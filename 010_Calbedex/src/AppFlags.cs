/*
 * Registers a Navisworks dock pane plugin whose pane shows a WPF CommentsPaneControl inside a
 * Windows Forms ElementHost. The constructor builds the control once. CreateControlPane wraps the
 * control and starts the pane hidden. OnVisibleChanged watches for the pane being hidden and
 * notifies handlers registered through AddVisibilityChangedHandler. HidePane, SelectItem and
 * Refresh let other code hide the pane or pass a selection or a refresh request to the hosted
 * control.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Plugins;

/// <summary>
/// Navisworks locates the plugin through these attributes, and DockPanePlugin(350, 800) gives the
/// pane's initial size, which FixedSize = false lets the user change.
/// </summary>
[global::Autodesk.Navisworks.Api.Plugins.Plugin("Calbedex.Plugins.Navisworks.NavisworkPanePlugin", "ADSK_pane", DisplayName = "Calbedex Comments", ToolTip = "Calbedex Comments", ExtendedToolTip = "Calbedex", Options = global::Autodesk.Navisworks.Api.Plugins.PluginOptions.SupportsControls, SupportsIsSelfEnabled = false)]
[global::Autodesk.Navisworks.Api.Plugins.DockPanePlugin(350, 800, FixedSize = false)]
internal sealed class AppFlags : global::Autodesk.Navisworks.Api.Plugins.DockPanePlugin
{
    public CommentsPaneControl ViewModel;

    public global::System.Windows.Forms.Integration.ElementHost host;

    /// <summary>
    /// Static, so the last seen visibility is shared by every AppFlags instance, and
    /// OnVisibleChanged compares against it to detect a change.
    /// </summary>
    public static bool LastVisible;

    private bool paneCreated;

    /// <summary>
    /// Backing delegate for hide notifications, changed only through the two compare-and-swap
    /// methods below and invoked by OnVisibleChanged.
    /// </summary>
    private global::System.EventHandler<global::System.EventArgs> visibilityChanged;

    /// <summary>Adds a handler that is raised when the pane becomes invisible.</summary>
    /// <param name="handler">The event handler.</param>
    public void AddVisibilityChangedHandler(global::System.EventHandler<global::System.EventArgs> handler)
    {
        // Lock-free add: combine the handler with a snapshot, publish it only if no other thread
        // replaced the delegate meanwhile, and otherwise retry with the newer value.
        global::System.EventHandler<global::System.EventArgs> eventHandler = visibilityChanged;
        global::System.EventHandler<global::System.EventArgs> eventHandler2;
        do
        {
            eventHandler2 = eventHandler;
            global::System.EventHandler<global::System.EventArgs> value = (global::System.EventHandler<global::System.EventArgs>)global::System.Delegate.Combine(eventHandler2, handler);
            eventHandler = global::System.Threading.Interlocked.CompareExchange(ref visibilityChanged, value, eventHandler2);
        }
        while ((object)eventHandler != eventHandler2);
    }

    /// <summary>
    /// Uses the same retry loop as the add method with Delegate.Remove, and removing a handler that
    /// was never added leaves the delegate unchanged.
    /// </summary>
    public void RemoveVisibilityChangedHandler(global::System.EventHandler<global::System.EventArgs> handler)
    {
        global::System.EventHandler<global::System.EventArgs> eventHandler = visibilityChanged;
        global::System.EventHandler<global::System.EventArgs> eventHandler2;
        do
        {
            eventHandler2 = eventHandler;
            global::System.EventHandler<global::System.EventArgs> value = (global::System.EventHandler<global::System.EventArgs>)global::System.Delegate.Remove(eventHandler2, handler);
            eventHandler = global::System.Threading.Interlocked.CompareExchange(ref visibilityChanged, value, eventHandler2);
        }
        while ((object)eventHandler != eventHandler2);
    }

    public AppFlags()
    {
        // Built together with the plugin, so SelectItem and Refresh can reach the control even
        // before CreateControlPane runs.
        ViewModel = new CommentsPaneControl();
    }

    public override global::System.Windows.Forms.Control CreateControlPane()
    {
        host = new global::System.Windows.Forms.Integration.ElementHost();
        host.Dock = global::System.Windows.Forms.DockStyle.Right;
        host.AutoSize = true;
        // This Fill setting replaces the Right set just above, so the host fills the whole dock
        // pane.
        host.Dock = global::System.Windows.Forms.DockStyle.Fill;
        host.Child = ViewModel;
        host.CreateControl();
        // The pane starts hidden, and paneCreated is set only afterwards, so if hiding here
        // triggers OnVisibleChanged, that call is ignored and raises no event.
        base.Visible = false;
        paneCreated = true;
        return host;
    }

    public override void DestroyControlPane(global::System.Windows.Forms.Control pane)
    {
        // A null pane is accepted, and any other pane is hidden before it is disposed.
        if (pane != null)
        {
            pane.Visible = false;
            pane.Dispose();
        }
    }

    public override void OnVisibleChanged()
    {
        if (paneCreated)
        {
            // Fires only on a visible-to-hidden change: with LastVisible true and Visible now
            // false, the handlers run once, and a repeated hidden notification finds LastVisible
            // false and stays silent.
            if (!base.Visible && LastVisible != base.Visible)
            {
                this.visibilityChanged?.Invoke(this, global::System.EventArgs.Empty);
            }
            LastVisible = base.Visible;
        }
    }

    public void HidePane()
    {
        base.Visible = false;
    }

    public void SelectItem(FormState formState)
    {
        ViewModel.SelectItem(formState);
    }

    public void Refresh()
    {
        ViewModel.RefreshComments();
    }
}
