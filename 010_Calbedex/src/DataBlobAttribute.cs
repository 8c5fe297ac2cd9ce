/*
 * Attribute carrying a raw byte array as metadata; the single-byte constructor wraps its byte in a
 * one-element array.
 */
using System;

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.GenericParameter, AllowMultiple = false, Inherited = false)]
sealed class DataBlobAttribute : Attribute
{
    public readonly byte[] Data;

    public DataBlobAttribute(byte txtInput)
    {
        Data = new[] { txtInput };
    }
    public DataBlobAttribute(byte[] arrayInput)
    {
        // Keeps the caller's array itself, so later changes to it show through Data.
        Data = arrayInput;
    }
}
