/*
 * Base for command sets bound to a ServiceHost, adding a command that closes the host's window.
 */
namespace Calbedex.Plugins.Core.Shared.Services
{
	internal abstract class AbstractServiceCommand : ServiceCommands
	{
		private readonly ServiceHost _host;

		protected AbstractServiceCommand(ServiceHost host)
		{
			_host = host;
		}

		public void CloseWindow(bool refreshParent = false)
		{
			_host.GetWindow().Close();
		}
	}
}
