/*
 * Groups items of one type into added, removed and updated lists, each null until assigned.
 */
using System.Collections.Generic;

internal sealed class ChangeSet<T>
{
    public List<T> Added;
    public List<T> Removed;
    public List<T> Updated;
}
