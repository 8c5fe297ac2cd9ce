/// <summary>
/// Converts a LanguageEntry into a new ItemDescriptor whose title, description and attributes come
/// from LanguageID, LanguageValue and Translations; a null entry returns null.
/// </summary>
internal static class LanguageExtensions
{
    internal static ItemDescriptor ToLanguageModel(this LanguageEntry entry)
    {
        if (entry == null)
            return null;

        ItemDescriptor descriptor = new ItemDescriptor();
        descriptor.SetTitle(entry.LanguageID);
        descriptor.SetDescription(entry.LanguageValue);
        descriptor.SetAttributes(entry.Translations);
        return descriptor;
    }
}
