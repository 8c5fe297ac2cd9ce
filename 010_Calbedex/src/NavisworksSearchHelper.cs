/*
 * Builds a Navisworks search over one model and runs it from the model's root item through all its
 * descendants in the active document. The conditions depend on the extension of the model's source
 * file: one extension gets two condition groups, another gets a single condition, and any other
 * extension only logs a message and adds no condition.
 */
using System.Collections.Generic;
using Path = System.IO.Path;

internal static class NavisworksSearchHelper
{
    public static Autodesk.Navisworks.Api.ModelItemCollection FindByFileType(Autodesk.Navisworks.Api.Model model)
    {
        Autodesk.Navisworks.Api.Search search = new Autodesk.Navisworks.Api.Search();
        string extension = Path.GetExtension(model.SourceFileName);
        // Path.GetExtension keeps the leading dot, and == compares exactly and case-sensitively,
        // so an extension that differs only in case goes to the logging branch.
        if (extension == StringResolver.ResolveString(194170986))
        {
            // Each AddGroup starts its own group, and Navisworks treats separate groups as
            // alternatives, so an item matching either condition is found.
            search.SearchConditions.AddGroup(new List<Autodesk.Navisworks.Api.SearchCondition>
            {
                Autodesk.Navisworks.Api.SearchCondition.HasPropertyByName(Autodesk.Navisworks.Api.PropertyCategoryNames.Item, Autodesk.Navisworks.Api.DataPropertyNames.ItemType).EqualValue(Autodesk.Navisworks.Api.VariantData.FromDisplayString(StringResolver.ResolveString(194195598)))
            });
            search.SearchConditions.AddGroup(new List<Autodesk.Navisworks.Api.SearchCondition>
            {
                Autodesk.Navisworks.Api.SearchCondition.HasPropertyByDisplayName(StringResolver.ResolveString(194195608), StringResolver.ResolveString(194195645)).EqualValue(Autodesk.Navisworks.Api.VariantData.FromDisplayString(StringResolver.ResolveString(194195631)))
            });
        }
        else if (extension == StringResolver.ResolveString(194189642))
        {
            search.SearchConditions.Add(Autodesk.Navisworks.Api.SearchCondition.HasPropertyByName(Autodesk.Navisworks.Api.PropertyCategoryNames.Item, Autodesk.Navisworks.Api.DataPropertyNames.ItemType).EqualValue(Autodesk.Navisworks.Api.VariantData.FromDisplayString(StringResolver.ResolveString(194165540))));
        }
        else
        {
            Logger.LogInfo(StringResolver.ResolveString(194196211) + extension + StringResolver.ResolveString(194196158), null);
        }
        search.Selection.CopyFrom(new List<Autodesk.Navisworks.Api.ModelItem>
        {
            model.RootItem
        });
        search.Locations = Autodesk.Navisworks.Api.SearchLocations.DescendantsAndSelf;
        // Hidden items are searched too (ignoreHidden false).
        return search.FindAll(Autodesk.Navisworks.Api.Application.ActiveDocument, false);
    }
}
