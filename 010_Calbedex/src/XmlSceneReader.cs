/*
 * Reads a scene from XML into lists of segments and clipping planes. The path overload loads the
 * document with ZipDocumentLoader; on an XmlException it patches the raw text and parses it again,
 * then calls the XElement overload with no object filter. That overload reads an optional
 * file-type attribute and walks the root's child elements. Children with one particular name
 * become clipping planes, numbered in document order, and their descendants become segments tied
 * to that plane's id. All other children become segments with their own clipper id, or -1 if they
 * have none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

internal sealed class XmlSceneReader
{
    /// <summary>
    /// A null filter accepts every element; elements for which CreateFromXElement returns null are
    /// skipped.
    /// </summary>
    private static List<SegmentBase> ReadSegments(List<XElement> elements, int clipperId, Func<string, bool> objectFilter)
    {
        var segments = new List<SegmentBase>();
        foreach (var element in elements)
        {
            if (objectFilter != null && !objectFilter(element.Name.LocalName))
            {
                continue;
            }

            var segment = SegmentBase.CreateFromXElement(element, clipperId);
            if (segment != null)
            {
                segments.Add(segment);
            }
        }
        return segments;
    }

    internal static void ReadScene(XElement xelem, ref SceneData.Content scene, out SceneData.filetypes fileType,
    Dictionary<string, string[]> namedPropertiesToSearchFor,
    Func<string, bool> objectFilter)
    {
        var segments = new List<SegmentBase>();
        var clippingPlanes = new List<SceneData.ClippingPlane>();
        // fileType is set before the null check so the out parameter is assigned on every path.
        fileType = SceneData.filetypes.unknown;
        if (xelem == null)
        {
            scene = null;
            return;
        }

        if (xelem.Attribute(StringResolver.ResolveString(194194703)) != null)
        {
            // Enum.Parse throws if the value is neither a member name nor a number.
            fileType = (SceneData.filetypes)Enum.Parse(typeof(SceneData.filetypes), xelem.Attribute(StringResolver.ResolveString(194194703)).Value);
        }

        foreach (var element in xelem.Elements())
        {
            if (element.NodeType != XmlNodeType.Element)
            {
                continue;
            }

            // The string converts to an XName with no namespace, so only a namespace-less element
            // of that name matches.
            if (element.Name == StringResolver.ResolveString(194185125))
            {
                var clippingPlane = new SceneData.ClippingPlane();
                clippingPlane.Id = clippingPlanes.Count;
                // Attribute returns null when the attribute is missing, so a plane lacking either
                // attribute throws; bool.Parse accepts only true or false, ignoring case.
                clippingPlane.ParentFilePath = element.Attribute(StringResolver.ResolveString(194120453)).Value;
                clippingPlane.ClipOnlySurroundings = bool.Parse(element.Attribute(StringResolver.ResolveString(194194750)).Value);

                clippingPlanes.Add(clippingPlane);

                // Descendants covers every nesting level; the object filter is tested on each
                // descendant but not on the plane element itself.
                var descs = element.Descendants().ToList();

                segments.AddRange(
                    ReadSegments(descs, clippingPlane.Id, objectFilter)
                );
            }
            else
            {
                if (objectFilter != null && !objectFilter(element.Name.LocalName))
                {
                    continue;
                }

                var attr = element.Attribute(StringResolver.ResolveString(194194736));
                // Top-level segments with no clipper attribute get clipper id -1, which no clipping
                // plane has (their ids start at 0).
                var clipperId = attr == null ? -1 : int.Parse(attr.Value);
                var segment = SegmentBase.CreateFromXElement(element, clipperId);
                if (segment != null)
                {
                    segments.Add(segment);
                }
            }
        }

        // The caller must pass a non-null scene, since both lists are assigned onto it.
        scene.Segments = segments;
        scene.ClippingPlanes = clippingPlanes;
    }

    internal static void ReadScene(string filename, ref SceneData.Content scene, out SceneData.filetypes fileType,
    Dictionary<string, string[]> namedPropertiesToSearchFor)
    {
        XElement xElement;
        try
        {
            xElement = ZipDocumentLoader.LoadXElement(filename);
        }
        catch (XmlException ex)
        {
            var str = ZipDocumentLoader.ReadText(filename);
            // Each text fix applies only when the parser message contains a specific phrase.
            if (ex.Message.Contains(StringResolver.ResolveString(194194724)))
            {
                str = str.Replace(StringResolver.ResolveString(194194655), string.Empty);
            }

            if (ex.Message.Contains(StringResolver.ResolveString(194194643)))
            {
                str = str.Replace(StringResolver.ResolveString(194194630), string.Empty);
            }

            var stringBuilder = new StringBuilder();
            var startIndex = 0;
            // Copies the text up to and including each start marker, then the content before the
            // next end marker with three substrings removed, and resumes at that end marker.
            var tagStart = str.IndexOf(StringResolver.ResolveString(194194683), startIndex, StringComparison.Ordinal);
            while (tagStart != -1)
            {
                var contentStart = tagStart + StringResolver.ResolveString(194194683).Length;
                stringBuilder.Append(str, startIndex, contentStart - startIndex);
                // If no end marker follows a start marker, contentEnd is -1 and Substring throws
                // ArgumentOutOfRangeException.
                var contentEnd = str.IndexOf(StringResolver.ResolveString(194194671), contentStart, StringComparison.Ordinal);
                var content = str.Substring(contentStart, contentEnd - contentStart).Replace(StringResolver.ResolveString(194123554), string.Empty);
                content = content.Replace(StringResolver.ResolveString(194179922), string.Empty);
                content = content.Replace(StringResolver.ResolveString(194194658), string.Empty);
                stringBuilder.Append(content);
                startIndex = contentEnd;
                tagStart = str.IndexOf(StringResolver.ResolveString(194194683), startIndex, StringComparison.Ordinal);
            }

            stringBuilder.Append(str, startIndex, str.Length - startIndex);
            // If the patched text is still not well formed, XElement.Parse throws XmlException out
            // of this method.
            xElement = XElement.Parse(stringBuilder.ToString());
        }

        ReadScene(xElement, ref scene, out fileType, namedPropertiesToSearchFor, null);
    }
}
