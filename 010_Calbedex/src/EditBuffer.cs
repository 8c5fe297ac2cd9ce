using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

/// <summary>
/// Holds model items and triangles during an edit; Prune drops items without links and triangles
/// with a repeated vertex, then resets the change count.
/// </summary>
internal sealed class EditBuffer
{
    private int changeCount;
    private object tag;
    private List<ModelItem2> entries = new List<ModelItem2>();
    private List<Triangle> subscriptions = new List<Triangle>();

    public EditBuffer()
    {
    }

    public List<ModelItem2> GetEntries()
    {
        return entries;
    }

    public List<Triangle> GetSubscriptions()
    {
        return subscriptions;
    }

    public void AddEntry(ModelItem2 entry)
    {
        entries.Add(entry);
    }

    public void AddSubscription(Triangle triangle)
    {
        subscriptions.Add(triangle);
    }

    public void SetTag(object value)
    {
        tag = value;
    }

    public object GetTag()
    {
        return tag;
    }

    /// <summary>
    /// Replaces the lists instead of filtering them in place. Callers that held the old list from
    /// GetEntries or GetSubscriptions get an emptied list afterwards.
    /// </summary>
    public void Prune()
    {
        List<ModelItem2> previousEntries = entries;
        entries = new List<ModelItem2>();
        foreach (ModelItem2 entry in previousEntries)
        {
            if (entry.GetLinks().Count > 0)
            {
                entries.Add(entry);
            }
            else
            {
                _ = entry.GetNodes().Count;
            }
        }
        previousEntries.Clear();
        // Shrinks the old backing array so its memory can be freed even while something else still
        // holds the list.
        previousEntries.Capacity = 1;

        List<Triangle> previousSubscriptions = subscriptions;
        subscriptions = new List<Triangle>();
        foreach (Triangle triangle in previousSubscriptions)
        {
            if (!triangle.HasDuplicateVertex())
            {
                if (triangle.GetFirst().GetLinks().Contains(triangle) && triangle.GetSecond().GetLinks().Contains(triangle))
                {
                    _ = triangle.GetThird().GetLinks().Contains(triangle);
                }
                subscriptions.Add(triangle);
            }
        }
        previousSubscriptions.Clear();
        previousSubscriptions.Capacity = 1;
        changeCount = 0;
    }

    public int GetChangeCount()
    {
        return changeCount;
    }

    public void MarkChanged()
    {
        changeCount++;
    }
}
