/*
 * Three separate helpers. ToUploadSettings copies an UploadSettings2 into a new UploadSettings.
 * SurfaceProcessor forwards its Apply methods to ApplyFaces, ApplyEdges and ApplyVertices and
 * wraps Prepare plus a collection step, so any exception becomes a false result while Complete
 * still runs. ResourceLoader opens manifest resource streams and parses text entries into values,
 * numbers, bounds, points and split fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;


internal static class UploadOptionsExtensions
{
    /// <summary>
    /// Returns null for null options. Enumerable.ToList copies each extension collection into a new
    /// list and throws ArgumentNullException if one is null. The flags map by position:
    /// BoxUploadRequired to selectable, HasBoxPage to hidden and UploadAllHiddden to locked.
    /// </summary>
    internal static IVisibilityFlags ToUploadSettings(this UploadSettings2 options)
    {
        if (options == null)
        {
            return null;
        }

        UploadSettings settings = new UploadSettings();
        settings.SetProjectId((EntityId)options.ProjectID);
        settings.SetAllowedDrawingExtensions(System.Linq.Enumerable.ToList<string>(options.AllowedDrawingExtension));
        settings.SetAllowedModelExtensions(System.Linq.Enumerable.ToList<string>(options.AllowedModelExtension));
        settings.SetSelectable(options.BoxUploadRequired);
        settings.SetHidden(options.HasBoxPage);
        settings.SetLocked(options.UploadAllHiddden);
        return settings;
    }
}

[Version(1)]
[DataBlob(0)]
internal sealed class SurfaceProcessor : ProcessorBase
{
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal void ApplyFaceSettings(SeparatedList faces, ApplyMode mode, bool flag)
    {
        ApplyFaces(faces, mode, flag);
    }
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public void ApplyEdgeSettings(GeometryBuffer edges)
    {
        ApplyEdges(edges);
    }
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal void ApplyVertexSettings(PartList vertices, ApplyMode mode, bool flag)
    {
        ApplyVertices(vertices, mode, flag);
    }
    /// <summary>
    /// The three vertex shortcuts differ only in the arguments they pass on: Replace without the
    /// flag, Replace with it, and Append without it.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public void ApplyVerticesPlain(PartList vertices)
    {
        ApplyVertexSettings(vertices, ApplyMode.Replace, false);
    }
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public void ApplyVerticesFlagged(PartList vertices)
    {
        ApplyVertexSettings(vertices, ApplyMode.Replace, true);
    }
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public void ApplyVerticesMode(PartList vertices)
    {
        ApplyVertexSettings(vertices, ApplyMode.Append, false);
    }

    /// <summary>
    /// Both lists are cleared first, so results from an earlier call never remain. Any exception
    /// from Prepare or CollectParts is swallowed and sets Succeeded to false; Complete runs either
    /// way, and Succeeded is read after it.
    /// </summary>
    public bool Execute(InputCollection input, ClipMode clipMode, PartList first, PartList second)
    {
        first.Clear();
        second.Clear();
        try
        {
            Prepare(input, clipMode);
            CollectParts(first, second);
        }
        catch
        {
            Succeeded = false;
        }
        Complete();
        return Succeeded;
    }
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public bool Execute(InputCollection input, ClipMode clipMode, PartList parts)
    {
        // The second list is a new empty one the caller never sees, so anything collected into it
        // is discarded.
        return Execute(input, clipMode, parts, new PartList(0));
    }
    /// <summary>
    /// Same flow as the list form, but it resets the collector and sets IsRunning before Prepare.
    /// </summary>
    public bool Execute(InputCollection input, ClipMode clipMode, ResultCollector collector, PartList parts)
    {
        collector.Reset();
        parts.Clear();
        IsRunning = true;
        try
        {
            Prepare(input, clipMode);
            CollectResults(collector, parts);
        }
        catch
        {
            Succeeded = false;
        }
        Complete();
        return Succeeded;
    }
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public bool Execute(InputCollection input, ClipMode clipMode, ResultCollector collector)
    {
        // The parts list here is likewise new and discarded.
        return Execute(input, clipMode, collector, new PartList(0));
    }
}

internal sealed class ResourceLoader
{
    /// <summary>
    /// A name starting with the resolved prefix is read from this assembly, with the prefix swapped
    /// for a second resolved string. Otherwise the text before the first '.' names the assembly to
    /// load and the full name is the resource, so "Lib.Images.icon.png" loads assembly Lib; a name
    /// without a dot makes Substring throw. GetManifestResourceStream returns null when the
    /// resource is absent.
    /// </summary>
    public static Stream OpenResourceStream(string name)
    {
        if (name.StartsWith(StringResolver.ResolveString(194123099)))
        {
            Assembly assembly = typeof(ResourceLoader).Assembly;
            return assembly.GetManifestResourceStream(string.Concat(StringResolver.ResolveString(194123078),
                name.Substring(StringResolver.ResolveString(194123099).Length)));
        }

        return Assembly.Load(new AssemblyName(name.Substring(0, name.IndexOf('.')))).GetManifestResourceStream(name);
    }

    /// <summary>
    /// A missing key or a value of 0 gives false, and any other number gives true.
    /// </summary>
    private static bool GetFlag(string[] entries, string key)
    {
        return GetNumber(entries, key) != 0;
    }

    /// <summary>
    /// An absent key or an empty value gives 0, and a non-numeric value makes Convert.ToInt32 throw
    /// FormatException.
    /// </summary>
    private static int GetNumber(string[] entries, string key)
    {
        string value = GetValue(entries, key);
        if (value == string.Empty)
        {
            return 0;
        }
        return Convert.ToInt32(value);
    }

    /// <summary>
    /// Keys match without regard to case, and the first match wins; entries lacking the resolved
    /// separator are skipped. The value begins one character after the separator's position, and a
    /// value that both starts and ends with the resolved marker loses its first and last
    /// characters. No match returns string.Empty.
    /// </summary>
    private static string GetValue(string[] entries, string key)
    {
        string result = string.Empty;
        key = key.ToLowerInvariant();
        foreach (string entry in entries)
        {
            int separatorIndex = entry.IndexOf(StringResolver.ResolveString(194123562));
            if (separatorIndex != -1)
            {
                string entryKey = entry.Substring(0, separatorIndex).ToLowerInvariant();
                string value = entry.Substring(separatorIndex + 1);
                if (entryKey == key)
                {
                    if (value.StartsWith(StringResolver.ResolveString(194123554)) && value.EndsWith(StringResolver.ResolveString(194123554)))
                    {
                        value = value.Substring(1, value.Length - 2);
                    }
                    result = value;
                    break;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Expects at least four comma-separated integers in the order top, width, height, left, so
    /// "10, 200, 50, 5" gives Top 10, width 200, height 50 and Left 5. Fewer parts throw
    /// IndexOutOfRangeException.
    /// </summary>
    private static Bounds ParseBounds(string text)
    {
        string[] parts = text.Split(new char[] { ',' });
        Bounds bounds = default(Bounds);
        bounds.Left = Convert.ToInt32(parts[3].Trim());
        bounds.Top = Convert.ToInt32(parts[0].Trim());
        bounds.SetWidth(Convert.ToInt32(parts[1].Trim()));
        bounds.SetHeight(Convert.ToInt32(parts[2].Trim()));
        return bounds;
    }

    /// <summary>
    /// "3, 4" gives X 3 and Y 4, and Trim allows spaces after the commas.
    /// </summary>
    private static GridPoint ParsePoint(string text)
    {
        string[] parts = text.Split(new char[] { ',' });
        return new GridPoint { X = Convert.ToInt32(parts[0].Trim()), Y = Convert.ToInt32(parts[1].Trim()) };
    }

    /// <summary>
    /// Without the marker this is a plain split that drops empty fields. With it, position holds
    /// the last separator found. A separator lying between the next pair of markers is inside a
    /// marked run, so the field runs to the first separator after the closing marker, markers
    /// included. Empty fields are kept in this branch, including one after a trailing separator.
    /// </summary>
    private static string[] SplitQuoted(string text, char separator)
    {
        string[] result;
        if (text.Contains(StringResolver.ResolveString(194123554)))
        {
            int position = -1;
            List<string> parts = new List<string>();
            do
            {
                int quoteStart = text.IndexOf(StringResolver.ResolveString(194123554), position + 1);
                int quoteEnd = text.IndexOf(StringResolver.ResolveString(194123554), quoteStart + 1);
                int end = text.IndexOf(separator, position + 1);
                if (end == -1)
                {
                    end = text.Length;
                }
                bool quoted = quoteStart != -1 && end > quoteStart && end < quoteEnd;
                if (quoted)
                {
                    end = text.IndexOf(separator, quoteEnd + 1);
                    if (end == -1)
                    {
                        end = text.Length;
                    }
                }
                parts.Add(text.Substring(position + 1, end - position - 1));
                if (quoted)
                {
                    // Stepping back one character lets the next IndexOf find the separator that
                    // ended this field; at the end of the text, IndexOf from text.Length returns
                    // -1 and the loop stops.
                    position = end - 1;
                }
                position = text.IndexOf(separator, position + 1);
            } while (position != -1);
            result = parts.ToArray();
        }
        else
        {
            result = text.Split(new char[] { separator }, StringSplitOptions.RemoveEmptyEntries);
        }
        return result;
    }

    /// <summary>
    /// Copies the collection into a new array of exactly Count elements.
    /// </summary>
    private static T[] ToArray<T>(ICollection<T> items)
    {
        T[] result = new T[items.Count];
        items.CopyTo(result, 0);
        return result;
    }
}


