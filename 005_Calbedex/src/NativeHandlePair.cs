/*
 * Immutable pairing of a numeric id with a native handle.
 */
using System;

internal struct NativeHandlePair
{
    private readonly uint _id;
    private readonly IntPtr _handle;
}
