/*
 * Exposes clash operations as commands under the "Clash" namespace. Each call goes straight
 * through to the ClashService given at construction, and its result comes back unchanged. The host
 * is handed to the base class and is also kept in a field. No method here checks its arguments or
 * catches errors, so all validation and failures come from ClashService.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Comments.Models;
using Calbedex.Plugins.Core.Comments.Models.ClashModels;
using Calbedex.Plugins.Core.Shared.Services;
using JetBrains.Annotations;

namespace Calbedex.Plugins.Navisworks.ClashDetection
{
    public class ClashServiceCommands : AbstractServiceCommand
    {
        private readonly PluginClientHost _host;
        private readonly ClashService _command;

        internal ClashServiceCommands(ClashService command,
            PluginClientHost host) : base(host)
        {
            _host = host;
            _command = command;
        }

        public override string CommandsNamespace => "Clash";

        public void SelectClashTest()
        {
            _command.SelectClashTest();
        }


        public List<ClashTests> GetClashTests()
        {
            return _command.GetClashTests();
        }

        public void OpenImportClashWindow(string clashId, string clashName)
        {
            _command.OpenImportClashWindow(clashId, clashName);
        }

        public ClashTestModel GetClashTestMetaData(string clashID)
        {
            return _command.GetClashTestMetaData(clashID);
        }

        /// <summary>
        /// startIndex and endIndex reach the service exactly as given, and the service decides how
        /// the range is bounded.
        /// </summary>
        public List<ClashResultModel> GetBatchClashResult(string clashID, int startIndex, int endIndex)
        {
            return _command.GetBatchClashResult(clashID, startIndex, endIndex);
        }
    }
}
