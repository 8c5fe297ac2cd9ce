/*
 * Exposes clash-detection operations under the command namespace "ClashCommands". Each working
 * method passes its arguments straight to the ApplicationPlugin given at construction and returns
 * that plugin's result unchanged.
 */
using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Shared.Services;
using Calbedex.Plugins.Core.Comments.Models;
using Calbedex.Plugins.Core.Comments.Models.ClashModels;

namespace Calbedex.Plugins.Navisworks.ClashDetection
{
    public class ClashServiceCommands : AbstractServiceCommand
    {
        private readonly HostPluginContext _host;
        private readonly ApplicationPlugin _command;

        /// <summary>
        /// Internal, so only code in this assembly can create it; the host context goes to the base
        /// class as well as into a field.
        /// </summary>
        internal ClashServiceCommands(ApplicationPlugin command, HostPluginContext host) : base(host)
        {
            _host = host;
            _command = command;
        }
        public override string CommandsNamespace => "ClashCommands";

        public void SelectClashTest()
        {
            this._command.SelectClashTest();
        }

        public List<ClashTests> GetClashTests()
        {
            return this._command.GetClashTests();
        }

        [Obsolete("GetClashResults is deprecated, please use GetBatchClashResult instead.")]
        public JsonClashData GetClashResults(string clashID)
        {
            return null;
        }

        public void OpenImportClashWindow(string clashId, string clashName)
        {
            this._command.OpenImportClashWindow(clashId, clashName);
        }

        public ClashTestModel GetClashTestMetaData(string clashID)
        {
			return _command.GetClashTestMetaData(clashID);
		}

		/// <summary>
		/// No check is made here that startIndex and endIndex are in range or ordered; they reach
		/// the plugin as given.
		/// </summary>
		public List<ClashResultModel> GetBatchClashResult(string clashID, int startIndex, int endIndex)
		{
			return _command.GetBatchClashResult(clashID, startIndex, endIndex);
		}
	}
}
