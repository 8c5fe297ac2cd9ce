/*
 * Exposes clash-detection commands under the Navisworks.ClashDetection namespace; each public
 * method forwards its arguments unchanged to the injected ICommandExecutor and returns that
 * result. No method here adds checks or state, so behavior on an unknown id or a bad range is
 * whatever the executor does.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Shared.Services;
using Calbedex.Plugins.Core.Comments.Models;
using Calbedex.Plugins.Core.Comments.Models.ClashModels;


namespace Calbedex.Plugins.Navisworks.ClashDetection
{
    public class ClashServiceCommands : AbstractServiceCommand
    {
        public override string CommandsNamespace => "Navisworks.ClashDetection";

        /// <summary>
        /// Internal, so only code in this assembly can create the service; host is also passed to
        /// the base class.
        /// </summary>
        internal ClashServiceCommands(ICommandExecutor command, IPluginHost host)
            : base(host)
        {
            _host = host;
            _command = command;
        }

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

        public ClashTestModel? GetClashTestMetaData(string clashID)
        {
            return _command.GetClashTestMetaData(clashID);
        }

        /// <summary>
        /// startIndex and endIndex are passed through unchecked, and the executor decides what the
        /// batch bounds mean.
        /// </summary>
        public List<ClashResultModel> GetBatchClashResult(string clashID, int startIndex, int endIndex)
        {
            return _command.GetBatchClashResult(clashID, startIndex, endIndex);
        }

        private readonly IPluginHost _host;
        private readonly ICommandExecutor _command;
    }
}
