/*
 * Exposes clash test operations under the clash commands namespace by forwarding each call to the
 * IClashTestService given at construction, while the base class receives the host. Each method
 * passes its arguments straight through and returns the service's result, adding no checks,
 * caching or translation. The static factory does nothing beyond calling the internal constructor.
 */
using Calbedex.Plugins.Core.Comments.Models.Clash;
using Calbedex.Plugins.Core.Shared.Services;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Comments
{
    internal class ClashServiceCommands : AbstractServiceCommand
    {
        /// <summary>
        /// The only state this class keeps, and every public method delegates to it.
        /// </summary>
        private readonly IClashTestService _command;

        internal ClashServiceCommands(IClashTestService command, ServiceHost host)
            : base(host)
        {
            _command = command;
        }

        public override string CommandsNamespace => ClashCommands.CommandsNamespace;

        public static ClashServiceCommands GetClashServiceCommands(IClashTestService command, ServiceHost host)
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
        /// Gets a batch of clash results for the passed in clashID
        /// </summary>
        public List<ClashResultModel> GetBatchClashResult(string clashID, int startIndex, int endIndex)
        {
            // The start and end indexes are not checked here, so the service alone decides what
            // range they select and how out-of-range values behave.
            return _command.GetBatchClashResult(clashID, startIndex, endIndex);
        }
    }
}
