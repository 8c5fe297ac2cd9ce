/*
 * Builds one item batch per upload model in the API context, in the context's order. For each
 * model, it picks the export packages whose sheetId or Author equals the model's guid. The picked
 * package whose sheetId is that guid, paired with the IFC file item of the same key, forms the
 * report panel. Every other picked package becomes an item bound to its cached page.
 */
using System.Collections.Generic;
using System.Linq;

internal static class RuleBuilder
{
    public static List<ItemBatch> BuildFiles(ApiContext apiContext, List<CadExportPackage> packages)
    {
        var results = new List<ItemBatch>();
        foreach (UploadModel file in apiContext.wof)
        {
            var packagesForFile = packages.Where(x => x.sheetId == file.Guid || x.Author == file.Guid).ToList();

            ExportReportPanel reportPanel = CreateReportPanel(apiContext.wod.wqs, packagesForFile, file.Guid, file.GetProjectNumber());
            List<Item> items = CreateItems(apiContext.woe.wwj, packagesForFile, file.Guid, file.GetProjectNumber());
            ItemBatch itemBatch = new ItemBatch(file.Guid, reportPanel, items);
            results.Add(itemBatch);
        }

        return results;
    }

    private static List<Item> CreateItems(List<CachedPage> pages, List<CadExportPackage> packagesForFile, string fileGuid, string projectNumber)
    {
        var items = new List<Item>();
        // Packages whose sheetId is the model's own guid are left out here because they belong to
        // the report panel, so only packages matched by Author remain.
        foreach (var package in packagesForFile.Where(x => x.sheetId != fileGuid).ToList())
        {
            var page = pages.FirstOrDefault(x => x.uyd() == package.sheetId);
            // A package with no cached page stops the whole build with an exception.
            if (page == null)
                throw new ul(StringResolver.ResolveString(194163284));

            items.Add(new Item(page, package, fileGuid, projectNumber));
        }

        return items;
    }

    private static ExportReportPanel CreateReportPanel(List<IfcFileItem> files, List<CadExportPackage> packagesForFile, string fileGuid, string projectNumber)
    {
        var file = files.FirstOrDefault(x => x.uyd() == fileGuid);
        var package = packagesForFile.FirstOrDefault(x => x.sheetId == fileGuid);
        // If either the file or the report package is missing, the batch gets a null panel.
        if (file != null && package != null)
            return new ExportReportPanel(file, package, projectNumber);

        return null;
    }
}
