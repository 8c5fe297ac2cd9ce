using System.Collections.Generic;
using System.Linq;
using Autodesk.Navisworks.Api;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Commands;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using PluginCore.Upload.Internal.Commands;
using PluginCore.Upload.Internal.Services;
using TalbeZa.Core.SharedCommands;

/// <summary>
/// The model-upload window, a web plug-in like the point-cloud one, whose command sets are the
/// upload page's steps over the active document. The project's buildings, properties and IFC
/// configurations come from the server, which this build does not reach: they start empty.
/// </summary>
internal sealed class UploadService : IServiceHost, IUploadService
{
    private readonly Document document = Application.ActiveDocument;
    private ISession window;
    private BuildingService buildings;
    private IfcConfigurationService ifcConfigurations;
    private List<PluginWeb_File> files;
    private PluginWeb_Folder folder;

    internal List<CommandRegistryBase> Commands { get; private set; }

    protected override SessionBundle CreateCommandSet()
    {
        buildings = new BuildingService(document, new List<ProjectInfo2>());
        var levels = new LevelMappingService(document, buildings);
        var properties = new PropertyMappingService(document, new List<KeyValueRpc_IdString>());
        ifcConfigurations = new IfcConfigurationService(new List<string>(), null);
        files = properties.GetMappingFiles();
        var folders = new FolderSelectionCommands
        {
            GetFolderSelectionComponentInfoFunc = () => new FolderSelectionCommands.FolderSelectionComponentInfo { Folders = new List<FolderSelectionCommands.FolderSelectionFolder>() },
            OnConfirmButtonClickedAction = selected => folder = selected.Select(f => new PluginWeb_Folder { Name = f.Name }).FirstOrDefault(),
            OnBackButtonClickedAction = () => folder = null
        };
        Commands = new List<CommandRegistryBase>
        {
            new UploadServiceCommands(this),
            new BuildingSelectorCommands(buildings),
            new BuildingSelectorFMCommands(buildings),
            new BasepointSelectorCommands(new BasepointService(document)),
            new LevelMappingServiceCommands(levels),
            new LevelCreationServiceCommands(new LevelCreationService(levels)),
            new DisciplineMappingServiceCommands(new DisciplineMappingService(document, new List<KeyValueRpc_IdString>())),
            new PropertyMappingServiceCommands(properties),
            new IFCConfigurationServiceCommands(ifcConfigurations),
            new LocalFileMappingServiceCommands(new LocalFileMappingService(document, buildings)),
            folders
        };
        window = OpenWindow();
        return new SessionBundle { Session = window, Commands = Commands };
    }

    // The window is WPF; in its own method the step sets above are built where WPF does not load.
    private static ISession OpenWindow() => new MainWindow2(720, 700);

    protected override void OnExecute() => ((MainWindow2)window).Show();

    protected override void OnInitialized()
    {
    }

    protected override void OnFileAdded(string message, LogSink.FileItem notificationType, int timeout)
    {
    }

    protected internal override void CloseWindow() => (window as MainWindow2)?.Close();

    public void ShowBuildingSelector()
    {
    }

    public PluginWeb_Folder GetSelectedFolder() => folder;

    public string GetSelectedIFCConfigurationFile() => ifcConfigurations.GetCurrentlySelectedIFCConfig();

    public bool ShowCustomWindow(string windowName) => false;

    public List<PluginWeb_CustomButton> GetCustomButtons() => new List<PluginWeb_CustomButton>();

    public BuildingService GetBuildingSelector() => buildings;

    public PluginWeb_UploadComponentInfo GetUploadComponentInfo() => new PluginWeb_UploadComponentInfo { UploadFiles = files, LastUploadedFiles = new List<string>() };

    public PluginWeb_UploadComponentInfo GetUpdatedUploadComponentInfo() => GetUploadComponentInfo();

    public List<PluginWeb_File> GetUpdatedFiles() => files;

    /// <summary>
    /// Hands the files to the Navisworks export handler (the export job's), scaled to metres as the
    /// other exporters scale; no tolerance is set.
    /// </summary>
    public void ExportFiles(List<PluginWeb_File> filesToExport)
    {
        var session = new ExportSession(document, UnitConversion2.ToMetres(document.Units), 0d);
        session.Selection.Files.AddRange(filesToExport.Select(f => new IfcFileItem(f)));
        new NavisworksUploadHandler().Export(session, new UploadModel(), new List<CadExportPackage>());
    }

    public void RemoveFileFromFilesTooUpload(PluginWeb_File file) => files.RemoveAll(f => f.NativeFileGuid == file.NativeFileGuid);

    public void UpdateFilesToUpload(List<PluginWeb_File> filesToUpload) => files = filesToUpload;
}
