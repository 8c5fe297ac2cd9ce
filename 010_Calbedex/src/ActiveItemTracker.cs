/*
 * Holds the current FilterSet and, after Initialize, the catalog FilterSet whose Guid equals the
 * source's guid. SetActiveItem swaps in a new item, logs the old and new values and raises the
 * change event with the new item's Guid. Resolve derives an angle and an offset from the current
 * item, and HasItem and GetAngle both read their answers from it.
 */
using System;

public sealed class ActiveItemTracker
{
    private FilterSet activeItem;
    private FilterSet matchedItem;
    private bool hasSourceGuid;
    /// <summary>
    /// Kept private, so subscribers attach and detach only through AddActiveItemChanged and
    /// RemoveActiveItemChanged.
    /// </summary>
    private event EventHandler<MessageEventArgs> activeItemChanged;

    public void AddActiveItemChanged(EventHandler<MessageEventArgs> handler)
    {
        activeItemChanged += handler;
    }

    public void RemoveActiveItemChanged(EventHandler<MessageEventArgs> handler)
    {
        activeItemChanged -= handler;
    }

    public IRangeSource GetActiveItem()
    {
        return activeItem;
    }

    public IRangeSource GetMatchedItem()
    {
        return matchedItem;
    }

    public bool IsSelected()
    {
        return hasSourceGuid;
    }

    public bool HasItem()
    {
        // Resolve returns activeItem itself, so this is true exactly when an active item is set.
        return Resolve(out double angle, out Vector33 offset) != null;
    }

    public double GetAngle()
    {
        // With no active item this still returns Math.PI / 2, because Resolve adds the quarter
        // turn in every case.
        Resolve(out double angle, out Vector33 offset);
        // Returns the angle produced by Resolve.
        return angle;
    }

    public string GetName()
    {
        if (activeItem == null)
            return StringResolver.ResolveString(194172487);

        return activeItem.Name;
    }

    public void SetActiveItem(FilterSet item)
    {
        if (item == null)
            throw new ArgumentNullException(StringResolver.ResolveString(194172538));

        // Setting an equal item is a no-op, so nothing is logged and no event is raised.
        if (Equals(activeItem, item))
            return;

        FilterSet previous = activeItem;
        activeItem = item;
        Logger.LogInfo(string.Format(StringResolver.ResolveString(194172525), activeItem, previous), null);
        activeItemChanged?.Invoke(this, new MessageEventArgs(activeItem.Guid));
    }

    internal IRangeSource Resolve(out double angle, out Vector33 offset)
    {
        angle = 0d;
        offset = Vector33.Zero();

        if (activeItem != null)
        {
            angle = activeItem.GetScale();
            offset = activeItem.GetMinimum();
            // The offset is the minimum minus the maximum rotated by the angle. The quarter-turn
            // rotation and the added PI / 2 below are applied after the angle has been used. With
            // no item, the result is angle PI / 2 and a zero offset.
            offset = offset - Matrix4.Rotation(angle).Transform(activeItem.GetMaximum());
            offset = Matrix4.Rotation(Math.PI / 2).Transform(offset);
        }

        angle = angle + Math.PI / 2;
        return activeItem;
    }

    /// <summary>
    /// Raises no change event. When source is null, hasSourceGuid and matchedItem keep whatever
    /// values they held before.
    /// </summary>
    internal void Initialize(FilterSet item, Catalog catalog, Source source)
    {
        activeItem = item;
        if (source == null)
            return;

        string sourceGuid = source.GetGuid();
        hasSourceGuid = !string.IsNullOrEmpty(sourceGuid);
        if (!hasSourceGuid || catalog == null)
            return;

        // If no entry matches, matchedItem is left null and the miss is logged at fatal level.
        matchedItem = catalog.GetFilterSets().Find(f => f.Guid == sourceGuid);
        if (matchedItem == null)
            Logger.LogFatal(StringResolver.ResolveString(194172417) + sourceGuid + StringResolver.ResolveString(194171353), null);
    }
}
