using System;
using System.Collections.Generic;

/// <summary>
/// Collection of scene nodes and scene edges with a revision counter
/// </summary>
internal sealed class GeometryBatch
{
    private int revision;
    private List<SceneNode> nodes = new List<SceneNode>();
    private List<SceneEdge> edges = new List<SceneEdge>();
    private object tag;

    /// <summary>
    /// List of all nodes in this batch
    /// </summary>
    public List<SceneNode> GetNodes()
    {
        // The live list is returned, not a copy, so callers that add to it bypass AddNode and
        // Prune replaces it, leaving old references pointing at a cleared list.
        return this.nodes;
    }

    /// <summary>
    /// List of all edges in this batch
    /// </summary>
    public List<SceneEdge> GetEdges()
    {
        return this.edges;
    }

    /// <summary>
    /// Adds the node to this batch
    /// </summary>
    public void AddNode(SceneNode node)
    {
        this.nodes.Add(node);
    }

    /// <summary>
    /// Adds the edge to this batch
    /// </summary>
    public void AddEdge(SceneEdge edge)
    {
        this.edges.Add(edge);
    }

    /// <summary>
    /// Sets the tag object
    /// </summary>
    public void SetTag(object value)
    {
        this.tag = value;
    }

    /// <summary>
    /// Gets the tag object
    /// </summary>
    public object GetTag()
    {
        return this.tag;
    }

    /// <summary>
    /// Removes unused nodes and hidden edges from this batch and resets the revision counter
    /// </summary>
    public void Prune()
    {
        // The old list is swapped out and a fresh one filled, so anyone holding the list from
        // GetNodes keeps the old instance, which is emptied below.
        List<SceneNode> shallowCopy = this.nodes;
        this.nodes = new List<SceneNode>();
        foreach (SceneNode node in shallowCopy)
        {
            // Only nodes whose jlv collection has at least one entry survive; a node with an empty
            // collection is dropped.
            if (node.jlv().Count <= 0)
            {
                int refCount = node.jlu().Count;
            }
            else
            {
                this.nodes.Add(node);
            }
        }

        shallowCopy.Clear();
        // Capacity 1 releases the old backing array after Clear.
        shallowCopy.Capacity = 1;

        List<SceneEdge> shallowCopy2 = this.edges;
        this.edges = new List<SceneEdge>();
        foreach (SceneEdge edge in shallowCopy2)
        {
            // Edges for which jht returns true are dropped; every other edge is kept whatever the
            // Contains checks return.
            if (!edge.jht())
            {
                if (edge.jhm().jlv().Contains(edge) && edge.jhn().jlv().Contains(edge))
                {
                    edge.jho().jlv().Contains(edge);
                }

                this.edges.Add(edge);
            }
        }

        shallowCopy2.Clear();
        shallowCopy2.Capacity = 1;
        // Revision counts changes since the last prune, so it restarts at zero here.
        this.revision = 0;
    }

    /// <summary>
    /// Gets the revision count since the last prune
    /// </summary>
    public int GetRevision()
    {
        return this.revision;
    }

    /// <summary>
    /// Increments the revision count of this batch.
    /// </summary>
    public void IncrementRevision()
    {
        this.revision++;
    }
}
