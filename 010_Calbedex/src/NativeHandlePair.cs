/*
 * Immutable pair of a uint id and a native handle pointer.
 */
using System;

internal struct NativeHandlePair {
    private readonly uint _id;
    private readonly IntPtr _handle;
}
