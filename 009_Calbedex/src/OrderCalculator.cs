/*
 * Returns the int array that bek.omi computes from the vector chunks and both arguments.
 */
using System.Collections.Generic;

internal sealed class OrderCalculator
{
    public static int[] CalculateOrder(List<List<Vector3>> myChunks, bzn pname, cex pvec)
    {
        return bek.omi(myChunks, pname, pvec);
    }
}
