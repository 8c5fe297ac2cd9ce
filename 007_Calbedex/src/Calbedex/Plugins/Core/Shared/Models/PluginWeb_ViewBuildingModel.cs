/*
 * Wraps a ViewBuildingModel with copies of its upload file name, name and surroundings flag, built
 * through From. The copies are taken once, so later edits to the source's name or flag show only
 * through Model, not through the copied fields.
 */
using Calbedex.Plugins.Core.RPC;

namespace Calbedex.Plugins.Core.Shared.Models
{
    internal class PluginWeb_ViewBuildingModel
    {
        private string _FileName;

        public bool Surroundings;

        private string _ModelName;

        public ViewBuildingModel Model;

        public string FileName
        {
            get
            {
                return this._FileName;
            }
            set
            {
                this._FileName = value;
            }
        }

        public string ModelName
        {
            get
            {
                return this._ModelName;
            }
            set
            {
                this._ModelName = value;
            }
        }

        public static PluginWeb_ViewBuildingModel From(ViewBuildingModel model)
        {
            PluginWeb_ViewBuildingModel pluginWeb_ViewBuildingModel = new PluginWeb_ViewBuildingModel();
            pluginWeb_ViewBuildingModel.Model = model;
            // A null model throws here; a model with no main upload gets an empty file name, not
            // null.
            pluginWeb_ViewBuildingModel.FileName = ((model.MainUpload != null) ? model.MainUpload.FileName : "");
            pluginWeb_ViewBuildingModel.ModelName = model.Name;
            pluginWeb_ViewBuildingModel.Surroundings = model.Surroundings;
            return pluginWeb_ViewBuildingModel;
        }
    }
}
