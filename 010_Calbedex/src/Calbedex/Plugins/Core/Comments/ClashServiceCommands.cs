/*
 * Exposes clash-test operations under the "clashServiceCommands" command namespace. Each public
 * method forwards its arguments and result unchanged to the injected IClashTestService. The host
 * is used only by the AbstractServiceCommand base.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Comments.Models.Clash;
using Calbedex.Plugins.Core.Shared.Services;

namespace Calbedex.Plugins.Core.Comments
{
    internal class ClashServiceCommands : AbstractServiceCommand
    {
        private readonly IClashTestService _command;

        internal ClashServiceCommands(IClashTestService command, IServiceHost host)
            : base(host)
        {
            _command = command;
        }
        
        public override string CommandsNamespace
        {
            get { return "clashServiceCommands"; }
        }

        /// <summary>
        /// Does the same as the internal constructor and keeps no cache, so each call returns a new
        /// instance.
        /// </summary>
        public static ClashServiceCommands GetClashServiceCommands(IClashTestService command, IServiceHost host)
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
        /// startIndex and endIndex are passed on unchecked, so range rules, including an inverted
        /// range, are up to the service.
        /// </summary>
        public List<ClashResultModel> GetBatchClashResult(string clashID, int startIndex, int endIndex)
        {
            return _command.GetBatchClashResult(clashID, startIndex, endIndex);
        }
    }
}
