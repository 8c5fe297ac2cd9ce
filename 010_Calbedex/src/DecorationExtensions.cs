/// <summary>
/// Builds a field's display text: prefix plus label, a resolved suffix when searchable, and
/// resolved wrappers around the whole when optional.
/// </summary>
internal static class DecorationExtensions
{
    public static string Decorate(this FieldDescriptor field, string prefix)
    {
        string text = prefix + field.Label + (field.IsSearchable ? StringResolver.ResolveString(194193534) : string.Empty);
        if (!field.IsOptional)
            return text;

        return StringResolver.ResolveString(194207790) + text + StringResolver.ResolveString(194194658);
    }
}
