/*
 * Oriented box given as nested coordinate lists, a rotation list, and flags.
 */
using System.Collections.Generic;

public struct OrientedBoxData
{
    public string Type;
    public int Version;
    public bool Enabled;
    public List<List<double>> Box;
    public List<double> Rotation;
}
