/*
 * Flattens a document's clash tests into one list. The walk starts at the tests root folder, adds
 * each ClashTest child it meets and recurses into each nested FolderItem, so tests come out in
 * tree order with each folder's contents in place.
 */
using System.Collections.Generic;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;

public static class ClashTestExtensions
{
    public static List<ClashTest> GetClashTests(this DocumentClashTests clashTests)
    {
        return CollectClashTests(clashTests.Value.TestsRoot);
    }

    private static List<ClashTest> CollectClashTests(FolderItem folder)
    {
        List<ClashTest> list = new List<ClashTest>();
        foreach (SavedItem savedItem in folder.Children)
        {
            ClashTest clashTest = savedItem as ClashTest;
            if (clashTest != null)
            {
                list.Add(clashTest);
            }
            else
            {
                // Children that are neither a test nor a folder are skipped.
                FolderItem folderItem = savedItem as FolderItem;
                if (folderItem != null)
                    list.AddRange(CollectClashTests(folderItem));
            }
        }
        return list;
    }
}
