using Calbedex.Plugins.Core.Comments.Models.Clash;
using Calbedex.Plugins.Core.Shared.Services;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Comments
{
    /// <summary>
    /// Clash Service Commands
    /// </summary>
    internal class ClashServiceCommands : AbstractServiceCommand
    {
        /// <summary>
        /// Every command forwards to this service and adds no logic of its own, so behaviour
        /// changes go in the IClashTestService implementation.
        /// </summary>
        private readonly IClashTestService _command;

        internal ClashServiceCommands(IClashTestService command, ServiceHost host) : base(host)
        {
            _command = command;
        }

        /// <summary>
        /// Registers these commands under the comments namespace, which the comment service
        /// commands share.
        /// </summary>
        public override string CommandsNamespace => _NSPACE_COMMENTS;

        /// <summary>
        /// Gets the clash service commands.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="host">The host.</param>
        /// <returns></returns>
        public static ClashServiceCommands GetClashServiceCommands(IClashTestService command, ServiceHost host)
        {
            // Nothing is cached, so each call returns a new instance.
            return new ClashServiceCommands(command, host);
        }

        /// <summary>
        /// Selects the clash test.
        /// </summary>
        public void SelectClashTest()
        {
            _command.SelectClashTest();
        }

        /// <summary>
        /// Gets the clash tests.
        /// </summary>
        /// <returns></returns>
        public List<ClashTestReferenceModel> GetClashTests()
        {
            return _command.GetClashTests();
        }

        /// <summary>
        /// Opens the import clash window.
        /// </summary>
        /// <param name="clashId">The clash identifier.</param>
        /// <param name="clashName">Name of the clash.</param>
        public void OpenImportClashWindow(string clashId, string clashName)
        {
            _command.OpenImportClashWindow(clashId, clashName);
        }

        /// <summary>
        /// Gets the clash test meta data.
        /// </summary>
        /// <param name="clashID">The clash identifier.</param>
        /// <returns></returns>
        public ClashTestModel GetClashTestMetaData(string clashID)
        {
            return _command.GetClashTestMetaData(clashID);
        }

        /// <summary>
        /// Gets the batch clash result.
        /// </summary>
        /// <param name="clashID">The clash identifier.</param>
        /// <param name="startIndex">The start index.</param>
        /// <param name="endIndex">The end index.</param>
        /// <returns></returns>
        public List<ClashResultModel> GetBatchClashResult(string clashID, int startIndex, int endIndex)
        {
            // The index range is passed through unchecked. Whether endIndex is inclusive, and what
            // happens past the last result, is decided by the service.
            return _command.GetBatchClashResult(clashID, startIndex, endIndex);
        }
    }
}
