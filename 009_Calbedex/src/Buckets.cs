/*
 * Holds three independently assignable lists of the same item type.
 */
using System.Collections.Generic;

internal sealed class Buckets<T>
{
    public List<T> First;
    public List<T> Second;
    public List<T> Third;
}
