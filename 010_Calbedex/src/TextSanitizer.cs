using System.Linq;
using System.Xml;

/// <summary>
/// Attribute text for the package XML: drops the characters XML cannot hold, as the scene exporter
/// does for its own text; null gives empty. The second argument names the field for the caller and
/// changes nothing.
/// </summary>
internal static class TextSanitizer
{
    public static string Sanitize(string text, string field)
    {
        return new string((text ?? string.Empty).Where(XmlConvert.IsXmlChar).ToArray());
    }
}
