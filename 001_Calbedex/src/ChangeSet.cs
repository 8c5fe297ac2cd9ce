/*
 * Three lists that sort items of type T into added, removed and unchanged groups.
 */
using System.Collections.Generic;

internal sealed class ChangeSet<T>
{
    public List<T> Added;
    public List<T> Removed;
    public List<T> Unchanged;
}
