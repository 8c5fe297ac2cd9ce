/// <summary>
/// Private helpers for clash items: an item counts as unassigned only when AssignedTo is null and
/// AssigneeId is zero.
/// </summary>
internal sealed class ClashItemFilter : ValidatorBase<ClashResultItem>
{
    private static bool IsUnassigned(ClashResultItem item)
    {
        return item.AssignedTo == null && item.AssigneeId == 0;
    }

    private static string BuildLabel(ClashResultItem item)
    {
        return "" + item.DisplayName + "";
    }
}
