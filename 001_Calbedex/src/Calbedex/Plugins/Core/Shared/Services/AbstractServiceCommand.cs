/*
 * Command base that keeps the subclass's IServiceHost2 and closes the window through that host's
 * service controller.
 */
namespace Calbedex.Plugins.Core.Shared.Services
{
    internal abstract class AbstractServiceCommand : ServiceCommands
    {
        private readonly IServiceHost2 _host;

        protected AbstractServiceCommand(IServiceHost2 host)
        {
            _host = host;
        }
        
        public void CloseWindow(bool refreshParent = false)
        {
            _host.GetServiceController().CloseWindow();
        }
    }
}
