/*
 * Hands out the project repository, service, file repository, workspace and user session, plus a
 * repository looked up by program and name.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;

public interface IProjectContext
{
    IProjectRepository GetProjectRepository();
    IProjectService GetProjectService();
    IFileRepository GetFileRepository();
    IDocumentSource GetWorkspace();
    UserSession GetUserSession();
    IProjectRepository GetRepository(CadProgram program, string name);
}
