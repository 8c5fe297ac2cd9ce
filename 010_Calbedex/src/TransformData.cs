/*
 * Value-type transform record: Box is a list of double lists and Rotation a list of doubles, and
 * copying the struct shares those lists.
 */
using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;
using System.Security.Policy;
using System.Runtime.ExceptionServices;

public struct TransformData {
    public string Type;
    public int Version;
    public bool Enabled;
    public List<List<double>> Box;
    public List<double> Rotation;
}
