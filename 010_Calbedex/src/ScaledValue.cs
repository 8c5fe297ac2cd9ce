using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Client.Shared.Services;
using Calbedex.Plugins.Core.ExportA.Client.GLOBAL.RPC.Models;
using Calbedex.Plugins.Core.ExportA.Client.GLOBAL.RPC.Tools;
using Calbedex.Plugins.Core.Positions.Models;
using Calbedex.Plugins.Core.Scaling.Models;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using Autodesk.Navisworks.Api.DocumentParts;
using Autodesk.Navisworks.Api.Interop;

/// <summary>
/// Pairs a vector with the scale that applies to it.
/// </summary>
public sealed class ScaledValue {
    public double Scale;
    public Vector33 Info;
}
