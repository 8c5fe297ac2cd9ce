/*
 * Exposes clash detection operations over a PluginWebSocketHost by forwarding each call to the
 * ClashDetectionCommand given at construction and returning its result unchanged. GetClashResults
 * is the exception: it is marked obsolete, returns null for any clashID and never reaches the
 * command.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Comments.Models;
using Calbedex.Plugins.Core.Comments.Models.ClashModels;
using Calbedex.Plugins.Core.Shared.Services;
namespace Calbedex.Plugins.Navisworks.ClashDetection;

public class ClashServiceCommands : AbstractServiceCommand
{
	private readonly PluginWebSocketHost _host;

	private readonly ClashDetectionCommand _command;

	internal ClashServiceCommands(ClashDetectionCommand command, PluginWebSocketHost host)
		: base(host)
	{
		this._host = host;
		this._command = command;
	}
    public override string CommandsNamespace => "CommandsNamespacePlaceholder";

	public void SelectClashTest()
	{
		this._command.SelectClashTest();
	}

	public List<ClashTests> GetClashTests()
	{
		return this._command.GetClashTests();
	}

	[System.Obsolete("GetClashResults is deprecated, please use GetBatchClashResult instead.")]
	public ClashDetectionResult GetClashResults(string clashID)
	{
		return null;
	}

	public void OpenImportClashWindow(string clashId, string clashName)
	{
		this._command.OpenImportClashWindow(clashId, clashName);
	}

	public ClashTestModel GetClashTestMetaData(string clashID)
	{
		return this._command.GetClashTestMetaData(clashID);
	}

	/// <summary>
	/// startIndex and endIndex pass through untouched; whether the range is inclusive, and what
	/// happens out of range, is up to the command.
	/// </summary>
	public List<ClashResultModel> GetBatchClashResult(string clashID, int startIndex, int endIndex)
	{
		return this._command.GetBatchClashResult(clashID, startIndex, endIndex);
	}
}
