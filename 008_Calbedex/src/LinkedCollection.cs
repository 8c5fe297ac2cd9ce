/*
 * A doubly linked list with a head node and a caller-supplied Matcher for lookups. Nodes are
 * passed to a RepositoryBase when they are removed or cleared. The constructor stores the
 * repository and matcher before calling fub, which prepares head, so both are in place first. The
 * list counts as empty when head.next points back to head. Add hands head and the value to fue.
 * Remove splices a node out and then passes it to the repository's Refresh. Clear passes head
 * itself to Refresh.
 */
using System.Runtime.CompilerServices;

internal sealed partial class LinkedCollection<T0> where T0 : class
{
	private RepositoryBase repository;

	private LinkedCollection<T0>.Matcher matcher;

	private LinkedCollection<T0>.Node head;

	public LinkedCollection(RepositoryBase repository, LinkedCollection<T0>.Matcher matcher)
	{
		this.repository = repository;
		this.matcher = matcher;
		this.fub();
	}

	public bool IsEmpty()
	{
		LinkedCollection<T0> collection = this;
        LinkedCollection<T0>.Node node = collection.head.next;
        LinkedCollection<T0> collection2 = this;
        return node == collection2.head;
    }

    public void Clear()
	{
		LinkedCollection<T0> collection = this;
		RepositoryBase repositoryBase = collection.repository;
		LinkedCollection<T0> collection2 = this;
		// head goes by ref, so Refresh can replace the collection's head reference itself.
		repositoryBase.Refresh<LinkedCollection<T0>.Node>(ref collection2.head);
	}

	public LinkedCollection<T0>.Node Add(T0 value)
	{
		LinkedCollection<T0> collection = this;
		LinkedCollection<T0>.Node node = collection.head;
		T0 t = value;
        LinkedCollection<T0>.Node node2 = fue(node, t);
        return node2;
    }

    /// <summary>
    /// The search starts after head and ends either at a node the matcher accepts or at the first
    /// node with a null item. A miss returns that node rather than null, so check Value() for null.
    /// An entry that holds null also ends the search and hides later entries. matcher gets the
    /// searched value first and the stored item second.
    /// </summary>
    public LinkedCollection<T0>.Node Find(T0 value)
	{
		LinkedCollection<T0>.Node i = this.head;

		do
		{
			i = i.next;
			if (i.item == null) break;
		} while (matcher(value, i.item) == false);

		return i;
    }

    public LinkedCollection<T0>.Node First()
	{
		LinkedCollection<T0> collection = this;
		return collection.head.next;
	}

	/// <summary>
	/// The node must belong to this list. Its neighbours are joined through its own links first,
	/// and only then is the node passed to Refresh. Refresh gets a ref to the parameter, so the
	/// caller's reference is unchanged.
	/// </summary>
	public void Remove(LinkedCollection<T0>.Node node)
	{
		node.next.previous = node.previous;
		node.previous.next = node.next;
		this.repository.Refresh<LinkedCollection<T0>.Node>(ref node);
	}

	public sealed class Node : IRegistrable<LinkedCollection<T0>.Node>
	{
		internal T0 item;

		internal LinkedCollection<T0>.Node previous;

		internal LinkedCollection<T0>.Node next;

		public T0 Value()
		{
			LinkedCollection<T0>.Node node = this;
            T0 t = node.item;
            return t;
        }

        public LinkedCollection<T0>.Node Previous()
		{
			LinkedCollection<T0>.Node node = this;
			return node.previous;
		}

        public LinkedCollection<T0>.Node Next()
		{
			LinkedCollection<T0>.Node node = this;
			return node.next;
		}

		/// <summary>
		/// Register and Unregister both clear the item and the links, so a reused node carries no
		/// stale references.
		/// </summary>
		public void Register(RepositoryBase repository)
		{
            this.item = default(T0);
            this.previous = null;
            this.next = null;
        }

        public void Unregister(RepositoryBase repository)
		{
            this.item = default(T0);
            this.previous = null;
            this.next = null;
        }
    }

	/// <summary>
	/// Returns true when the two items count as a match; Find passes the searched value as first.
	/// </summary>
	public delegate bool Matcher(T0 first, T0 second);
}
