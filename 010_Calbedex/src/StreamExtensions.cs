/*
 * Fills buffer from offset until count bytes arrive or Read returns 0, and returns the total,
 * which is below count only at end of stream.
 */
using System.IO;

internal static class StreamExtensions
{
    public static int ReadExactly(this Stream stream, byte[] buffer, int count, int offset)
    {
        int total = 0;
        for (int r = int.MaxValue; total < count && r != 0; total += r)
        {
            r = stream.Read(buffer, total + offset, count - total);
        }
        return total;
    }
}
