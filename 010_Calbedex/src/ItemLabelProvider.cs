/*
 * Label helpers for ItemSource values live in a nested serializable singleton: BuildLabel puts the
 * item's wse value between two resolved strings, and EmptyLabel returns one fixed resolved string
 * whatever the item.
 */
using System;

internal sealed class ItemLabelProvider : ValidatorBase<ItemSource>
{
    [Serializable]
    private sealed class LabelSelectors
    {
        public static Func<ItemSource, string> DisplayLabelSelector;
        public static Func<ItemSource, string> AlternateLabelSelector;
        public static readonly LabelSelectors Instance = new LabelSelectors();

        internal string BuildLabel(ItemSource item)
        {
            return StringResolver.ResolveString(194162947) + item.wse + StringResolver.ResolveString(194123022);
        }

        internal string EmptyLabel(ItemSource item)
        {
            return StringResolver.ResolveString(194162904);
        }
    }
}
