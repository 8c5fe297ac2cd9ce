/*
 * Exposes clash test operations as service commands under the fixed namespace "clash". Each
 * command forwards its arguments unchanged to the IClashTestPanel given at construction and
 * returns the panel's result as is, so results and errors come from the panel. The host goes to
 * the base command class, and the static factory simply calls the constructor.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Shared.Services;
using Calbedex.Plugins.Core.Comments.Models.Clash;

namespace Calbedex.Plugins.Core.Comments
{
    /// <summary>
    /// Clash test service commands
    /// </summary>
    internal class ClashServiceCommands : AbstractServiceCommand
    {
        /// <summary>
        /// Stored without a null check; a null panel makes every command throw
        /// NullReferenceException when called.
        /// </summary>
        private readonly IClashTestPanel _command;

        internal ClashServiceCommands(
            IClashTestPanel command, 
            IServiceContext host) : base(host)
        {
            _command = command;
        }

        #region Abstract methods

        public override string CommandsNamespace
        {
            get { return "clash"; }
        }

        #endregion

        #region Factory methods

        public static ClashServiceCommands GetClashServiceCommands(IClashTestPanel command, IServiceContext host)
        {
            return new ClashServiceCommands(command, host);
        }

        #endregion

        #region Plugin Methods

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
        /// No range check here; startIndex and endIndex reach the panel untouched.
        /// </summary>
        public List<ClashResultModel> GetBatchClashResult(string clashID, int startIndex, int endIndex)
        {
            return _command.GetBatchClashResult(clashID, startIndex, endIndex);
        }

        #endregion

    }
}
