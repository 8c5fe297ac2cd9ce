using System.Collections.Generic;

/// <summary>
/// Container for the nodes and links of a model item at a root position.
/// </summary>
internal sealed class ModelItem2
{
    /// <summary>
    /// The nodes of the item.
    /// </summary>
    private List<GraphEdge> nodes;

    /// <summary>
    /// The linked triangles.
    /// </summary>
    private List<Triangle> links;

    /// <summary>
    /// Boolean indicating whether the item is enabled.
    /// </summary>
    private bool enabled;

    private Vector33 root;

    private RenderStyle style;

    /// <summary>
    /// Initializes a new instance of the <see cref="ModelItem2"/> class.
    /// </summary>
    /// <param name="root">The root position of the item.</param>
    public ModelItem2(Vector33 root)
    {
        // A new item starts disabled, with empty node and link lists and no style set.
        this.SetRoot(root);
        this.nodes = new List<GraphEdge>();
        this.links = new List<Triangle>();
        this.SetEnabled(false);
    }

    public bool GetEnabled()
    {
        return this.enabled;
    }

    public void SetEnabled(bool value)
    {
        this.enabled = value;
    }

    public Vector33 GetRoot()
    {
        return this.root;
    }

    public void SetRoot(Vector33 value)
    {
        this.root = value;
    }

    public RenderStyle GetStyle()
    {
        return this.style;
    }

    public void SetStyle(RenderStyle value)
    {
        this.style = value;
    }

    /// <summary>
    /// Returns the live list, so changes by the caller alter this item's nodes directly.
    /// </summary>
    public List<GraphEdge> GetNodes()
    {
        return this.nodes;
    }

    public List<Triangle> GetLinks()
    {
        return this.links;
    }

    /// <summary>
    /// Adds the link if it is not already present.
    /// </summary>
    public void AddLink(Triangle link)
    {
        if (!this.links.Contains(link))
        {
            this.links.Add(link);
        }
    }

    /// <summary>
    /// Removing a link that is not present does nothing.
    /// </summary>
    public void RemoveLink(Triangle link)
    {
        this.links.Remove(link);
    }
}
