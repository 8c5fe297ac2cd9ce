/*
 * Edits a half-edge mesh made of HalfEdgeOps vertex, face and half-edge records, and passes every
 * change through the caller's ModelRepositoryBase. The instance keeps only list heads.
 * CheckConsistency walks faces by oqs, vertices by ore and edges by ops until each list returns to
 * its head. The edits relink records through the HalfEdgeOps helpers, and FlipIllegalEdges removes
 * edges through DeleteEdge. Deserialize hands the records to the repository and then sets every
 * head to null.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

internal sealed class EdgeMesh : IModelEntity<EdgeMesh>
{
	/// <summary>
	/// Each walk reads the next link before calling RefreshModel, because that call takes the
	/// variable by ref. For edges, the opt partner is passed before the edge itself.
	/// </summary>
	public void Deserialize(ModelRepositoryBase repository)
	{
		HalfEdgeOps.Face2 face = this.Faces;
		HalfEdgeOps.Face2 nextFace = this.Faces;
		while (face.oqs != null)
		{
			nextFace = face.oqs;
			repository.RefreshModel<HalfEdgeOps.Face2>(ref face);
			face = nextFace;
		}
		HalfEdgeOps.Vertex nextVertex = this.Vertices;
		for (HalfEdgeOps.Vertex vertex = this.Vertices; vertex.ore != null; vertex = nextVertex)
		{
			nextVertex = vertex.ore;
			repository.RefreshModel<HalfEdgeOps.Vertex>(ref vertex);
		}
		HalfEdgeOps.HalfEdge nextEdge = this.Edges;
		for (HalfEdgeOps.HalfEdge edge = this.Edges; edge.ops != null; edge = nextEdge)
		{
			nextEdge = edge.ops;
			repository.RefreshModel<HalfEdgeOps.HalfEdge>(ref edge.opt);
			repository.RefreshModel<HalfEdgeOps.HalfEdge>(ref edge);
		}
		this.Vertices = null;
		this.Faces = null;
		this.Edges = (this.SpareEdge = null);
	}

	public HalfEdgeOps.HalfEdge CreateEdge(ModelRepositoryBase repository)
	{
		HalfEdgeOps.HalfEdge edge = HalfEdgeOps.opm(repository, this.Edges);
		HalfEdgeOps.opk(repository, edge, this.Vertices);
		HalfEdgeOps.opk(repository, edge.opt, this.Vertices);
		HalfEdgeOps.opl(repository, edge, this.Faces);
		return edge;
	}

	/// <summary>
	/// The two flags make the follow-ups exclusive. If the opw vertices differ, only opo runs for
	/// them; if they already match, opk runs on second and first becomes that vertex's orf. The
	/// same holds for the opx faces with opp, opl and oqt. Splicing a half-edge with itself does
	/// nothing.
	/// </summary>
	public void Splice(ModelRepositoryBase repository, HalfEdgeOps.HalfEdge first, HalfEdgeOps.HalfEdge second)
	{
		if (first == second)
		{
			return;
		}
		bool vertexMerged = false;
		if (second.opw != first.opw)
		{
			vertexMerged = true;
			HalfEdgeOps.opo(repository, second.opw, first.opw);
		}
		bool faceMerged = false;
		if (second.opx != first.opx)
		{
			faceMerged = true;
			HalfEdgeOps.opp(repository, second.opx, first.opx);
		}
		HalfEdgeOps.opj(second, first);
		if (!vertexMerged)
		{
			HalfEdgeOps.opk(repository, second, first.opw);
			first.opw.orf = first;
		}
		if (!faceMerged)
		{
			HalfEdgeOps.opl(repository, second, first.opx);
			first.opx.oqt = first;
		}
	}

	public void DeleteEdge(ModelRepositoryBase repository, HalfEdgeOps.HalfEdge edge)
	{
		HalfEdgeOps.HalfEdge twin = edge.opt;
		bool faceMerged = false;
		if (edge.opx != edge.oqa())
		{
			faceMerged = true;
			HalfEdgeOps.opp(repository, edge.opx, edge.oqa());
		}
		// A half-edge whose opu leads back to itself is alone in the ring around its vertex, so
		// that vertex gets opo with null instead of being relinked. The twin is tested the same
		// way below.
		if (edge.opu == edge)
		{
			HalfEdgeOps.opo(repository, edge.opw, null);
		}
		else
		{
			// The oqt and orf fields are moved to neighbouring half-edges before opj unlinks edge,
			// so neither record is left pointing at it.
			edge.oqa().oqt = edge.oqe();
			edge.opw.orf = edge.opu;
			HalfEdgeOps.opj(edge, edge.oqe());
			if (!faceMerged)
			{
				HalfEdgeOps.opl(repository, edge, edge.opx);
			}
		}
		if (twin.opu == twin)
		{
			HalfEdgeOps.opo(repository, twin.opw, null);
			HalfEdgeOps.opp(repository, twin.opx, null);
		}
		else
		{
			edge.opx.oqt = twin.oqe();
			twin.opw.orf = twin.opu;
			HalfEdgeOps.opj(twin, twin.oqe());
		}
		HalfEdgeOps.opn(repository, edge);
	}

	public HalfEdgeOps.HalfEdge SplitEdge(ModelRepositoryBase repository, HalfEdgeOps.HalfEdge edge)
	{
		HalfEdgeOps.HalfEdge newEdge = HalfEdgeOps.opm(repository, edge);
		HalfEdgeOps.HalfEdge twin = newEdge.opt;
		HalfEdgeOps.opj(newEdge, edge.opv);
		newEdge.opw = edge.oqc();
		HalfEdgeOps.opk(repository, twin, newEdge.opw);
		newEdge.opx = (twin.opx = edge.opx);
		return newEdge;
	}

	public HalfEdgeOps.HalfEdge ConnectVertex(ModelRepositoryBase repository, HalfEdgeOps.HalfEdge edge)
	{
		// Works on the opt side of the half-edge that SplitEdge returns. The opz copies give the
		// new pair the same values as edge and its partner.
		HalfEdgeOps.HalfEdge newEdge = this.SplitEdge(repository, edge).opt;
		HalfEdgeOps.opj(edge.opt, edge.opt.oqe());
		HalfEdgeOps.opj(edge.opt, newEdge);
		edge.oqd(newEdge.opw);
		newEdge.oqc().orf = newEdge.opt;
		newEdge.oqb(edge.oqa());
		newEdge.opz = edge.opz;
		newEdge.opt.opz = edge.opt.opz;
		return newEdge;
	}

	public HalfEdgeOps.HalfEdge ConnectEdges(ModelRepositoryBase repository, HalfEdgeOps.HalfEdge first, HalfEdgeOps.HalfEdge second)
	{
		HalfEdgeOps.HalfEdge newEdge = HalfEdgeOps.opm(repository, first);
		HalfEdgeOps.HalfEdge twin = newEdge.opt;
		bool faceMerged = false;
		if (second.opx != first.opx)
		{
			faceMerged = true;
			HalfEdgeOps.opp(repository, second.opx, first.opx);
		}
		HalfEdgeOps.opj(newEdge, first.opv);
		HalfEdgeOps.opj(twin, second);
		newEdge.opw = first.oqc();
		twin.opw = second.opw;
		newEdge.opx = (twin.opx = first.opx);
		first.opx.oqt = twin;
		// As in Splice, opl runs only when first and second already shared one opx face.
		if (!faceMerged)
		{
			HalfEdgeOps.opl(repository, newEdge, first.opx);
		}
		return newEdge;
	}

	public void RemoveFace(ModelRepositoryBase repository, HalfEdgeOps.Face2 face)
	{
		HalfEdgeOps.HalfEdge start = face.oqt;
		HalfEdgeOps.HalfEdge next = start.opv;
		HalfEdgeOps.HalfEdge edge;
		// The walk starts at start.opv and ends after handling start. The next link is read before
		// opn can free the current half-edge.
		do
		{
			edge = next;
			next = edge.opv;
			edge.opx = null;
			if (edge.oqa() == null)
			{
				if (edge.opu == edge)
				{
					HalfEdgeOps.opo(repository, edge.opw, null);
				}
				else
				{
					edge.opw.orf = edge.opu;
					HalfEdgeOps.opj(edge, edge.oqe());
				}
				HalfEdgeOps.HalfEdge twin = edge.opt;
				if (twin.opu == twin)
				{
					HalfEdgeOps.opo(repository, twin.opw, null);
				}
				else
				{
					twin.opw.orf = twin.opu;
					HalfEdgeOps.opj(twin, twin.oqe());
				}
				HalfEdgeOps.opn(repository, edge);
			}
		}
		while (edge != start);
		// The face is cut out of its doubly linked oqr/oqs list before RefreshModel is called.
		HalfEdgeOps.Face2 previous = face.oqr;
		HalfEdgeOps.Face2 following = face.oqs;
		following.oqr = previous;
		previous.oqs = following;
		repository.RefreshModel<HalfEdgeOps.Face2>(ref face);
	}

	public void FlipIllegalEdges(ModelRepositoryBase repository, int maxSides)
	{
		// The Faces head itself is skipped, the same as in CheckConsistency.
		for (HalfEdgeOps.Face2 face = this.Faces.oqs; face != this.Faces; face = face.oqs)
		{
			if (face.oqx)
			{
				HalfEdgeOps.HalfEdge edge = face.oqt;
				HalfEdgeOps.Vertex startVertex = edge.opw;
				for (;;)
				{
					HalfEdgeOps.HalfEdge next = edge.opv;
					HalfEdgeOps.HalfEdge twin = edge.opt;
					if (twin != null && twin.opx != null && twin.opx.oqx)
					{
						int sides = face.oqy();
						int twinSides = twin.opx.oqy();
						// With side counts of 3 and 3, the test is 3 + 3 - 2 = 4, so the pair
						// passes when maxSides is at least 4. Both elx tests must then also hold
						// before twin is deleted.
						if (sides + twinSides - 2 <= maxSides)
						{
							if (Geometry2.elx(edge.oqg().opw, edge.opw, twin.opv.opv.opw) && Geometry2.elx(twin.oqg().opw, twin.opw, edge.opv.opv.opw))
							{
								// next is taken from twin before DeleteEdge runs, and edge is set
								// to null so that the stop test is skipped for this step.
								next = twin.opv;
								this.DeleteEdge(repository, twin);
								edge = null;
							}
						}
					}
					if (edge != null && edge.opv.opw == startVertex)
					{
						break;
					}
					edge = next;
				}
			}
		}
	}

	/// <summary>
	/// Calls to this method are removed from builds without DEBUG defined. Nothing is asserted: a
	/// ring that never closes keeps its loop running, and a null link throws
	/// NullReferenceException.
	/// </summary>
	[Conditional("DEBUG")]
	public void CheckConsistency()
	{
		HalfEdgeOps.Face2 face = this.Faces;
		HalfEdgeOps.Face2 nextFace;
		HalfEdgeOps.HalfEdge edge;
		while ((nextFace = face.oqs) != this.Faces)
		{
			edge = nextFace.oqt;
			do
			{
				edge = edge.opv;
			}
			while (edge != nextFace.oqt);
			face = nextFace;
		}
		HalfEdgeOps.Vertex vertex = this.Vertices;
		HalfEdgeOps.Vertex nextVertex;
		while ((nextVertex = vertex.ore) != this.Vertices)
		{
			edge = nextVertex.orf;
			do
			{
				edge = edge.opu;
			}
			while (edge != nextVertex.orf);
			vertex = nextVertex;
		}
		HalfEdgeOps.HalfEdge current = this.Edges;
		while ((edge = current.ops) != this.Edges)
		{
			current = edge;
		}
	}

	/// <summary>
	/// These are heads of circular lists: vertices linked by ore, faces by oqs (and oqr backwards),
	/// and edges by ops.
	/// </summary>
	internal HalfEdgeOps.Vertex Vertices;

	internal HalfEdgeOps.Face2 Faces;

	internal HalfEdgeOps.HalfEdge Edges;

	internal HalfEdgeOps.HalfEdge SpareEdge;
}
