/*
 * Provides static predicates over a FileLayout's header, offsets and last offset, plus two fixed
 * strings. Only HasRecord accepts a null layout; the others dereference it. HasZeroSize treats a
 * missing header as zero size.
 */
using System.Linq;

internal sealed class ItemFilterQuery : ValidatorBase<FileLayout>
{
    internal static bool HasZeroSize(FileLayout layout)
    {
        return layout.Header == null || layout.Header.Size == 0L;
    }

    internal static string GetLabel(FileLayout layout)
    {
        return StringResolver.ResolveString(194164015);
    }

    internal static bool HasNonZeroSize(FileLayout layout)
    {
        return layout.Header != null && layout.Header.Size != 0L;
    }

    internal static bool HasRecord(FileLayout layout)
    {
        return layout?.Header != null;
    }

    internal static bool HasNoIds(FileLayout layout)
    {
        // False when Offsets is null, so a missing list is told apart from an empty one.
        return layout.Offsets != null && !layout.Offsets.Any();
    }

    internal static string GetKey(FileLayout layout)
    {
        return StringResolver.ResolveString(194163871);
    }

    internal static bool HasFlag(FileLayout layout)
    {
        return layout.LastOffset != 0L;
    }
}
