/// <summary>The resource string MetadataValue throws with when a second value kind is set (same resx as Resources.cs).</summary>
internal static partial class Resources
{
    internal static string CustomPropertiesArgumentExceptionMessage => ResourceManager.GetString(nameof(CustomPropertiesArgumentExceptionMessage));
}
