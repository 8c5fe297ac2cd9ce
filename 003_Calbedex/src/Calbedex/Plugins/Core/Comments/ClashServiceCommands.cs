/*
 * Exposes clash test operations as commands under the namespace "BaseCommunicator.Clash". Every
 * public method forwards its arguments unchanged to the injected IClashTestService and returns
 * that service's result as is, with no checks, caching or conversion. Which clash test, results
 * and windows are involved is decided entirely by the service. The host goes only to the base
 * class, so this class holds no state of its own apart from the service reference.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Comments.Models.Clash;
using Calbedex.Plugins.Core.Shared.Services;

namespace Calbedex.Plugins.Core.Comments
{
    internal class ClashServiceCommands : AbstractServiceCommand
    {
        private readonly IClashTestService _command;

        internal ClashServiceCommands(IClashTestService command, CommandServiceHost host) : base(host)
        {
            _command = command;
        }

        public override string CommandsNamespace
        {
            get { return "BaseCommunicator.Clash"; }
        }

        /// <summary>
        /// Static factory that calls the internal constructor with the same arguments, for callers
        /// that go through a method rather than new.
        /// </summary>
        public static ClashServiceCommands GetClashServiceCommands(IClashTestService command, CommandServiceHost host)
        {
            return new ClashServiceCommands(command, host);
        }

        public void SelectClashTest()
        {
            _command.SelectClashTest();
        }

        public List<ClashTestReferenceModel> GetClashTests()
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
        /// The start and end indices reach the service unchecked, so their range rules are whatever
        /// the service enforces.
        /// </summary>
        public List<ClashResultModel> GetBatchClashResult(string clashID, int startIndex, int endIndex)
        {
            return _command.GetBatchClashResult(clashID, startIndex, endIndex);
        }
    }
}
