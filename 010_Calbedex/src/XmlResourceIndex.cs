/*
 * Indexes member elements of an XML file by their name attribute and renders one member's child
 * elements as text. Load checks the path and prefix before the private constructor parses the file
 * and fills the dictionary. GetDocumentation then picks an entry by key substring and argument
 * count, and formats its recognised child tags line by line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

internal sealed class XmlResourceIndex
{
    private readonly Dictionary<string, XElement> entries;

    /// <summary>
    /// Only reached through Load, which returns null rather than throwing for a missing file or an
    /// empty prefix.
    /// </summary>
    private XmlResourceIndex(string path, string prefix)
    {
        entries = new Dictionary<string, XElement>();
        // A missing root or container element yields null, which becomes an empty sequence, so the
        // index ends up empty instead of throwing.
        IEnumerable<XElement> members = XDocument.Load(path).Root?
            .Element(StringResolver.ResolveString(194221241))?
            .Elements(StringResolver.ResolveString(194221231));
        if (members == null)
        {
            members = Enumerable.Empty<XElement>();
        }
        // An entry must pass both the caller's prefix and a second fixed prefix; if names repeat,
        // the later element overwrites the earlier one.
        members = members.Where(element =>
        {
            string name = (string)element.Attribute(StringResolver.ResolveString(194120453));
            return name != null && name.StartsWith(prefix);
        });
        foreach (XElement member in members)
        {
            string name = (string)member.Attribute(StringResolver.ResolveString(194120453));
            if (!string.IsNullOrEmpty(name) && name.StartsWith(StringResolver.ResolveString(194221148)))
            {
                entries[name] = member;
            }
        }
    }

    public static XmlResourceIndex Load(string path, string prefix)
    {
        if (string.IsNullOrEmpty(path) || !File.Exists(path))
        {
            return null;
        }
        if (string.IsNullOrEmpty(prefix))
        {
            return null;
        }
        return new XmlResourceIndex(path, prefix);
    }

    public string GetDocumentation(string key, int argumentCount)
    {
        if (entries == null || entries.Count == 0)
        {
            return null;
        }
        // Contains allows the key to match anywhere after the separator. No ordering is applied,
        // so when several entries match with the same arity, the one returned follows dictionary
        // enumeration order.
        XElement member = entries
            .Where(pair => pair.Key.Contains(StringResolver.ResolveString(194123022) + key)
                           && CountArguments(pair.Key) == argumentCount)
            .Select(pair => pair.Value)
            .FirstOrDefault();
        if (member == null)
        {
            return null;
        }
        var builder = new StringBuilder();
        foreach (XElement child in member.Elements())
        {
            string tag = child.Name.LocalName;
            // Inner markup is kept as raw XML text without added formatting.
            string content = string.Concat(child.Nodes().Select(node => node.ToString(SaveOptions.DisableFormatting)));
            if (tag == StringResolver.ResolveString(194221141) || tag == StringResolver.ResolveString(194221131))
            {
                builder.AppendFormat(StringResolver.ResolveString(194221165), StringResolver.ResolveString(194221086), tag);
                // Each line is trimmed separately and written between an opening line and a
                // closing line that carry the tag name.
                foreach (string line in content.Trim().Split('\n'))
                {
                    builder.AppendFormat(StringResolver.ResolveString(194221074), StringResolver.ResolveString(194221086), line.Trim());
                }
                builder.AppendFormat(StringResolver.ResolveString(194221057), StringResolver.ResolveString(194221086), tag);
            }
            else if (tag == StringResolver.ResolveString(194221177))
            {
                string name = child.Attribute(StringResolver.ResolveString(194120453))?.Value;
                // Blank lines are dropped and the rest are trimmed and joined into a single text.
                string text = string.Join(StringResolver.ResolveString(194124230),
                    content.Split('\n').Select(line => line.Trim()).Where(line => line.Length > 0));
                builder.AppendFormat(StringResolver.ResolveString(194221107), StringResolver.ResolveString(194221086), name, text);
            }
        }
        // Returns an empty string when the member has no recognised children, and null when no
        // member matched.
        return builder.ToString();
    }

    /// <summary>
    /// Every comma between the first '(' and the last ')' counts: "F(a,b)" gives 2, while "F()" and
    /// "F" give 0.
    /// </summary>
    private static int CountArguments(string signature)
    {
        int open = signature.IndexOf('(');
        int close = signature.LastIndexOf(')');
        if (open < 0 || close < open)
        {
            return 0;
        }
        string arguments = signature.Substring(open + 1, close - open - 1);
        if (string.IsNullOrWhiteSpace(arguments))
        {
            return 0;
        }
        return arguments.Split(',').Length;
    }
}
