/*
 * Exposes clash-test operations under the "Calbedex.Client.Commands" namespace and hands each call
 * straight to the IClashTestView given at construction. This class adds no logic or checks of its
 * own, so results and failures come from that view. The namespace string is the same one used by
 * the comment commands and the comment client service.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Comments.Models.Clash;
using Calbedex.Plugins.Core.Shared;
using Calbedex.Plugins.Core.Shared.Services;
using Newtonsoft.Json;
using ClashTestModel = Calbedex.Plugins.Core.Comments.Models.Clash.ClashTestModel;

namespace Calbedex.Plugins.Core.Comments
{
    internal class ClashServiceCommands : AbstractServiceCommand
    {
        public override string CommandsNamespace => "Calbedex.Client.Commands";

        private readonly IClashTestView _command;

        internal ClashServiceCommands(IClashTestView command, ServiceHost host) : base(host)
        {
            _command = command;
        }

        /// <summary>
        /// Factory that gives callers outside the class a way in, because the constructor is
        /// internal; each call makes a new instance.
        /// </summary>
        public static ClashServiceCommands GetClashServiceCommands(IClashTestView command, ServiceHost host)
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

        public Models.Clash.ClashTestModel GetClashTestMetaData(string clashID)
        {
            return _command.GetClashTestMetaData(clashID);
        }

        /// <summary>
        /// Passes the clash id and index range through unchanged; any handling of the bounds is
        /// left to the view.
        /// </summary>
        public List<ClashResultModel> GetBatchClashResult(string clashID, int startIndex, int endIndex)
        {
            return _command.GetBatchClashResult(clashID, startIndex, endIndex);
        }
    }
}
