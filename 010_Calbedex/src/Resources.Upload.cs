/// <summary>The resource string PluginWeb_CustomColumn formats its match names with (same resx as Resources.cs).</summary>
internal static partial class Resources
{
    internal static string STRING_BOX_PROPERTY_PLUGIN_COLUMN_NAME => ResourceManager.GetString(nameof(STRING_BOX_PROPERTY_PLUGIN_COLUMN_NAME));
}
