/*
 * Provides a toolbar button that turns the chosen file ids into a level-creation request and shows
 * it through the dispatcher. ValidateFiles sets the button's file data to an empty list only when
 * every project file has the expected Box version, the workspace holds no IssueFile, and the
 * project's scene has neither numbered revisions nor fragments. BuildFileItems lists one linked
 * option per scene Guid and maps each scene id to its Guid. GeoCoordinates writes nested
 * coordinate lists out as JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using Newtonsoft.Json;

internal sealed class UploadPlanner : ICustomButtonProvider
{
    public void OnButtonClicked(RPCMethodArgs args, List<string> fileIds)
    {
        // The service builds the request from the click's arguments and ids. The dispatcher then
        // creates a client for it, and Show displays that client.
        LevelCreationService service = new LevelCreationService(args, fileIds);
        LevelRequest request = service.CreateRequest();
        IClientService client = args.GetDispatcher().Create<LevelRequest>(request);
        args.GetDispatcher().Show(client);
    }

    public PluginWeb_CustomButton GetCustomButton()
    {
        PluginWeb_CustomButton button = new PluginWeb_CustomButton();
        button.Id = StringTable.Get(319302147);
        button.Icon = StringTable.Get(319302263);
        button.SortPriority = 1;
        button.Name = MessageBoxOptions.Default.GetTitle();
        button.Placement = ButtonPlacement.Toolbar;
        return button;
    }

    public static void ValidateFiles(RPCMethodArgs args)
    {
        List<PluginWeb_File> files = args.GetProjectSettings().ProjectFiles;
        // If any file's Box version differs from the expected string, the method returns and
        // leaves the file data as it is.
        if (files.Exists(f => f.BoxData.Version != StringTable.Get(319312782)))
            return;

        if (TypeLookup.Contains<IssueFile>(args.GetWorkspace().GetItems()))
            return;

        SceneData sceneData = args.GetServices().GetStructure().GetRepository().FindScene(args.GetProjectSettings().Project.Id, null);
        // Through the ?. and ?? false chain, a missing scene, revision list or fragment list
        // counts as none. Only revisions that have a number count.
        bool hasRevisions = sceneData?.GetRevisions()?.Any(r => r.GetRevisionNumber().HasValue) ?? false;
        bool hasFragments = sceneData?.GetFragments()?.Any() ?? false;

        if (hasRevisions || hasFragments)
            return;

        // Runs only when all three checks pass. It stores an empty id list under the same key
        // string as the button's Id.
        args.SetFileData(StringTable.Get(319302147), new List<string>());
    }

    public static List<OptionsHolder> BuildFileItems(ProjectSettings settings, UploadSession session, out Dictionary<long, string> id3DToProgettoFolderID3D)
    {
        List<Scene> scenes = LevelCreationService.GetScenes(settings);
        List<OptionsHolder> projects = new List<OptionsHolder>();
        id3DToProgettoFolderID3D = new Dictionary<long, string>();

        // With no scenes, both the option list and the dictionary come back empty.
        if (scenes.Any())
        {
            List<PluginWeb_File> availableFiles = settings.Files.Where(f => f.IsModel()).ToList();
            foreach (Scene scene in scenes)
            {
                // A scene is skipped unless it can link and its first native file GUID matches a
                // model file's NativeFileGuid.
                if (!scene.CanLinkWithProject() || availableFiles.All(f => f.NativeFileGuid != scene.CalbedexNativeFileGUIDs.FirstOrDefault()))
                    continue;

                // Scenes that share a Guid produce a single option, and the first one seen sets
                // its name and scale.
                if (!projects.Exists(p => p.GetPrimaryText() == scene.Guid))
                {
                    OptionsHolder project = new OptionsHolder();
                    project.SetPrimaryText(scene.Guid);
                    project.Name = scene.Name;
                    project.SetScale(scene.GetSize());
                    project.SetEnabled(true);
                    project.SetAttachment(AttachedRecord.Linked);
                    projects.Add(project);
                }
                // Every scene that is kept records its id here, duplicates included. So two scenes
                // with ids 5 and 7 and the same Guid give one option but two dictionary entries.
                id3DToProgettoFolderID3D[scene.GetId()] = scene.Guid;
            }
        }
        return projects;
    }
}

/// <summary>
/// Holds four levels of nested coordinate arrays, written to JSON under the "coordinates" key.
/// </summary>
internal sealed class GeoCoordinates : GeoJsonObject
{
    private List<List<List<double[]>>> coordinates;

    public GeoCoordinates(List<List<List<double[]>>> coordinates)
    {
        // Sets the inherited type field from StringTable, so every instance carries the same type
        // string.
        type = StringTable.Get(319391220);
        Coordinates = coordinates;
    }

    [JsonProperty("coordinates")]
    public List<List<List<double[]>>> Coordinates
    {
        get { return coordinates; }
        set { coordinates = value; }
    }
}
