using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// An edge joins two nodes; removed and marked are flags checked by the code that walks the graph.
/// </summary>
internal abstract class GraphEdge
{
    private ModelItem2 startNode;
    private ModelItem2 endNode;
    private bool removed;
    private bool marked;
    private Vector33 edgeStyle;
    private float weight;
    private int priority;

    public GraphEdge(ModelItem2 startNode, ModelItem2 endNode)
    {
        // Both endpoints are required, and a null endpoint throws NullReferenceException rather
        // than ArgumentNullException.
        if(startNode == null || endNode == null)
        {
            throw new System.NullReferenceException(StringResolver.ResolveString(194202157));
        }

        this.startNode = startNode;
        this.endNode = endNode;
        this.marked = false;
    }

    public Vector33 GetEdgeStyle()
    {
        return this.edgeStyle;
    }

    public void SetEdgeStyle(Vector33 value) => this.edgeStyle = value;

    public float GetWeight() => this.weight;

    public void SetWeight(float weight) => this.weight = weight;

    public int GetPriority() => this.priority;

    public void SetPriority(int value) => this.priority = value;

    public ModelItem2 GetStartNode()
    {
        return this.startNode;
    }

    public ModelItem2 GetEndNode()
    {
        return this.endNode;
    }

    /// <summary>
    /// Any node that is not startNode yields startNode, including a node that is not on this edge.
    /// </summary>
    public ModelItem2 GetOtherNode(ModelItem2 node)
    {
        if (ReferenceEquals(this.startNode, node))
        {
            return this.endNode;
        }

        return this.startNode;
    }

    public bool IsMarked()
    {
        return this.marked;
    }

    public bool IsRemoved()
    {
        return this.removed;
    }

    /// <summary>
    /// Setting the mark always clears removed as well.
    /// </summary>
    public void SetMarked(bool value)
    {
        this.marked = value;
        this.removed = false;
    }

    /// <summary>
    /// Collapses this edge by folding its non-target endpoint into target, rewiring or merging that
    /// endpoint's edges and triangles.
    /// </summary>
    public void MergeInto(ModelItem2 target)
    {
        ModelItem2 other = this.startNode;
        if (ReferenceEquals(target, this.startNode))
        {
            other = this.endNode;
        }

        foreach (GraphEdge edge in other.GetNodes())
        {
            ModelItem2 neighbor = edge.GetStartNode();
            if (ReferenceEquals(other, neighbor))
            {
                neighbor = edge.GetEndNode();
            }

            // An edge to a neighbor that target already links to is merged into that edge instead
            // of duplicated.
            if (!ReferenceEquals(neighbor, target))
            {
                var merged = false;
                foreach (GraphEdge targetEdge in target.GetNodes())
                {
                    if (!ReferenceEquals(targetEdge.GetStartNode(), neighbor) &&
                        !ReferenceEquals(targetEdge.GetEndNode(), neighbor))
                        continue;
                    neighbor.GetNodes().Remove(edge);
                    edge.removed = true;
                    // The duplicate edge is detached from both nodes, so its endpoints read null
                    // from here on.
                    edge.startNode = edge.endNode = null;
                    if (edge is SpacingValidator && targetEdge is SpacingValidator)
                    {
                        if (ReferenceEquals(edge, targetEdge))
                        {
                            ((SpacingValidator)edge).GetCandidates().Clear();
                        }
                        else
                        {
                            List<Triangle>
                                targetCandidates = ((SpacingValidator)targetEdge).GetCandidates();
                            foreach (var triangle in ((SpacingValidator)edge).GetCandidates())
                            {
                                // Candidate triangles are combined as a symmetric difference:
                                // shared ones are dropped and unshared ones are added, e.g. {A,B}
                                // merged with {B,C} leaves {A,C}.
                                int idxToSync = targetCandidates.IndexOf(triangle);
                                if (idxToSync >= 0)
                                {
                                    targetCandidates.RemoveAt(idxToSync);
                                    continue;
                                }

                                targetCandidates.Add(triangle);
                            }
                        }
                    }

                    // This cast assumes targetEdge is a SpacingValidator; any other edge type
                    // throws here.
                    if (((SpacingValidator)targetEdge).GetCandidates().Count == 0)
                    {
                        targetEdge.removed = true;
                    }

                    merged = true;
                    break;
                }

                if (!merged)
                {
                    // A non-duplicate edge keeps the neighbor end and moves its other end onto
                    // target.
                    if (ReferenceEquals(neighbor, edge.startNode))
                    {
                        edge.endNode = target;
                    }
                    else
                    {
                        edge.startNode = target;
                    }

                    target.GetNodes().Add(edge);
                }
            }
        }

        // The loop exits only if changing a triangle's corners removes that triangle from other's
        // links.
        while (other.GetLinks().Count > 0)
        {
            Triangle triangle = other.GetLinks().First();

            if (ReferenceEquals(other, triangle.GetFirst()))
            {
                triangle.SetFirst(target);
            }

            if (ReferenceEquals(other, triangle.GetSecond()))
            {
                triangle.SetSecond(target);
            }

            if (ReferenceEquals(other, triangle.GetThird()))
            {
                triangle.SetThird(target);
            }
        }
        this.removed = true;
            
        // This edge is removed from target's list last, after the rewiring above.
        target.GetNodes().Remove(this);
        other.GetNodes().Clear();
        other.GetLinks().Clear();
        // Target becomes enabled if the absorbed node was enabled.
        if (other.GetEnabled())
        {
            target.SetEnabled(true);
        }
    }
}
