/*
 * Pairs a double scale factor with a Vector33 value.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using Autodesk.Navisworks.Api.Interop;

public sealed class ScaledValue {
    public double Scale;
    public Vector33 Info;
}
