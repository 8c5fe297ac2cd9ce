/*
 * Wraps an inherited inner stream for buffer reads and disposal.
 */
using System;

internal sealed class StreamWrapper : StreamBase, IDisposable, IComBufferReader, INativeStream {
    /// <summary>
    /// The field is nulled after disposal, so a second Dispose does nothing.
    /// </summary>
    public void Dispose() {
        if (oku != null) {
            oku.Dispose();
        }

        oku = null;
    }

    public uint ReadBuffer(byte[] buffer, uint count) {
        return (uint)oku.Read(buffer, 0, (int)count);
    }
}
