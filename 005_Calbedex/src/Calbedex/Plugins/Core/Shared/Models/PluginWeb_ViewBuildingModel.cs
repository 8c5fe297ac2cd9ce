/*
 * Flattens a ViewBuildingModel into the few values the web side needs and keeps the source model
 * alongside them.
 */
using Calbedex.Plugins.Core.RPC;

namespace Calbedex.Plugins.Core.Shared.Models
{
    internal class PluginWeb_ViewBuildingModel
	{
        /// <summary>
        /// Reads model.Name directly, so a null model throws. A null MainUpload gives a null
        /// FileName instead of an exception.
        /// </summary>
        public static PluginWeb_ViewBuildingModel From(ViewBuildingModel model)
        {
            return new PluginWeb_ViewBuildingModel
            {
                Model = model,
                FileName = model.MainUpload == null ? null : model.MainUpload.FileName,
                ModelName = model.Name,
                Surroundings = model.Surroundings
            };
        }

		private string _fileName;

		public bool Surroundings;

		private string _modelName;

        public ViewBuildingModel Model;

		public string FileName
		{
			get
			{
				return _fileName;
			}
			set
			{
				_fileName = value;
			}
		}

		public string ModelName
		{
			get
			{
				return _modelName;
			}
			set
			{
				_modelName = value;
			}
		}
    }
}
