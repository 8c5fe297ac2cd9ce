/*
 * Calls Read repeatedly until maxAntal bytes arrive or a read returns 0, and returns the bytes
 * read.
 */
using System.IO;

internal static class StreamExtensions {
    public static int ReadFully( this Stream stream, byte[] buffer, int maxAntal, int offset ) {
        int totalRead = 0;

        // read starts at int.MaxValue so the first test passes; each read fills buffer at offset
        // plus totalRead.
        for ( int read = int.MaxValue; totalRead < maxAntal && read != 0; read = stream.Read( buffer, totalRead + offset, maxAntal - totalRead ), totalRead += read ) { }

        return totalRead;
    }
}
