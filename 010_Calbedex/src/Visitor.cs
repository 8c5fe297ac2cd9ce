/// <summary>
/// Abstract base declaring start, node, tag and completion callbacks plus tag creation, binding and
/// a pending-work query for subclasses, and holding a status that starts as Normal.
/// </summary>
internal abstract class Visitor
{
	public abstract void ProcessStart(EditBuffer buffer);

	public abstract void ProcessNode(GraphEdge edge);

	public abstract void ProcessTag(ModelItem2 item);

	public abstract void CompleteNode(GraphEdge edge);

	public abstract ModelItem2 CreateTag(GraphEdge edge);

	public abstract void BindTag(GraphEdge edge, ModelItem2 item);

	public Visitor()
	{
		this.status = SolverMode.Normal;
	}

	public SolverMode GetStatus()
	{
		return this.status;
	}

	public void SetStatus(SolverMode value)
	{
		this.status = value;
	}

	public abstract bool HasPending();

	private SolverMode status;
}
