internal sealed partial class LinkedEntryList<T0> where T0 : class
{
	/// <summary>
	/// Receives the head through ResetHead and each unlinked node through RemoveNode.
	/// </summary>
	private ObjectFactory factory;

	private LinkedEntryList<T0>.ValueComparer comparer;

	/// <summary>
	/// A circular sentinel: when the list is empty, head.Next points back to head.
	/// </summary>
	private LinkedEntryList<T0>.Node head;

	public LinkedEntryList(ObjectFactory factory, LinkedEntryList<T0>.ValueComparer comparer)
	{
		this.factory = factory;
		this.comparer = comparer;
		this.tbu();
	}

	public bool IsEmpty()
	{
		LinkedEntryList<T0>.Node next = this.head.Next;
		// Empty means the sentinel links only to itself.
		return next == this.head;
	}

	public void ResetHead()
	{
		this.factory.Inject<LinkedEntryList<T0>.Node>(ref this.head);
	}

	public LinkedEntryList<T0>.Node FindNode(T0 value)
	{
		return this.tbx(this.head, value);
	}

	public LinkedEntryList<T0>.Node FindNodeByValue(T0 value)
	{
		LinkedEntryList<T0>.Node node = this.head;
		// The walk stops at the first node whose Value is null. That is the sentinel unless a
		// stored value is null, and a null stored value ends the search early.
		while ((node = node.Next).Value != null)
		{
			if (this.comparer(value, node.Value))
			{
				return node;
			}
		}
		// On no match this returns the null-valued node the walk stopped at, not null, so callers
		// must test Value.
		return node;
	}

	public LinkedEntryList<T0>.Node First()
	{
		// Returns head itself when the list is empty.
		return this.head.Next;
	}

	public void RemoveNode(LinkedEntryList<T0>.Node node)
	{
		// Both neighbours are relinked before the node goes to the factory, so the list stays
		// intact.
		node.Next.Previous = node.Previous;
		node.Previous.Next = node.Next;
		this.factory.Inject<LinkedEntryList<T0>.Node>(ref node);
	}

	public sealed class Node : IInjectable<LinkedEntryList<T0>.Node>
	{
		internal T0 Value;

		internal LinkedEntryList<T0>.Node Previous;

		internal LinkedEntryList<T0>.Node Next;

		public T0 GetValue()
		{
			return this.Value;
		}

		public LinkedEntryList<T0>.Node GetPrevious()
		{
			return this.Previous;
		}

		public LinkedEntryList<T0>.Node GetNext()
		{
			return this.Next;
		}

		/// <summary>
		/// Configure and Bind both clear the value and both links, leaving the node detached.
		/// </summary>
		public void Configure(ObjectFactory factory)
		{
			this.Value = default(T0);
			this.Previous = null;
			this.Next = null;
		}

		public void Bind(ObjectFactory factory)
		{
			this.Value = default(T0);
			this.Previous = null;
			this.Next = null;
		}
	}

	/// <summary>
	/// Returns true on a match; FindNodeByValue passes the searched value as left.
	/// </summary>
	public delegate bool ValueComparer(T0 left, T0 right);
}
