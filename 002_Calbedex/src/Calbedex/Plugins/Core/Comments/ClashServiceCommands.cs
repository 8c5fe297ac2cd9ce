/*
 * Exposes clash-test operations as service commands under a namespace equal to the class name.
 * Every public method forwards its arguments unchanged to the IClashTestService given at
 * construction and returns that service's result. The ServiceHost goes only to the base class.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Comments.Models.Clash;
using Calbedex.Plugins.Core.Shared.Services;

namespace Calbedex.Plugins.Core.Comments
{
    internal class ClashServiceCommands : AbstractServiceCommand
    {
        private readonly IClashTestService _command;

        internal ClashServiceCommands(IClashTestService command, ServiceHost host)
            : base(host)
        {
            _command = command;
        }

        public override string CommandsNamespace => nameof(ClashServiceCommands);

        /// <summary>
        /// Static factory that does exactly what the constructor does, for callers outside this
        /// assembly's internal access.
        /// </summary>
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
        /// The start and end indices are not checked here; the service decides the range rules.
        /// </summary>
        public List<ClashResultModel> GetBatchClashResult(string clashID, int startIndex, int endIndex)
        {
            return _command.GetBatchClashResult(clashID, startIndex, endIndex);
        }
    }
}
