/*
 * Access point returning session, services, query, document and uploader objects; OpenSession
 * starts a session for a CAD program and a file name.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;

public interface IDocumentGateway {
    IProjectApi GetSession();
    IProjectServices GetProjectServices();
    IModelQueryService GetModelQueryService();
    ICadDocument GetCadDocument();
    IUploader GetPluginModule();
    IProjectApi OpenSession(CadProgram program, string fileName);
}
