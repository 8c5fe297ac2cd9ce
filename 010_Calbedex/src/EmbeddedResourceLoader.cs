/*
 * Opens an assembly resource stream by file name, matching case-insensitively either the full
 * resource name or its final dotted part. It throws IOException when no resource matches or when
 * more than one does, so callers get a stream only for a single unambiguous match.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;

static class EmbeddedResourceLoader
{
    public static Stream OpenResourceStream(string resourceFileName)
    {
        var assem = Assembly.GetExecutingAssembly();

        // The leading dot is part of the suffix, so "shape.bin" matches "App.Data.shape.bin" but
        // not "App.Data.myshape.bin".
        var matching = assem.GetManifestResourceNames()
            .Where(s => s.EndsWith("." + resourceFileName, StringComparison.OrdinalIgnoreCase) ||
                        s.Equals(resourceFileName, StringComparison.OrdinalIgnoreCase))
            .ToList();

        if (!matching.Any())
            throw new IOException("Unable to find a resource with a filename of " + resourceFileName + ".");

        if (matching.Count > 1)
            throw new IOException("Multiple resources found with a filename of " + resourceFileName + ".");

        var resourcePath = matching.FirstOrDefault();

        // The caller owns and must dispose the returned stream.
        return assem.GetManifestResourceStream(resourcePath);
    }
}
