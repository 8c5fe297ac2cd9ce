using System.Collections.Generic;

/// <summary>
/// A stack on top of a linked list; the first node is the top.
/// </summary>
internal sealed class LinkedStack<T> : LinkedList<T>
{
    public T Pop()
    {
        if (First == null)
        {
            return default(T);
        }

        T value = First.Value;
        RemoveFirst();
        return value;
    }

    public T Peek()
    {
        if (First == null)
        {
            return default(T);
        }
        return First.Value;
    }

    public void Push(T item)
    {
        AddFirst(item);
    }
}
