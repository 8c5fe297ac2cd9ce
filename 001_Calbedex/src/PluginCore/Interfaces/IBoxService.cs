/*
 * Contract for a service that fetches box CAD files for given drawing ID and name pairs,
 * optionally including a 3D file for a named model. It also validates a file list, together with
 * the external IDs of deleted drawings, for a building base, with an option to skip warnings.
 */
using PluginCore.RPC;
using Calbedex.Plugins.Core.RPC;
using System.Collections.Generic;

namespace PluginCore.Interfaces
{
    public interface IBoxService
    {
        List<BoxCADFile> GetFiles(List<KeyValueStringString> drawingExtenalAndName, bool include3DFile, string modelName,
            int? buildingModelID, int buildingBaseID);

        ValidationResult ValidateFiles3(List<BoxCADFile> files, List<string> deletedDrawingExternalIDs,
            int buildingBaseID, bool skipWarnings);
    }
}
