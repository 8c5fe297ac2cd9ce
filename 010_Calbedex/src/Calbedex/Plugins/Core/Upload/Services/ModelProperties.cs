using System.Collections.Generic;
using System.Linq;
using Autodesk.Navisworks.Api;

/// <summary>
/// Written for this project: reads the open models' items and properties for the upload steps.
/// </summary>
internal static class ModelProperties
{
    /// <summary>Every item of the model, its root first.</summary>
    public static IEnumerable<ModelItem> Items(Model model) => model.RootItem == null ? Enumerable.Empty<ModelItem>() : model.RootItem.DescendantsAndSelf;

    /// <summary>"Category.Property" for each property found on any item of the document's models, in first-seen order.</summary>
    public static List<string> Names(Document document)
    {
        return document.Models.SelectMany(Items)
            .SelectMany(i => i.PropertyCategories.SelectMany(c => c.Properties.Select(p => c.Name + "." + p.Name)))
            .Distinct().ToList();
    }

    /// <summary>The display value of the named property ("Category.Property") on the item, or null.</summary>
    public static string Value(ModelItem item, string name)
    {
        int dot = name?.IndexOf('.') ?? -1;
        if (dot < 0) return null;
        return item.PropertyCategories.FindPropertyByName(name.Substring(0, dot), name.Substring(dot + 1))?.Value?.ToDisplayString();
    }

    public static Model FindModel(Document document, string guid) => document.Models.FirstOrDefault(m => m.Guid.ToString() == guid);
}
