/*
 * Three lists of the same type held side by side, each assignable on its own.
 */
using System.Collections.Generic;

internal sealed class TripleBuffer<T> {
    public List<T> Primary;
    public List<T> Secondary;
    public List<T> Tertiary;
}
