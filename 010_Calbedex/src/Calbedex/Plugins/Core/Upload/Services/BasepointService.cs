using System.Collections.Generic;
using System.Linq;
using Autodesk.Navisworks.Api;
using Calbedex.Plugins.Core.Upload.RPC.Models;

/// <summary>
/// The basepoints the upload can use, one per open model (its origin), and the one committed.
/// </summary>
internal sealed class BasepointService
{
    private readonly Document document;
    private PluginWeb_Basepoint current;

    public BasepointService(Document document)
    {
        this.document = document;
    }

    public List<PluginWeb_Basepoint> Initialize() =>
        document.Models.Select(m => new PluginWeb_Basepoint { Id = m.Guid.ToString(), Name = m.FileName }).ToList();

    /// <summary>Only a basepoint of an open model can be committed.</summary>
    public bool CanCommit(PluginWeb_Basepoint basepoint) => Initialize().Any(b => b.Id == basepoint.Id);

    public void Commit(PluginWeb_Basepoint basepoint) => current = basepoint;

    public PluginWeb_Basepoint GetCurrentBasepoint() => current;

    /// <summary>No upload has been made from this session yet.</summary>
    public PluginWeb_Basepoint GetLastUploadedBasepoint() => null;
}
