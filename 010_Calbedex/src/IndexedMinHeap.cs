using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Xml.Linq;

/// <summary>
/// Binary min-heap keyed on GetWeight, stored 1-based in logic but 0-based in the list: heap
/// position i lives at items[i - 1]. Each edge's priority field holds its current list index, so
/// DecreaseKey can find it without a search.
/// </summary>
internal sealed class IndexedMinHeap
{
    private int count;
    private List<GraphEdge> items = new List<GraphEdge>();

    public IndexedMinHeap()
    {
        count = 0;
    }

    /// <summary>
    /// Capacity is reset to 10 so a large earlier run does not keep its backing array alive.
    /// </summary>
    public void Clear()
    {
        count = 0;
        items.Clear();
        items.Capacity = 10;
    }

    /// <summary>
    /// Appends without sifting up, so the heap order holds only after Heapify is called; Insert
    /// alone leaves an unordered list whose priorities are just insertion indexes.
    /// </summary>
    public void Insert(GraphEdge c)
    {
        items.Add(c);
        c.SetPriority(count);
        count++;
    }

    /// <summary>
    /// Throws on an empty heap, since items[0] does not exist. The last element moves to the root
    /// and sinks; with one element left before the call, count becomes 0 and no sift is needed.
    /// </summary>
    public GraphEdge ExtractMin()
    {
        GraphEdge z = items[0];
        items[0] = items[count - 1];
        items[0].SetPriority(0);
        items.RemoveAt(count - 1);
        count--;
        if (count != 0)
        {
            HeapifyDown(1);
        }
        return z;
    }

    /// <summary>
    /// Handles a changed weight in either direction: if the edge is now lighter than its parent it
    /// bubbles up, otherwise it sinks. The stored priority is a 0-based index, so one is added to
    /// get the heap position.
    /// </summary>
    public void DecreaseKey(GraphEdge c)
    {
        int x = c.GetPriority() + 1;
        int x2 = IndexOfParent(x);
        // Position 1 is the root and has no parent; IndexOfParent(1) is 0, which would read
        // items[-1].
        if (x != 1 && items[x2 - 1].GetWeight() > items[x - 1].GetWeight())
        {
            while (true)
            {
                GraphEdge z = items[x2 - 1];
                items[x2 - 1] = items[x - 1];
                items[x - 1] = z;
                items[x2 - 1].SetPriority(x2 - 1);
                items[x - 1].SetPriority(x - 1);
                // Reaching the root ends the climb before the next parent lookup, which would
                // again compute position 0.
                if (x2 == 1)
                {
                    break;
                }
                x = x2;
                x2 = this.IndexOfParent(x);
                if (items[x2 - 1].GetWeight() <= items[x - 1].GetWeight())
                {
                    return;
                }
            }
        }
        else
        {
            HeapifyDown(x);
        }
    }

    /// <summary>
    /// Bottom-up build: positions above count / 2 are leaves, so sifting starts at the last parent
    /// and moves toward the root. With 7 items it sifts positions 3, 2 and 1.
    /// </summary>
    public void Heapify()
    {
        for (var i = count / 2; i >= 1; i--)
        {
            HeapifyDown(i);
        }

        // A full collection is forced only after building a heap of more than 100000 edges.
        if (count > 100000)
        {
            GC.Collect();
        }
    }

    public void Verify()
    {
        CheckSubTreeValidity(1);
        return;
    }

    public bool IsEmpty()
    {
        return count < 1;
    }

    /// <summary>
    /// Checks recursively that each stored priority matches its 0-based index and that no child
    /// weighs less than its parent; the first breach throws. Recursion depth follows tree height,
    /// about log2 of count.
    /// </summary>
    private void CheckSubTreeValidity(int i)
    {
        if (items[i - 1].GetPriority() != i - 1)
        {
            throw new Exception(StringResolver.ResolveString(194213338));
        }
        int x = IndexOfLeftChild(i);
        int x2 = IndexOfRightChild(i);
        if (x <= count)
        {
            if (items[x - 1].GetWeight() < items[i - 1].GetWeight())
            {
                throw new Exception(StringResolver.ResolveString(194213338));
            }
            CheckSubTreeValidity(x);
        }
        if (x2 <= count)
        {
            if (items[x2 - 1].GetWeight() < items[i - 1].GetWeight())
            {
                throw new Exception(StringResolver.ResolveString(194213338));
            }
            CheckSubTreeValidity(x2);
        }
    }

    private int IndexOfParent(int i)
    {
        return i / 2;
    }

    private int IndexOfLeftChild(int i)
    {
        return 2 * i;
    }

    private int IndexOfRightChild(int i)
    {
        return 2 * i + 1;
    }

    /// <summary>
    /// Swaps position i with its lighter child until neither child is lighter. Ties stay put
    /// because the comparisons are strict, and both swapped edges get their priorities rewritten to
    /// their new indexes.
    /// </summary>
    private void HeapifyDown(int i)
    {
        while (true)
        {
            int x = IndexOfLeftChild(i);
            int x2 = IndexOfRightChild(i);
            int x3 = i;
            // A child position is valid only up to count, so positions past the end are never
            // read.
            if (x <= count && items[x - 1].GetWeight() < items[i - 1].GetWeight())
            {
                x3 = x;
            }
            if (x2 <= count && items[x2 - 1].GetWeight() < items[x3 - 1].GetWeight())
            {
                x3 = x2;
            }
            if (x3 == i)
            {
                break;
            }
            GraphEdge z = items[i - 1];
            items[i - 1] = items[x3 - 1];
            items[x3 - 1] = z;
            items[i - 1].SetPriority(i - 1);
            items[x3 - 1].SetPriority(x3 - 1);
            i = x3;
        }
    }
}
