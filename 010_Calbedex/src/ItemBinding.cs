using System.Linq;
using Calbedex.Plugins.Core.Shared.Models;

internal sealed class ItemBinding
{
    private readonly UploadItemBase item;

    private readonly bool nameMatches;

    private readonly string key;

    public ItemBinding(Plugin_AbstractData entity, UploadItemBase issue, string key)
    {
        this.item = issue;
        this.nameMatches = ItemBinding.NamesMatch(entity, issue);
        this.key = key;
    }

    public UploadItemBase GetItem()
    {
        return this.item;
    }

    public bool GetNameMatch()
    {
        return this.nameMatches;
    }

    public string GetKey()
    {
        return this.key;
    }

    /// <summary>
    /// Both names lose their suffix and are sanitized before comparison, so differences only in
    /// suffix or in characters removed by sanitizing still match.
    /// </summary>
    private static bool NamesMatch(Plugin_AbstractData entity, UploadItemBase issue)
    {
        string text = AppUtils.StripSuffix(entity.Name);
        string text2 = AppUtils.StripSuffix(issue.Title);
        text = ClashUtilities.SanitizeFileName(text);
        text2 = ClashUtilities.SanitizeFileName(text2);
        AssetEntry2 asset = entity as AssetEntry2;
        if (asset == null)
        {
            return text2 == text;
        }
        // Without a SheetNumber value an AssetEntry2 falls back to plain equality, like any other entity.
        if (string.IsNullOrEmpty(asset.SheetNumber))
        {
            return text2 == text;
        }
        string text3 = ClashUtilities.SanitizeFileName(asset.SheetNumber);
        // With SheetNumber present, the issue title only needs to equal one of the combinations of the
        // entity name and SheetNumber.
        return NameCombinator.CombinePairs(text, text3).Contains(text2);
    }
}
