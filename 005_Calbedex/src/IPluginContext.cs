using System;
using System.Collections.Generic;
using System.ComponentModel;

/// <summary>
/// Every service the plugin reaches goes through this context, so callers need no direct references
/// to the concrete services.
/// </summary>
public interface IPluginContext
{
    IPluginApiService GetPluginApi();

    IProjectService GetProjectService();

    IWorkspaceService GetWorkspaceService();

    IProjectSource GetProjectSource();

    IFileUploader GetFileUploader();

    /// <summary>
    /// Unlike GetPluginApi, this one picks an API per CAD program and version string.
    /// </summary>
    IPluginApiService GetApiForProgram(CadProgram program, string version);
}
