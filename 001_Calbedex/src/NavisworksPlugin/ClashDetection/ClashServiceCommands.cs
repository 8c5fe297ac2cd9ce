/*
 * Exposes clash operations to the RPC endpoint under the "Clashes" namespace, forwarding each call
 * to the injected IClashCommand and returning its result unchanged.
 */
using System.Collections.Generic;
using PluginCore.Interfaces;
using PluginCore.RPC.Models;
using PluginCore.RPC.Models.ClashModels;
using PluginCore.Shared;
using PluginCore.Shared.Services;

namespace NavisworksPlugin.ClashDetection
{
	public class ClashServiceCommands : AbstractServiceCommand
	{
		private readonly EndpointService _host;
		private readonly IClashCommand _command;

		internal ClashServiceCommands(IClashCommand command, EndpointService host) : base(host)
		{
			_host = host;
			_command = command;
		}

		/// <summary>
		/// Namespace under which these commands are reached through the endpoint host.
		/// </summary>
		public override string CommandsNamespace
		{
			get { return "Clashes"; }
		}

		public void SelectClashTest()
		{
			_command.SelectClashTest();
		}

		public List<ClashTests> GetClashTests()
		{
			return _command.GetClashTests();
		}

		[System.Obsolete("GetClashResults is deprecated, please use GetBatchClashResult instead.")]
		public ClashTestResults GetClashResults(string clashID)
		{
			// Returns null for any clashID; the Obsolete attribute points callers to
			// GetBatchClashResult.
			return null;
		}

		public ClashTestModel GetClashTestMetaData(string clashID)
		{
			return _command.GetClashTestMetaData(clashID);
		}

		/// <summary>
		/// The index range is passed through to the command as given.
		/// </summary>
		public List<ClashResultModel> GetBatchClashResult(string clashID, int startIndex, int endIndex)
		{
			return _command.GetBatchClashResult(clashID, startIndex, endIndex);
		}
	}
}
