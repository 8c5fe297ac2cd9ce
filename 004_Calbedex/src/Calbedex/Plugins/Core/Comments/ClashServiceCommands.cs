/*
 * Exposes clash-test operations under the "Comments" command namespace. Each public method passes
 * its arguments unchanged to the IClashTestService given at construction and returns that
 * service's result. The host goes only to the base class. GetClashServiceCommands is a static
 * factory that calls the internal constructor.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Comments.Models.Clash;
using Calbedex.Plugins.Core.Shared.Services;

namespace Calbedex.Plugins.Core.Comments
{
	/// <summary>
	///      This Service Class contains methods for the clash commands.
	/// </summary>
	class ClashServiceCommands : AbstractServiceCommand
	{
		/// <summary>
		/// Not null-checked, so a null service fails only when a command method is first called.
		/// </summary>
		private readonly IClashTestService _command;

		internal ClashServiceCommands(IClashTestService command, IServiceHost host) : base(host)
		{
			_command = command;
		}

		public override string CommandsNamespace { get { return "Comments"; } }

		public static ClashServiceCommands GetClashServiceCommands(IClashTestService command, IServiceHost host)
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

		public List<ClashResultModel> GetBatchClashResult(string clashID, int startIndex, int endIndex)
		{
			// The index range is passed on as is, so its bounds are interpreted only by the
			// service.
			return _command.GetBatchClashResult(clashID, startIndex, endIndex);
		}
	}
}
