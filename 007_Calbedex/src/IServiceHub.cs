/// <summary>
/// Hub for the data, report, project, settings and upload services, plus a data hub per CAD program
/// and version.
/// </summary>
public interface IServiceHub
{
    IStorageRepository GetDataHub();

    IProjectRepository GetReportHub();

    IProjectRepository2 GetProjectRepository();

    ISettingsHub GetSettingsHub();

    IFileUploadService GetFileUploader();

    IStorageRepository GetDataHubForProgram(Calbedex.Plugins.Core.Client.Shared.Models.CadProgram program, string version);
}
