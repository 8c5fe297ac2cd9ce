/// <summary>
/// Doubly linked node with a readonly key and an owner; the constructor sets next and leaves
/// previous null.
/// </summary>
internal sealed class ListLink
{
	public ListLink(ItemKey payload, OwnerRef owner, ListLink next)
	{
		this.payload = payload;
		this.owner = owner;
		this.previous = null;
		this.next = next;
	}

	public readonly ItemKey payload;

	public ListLink previous;

	public ListLink next;

	public OwnerRef owner;
}
