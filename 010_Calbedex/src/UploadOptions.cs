/*
 * Mutable bag of upload settings held in public fields. MinValue and MaxValue both default to
 * positive infinity, and Handle defaults to zero.
 */
using System;

public sealed class UploadOptions
{
    public string Label;
    public int Index;
    public double Scale;
    public double MinValue = double.PositiveInfinity;
    public int Level;
    public double Offset;
    public double MaxValue = double.PositiveInfinity;
    public string Path;
    public bool IsEnabled;
    public IntPtr Handle = IntPtr.Zero;
}
