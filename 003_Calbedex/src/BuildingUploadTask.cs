/*
 * Abstract base for upload tasks that find the building record for the workspace's current model,
 * validate it, and hand an update request for it to a data sink. TryUploadBuilding drives the
 * flow: FindBuilding queries the model service's entries for the current model id, IsBuildingValid
 * checks the result, and SaveBuildingEntry forwards it only when it is valid. Any exception raised
 * along the way is caught, logged and reported to the workspace's scheduler at danger level, so
 * failure becomes a false return. Subclasses supply Execute.
 */
using System.Collections.Generic;
using System;
using System.Linq;

internal abstract class BuildingUploadTask<T0> : IContextProvider {
    private readonly IWorkspace workspace;
    private readonly DataSink dataSink;
    private List<ProjectInfo2> projectInfos;

    public abstract TaskResult Execute();

    protected BuildingUploadTask(IWorkspace controller, DataSink sink) {
        workspace = controller;
        this.dataSink = sink;
        projectInfos = workspace.GetLogger().plm();
    }

    /// <summary>
    /// Builds an update request from the building's base id and id, sets two further values to zero
    /// and an empty string, and passes it with the building's name to the sink; nothing is
    /// returned.
    /// </summary>
    public void SaveBuildingEntry(Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_Building data) {
        var seedEntry = new UpdateRequest();
        seedEntry.woj = data.BuildingBaseId;
        seedEntry.wok = data.BuildingId;
        seedEntry.jwh(0);
        seedEntry.jwj(string.Empty);
        var browserContext = seedEntry;
        dataSink.dtu(browserContext, data.Name);
    }

    /// <summary>
    /// Returns true only when a building is found and passes validation, and in that case it has
    /// already been saved; a missing, ambiguous or invalid building gives false without saving.
    /// </summary>
    public bool TryUploadBuilding() {
        Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_Building data;
        try {
            data = FindBuilding();
            if (data == null) {
                return false;
            }

            new Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_BuildingModel();
            bool isValid = IsBuildingValid(data);
            if (isValid)
                SaveBuildingEntry(data);
            return isValid;
        } catch (ServiceErrors.ServerExceptionBase ex) {
            workspace.GetScheduler().sse(MessageLevels.Level.danger);
            Logger.rpj("Building does not exist", ex);
            return false;
        } catch (ServiceErrors.ConfigFault ex) {
            workspace.GetScheduler().sse(MessageLevels.Level.danger);
            Logger.rpj("Multiple buildings exists.", ex);
            return false;
        } catch (ServiceErrors.NetworkFault ex) {
            workspace.GetScheduler().sse(MessageLevels.Level.danger);
            Logger.rpj("Calbedex: Unexpected error", ex);
            return false;
        } catch (Exception ex) {
            workspace.GetScheduler().sse(MessageLevels.Level.danger);
            Logger.rpj("Unexpected error", ex);
            return false;
        }
    }

    /// <summary>
    /// With no current model the id falls back to 0. Example: one entry is returned directly; with
    /// three entries the query is narrowed by the Guid of the first project info, and a result is
    /// returned only if exactly one entry matches, otherwise null. When the project info list is
    /// empty that Guid is null.
    /// </summary>
    private Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_Building FindBuilding() {
        var modelService = workspace.__n3ed114ecdb488376f8bf967b().__ndc8e5a409ac6a4c41e94f75c().__nf002ddae469e83b11782bd59();
        long currentModelId = workspace.__ne31350863ece09f779ffe285()?.wmm ?? 0;
        Logger.rpg("Updating building with model name " + workspace.__ne31350863ece09f779ffe285()?.Name + ".", null);
        var matchingDocs = workspace.GetLogger().plm();
        string selectedTaskId = matchingDocs.FirstOrDefault()?.Guid;
        var buildings = modelService.GetEntries(currentModelId);
        // Null and empty both mean no building.
        if (buildings == null || buildings.Count <= 0) {
            return null;
        }
        Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_Building resultBuilding;
        if (buildings.Count == 1) {
            resultBuilding = Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_Building.From(buildings[0]);
        } else {
            var taskBuildings = modelService.GetEntriesByName(currentModelId, selectedTaskId);
            resultBuilding = taskBuildings.Count == 1 ? Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_Building.From(taskBuildings.First()) : null;
        }

        return resultBuilding;
    }

    /// <summary>
    /// Runs a fresh validator against one fixed rule set and keeps only its IsValid flag; failure
    /// details are discarded.
    /// </summary>
    public bool IsBuildingValid(Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_Building data)
    {
        var validator = new BuildingValidator();
        var dataToValidate = data;
        return validator.ent(dataToValidate, ValidationRules.qet).IsValid;
    }
}
