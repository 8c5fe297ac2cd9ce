// Stand-in for the Navisworks host's plug-in API (Autodesk.Navisworks.Api.Plugins), written for
// this project so that its plug-in classes compile and run under the stand-in host. Not the
// maker's code; only the members the project calls.
using System;

namespace Autodesk.Navisworks.Api.Plugins
{
    [Flags]
    public enum PluginOptions { None = 0, SupportsControls = 1 }

    [AttributeUsage(AttributeTargets.Class)]
    public class PluginAttribute : Attribute
    {
        public PluginAttribute(string name, string developerId) { Name = name; DeveloperId = developerId; }
        public string Name { get; }
        public string DeveloperId { get; }
        public string DisplayName { get; set; }
        public string ToolTip { get; set; }
        public string ExtendedToolTip { get; set; }
        public PluginOptions Options { get; set; }
        public bool SupportsIsSelfEnabled { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RibbonLayoutAttribute : Attribute
    {
        public RibbonLayoutAttribute(string resourceName) { ResourceName = resourceName; }
        public string ResourceName { get; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RibbonTabAttribute : Attribute
    {
        public RibbonTabAttribute(string id) { Id = id; }
        public string Id { get; }
        public string DisplayName { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class CommandAttribute : Attribute
    {
        public CommandAttribute(string id) { Id = id; }
        public string Id { get; }
        public string DisplayName { get; set; }
        public string Icon { get; set; }
        public string LargeIcon { get; set; }
        public string ToolTip { get; set; }
        public bool LoadForCanExecute { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class DockPanePluginAttribute : Attribute
    {
        public DockPanePluginAttribute(int preferredWidth, int preferredHeight) { PreferredWidth = preferredWidth; PreferredHeight = preferredHeight; }
        public int PreferredWidth { get; }
        public int PreferredHeight { get; }
        public bool FixedSize { get; set; }
    }

    public class CommandState
    {
        public CommandState() { IsVisible = true; }
        public CommandState(bool isEnabled) : this() { IsEnabled = isEnabled; }
        public bool IsEnabled { get; set; }
        public bool IsVisible { get; set; }
        public bool IsChecked { get; set; }
    }

    public abstract class Plugin
    {
        public virtual void OnLoaded() { }
        public virtual void OnUnloading() { }
    }

    public abstract class CommandHandlerPlugin : Plugin
    {
        public abstract int ExecuteCommand(string name, params string[] parameters);
        public virtual CommandState CanExecuteCommand(string name) => new CommandState(true);
    }

    public abstract class EventWatcherPlugin : Plugin { }

    public abstract class DockPanePlugin : Plugin
    {
        /// <summary>Whether the host shows the pane; setting it calls OnVisibleChanged as the host does.</summary>
        public bool Visible
        {
            get => visible;
            set { if (visible == value) return; visible = value; OnVisibleChanged(); }
        }
        private bool visible;
        public abstract System.Windows.Forms.Control CreateControlPane();
        public abstract void DestroyControlPane(System.Windows.Forms.Control pane);
        public virtual void OnVisibleChanged() { }
        /// <summary>Brings the pane to the front: the stand-in shows it.</summary>
        public void ActivatePane() => Visible = true;
    }
}
