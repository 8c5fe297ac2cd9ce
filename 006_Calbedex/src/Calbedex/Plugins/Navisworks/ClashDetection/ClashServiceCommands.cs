/*
 * Exposes clash-detection actions under the "Clash" command namespace and forwards each call
 * unchanged to the ClashOperations object supplied at construction. Selecting a test, listing
 * tests, opening the import window, fetching test metadata and fetching result batches all
 * delegate to it. The older single-call results method is kept but does nothing.
 */
using Calbedex.Plugins.Core.Shared.Services;
using Calbedex.Plugins.Core.Comments.Models;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Comments.Models.ClashModels;

namespace Calbedex.Plugins.Navisworks.ClashDetection
{
    public class ClashServiceCommands : AbstractServiceCommand
    {
        private readonly ServiceHost _host;
        private readonly ClashOperations _command;

        internal ClashServiceCommands(ClashOperations command, ServiceHost host) : base(host)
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


        [System.Obsolete("GetClashResults is deprecated, please use GetBatchClashResult instead.")]
        public ClashResultSet GetClashResults(string clashID)
        {
            // Returns null for every ID, so results are available only through
            // GetBatchClashResult.
            return null;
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
        /// Start and end indexes pass through unchecked, so any range validation rests with
        /// ClashOperations.
        /// </summary>
        public List<ClashResultModel> GetBatchClashResult(string clashID, int startIndex, int endIndex)
        {
            return _command.GetBatchClashResult(clashID, startIndex, endIndex);
        }
    }
}
