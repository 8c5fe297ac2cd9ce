/*
 * Wraps a LevelMappingService as a staged-commit command set over lists of PluginWeb_LevelMapping.
 * Initialize returns the same list type that CanCommit and Commit take, and each call is forwarded
 * unchanged to the service method of the same name.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [CommandAttribute2]
    internal class LevelMappingServiceCommands : CommandRegistryBase, IStagedCommit<List<PluginWeb_LevelMapping>, List<PluginWeb_LevelMapping>>
    {
        private readonly LevelMappingService _instance;

        internal LevelMappingServiceCommands(LevelMappingService instance)
        {
            _instance = instance;
        }

        public override string CommandsNamespace { get; } = "LevelMappingService";

        public void Commit(List<PluginWeb_LevelMapping> obj)
        {
            _instance.Commit(obj);
        }

        /// <summary>
        /// Not part of the staged-commit contract; the service alone decides the returned boolean.
        /// </summary>
        public bool RevertLevelMappingToLastUploadedState()
        {
            return _instance.RevertLevelMappingToLastUploadedState();
        }

        public bool CanCommit(List<PluginWeb_LevelMapping> obj)
        {
            return _instance.CanCommit(obj);
        }

        public List<PluginWeb_LevelMapping> Initialize()
        {
            return _instance.Initialize();
        }
    }
}
