/*
 * Wraps a ViewBuildingModel in a lighter object that keeps the model itself plus a file name,
 * model name and surroundings flag, which the static From factory copies out of it.
 */
using Calbedex.Plugins.Core.RPC;

namespace Calbedex.Plugins.Core.Shared.Models
{
    internal class PluginWeb_ViewBuildingModel
    {
        public static PluginWeb_ViewBuildingModel From( ViewBuildingModel model)
        {
            var result = new PluginWeb_ViewBuildingModel();
            result.Model = model;
            // Falls back to the literal "model" when there is no main upload; a null model throws
            // a NullReferenceException here, at the MainUpload access.
            result.FileName = model.MainUpload != null ? model.MainUpload.FileName : "model";
            result.ModelName = model.Name;
            result.Surroundings = model.Surroundings;
            return result;
        }

        private string _FileName;
        public string FileName
        {
            get => _FileName;
            set => _FileName = value;
        }
        private string _ModelName;
        public string ModelName
        {
            get => _ModelName;
            set => _ModelName = value;
        }

        public bool Surroundings = false;
        public ViewBuildingModel Model = null;
    }
}
