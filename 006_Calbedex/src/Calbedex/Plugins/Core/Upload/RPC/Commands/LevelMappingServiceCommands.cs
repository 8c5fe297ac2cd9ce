/*
 * Forwards RPC calls for level mapping to a LevelMappingService, using the same commit-handler
 * pattern as level creation: Initialize supplies a list of mappings, and CanCommit and Commit take
 * a list of the same type.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    using System.Collections.Generic;
    using Calbedex.Plugins.Core.Upload.RPC.Models;

    [Commands]
    class LevelMappingServiceCommands : CommandModule,
        ICommitHandler<List<PluginWeb_LevelMapping>, List<PluginWeb_LevelMapping>>
    {
        private readonly LevelMappingService _instance;

        internal LevelMappingServiceCommands(LevelMappingService instance)
        {
            _instance = instance;
        }

        public void Commit(List<PluginWeb_LevelMapping> obj)
        {
            _instance.Commit(obj);
        }

        /// <summary>
        /// Returns the service's flag for restoring mappings to the last uploaded state; nothing in
        /// this class is updated.
        /// </summary>
        public bool RevertLevelMappingToLastUploadedState()
        {
            return _instance.RevertLevelMappingToLastUploadedState();
        }

        public bool CanCommit(List<PluginWeb_LevelMapping> obj)
        {
            return _instance.CommitIsPossible(obj);
        }

        public List<PluginWeb_LevelMapping> Initialize()
        {
            return _instance.Initialize();
        }



        /// <summary>
        /// Declared after the methods, but as a property its position has no effect on the
        /// namespace the commands are registered under.
        /// </summary>
        public override string CommandsNamespace => "Rpc.LevelMappingService";
    }
}
