/*
 * Maintains a mesh of paired half-edges, vertices and faces, with the head node of each list
 * stored in the fields. It edits the mesh through RedBlackOps primitives that create, merge,
 * splice and kill elements in an EntityStore. After each splice, the editing methods keep the
 * vertex and face records consistent: they create a new vertex or face when a splice splits one,
 * and merge records when it joins two. CollapseShortEdges uses RemoveEdge to merge neighbouring
 * inside faces while the joined corners turn left. OnDelete hands the nodes back to the store.
 */
using System.Diagnostics;
using RbNode = RedBlackOps.RbNode;
using RbColumnNode = RedBlackOps.RbColumnNode;
using RbFaceNode = RedBlackOps.RbFaceNode;

internal sealed class TopologyGraph : IEntityHandler<TopologyGraph>
{
    /// <summary>
    /// Head nodes of the vertex, face and edge lists. The walks below skip FaceList, VertexList and
    /// EdgeHead as starting points and stop on reaching them again.
    /// </summary>
    internal RbColumnNode VertexList;
    internal RbFaceNode FaceList;
    internal RbNode EdgeHead;
    internal RbNode EdgeTail;

    /// <summary>
    /// Each node's Next is read before store.Refresh because the node is passed by ref and the call
    /// may change it. Edges also pass their Twin, so both halves go to the store. The heads are
    /// cleared last.
    /// </summary>
    public void OnDelete(EntityStore store)
    {
        RbFaceNode face = FaceList;
        while (face.Next != null)
        {
            RbFaceNode followingFace = face.Next;
            store.Refresh(ref face);
            face = followingFace;
        }

        RbColumnNode vertex = VertexList;
        while (vertex.Next != null)
        {
            RbColumnNode followingVertex = vertex.Next;
            store.Refresh(ref vertex);
            vertex = followingVertex;
        }

        RbNode edge = EdgeHead;
        while (edge.Next != null)
        {
            RbNode followingEdge = edge.Next;
            store.Refresh(ref edge.Twin);
            store.Refresh(ref edge);
            edge = followingEdge;
        }

        VertexList = null;
        FaceList = null;
        EdgeHead = EdgeTail = null;
    }

    public RbNode CreateEdge(EntityStore store)
    {
        // A new edge gets a vertex for each of its two ends and one face record for its loop.
        RbNode edge = RedBlackOps.MakeEdge(store, EdgeHead);
        RedBlackOps.MakeVertex(store, edge, VertexList);
        RedBlackOps.MakeVertex(store, edge.Twin, VertexList);
        RedBlackOps.MakeFace(store, edge, FaceList);
        return edge;
    }

    public void SpliceEdgeEndpoints(EntityStore store, RbNode edge, RbNode other)
    {
        // Splicing an edge with itself would change nothing, so the method returns early.
        if (ReferenceEquals(edge, other))
        {
            return;
        }

        bool mergedVertices = false;
        // Different origins mean the splice joins two vertices, so other's origin is merged into
        // edge's origin before the rings are linked.
        if (!ReferenceEquals(other.Origin, edge.Origin))
        {
            mergedVertices = true;
            RedBlackOps.KillVertex(store, other.Origin, edge.Origin);
        }

        // Likewise, different left faces mean the splice joins two face loops into one.
        bool mergedFaces = false;
        if (!ReferenceEquals(other.LeftFace, edge.LeftFace))
        {
            mergedFaces = true;
            RedBlackOps.KillFace(store, other.LeftFace, edge.LeftFace);
        }

        RedBlackOps.Splice(other, edge);

        // When the origin was already shared, the splice separates them, so other gets a new
        // vertex and edge's vertex is repointed to edge.
        if (!mergedVertices)
        {
            RedBlackOps.MakeVertex(store, other, edge.Origin);
            edge.Origin.AnyEdge = edge;
        }

        // The same holds for faces: when the loop was shared, a new face is made for other's side.
        if (!mergedFaces)
        {
            RedBlackOps.MakeFace(store, other, edge.LeftFace);
            edge.LeftFace.AnyEdge = edge;
        }
    }

    public void RemoveEdge(EntityStore store, RbNode edge)
    {
        RbNode twin = edge.Twin;

        // When the two sides lie in different faces, removing the edge joins them, so the left
        // face is killed in favour of the right one.
        bool mergedFaces = false;
        if (!ReferenceEquals(edge.LeftFace, edge.GetRightFace()))
        {
            mergedFaces = true;
            RedBlackOps.KillFace(store, edge.LeftFace, edge.GetRightFace());
        }

        // An edge that is alone in its origin ring leaves that vertex isolated, so the vertex is
        // killed. Otherwise the right face and the origin are repointed to surviving edges before
        // Splice detaches the edge.
        if (ReferenceEquals(edge.OriginNext, edge))
        {
            RedBlackOps.KillVertex(store, edge.Origin, null);
        }
        else
        {
            edge.GetRightFace().AnyEdge = edge.GetOriginPrev();
            edge.Origin.AnyEdge = edge.OriginNext;
            RedBlackOps.Splice(edge, edge.GetOriginPrev());
            // When both sides were one face, detaching the edge splits that loop, so a new face is
            // made for it.
            if (!mergedFaces)
            {
                RedBlackOps.MakeFace(store, edge, edge.LeftFace);
            }
        }

        // At the twin's end, an isolated origin means the edge was dangling, so its vertex and its
        // face are killed. Otherwise the twin gets the same repointing and detaching.
        if (ReferenceEquals(twin.OriginNext, twin))
        {
            RedBlackOps.KillVertex(store, twin.Origin, null);
            RedBlackOps.KillFace(store, twin.LeftFace, null);
        }
        else
        {
            edge.LeftFace.AnyEdge = twin.GetOriginPrev();
            twin.Origin.AnyEdge = twin.OriginNext;
            RedBlackOps.Splice(twin, twin.GetOriginPrev());
        }

        RedBlackOps.KillEdge(store, edge);
    }

    public RbNode SplitEdge(EntityStore store, RbNode edge)
    {
        // Creates an edge leaving edge's destination. The new edge starts at that vertex, its twin
        // gets a new vertex, and both sides take edge's left face. For an edge A to B, the result
        // runs from B to a new vertex C.
        RbNode created = RedBlackOps.MakeEdge(store, edge);
        RbNode createdTwin = created.Twin;

        RedBlackOps.Splice(created, edge.LeftNext);
        created.Origin = edge.GetDestination();
        RedBlackOps.MakeVertex(store, createdTwin, created.Origin);
        created.LeftFace = createdTwin.LeftFace = edge.LeftFace;

        return created;
    }

    public RbNode InsertEdgeSplit(EntityStore store, RbNode edge)
    {
        // Traced for an edge A to B: SplitEdge yields B to C, and its twin C to B is kept. The two
        // splices move edge's twin off B onto C, so edge becomes A to C. B's representative
        // becomes B to C because edge's twin no longer starts at B. Right face and winding values
        // are copied so the two halves match.
        RbNode created = SplitEdge(store, edge).Twin;

        RedBlackOps.Splice(edge.Twin, edge.Twin.GetOriginPrev());
        RedBlackOps.Splice(edge.Twin, created);

        edge.SetDestination(created.Origin);
        created.GetDestination().AnyEdge = created.Twin;
        created.SetRightFace(edge.GetRightFace());
        created.Winding = edge.Winding;
        created.Twin.Winding = edge.Twin.Winding;

        return created;
    }

    public RbNode ConnectEdges(EntityStore store, RbNode edge, RbNode other)
    {
        // Adds an edge from edge's destination to other's origin.
        RbNode created = RedBlackOps.MakeEdge(store, edge);
        RbNode createdTwin = created.Twin;

        // When the two left faces differ, the new edge joins their loops, so other's face is
        // merged into edge's.
        bool mergedFaces = false;
        if (!ReferenceEquals(other.LeftFace, edge.LeftFace))
        {
            mergedFaces = true;
            RedBlackOps.KillFace(store, other.LeftFace, edge.LeftFace);
        }

        RedBlackOps.Splice(created, edge.LeftNext);
        RedBlackOps.Splice(createdTwin, other);

        created.Origin = edge.GetDestination();
        createdTwin.Origin = other.Origin;
        created.LeftFace = createdTwin.LeftFace = edge.LeftFace;

        edge.LeftFace.AnyEdge = createdTwin;

        // When both edges were on the same loop, the new edge splits it, so a new face is made for
        // created's side. createdTwin stays in edge's face, which was repointed to it above.
        if (!mergedFaces)
        {
            RedBlackOps.MakeFace(store, created, edge.LeftFace);
        }

        return created;
    }

    public void RemoveFace(EntityStore store, RbFaceNode face)
    {
        // Walks the boundary through LeftNext, beginning after start so that start is handled last
        // and ends the loop. Next is read before any splice changes the links.
        RbNode start = face.AnyEdge;
        RbNode next = start.LeftNext;
        RbNode current;

        do
        {
            current = next;
            next = current.LeftNext;

            current.LeftFace = null;
            // With no face on either side the edge bounds nothing, so it is unlinked from both end
            // rings. Ends that become isolated lose their vertex, and the edge is killed.
            if (current.GetRightFace() == null)
            {
                if (ReferenceEquals(current.OriginNext, current))
                {
                    RedBlackOps.KillVertex(store, current.Origin, null);
                }
                else
                {
                    current.Origin.AnyEdge = current.OriginNext;
                    RedBlackOps.Splice(current, current.GetOriginPrev());
                }

                RbNode twin = current.Twin;
                if (ReferenceEquals(twin.OriginNext, twin))
                {
                    RedBlackOps.KillVertex(store, twin.Origin, null);
                }
                else
                {
                    twin.Origin.AnyEdge = twin.OriginNext;
                    RedBlackOps.Splice(twin, twin.GetOriginPrev());
                }

                RedBlackOps.KillEdge(store, current);
            }
        } while (!ReferenceEquals(current, start));

        // Unlinks the face from the doubly linked face list before handing it to the store.
        RbFaceNode previousFace = face.Prev;
        RbFaceNode followingFace = face.Next;
        followingFace.Prev = previousFace;
        previousFace.Next = followingFace;

        store.Refresh(ref face);
    }

    public void CollapseShortEdges(EntityStore store, int maxVertices)
    {
        // Visits each face after the FaceList head until it is reached again, working only on
        // faces marked Inside.
        for (RbFaceNode face = FaceList.Next; !ReferenceEquals(face, FaceList); face = face.Next)
        {
            if (face.Inside)
            {
                RbNode current = face.AnyEdge;
                RbColumnNode firstVertex = current.Origin;

                while (true)
                {
                    RbNode next = current.LeftNext;
                    RbNode twin = current.Twin;

                    if (twin != null && twin.LeftFace != null && twin.LeftFace.Inside)
                    {
                        int currentCount = face.CountVertices();
                        int twinCount = twin.LeftFace.CountVertices();
                        // Two faces sharing an edge share two vertices, so the merged face has
                        // currentCount + twinCount - 2 vertices. Two triangles give 3 + 3 - 2 = 4,
                        // which passes when maxVertices is 4 or more. The two turn tests check the
                        // corners at both ends of the shared edge.
                        if (currentCount + twinCount - 2 <= maxVertices
                            && IntersectionChecks.IsLeftTurn(current.GetLeftPrev().Origin, current.Origin, twin.LeftNext.LeftNext.Origin)
                            && IntersectionChecks.IsLeftTurn(twin.GetLeftPrev().Origin, twin.Origin, current.LeftNext.LeftNext.Origin))
                        {
                            // Removing twin also removes current, so the walk resumes from
                            // twin.LeftNext. Current is set to null so the end test is skipped for
                            // the removed edge.
                            next = twin.LeftNext;
                            RemoveEdge(store, twin);
                            current = null;
                        }
                    }

                    // Stops once the following edge starts back at the face's first vertex.
                    if (current != null && ReferenceEquals(current.LeftNext.Origin, firstVertex))
                    {
                        break;
                    }

                    current = next;
                }
            }
        }
    }

    /// <summary>
    /// Calls to this method are compiled only in DEBUG builds. It walks every face loop, every
    /// vertex ring and the edge list back to their starting nodes and checks nothing further.
    /// </summary>
    [Conditional("DEBUG")]
    public void ValidateTopology()
    {
        RbFaceNode face = FaceList;
        RbFaceNode nextFace;
        RbNode edge;
        while (!ReferenceEquals(nextFace = face.Next, FaceList))
        {
            edge = nextFace.AnyEdge;
            do
            {
                edge = edge.LeftNext;
            } while (!ReferenceEquals(edge, nextFace.AnyEdge));
            face = nextFace;
        }

        RbColumnNode vertex = VertexList;
        RbColumnNode nextVertex;
        while (!ReferenceEquals(nextVertex = vertex.Next, VertexList))
        {
            edge = nextVertex.AnyEdge;
            do
            {
                edge = edge.OriginNext;
            } while (!ReferenceEquals(edge, nextVertex.AnyEdge));
            vertex = nextVertex;
        }

        RbNode currentEdge = EdgeHead;
        while (!ReferenceEquals(edge = currentEdge.Next, EdgeHead))
        {
            currentEdge = edge;
        }
    }
}
