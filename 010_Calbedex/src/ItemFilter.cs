/*
 * Static predicates that compare assets and document records by name and amount through
 * MathHelper.
 */
using System.Collections.Generic;
using System.Linq;

internal sealed class ItemFilter : ValidatorBase<AssetEntry>
{
    private static bool HasMatchingRecord(AssetEntry fileItemCheck, List<DocumentRecord> lateralList)
    {
        // Records without an amount can never match.
        return lateralList.Any(l => l.GetAmount().HasValue && MathHelper.IsMatch(fileItemCheck.Name, fileItemCheck.GetQuantity(), l.Name, l.GetAmount().Value));
    }

    private static bool HasDistinctName(DocumentRecord valueToCheck, List<DocumentRecord> matchList)
    {
        return matchList.All(l => l.Name != valueToCheck.Name);
    }

    private static bool HasNoCloseValue(DocumentRecord valueToCheck, List<DocumentRecord> matchList)
    {
        // An empty list gives true; otherwise a checked record with no amount gives false.
        return matchList.All(l => valueToCheck.GetAmount().HasValue && l.GetAmount().HasValue && !MathHelper.IsClose(valueToCheck.GetAmount().Value, l.GetAmount().Value));
    }
}
