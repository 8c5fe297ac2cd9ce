/*
 * Wraps a LevelCreationService as a staged-commit command set in which Initialize, CanCommit and
 * Commit all work on lists of PluginWeb_LevelCreation. The list Initialize hands out therefore has
 * the same shape that CanCommit and Commit accept back. Each call goes straight to the service
 * method with the same name.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [CommandAttribute2]
    internal class LevelCreationServiceCommands : CommandRegistryBase, IStagedCommit<List<PluginWeb_LevelCreation>, List<PluginWeb_LevelCreation>>
    {
        private readonly LevelCreationService _instance;

        internal LevelCreationServiceCommands(LevelCreationService instance)
        {
            _instance = instance;
        }

        public override string CommandsNamespace { get; } = "LevelCreationService";

        public void Commit(List<PluginWeb_LevelCreation> obj)
        {
            _instance.Commit(obj);
        }

        /// <summary>
        /// Extra command outside the staged-commit contract; its boolean comes straight from the
        /// service.
        /// </summary>
        public bool RevertLevelCreationToLastUploadedState()
        {
            return _instance.RevertLevelCreationToLastUploadedState();
        }

        public bool CanCommit(List<PluginWeb_LevelCreation> obj)
        {
            return _instance.CanCommit(obj);
        }

        public List<PluginWeb_LevelCreation> Initialize()
        {
            return _instance.Initialize();
        }
    }
}
