/*
 * Commands for the "BasepointSelect" namespace that let the client list basepoints, read the
 * current and the last uploaded one, and commit a chosen basepoint through the BasepointHost.
 * CanCommit holds the checks; Commit itself does none.
 */
using System.Collections.Generic;
using TalbeZa.Core.SharedCommands.MessageBoxCommands;
using Calbedex.Plugins.Core.Upload.RPC.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
	[Command]
	internal class BasepointSelectorCommands : ServiceCommands, ICommitter<PluginWeb_Basepoint, List<PluginWeb_Basepoint>>
	{
		private readonly BasepointHost _instance;

		internal BasepointSelectorCommands(BasepointHost instance)
		{
			_instance = instance;
		}


		public override string CommandsNamespace => "BasepointSelect";

		public void Commit(PluginWeb_Basepoint obj)
		{
			_instance.SetBasepoint(obj);
		}

		/// <summary>
		/// Rejects, in this order: a null item or an empty Id, a basepoint the host fails to
		/// validate, and a change away from a different existing basepoint that the user does not
		/// confirm. Keeping the current Id, or having no current basepoint, skips the prompt.
		/// </summary>
		public bool CanCommit(PluginWeb_Basepoint obj)
		{
			if (obj == null || string.IsNullOrEmpty(obj.Id))
			{
				return false;
			}
			if (!_instance.ValidateSelectedBasepoint(obj))
			{
				return false;
			}
			PluginWeb_Basepoint currentBasepoint = _instance.GetCurrentBasepoint();
			if (currentBasepoint != null && obj.Id != currentBasepoint.Id)
			{
				MessageBoxResult2? dialogResult = MessageBoxService.ShowDialog(string.Empty, MessageBoxOptions.BasepointSelectChange.Translate(), MessageBoxOptions.Continue.Translate(), MessageBoxOptions.Cancel.TranslateOrNull(), MessageBoxOptions.Empty.TranslateOrNull());
				// A dialog that returns no result counts the same as Cancel.
				if (!dialogResult.HasValue || (dialogResult.HasValue && dialogResult.Value == MessageBoxResult2.Cancel))
				{
					return false;
				}
			}
			return true;
		}

		public List<PluginWeb_Basepoint> Initialize()
		{
			return _instance.GetBasepoints();
		}

		public PluginWeb_Basepoint GetCurrentBasepoint()
		{
			return _instance.GetCurrentBasepoint();
		}

		public PluginWeb_Basepoint GetLastUploadedBasepoint()
		{
			return _instance.GetLastUploadedBasepoint();
		}
	}
}
