/*
 * Exposes clash-test operations under the "Comments" commands namespace by forwarding each call to
 * the IClashTestService given at construction. Arguments and results pass through unchanged.
 */
using System.Collections.Generic;

using Calbedex.Plugins.Core.Comments.Models.Clash;

using Calbedex.Plugins.Core.Shared.Services;

namespace Calbedex.Plugins.Core.Comments
{
    internal class ClashServiceCommands : AbstractServiceCommand
    {
        override public string CommandsNamespace
        {
            get { return "Comments"; }
        }

        /// <summary>
        /// Never checked for null, so with a null service every forwarding method throws a
        /// NullReferenceException.
        /// </summary>
        private readonly IClashTestService _command;

        internal ClashServiceCommands(IClashTestService command, IServiceHost2 host) : base(host)
        {
            _command = command;
        }

        /// <summary>
        /// Has the same effect as calling the internal constructor directly.
        /// </summary>
        static public ClashServiceCommands GetClashServiceCommands(IClashTestService command, IServiceHost2 host)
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
        /// The indices are passed through without checking, so nothing here requires startIndex to
        /// be at most endIndex.
        /// </summary>
        public List<ClashResultModel> GetBatchClashResult(string clashID, int startIndex, int endIndex)
        {
            return _command.GetBatchClashResult(clashID, startIndex, endIndex);
        }
    }
}
