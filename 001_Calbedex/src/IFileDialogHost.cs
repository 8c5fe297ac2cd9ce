/*
 * Hands out the data repository, data service, project repository, document view-model and
 * uploader that a file dialog uses, and opens a CAD file by program and path.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;

public interface IFileDialogHost
{
    IDataRepository GetFileSource();
    IDataService GetFolderSource();
    IProjectRepository GetSelection();
    IDocumentViewModel GetFilter();
    IFileUploader GetSort();
    IDataRepository OpenCadFile(CadProgram program, string path);
}
