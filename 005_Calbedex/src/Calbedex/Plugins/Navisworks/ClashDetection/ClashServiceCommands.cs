/*
 * Exposes clash-detection calls under the "Clash" command namespace. All but one forward unchanged
 * to the ClashCommand given at construction. The host goes to the AbstractServiceCommand base and
 * is also kept in a field.
 */
using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Comments.Models.ClashModels;
using Calbedex.Plugins.Core.Shared.Services;

namespace Calbedex.Plugins.Navisworks.ClashDetection
{
    public class ClashServiceCommands : AbstractServiceCommand
    {
        private readonly CalbedexCommand _host;
        private readonly ClashCommand _command;

        /// <summary>
        /// Internal, so only code in this assembly can create it. Both arguments are stored without
        /// a null check.
        /// </summary>
        internal ClashServiceCommands(ClashCommand command, CalbedexCommand host) : base(host)
        {
            _host = host;
            _command = command;
        }

        public override string CommandsNamespace => "Clash";

        public void SelectClashTest()
        {
            _command.SelectClashTest();
        }

        public List<Core.Comments.Models.ClashTests> GetClashTests()
        {
            return _command.GetClashTests();
        }

        [Obsolete("GetClashResults is deprecated, please use GetBatchClashResult instead.")]
        public Core.Comments.Models.ClashResults GetClashResults(string clashID)
        {
            // Always returns null without calling the command. Results come only through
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
        /// The index range is passed through unchecked; ClashCommand decides how startIndex and
        /// endIndex bound the batch.
        /// </summary>
        public List<ClashResultModel> GetBatchClashResult(string clashID, int startIndex, int endIndex)
        {
            return _command.GetBatchClashResult(clashID, startIndex, endIndex);
        }
    }
}
