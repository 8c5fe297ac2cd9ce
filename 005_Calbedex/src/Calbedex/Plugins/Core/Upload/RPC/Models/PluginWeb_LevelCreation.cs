/*
 * Level data for creating a level, adding the source model's file name and whether the level
 * already exists.
 */
using Calbedex.Plugins.Core.Upload.RPC.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    class PluginWeb_LevelCreation : PluginWeb_LevelDataShared
    {
        #region Properties (2) 
        
        public string SourceModelFileName { get; set; }

        public bool IsExisting { get; set; }

        #endregion Properties 
    }
}
