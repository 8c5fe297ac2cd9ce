using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Navisworks.Api;

/// <summary>
/// Finds the open models the upload steps name, by guid or by source file.
/// </summary>
internal static class ModelProperties
{
    public static Model FindModel(Document document, string guid) => document.Models.FirstOrDefault(m => m.Guid.ToString() == guid);

    /// <summary>
    /// The models whose file a grid system comes from: grid systems are named by their source file,
    /// matched without extension.
    /// </summary>
    public static List<string> SourcesOf(Document document, GridSystem grid) =>
        document.Models.Where(m => Path.GetFileNameWithoutExtension(m.FileName) == Path.GetFileNameWithoutExtension(grid.DisplayName))
            .Select(m => m.Guid.ToString()).ToList();
}
